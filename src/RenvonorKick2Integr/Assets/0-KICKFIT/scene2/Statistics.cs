/*
 * Draws a statistics screen with immediate-mode GUI on every OnGUI pass, switching between a
 * "global" and a "byLevels" view through the statScreen string. Start calls Main first, which adds
 * a ServerRequest and finds the XmlReadAndSave on the same GameObject. Start then reads the
 * SceneToScene component on "_GM_sceneToscene" for the opening view and the user name. The
 * by-levels view lists locations and scenes from xmlRead, reads each scene's high score from
 * PlayerPrefs, sums them and can load a scene. Both views send a semicolon-separated score record
 * with an MD5 value through a ServerRequest coroutine.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class Statistics : MonoBehaviour
{
    public string longString = "This is a long-ish string";
	public GUISkin skin;
	public string userName;
	public string textScore;
	public float position;
	public string topPercent;
	public Vector2 scrollPosition;
	public Vector2 touchpos;
	public bool getForm;
	public Texture btnMenuTxture;
	public string statScreen;
	public Font bFont;
	private bool loadingScreen;
	private string locationName;
	private ServerRequest sr;
	private XmlReadAndSave xmlRead;
	public myGui myGui;
	public string ret_getScoreByScenes;
	public Vector2 boxPosition;
	public object scenesArray;
	public string locationNameTemp;
	public int scoreForAllSceneInCurrentLocation;
	public object locationArray;
	public GUIStyle styleScore;
	public GUIStyle styleScore2;
	public GUIStyle style;
	public GUIStyle basicStyle;
	public Color colorText;
	private Ray ray;	
	private RaycastHit hit;
	public int posHelp;
    
	/// <summary>
	/// The view opens on "byLevels" only when SceneToScene holds a nonempty nameOfCurrentScoreList,
	/// which also becomes locationName; otherwise it stays "global".
	/// </summary>
	public virtual void Start()
	{
		Main();
		myGui = new myGui();
		myGui.setVar();
		statScreen = "global";
		
		if (!String.IsNullOrEmpty(((SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene))).nameOfCurrentScoreList))
		{
			statScreen = "byLevels";
			locationName = ((SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene))).nameOfCurrentScoreList;
		}
		
		loadingScreen = false;
		textScore = "GOOD SCORE! \nYOU ARE THE WORLD STAR!";
		userName = ((SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene))).getUserName();
		topPercent = "??";
		getForm = true;
	}
	
	/// <summary>
	/// The text is built once and cached in ret_getScoreByScenes, so later calls return it even
	/// after locationName changes. A scene named A with code 7 and stored score 120 adds "A
	/// &lt;b&gt;120&lt;/b&gt;" and a line break; a missing PlayerPrefs key reads as 0.
	/// </summary>
	public virtual string getScoreByScenes()
	{
		if (String.IsNullOrEmpty(ret_getScoreByScenes))
		{
			UnityScript.Lang.Array scenes = xmlRead.getScenesByLocation(locationName);
			
			foreach (ScoreHelpObject item in scenes)
			{
			   ret_getScoreByScenes += ""
			   + item.nameOfScene 
			   + "  <b>" + PlayerPrefs.GetInt("s-" + item.codeOfScene + "-highScore") + "</b> \r\n";
			}
			
		}
			
		return ret_getScoreByScenes;
	}
	
	public virtual string getScoreByScenesBox()
	{
		scoreForAllSceneInCurrentLocation = 0;
		boxPosition.x = 160 * myGui.x;
		boxPosition.y = 150 * myGui.y;

		// The grid is drawn only while ret_getScoreByScenes is empty, so once getScoreByScenes has
		// filled that cache, nothing is drawn and the total stays 0.
		if (String.IsNullOrEmpty(ret_getScoreByScenes))
		{
			int pos = 0;
			
			// Scenes are fetched from xmlRead only on the first pass or after sceneButtons changes
			// locationName, then reused.
			if (scenesArray == null || locationName != locationNameTemp)
			{
				scenesArray = xmlRead.getScenesByLocation(locationName);
				locationNameTemp = locationName;
			}
			
			foreach (ScoreHelpObject scoreHelp in (IEnumerable) scenesArray)
			{
				pos++;
				
				//SCORE
				if (PlayerPrefs.GetInt("s-" + scoreHelp.codeOfScene + "-highScore") > 0)
					GUI.skin.button.normal.textColor = Color.green;
				else
					GUI.skin.button.normal.textColor = Color.red;
					
				//SCORE BUTTON 	
				if (scoreHelp.codeOfScene != "0" && GUI.Button(new Rect(10 + boxPosition.x, 10 + boxPosition.y, 76 * myGui.x, 57 * myGui.y), "Level " + pos + "\r\n" + PlayerPrefs.GetInt("s-" + scoreHelp.codeOfScene + "-highScore") + ""))
				{
					loadingScreen = true;
					Application.LoadLevel(scoreHelp.sceneScriptName);
				}
                    
				// Every scene adds to the total, including code "0" scenes that got no button. The
				// button above is green for a positive high score and red otherwise.
				scoreForAllSceneInCurrentLocation = scoreForAllSceneInCurrentLocation + PlayerPrefs.GetInt("s-" + scoreHelp.codeOfScene + "-highScore");
				
				//NEXT BUTTON POSITION
				boxPosition.x = boxPosition.x + 80  * myGui.x;
				// Each scene moves the next slot 80 right, and every sixth wraps 60 down to x 160.
				// With seven scenes, levels 1 to 6 sit at boxPosition.x 160 to 560 and level 7
				// starts a row at y 210, each value times myGui.x or myGui.y.
				if (pos % 6 == 0)
				{	
					boxPosition.y = boxPosition.y + 60 * myGui.y;
					boxPosition.x = 160 * myGui.x;
				}
			}
			// GUI.skin is shared by every later control, so the colour goes back to white after
			// the red and green buttons.
			GUI.skin.button.normal.textColor = Color.white;
		}	
		
		return ret_getScoreByScenes;
		
	}
	 
	/// <summary>
	/// Locations are read from xmlRead once and drawn in a row stepping 80 from 160. A click sets
	/// locationName, which getScoreByScenesBox compares with locationNameTemp to reload that
	/// location's scenes.
	/// </summary>
	public virtual void sceneButtons()
	{
		int posX = (int) (160 * myGui.x);
		
		//LOCATION BUTTONS
		if (locationArray == null)
			locationArray = xmlRead.getLocation();
		
		foreach (string location in (IEnumerable) locationArray)
		{
			if (GUI.Button(new Rect(10 + posX, 100 * myGui.y, 76 * myGui.x, 36 * myGui.y), "" + location))
			{
				locationName = location;
			}
			posX = (int) (posX + 80 * myGui.x);
		}
	}

	public virtual void setName()
	{

	}
	
	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				 Debug.Log(hit.transform.name);
				 if (hit.transform.name == "menu_exit_logo")
					 Application.LoadLevel("menu_oble");
			}
		}
		
		foreach (Touch touch in Input.touches)  
		{
			if (touch.phase == TouchPhase.Moved)
			{
				scrollPosition.y = scrollPosition.y + touch.deltaPosition.y;
			}
		}	   

	}
	
	/// <summary>
	/// Settings on the shared GUI.skin persist between controls, so each view sets the alignment,
	/// size and padding it needs before drawing.
	/// </summary>
	public virtual void OnGUI()
	{
		// back to menu 
		if (GUI.Button(new Rect(Screen.width - 128 * myGui.x, Screen.height - 128 * myGui.y, 128 * myGui.x, 128 * myGui.y), btnMenuTxture, basicStyle))
		{
			Application.LoadLevel("menu_oble");
		}
		
		// styles
		GUI.skin.button.padding.left = 5;
		GUI.skin.label.font = GUI.skin.button.font = GUI.skin.box.font =  bFont;
		GUI.skin.label.fontSize = GUI.skin.box.fontSize = GUI.skin.button.fontSize  = (int) (13 * myGui.fs);
		styleScore.normal.textColor = Color.green;
		
		statMenu();

		//SCREENS
		if (statScreen == "global")
		{
			globalStatScreen();
		}
		else if (statScreen == "byLevels")
		{
			byLevelsStatScreen();
		}
		else if (statScreen == "empty")
		{
			loadingScreenData();
		}
		
		//LOADING
		if (loadingScreen)
		{
			// After a level button is clicked, later passes skip both views and call only
			// loadingScreenData while the wait box is drawn.
			statScreen = "empty";
			GUI.Box(new Rect((Screen.width/2 -76) * myGui.x, (Screen.height -124) * myGui.y, 124 * myGui.x, 28 * myGui.y), "..PLEASE WAIT..");	
		}
		
	}
	
	public virtual void statMenu()
	{
		//MENU
		int posY = (int) (37 * myGui.y);
		
		GUI.skin.button.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.fontSize = (int) (20 * myGui.fs);
		if (GUI.Button(new Rect(10 * myGui.x,65 * myGui.y + posY * 1,130 * myGui.x,75 * myGui.y), "GLOBAL"))
		{
			statScreen = "global";
		}
		if (GUI.Button(new Rect(10 * myGui.x,105 * myGui.y + posY * 2,130 * myGui.x,75 * myGui.y), "BY LEVELS"))
		{
			statScreen = "byLevels";
		}
	}
	
	public virtual void loadingScreenData()
	{
		
	}
	
	/// <summary>
	/// The grid resets and recomputes scoreForAllSceneInCurrentLocation, so the total label must
	/// come after getScoreByScenesBox or it would show the previous pass's value.
	/// </summary>
	public virtual void byLevelsStatScreen()
	{//STATS IN Levels	
		//STYLES
		GUI.skin.box.alignment = TextAnchor.MiddleLeft;
		GUI.skin.box.fontSize = (int) (19 * myGui.fs);
		GUI.skin.box.padding.left = 10;
		
		GUI.skin.button.fontSize = (int) (15  * myGui.fs);
		GUI.skin.button.padding.right = 5;
		GUI.skin.button.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.normal.textColor = Color.white;
		
		//SCENE BUTTONS
		sceneButtons();
		
		//SCORE LIST
		GUI.skin.button.padding.right = 15;
		GUI.skin.button.alignment = TextAnchor.MiddleRight;
		getScoreByScenesBox();
		
		//LABEL SCORE
		GUI.skin.label.alignment = TextAnchor.MiddleRight;
		GUI.skin.label.fontSize = (int) (40 * myGui.fs);
		GUI.skin.label.normal.textColor = Color.black;
		styleScore2.fontSize = (int) (50 * myGui.fs);
		GUI.Label(new Rect(10 * myGui.x, (Screen.height -80 * myGui.y), 220 * myGui.x, 45 * myGui.y), scoreForAllSceneInCurrentLocation + "", styleScore2);
        
		//fields and buttons
		GUI.skin.textField.fontSize = (int) (15  * myGui.fs);
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		userName = GUI.TextField(new Rect(Screen.width/2 - 94 * myGui.x, (Screen.height -50 * myGui.y), 220 * myGui.x, 45 * myGui.y), userName, 25);
		GUI.skin.button.alignment = TextAnchor.MiddleCenter;	
      
		//SEND SCORE TO SERVER
		if (GUI.Button(new Rect(Screen.width/2 + 130 * myGui.x, (Screen.height -50 * myGui.y), 120 * myGui.x, 45 * myGui.y), "COMPARE"))
		{
			
			var hasher = new hashText();
			// The record is "h;sc;" then the name, location total and location name, ending with
			// the MD5 of those three concatenated with a fixed suffix. Afterwards the name is
			// saved through SceneToScene, and any sr.response is cleared on the next pass without
			// being shown.
			StartCoroutine(sr.WwwRequest("h;sc;" + userName + ";" + scoreForAllSceneInCurrentLocation + ";" + locationName + ";" + hasher.Md5Sum(userName + scoreForAllSceneInCurrentLocation + locationName + "LEVEL_SCORE_SALT_PLACEHOLDER")));
			
			((SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene))).saveUserName(userName);
		}
		
		//SITE RESPONZE
		if (!String.IsNullOrEmpty(sr.response))
			sr.response  = String.Empty;
		
	}
	
	/// <summary>
	/// Shows PlayerPrefs "scoreForAllTime". COMPARE sends "g;sc;" with the name, that score and
	/// "kicksForAllTime", plus the MD5 of those three and a fixed suffix.
	/// </summary>
	public virtual void globalStatScreen()
	{//GLOBAL STAT SCREEN		
		//STYLES
		GUI.skin.box.alignment = TextAnchor.MiddleLeft;
		GUI.skin.button.alignment = TextAnchor.MiddleCenter;
		
		GUI.skin.box.fontSize = (int) (19 * myGui.fs);
		GUI.skin.box.padding.left = 10;
		GUI.skin.box.richText = true;
		
		//display points
		GUI.skin.label.alignment = TextAnchor.MiddleRight;
		GUI.skin.label.fontSize = (int) (40 * myGui.fs);
		GUI.skin.label.normal.textColor = Color.black;
		styleScore2.fontSize = (int) (50 * myGui.fs);
		GUI.Label(new Rect(Screen.width/2 - 325 * myGui.x, (Screen.height -50 * myGui.y), 220 * myGui.x, 45 * myGui.y), PlayerPrefs.GetInt("scoreForAllTime") + "", styleScore2);
        
		//fields and buttons
		GUI.skin.textField.fontSize = (int) (15  * myGui.fs);
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		userName = GUI.TextField(new Rect(Screen.width/2 - 94 * myGui.x, (Screen.height -50 * myGui.y), 220 * myGui.x, 45 * myGui.y), userName, 25);
		
		//SEND SCORE TO SERVER
		if (GUI.Button(new Rect(Screen.width/2 + 130 * myGui.x, (Screen.height -50 * myGui.y), 120 * myGui.x, 45 * myGui.y), "COMPARE"))
		{
			
			var hasher = new hashText();
			StartCoroutine(sr.WwwRequest("g;sc;" + userName + ";" + PlayerPrefs.GetInt("scoreForAllTime") + ";" + PlayerPrefs.GetInt("kicksForAllTime") + ";" + hasher.Md5Sum(userName + PlayerPrefs.GetInt("scoreForAllTime") + PlayerPrefs.GetInt("kicksForAllTime") + "GLOBAL_SCORE_SALT_PLACEHOLDER")));
			
			((SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene))).saveUserName(userName);
    
		}
		
		//response from server
		if (!String.IsNullOrEmpty(sr.response))
			sr.response  = String.Empty;
	}
	
	/// <summary>
	/// Each call adds another ServerRequest component. xmlRead is null if the GameObject has no
	/// XmlReadAndSave.
	/// </summary>
	public virtual void Main()
	{
		sr = (ServerRequest) gameObject.AddComponent(typeof(ServerRequest));
		xmlRead = (XmlReadAndSave) gameObject.GetComponent(typeof(XmlReadAndSave));
	}
}
