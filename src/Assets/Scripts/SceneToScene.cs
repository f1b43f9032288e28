/*
 * Keeps player and level progress in one component that outlives scene changes, and drives scene
 * switching, server saves and loads, and score bookkeeping. Awake calls Main first to create the
 * serializer and a ServerRequest component, stores the instance and marks the object to survive
 * scene loads. saveData and loadData start ServerRequest coroutines after setting sr.type. Update
 * polls sr.type and sr.response each frame and passes load replies to processLoadData. loadGame
 * and loadLevel switch scenes only once streaming is complete; otherwise OnGUI shows progress and
 * retries.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Linq;
using UnityScript.Lang;
using Boo.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class SceneToScene : MonoBehaviour
{

	/// <summary>
	/// Set in Awake, so Instance() returns null until an instance has woken.
	/// </summary>
	[NonSerialized] private static SceneToScene instance;


	public int keepScore;
	public int lastHitGameTopPoints;
	public bool introAnim = false;


	public string userName;
	public string userCode;
	public int scoreForAllTime;
	public ConsoleBase fbc;
	public Array scoreSheet = new Array();
	public bool moveCameraAnim = true;
	public string nameOfCurrentScoreList;
	public bool soundEffects = true;
	public bool moveFromTarget;

	public string levelText;
	public bool advert;
	public string resultGlobalStat;
	public int nowPlayedLevel;
	public int hitFriendHS;

	public string howitwork;
	public bool accesShop = true;

	public bool firstLoadData;
	public string gameType;
	public bool fbCanceled;



	public XmlLevel lvl;
	public PlayerProfile pp;
	public LevelsContainer lc;
	public PlayerCore pc;
	public PlayerContainer pcont;
	public Player player;
	public PlayerStat PlayerStat;
	public myGui myGui;
	public Serializer ser;
	private ServerRequest sr;
	private string waitForLoadLevel;
	private bool wait = false;
	private float waitTime = 0;


	public Texture2D manual;


	public static SceneToScene Instance (){
		return instance;	
	}
	/// <summary>
	/// Main must run before anything else because it creates ser and sr, which saving, loading and
	/// Update all use. pp is dereferenced without being assigned here, so it must already be set on
	/// the component.
	/// </summary>
	public virtual  void Awake () {
		Main();
		instance = this;
		DontDestroyOnLoad(gameObject);
		introAnim = true;
		pp.waitForXml = true;
		lvl = (XmlLevel)GetComponent(typeof(XmlLevel));
		pc = (PlayerCore)GetComponent(typeof(PlayerCore));
		
	}

	/// <summary>
	/// OnGUI reads fbc every frame, so the same game object needs a ConsoleBase component.
	/// </summary>
	public  void Start () {
		myGui = new myGui();
		myGui.setVar();
		setUserName();
		fbc = (ConsoleBase)gameObject.GetComponent(typeof(ConsoleBase));
	}

	//save
	public virtual  void saveData ( string type  ) {
		
		lvl.xmlProcessing(lc);
		
		Util.Log("saveData "+type);
		
		
		// The payload always has two slots: the player goes at index 0 and the levels at index 1.
		// A slot that type does not select stays an empty string, so "levels" sends ["", lc]. An
		// unknown type sends two empty strings.
		Array a = new Array();
		a.Add("");
		a.Add("");
		if (type == "player"){
			a[0] = ser.serializeObject(player);
		}else  if (type == "levels"){
			a[1] = ser.serializeObject(lc);
		}else  if (type == "all"){
			a[0] = ser.serializeObject(player);
			a[1] = ser.serializeObject(lc);
		}	
		// Nothing is sent without a facebookID; the data is only logged.
		if (!string.IsNullOrEmpty(player.facebookID)){
			sr.type = "playerSave";
			StartCoroutine(sr.SaveRequest(a));
			Debug.Log("saveData OK");
			
		}else{
			Debug.Log("Nemame facebookID");
			Util.Log("Nemame facebookID");
		}
		
		
		
	}


	//load
	public virtual  void loadData ( string type  ) {
		Debug.Log("loadData "+type);
		Util.Log("loadData "+type);

		
		Debug.Log("loadData web");
		// Setting type before starting the coroutine lets Update route the eventual reply to
		// processLoadData.
		sr.type = "loadData";
		StartCoroutine(sr.LoadRequest());
		
	}

	
	/// <summary>
	/// Fields are split on ';'. Index 0 is a status compared with "ok", 1 is the player, 2 is the
	/// levels, 3 is the world position percent and 4 is the world position. An empty field fails
	/// ToBool and leaves the current value in place. With fewer than three fields, no state
	/// changes.
	/// </summary>
	public virtual  void processLoadData ( string responseData  ) {
	
		Array a = responseData.Split(';');
		
		if (a.Count > 2){
		
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(a[1])){
				player = (Player)ser.unserializeObject(((string)(a[1])));
			}
		
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(a[2])){
				lc = lvl.setLevelData((LevelsContainer) ser.unserializeObject((string)a[2]));

			}

			if (a.Count > 4 && Boo.Lang.Runtime.RuntimeServices.ToBool(a[4])){
				PlayerStat.worldPosition = System.Convert.ToInt32(a[4]);
			}
			if (a.Count > 3 && Boo.Lang.Runtime.RuntimeServices.ToBool(a[3])){
				PlayerStat.worldPositionPercent =  System.Convert.ToInt32(a[3]);
			}

			Util.Log("zo servera: "+a[2]+" : po ");
			Debug.Log("zo servera: "+lc.Levels.Count);
			Util.Log("zo servera: "+player.coins+" lvl:"+lc.Levels.Count);
			
			//ak nepocuje hlasku ok a lc.Levels == 0 - nespravne spojenie na strane servera?
			
		
			if (lc.Levels.Count == 0 && (string)a[0] != "ok"){
				Debug.Log("zlyhal server, mozme dat info screen ze chyba servera, hra sa neuklada");
			}else if (lc.Levels.Count == 0 && (string)a[0] == "ok"){
				lvl.firstLoad();
				pc.firstLoad();
				Debug.Log("na serveru data prazdne, nacitame z assetu");
				firstLoadData = true;
				
			}
			
		
			lvl.xmlProcessing(lc);
			
			
			

			
		}else{
			Debug.Log("nieco sa pokazilo processLoadData");
			Util.Log("nieco sa pokazilo processLoadData");			
		}

		
	}
	
	
	
	
	
	

	/// <summary>
	/// Loads only when streaming progress is exactly 1. Otherwise it sets wait with a deadline two
	/// seconds past the current scene time. OnGUI calls this again after the deadline, so the check
	/// repeats every two seconds until the scene is ready.
	/// </summary>
	public virtual  void loadLevel ( string levelName  ) {

		waitForLoadLevel = levelName;
		if (Application.GetStreamProgressForLevel(levelName) == 1 )	{
			wait = false;	
			Application.LoadLevel (waitForLoadLevel);
		}else{
			wait = true;	
			waitTime = Time.timeSinceLevelLoad+2;
		}


	}

	/// <summary>
	/// A levelID of 0 means the current nowPlayedLevel is used instead. With an empty level list,
	/// the tutorial scene loads and levelID is stored unchanged. Each start adds one to the level's
	/// userAllplayed.
	/// </summary>
	public virtual  void loadGame (int levelID  ) {

		string myScene = null;
		
		if (levelID == 0){
			levelID = nowPlayedLevel;
		}
		if (lc.Levels.Count != 0 ) {
			myScene = lc.Levels[levelID].Scena;
			lc.Levels[levelID].userAllplayed = lc.Levels[levelID].userAllplayed+1;
		}else{
			myScene = "dvor-tutorial-01";
		}

		 nowPlayedLevel = levelID;
		waitForLoadLevel = myScene;
		
		if (Application.GetStreamProgressForLevel(myScene) == 1 )	{
			wait = false;	
			
			Application.LoadLevel (waitForLoadLevel);
		}else{
			wait = true;	
			waitTime = Time.timeSinceLevelLoad+2;
		}
	
		

	}

	public virtual  void Update () {

		// Save replies are only logged. Clearing type and response stops the same reply from being
		// handled again on the next frame.
		if (sr.type == "playerSave" && !string.IsNullOrEmpty(sr.response)){
			Util.Log("res: "+sr.response);
			sr.type = string.Empty;
			sr.response = string.Empty;
		}

		if (sr.type == "loadData" && !string.IsNullOrEmpty(sr.response)){
			processLoadData(sr.response);
			sr.type = string.Empty;
			sr.response = string.Empty;
		}
		
	}
	


	public virtual  void OnGUI () {

		// Layout is an 800x480 design scaled by myGui.x and myGui.y. After three seconds in the
		// "loading" scene, every OnGUI call requests the menu scene until it loads.
		if (Application.loadedLevelName == "loading" && Time.timeSinceLevelLoad > 3){
			loadLevel("menu_oble");
			GUI.DrawTexture(new Rect(0 * myGui.x, 0 * myGui.y, 800 * myGui.x, 480 * myGui.y), manual);
			GUI.skin.box.fontSize = 50;
			GUI.skin.box.normal.textColor = Color.red;
			GUI.Box(new Rect(0, 0, Screen.width, 100), "Loading.. ");
		}


		// A cancelled login takes priority over the empty-levels notice, and its button retries
		// the login.
		if (fbc.playerCanceled){
		
			GUI.DrawTexture(new Rect(0 * myGui.x, 0 * myGui.y, 800 * myGui.x, 480 * myGui.y), manual);
			GUI.skin.box.fontSize = (int)(30 * myGui.fs);
			GUI.skin.button.fontSize = (int)(30 * myGui.fs);
			GUI.skin.box.normal.textColor = Color.red;
			GUI.Box(new Rect(10 * myGui.x, 50 * myGui.y, 780 * myGui.x, 300* myGui.y), "Sorry.. \nWe need your facebook ID\n for saving and loading data.\n You'll be able to load\n your progress on all platforms and devices");
			if (GUI.Button(new Rect(10 * myGui.x, 320* myGui.y, 780 * myGui.x, 120 * myGui.y), "log-in")){
				fbc.CallFBLogin();	
			}
		
		}else if (lc.Levels.Count == 0){
			
			GUI.DrawTexture(new Rect(0 * myGui.x, 0 * myGui.y, 800 * myGui.x, 480 * myGui.y), manual);
			GUI.skin.box.fontSize = (int)(30 * myGui.fs);
			GUI.skin.box.normal.textColor = Color.red;
			GUI.Box(new Rect(10 * myGui.x, 380 * myGui.y, 780 * myGui.x, 220* myGui.y), "Please log-in to facebook\nfor save/load your game progress.");
			
		}
		

		if (wait){
			GUI.depth = 0;
 			GUI.skin.box.fontSize = 50;
			GUI.skin.box.normal.textColor = Color.red;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), Mathf.Round(Application.GetStreamProgressForLevel(waitForLoadLevel) * 100) + " %");
			// Once the deadline passes, loadLevel either loads the scene or pushes the deadline
			// two seconds further.
			if (!(waitTime >= Time.timeSinceLevelLoad) ){
				loadLevel(waitForLoadLevel);
			}
		}
	}

	//NASTUPNOST / stats / jake mam skore
	public virtual  string getStats (int sceneID  ) {
		
		
		
		
		// Font sizes scale with myGui.fs. sceneID indexes lc.Levels directly, so it must be within
		// range.
		return "\r\n" +
			"Score:\r\n<size="+30 * myGui.fs+">"+GameController.score+"</size> \r\n\r\n" +
			"High Score:\r\n<size="+30 * myGui.fs+">"+lc.Levels[sceneID].userBestScore+"</size> \r\n\r\n" +
			"Total points for this scene:\r\n<size="+30 * myGui.fs+">"+lc.Levels[sceneID].userAllScore+"</size> \r\n\r\n" +
			"Success / played :\r\n<size="+30 * myGui.fs+">"+lc.Levels[sceneID].userAllsuccess+" / "+lc.Levels[sceneID].userAllplayed +"</size> \r\n"
			;
	}



	


	/// <summary>
	/// Counts a success, keeps the higher of the old best and score, and adds score to the running
	/// total; for example, best 120 with score 150 becomes 150. The best and an all-time total are
	/// mirrored in PlayerPrefs. The next level is opened and set as the continue target, then
	/// everything is saved.
	/// </summary>
	public virtual  void saveScore ( int score  ) {
		
		
		lc.Levels[nowPlayedLevel].userAllsuccess = lc.Levels[nowPlayedLevel].userAllsuccess+1;
		
		if (lc.Levels[nowPlayedLevel].userBestScore < score){
			lc.Levels[nowPlayedLevel].userBestScore = score;
		}
		lc.Levels[nowPlayedLevel].userAllScore = lc.Levels[nowPlayedLevel].userAllScore+score;
		PlayerPrefs.SetInt("s-"+lc.Levels[nowPlayedLevel].lvlPositonId+"-highScore", lc.Levels[nowPlayedLevel].userBestScore);
		PlayerPrefs.SetInt("scoreForAllTime", PlayerPrefs.GetInt("scoreForAllTime")+score);
		
		
		// Skipped on the last level, so no index past the end is read.
		if(nowPlayedLevel+1 < lc.Levels.Count){
			pp.continueScene = lc.Levels[nowPlayedLevel+1].Scena;
			pp.continueSceneName = lc.Levels[nowPlayedLevel+1].Name;
			pp.continuelvlPositonId = lc.Levels[nowPlayedLevel+1].lvlPositonId;
			
			lc.Levels[nowPlayedLevel+1].open = 1;
			Debug.Log("next game "+pp.continueScene);
		}
		
		
		saveData("all");
		
		
		
		
		
	}

	//faiil pocet played
	public virtual  void failGame (  ) {
		
		// Only counts an attempt; scores are untouched and nothing is saved.
		lc.Levels[nowPlayedLevel].userAllplayed = lc.Levels[nowPlayedLevel].userAllplayed+1;
		
	}

	public virtual  void kick (  ) {
		
		lc.Levels[nowPlayedLevel].userAllKicks = lc.Levels[nowPlayedLevel].userAllKicks+1;
		// GetInt returns 0 for a missing key, so the first kick stores 1.
		PlayerPrefs.SetInt("kicksForAllTime", PlayerPrefs.GetInt("kicksForAllTime")+1);
		
	}
	
	//jake score sa prenasa do hry si pamata
	public virtual  void set_keepScore ( int newScore  ) {
		keepScore = newScore;
	}
	public virtual  int get_keepScore (  ) {
		return keepScore;
	}

	
	
	public virtual  void setUserName (  ) {
	
		// Without a stored name, placeholder text is used.
		if (!string.IsNullOrEmpty(PlayerPrefs.GetString("userName"))){
			userName = PlayerPrefs.GetString("userName");
		}else{
			userName = "YOUR NAME HERE";
		}
		
		
	}
	public virtual  string getUserName (  ) {
		if (string.IsNullOrEmpty(userName)&& !string.IsNullOrEmpty(PlayerPrefs.GetString("userName"))){
			userName = PlayerPrefs.GetString("userName");
		}

		return userName;	
	}
	
	/// <summary>
	/// Writes only to PlayerPrefs; the userName field keeps its old value until setUserName runs
	/// again.
	/// </summary>
	public virtual  void saveUserName ( string newUserName  ) {
		PlayerPrefs.SetString("userName",newUserName);
	}



	/// <summary>
	/// Each call adds another ServerRequest component and replaces sr.
	/// </summary>
	public virtual  void Main () {
		ser = new Serializer();
		sr = (ServerRequest)gameObject.AddComponent(typeof(ServerRequest));
		
		
	}

}
