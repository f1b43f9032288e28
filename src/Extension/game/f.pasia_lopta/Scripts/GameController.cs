/*
 * Runs one level of a ball-kicking target game: on Start it finds the scene-persistent
 * SceneToScene object and the shop, loads the ball prefabs for the level's location, and then
 * draws the HUD, the ball-choice buttons and the end screens each OnGUI pass. Game flow goes
 * through string messages sent to the communicator coroutine. "start" resets the score and
 * collects the targets, "targetControll" and "setStart" run controlTargetMoves, and that method
 * sends "finnish" or "fail" on to communicator. The static score changes through changeScore only
 * while countingScore is true. showScreen, set from communicator, picks which overlay OnGUI draws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance and is not reset when a scene loads; "start",
	/// "refresh" and endLevelFailScreen set it back to 0.
	/// </summary>
	[NonSerialized]
	public static int score;
	/// <summary>
	/// Gates changeScore; it is true only from the end of the "start" delay until finish, refresh
	/// or non-"fbh" fail.
	/// </summary>
	[NonSerialized]
	public static bool countingScore;
	public ConsoleBase fbc;
	public string gameType;
	public GameObject hitEffect;
	public GUISkin mgSkin;
	public GUIStyle buttonGameStyle;
	public GUIStyle labelGameStyle;
	public int fontSize;
	public Font font;
	/// <summary>
	/// Holds the array from FindGameObjectsWithLayer(8), which is null when no object is on that
	/// layer; it is enumerated through UnityRuntimeServices because the field is typed object.
	/// </summary>
	public object potencionalTargets;
	public int numberOfTargets;
	public int numberOfTargetDown;
	public int numberOfHitTargets;
	/// <summary>
	/// Receives each target's isTargetHit value when setTargetPosition runs; controlTargetMoves
	/// reads the live flags on the targets instead.
	/// </summary>
	public UnityScript.Lang.Array realTargetHit;
	private object viewTargets;
	[HideInInspector]
	public float startTime;
	public AudioClip bodyZvukWin;
	private string gameStatus;
	public string gameSoundController;
	public string levelText;
	private SceneToScene sts;
	/// <summary>
	/// Minimum number of seconds between two target checks in controlTargetMoves.
	/// </summary>
	private float controlTargetTime;
	private float nextControlTime;
	public float yieldNextLevelTime;
	/// <summary>
	/// Selects the OnGUI overlay: "endLevelScreen", "endLevelFailScreen", "pleasWaitScreen", or any
	/// other value (empty after "start"), which shows the ball buttons.
	/// </summary>
	private string showScreen;
	private bool soundEffects;
	/// <summary>
	/// The default ball spends one per "nextBall"; at 0 or below controlTargetMoves sends "fail",
	/// and on finish each remaining kick multiplies the score.
	/// </summary>
	public int numberOfKicks;
	public string typeOfBall;
	/// <summary>
	/// Always the object named "lopta.HQ"; changeBall swaps it for a new instance with that same
	/// name.
	/// </summary>
	private GameObject activeBallObject;
	/// <summary>
	/// Index 0 holds the location-dependent default ball, then basketball, bowling and hophop at 1
	/// to 3, matching the ids getBallButton passes to changeBall.
	/// </summary>
	private UnityScript.Lang.Array otherBall;
	private Shopping shop;
	public Texture2D screenPhoto;
	public bool photoForAddScreen;
	public myGui myGui;
	private int cnt;
	private string addname;
	private object tempScore;
	public Texture btnRefresh;
	public Texture btnMenu;
	public GUIStyle style;
	public Texture2D coinTexture;
	public Texture2D[] ballTextures;
	/// <summary>
	/// Offset of the end screens; "finnish" sets x to -200 and Update moves it back toward 0.
	/// </summary>
	public Vector2 mainMenuScroll;
	/// <summary>
	/// OnGUI reads index 1 for the top bar, and the end screens read index 0 for their background.
	/// </summary>
	public Texture2D[] textury;
	/// <summary>
	/// Extra offset added to the coin label's x and to the Next Level button's y on the success
	/// screen.
	/// </summary>
	public int help;
	public Texture[] advImgs;
	public int advID;
	/// <summary>
	/// Unity applies serialized Inspector values after construction, so these serve only as
	/// defaults for fields the scene does not set.
	/// </summary>
	public GameController() : base()
	{
		fontSize = 20;
		realTargetHit = new UnityScript.Lang.Array();
		gameSoundController = "ok";
		controlTargetTime = 3;
		otherBall = new UnityScript.Lang.Array();
		photoForAddScreen = true;
		textury = new Texture2D[1];
		advImgs = new Texture[7];
	}
	/// <summary>
	/// Order matters: sts must be assigned before loadAllBall reads the current level's Location,
	/// and shop must be found before OnGUI reads shop.open.
	/// </summary>
	public virtual void Start()
	{
		myGui = new myGui();
		myGui.setVar();
		showScreen = "pleasWaitScreen";
		if (GameObject.Find("_GM_sceneToscene") != null)
		{
			sts = (SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene));
			sts.gameType = gameType;
		}
		// The first target check can happen no earlier than controlTargetTime (3 s by default)
		// after Start.
		nextControlTime = controlTargetTime + Time.time;
		soundEffects = sts.soundEffects;
		activeBallObject = GameObject.Find("lopta.HQ");
		loadAllBall();
		shop = (Shopping)GameObject.Find("shop").GetComponent(typeof(Shopping));
		shop.open = false;
		shop.extshop = true;
		shop.shopMenu = "stuff";
		// fbc is read from the same "shop" object; photoForAdd uses it to upload the screenshot.
		fbc = (ConsoleBase)GameObject.Find("shop").GetComponent(typeof(ConsoleBase));
	}
	public virtual void Update()
	{
		// A mouse press while an IMGUI control is hot turns off kicking on the active ball.
		if (Input.GetMouseButtonDown(0) && GUIUtility.hotControl != 0)
		{
			((lopta)activeBallObject.GetComponent(typeof(lopta))).canKick = false;
		}
		// Moves each axis 10 units per frame toward 0; the -200 set by "finnish" reaches 0 after
		// 20 frames, which slides the end screen in.
		if (mainMenuScroll.x != 0)
		{
			if (mainMenuScroll.x > 0)
			{
				mainMenuScroll.x = mainMenuScroll.x - 10;
			}
			else
			{
				if (mainMenuScroll.x < 0)
				{
					mainMenuScroll.x = mainMenuScroll.x + 10;
				}
			}
		}
		if (mainMenuScroll.y != 0)
		{
			if (mainMenuScroll.y > 0)
			{
				mainMenuScroll.y = mainMenuScroll.y - 10;
			}
			else
			{
				if (mainMenuScroll.y < 0)
				{
					mainMenuScroll.y = mainMenuScroll.y + 10;
				}
			}
		}
	}
	/// <summary>
	/// Picks the default ball prefab for slot 0 from the level's Location ("Bowl", "Ice", or any
	/// other value for the plain ball), then appends the three special balls in a fixed order.
	/// </summary>
	public virtual void loadAllBall()
	{
		if (sts.lc.Levels[sts.nowPlayedLevel].Location == "Bowl")
		{
			otherBall.Add((GameObject)Resources.Load("lopty/bowl-forGame", typeof(GameObject)));
		}
		else
		{
			if (sts.lc.Levels[sts.nowPlayedLevel].Location == "Ice")
			{
				otherBall.Add((GameObject)Resources.Load("lopty/BowCurl", typeof(GameObject)));
			}
			else
			{
				otherBall.Add((GameObject)Resources.Load("lopty/ball", typeof(GameObject)));
			}
		}
		otherBall.Add((GameObject)Resources.Load("lopty/basketball", typeof(GameObject)));
		otherBall.Add((GameObject)Resources.Load("lopty/bowling", typeof(GameObject)));
		otherBall.Add((GameObject)Resources.Load("lopty/hophop", typeof(GameObject)));
	}
	/// <summary>
	/// Replaces the scene ball with a new instance of otherBall[id] at the old ball's position. The
	/// new ball is renamed to "lopta.HQ" so lookups by that name still find it, and kicking starts
	/// off disabled.
	/// </summary>
	private void changeBall(int id)
	{
		object ballPrefab = otherBall[id];
		// Elements of the UnityScript Array come out as object, so they are coerced before
		// Instantiate and again before the cast to GameObject.
		if (!(ballPrefab is UnityEngine.Object))
		{
			ballPrefab = RuntimeServices.Coerce(ballPrefab, typeof(UnityEngine.Object));
		}
		object instance = Instantiate((UnityEngine.Object)ballPrefab);
		if (!(instance is GameObject))
		{
			instance = RuntimeServices.Coerce(instance, typeof(GameObject));
		}
		GameObject go = (GameObject)instance;
		Vector3 pos = activeBallObject.transform.position;
		Destroy(activeBallObject);
		go.transform.name = "lopta.HQ";
		activeBallObject = go;
		activeBallObject.transform.position = pos;
		((lopta)activeBallObject.GetComponent(typeof(lopta))).canKick = false;
	}
	/// <summary>
	/// Saves a screenshot numbered by cnt and zero-padded to six digits while cnt is below 10000,
	/// so cnt 7 gives "000007.png" and cnt 1234 gives "001234.png" in persistentDataPath.
	/// </summary>
	public virtual void captureScreen()
	{
		cnt++;
		if (cnt < 10)
		{
			addname = "00000" + cnt;
		}
		else
		{
			if (cnt < 100)
			{
				addname = "0000" + cnt;
			}
			else
			{
				if (cnt < 1000)
				{
					addname = "000" + cnt;
				}
				else
				{
					addname = "00" + cnt;
				}
			}
		}

		Application.CaptureScreenshot(Application.persistentDataPath + "/" + addname + ".png");
	}
	/// <summary>
	/// Static entry point for adding points; calls made while countingScore is false are dropped,
	/// so points before the "start" delay ends or after the level ends do not count.
	/// </summary>
	public static void changeScore(int addScore)
	{
		if (countingScore)
		{
			score += addScore;
		}
	}
	public virtual string get_gameStatus()
	{
		return gameStatus;
	}
	public virtual void set_gameStatus(string newGameStatus)
	{
		gameStatus = newGameStatus;
	}
	/// <summary>
	/// Each block tests a different mess value, so at most one block runs per call; mess2 carries
	/// the target-check argument, or "speed" for a fast refresh.
	/// </summary>
	public virtual IEnumerator communicator(string mess, string mess2, string source)
	{
		if (mess == "targetControll")
		{
			// Waits 3 s before the check; controlTargetMoves still skips the check if its own
			// interval has not passed.
			yield return  new WaitForSeconds(3);
			controlTargetMoves(mess2);
		}
		if (mess == "start")
		{
			// Audio is muted during the startTime delay and turned back on afterward only if sound
			// effects are enabled.
			soundEffectOff();
			saveSceneParam();
			set_gameStatus("play");
			yield return new WaitForSeconds(startTime);
			showScreen = string.Empty;
			score = 0;
			// Adds to numberOfTargets rather than resetting it, so it relies on running once per
			// scene load.
			setTargetPosition();
			soundEffectOn();
			countingScore = true;
		}
		// gameStatus is set to "finnish" before the first yield, so a second "finnish" or a later
		// "fail" is ignored.
		if (mess == "finnish" && (gameStatus == "play"))
		{
			audio.PlayOneShot(bodyZvukWin);
			set_gameStatus("finnish");
			mainMenuScroll.x = -200;
			// Each kick left multiplies the score by 1.8, truncated, every 0.5 s: for example 100
			// with 2 kicks becomes 180 and then 324; numberOfKicks itself is not reduced here.
			if (numberOfKicks > 0)
			{
				int i = 0;
				while (i < numberOfKicks)
				{
					yield return new WaitForSeconds(0.5f);
					score = (int)(score * 1.8f);
					i++;
				}
			}
			sts.saveScore(score);
			countingScore = false;
			yield return new WaitForSeconds(2);
			showScreen = "endLevelScreen";
		}
		// Uses up one of the selected special ball; only the default ball spends numberOfKicks,
		// and for non-"fbh" games sts.kick() is also called.
		if (mess == "nextBall")
		{
			if (typeOfBall == "ball")
			{
				sts.player.ballHitBonus = sts.player.ballHitBonus - 1;
			}
			else
			{
				if (typeOfBall == "basketball")
				{
					sts.player.basketball = sts.player.basketball - 1;
				}
				else
				{
					if (typeOfBall == "bowling")
					{
						sts.player.bowling = sts.player.bowling - 1;
					}
					else
					{
						if (typeOfBall == "hophop")
						{
							sts.player.hophop = sts.player.hophop - 1;
						}
						else
						{
							if (numberOfKicks > 0)
							{
								if (gameType != "fbh")
								{
									sts.kick();
									numberOfKicks--;
								}
								else
								{
									numberOfKicks--;
								}
							}
						}
					}
				}
			}
			// After a random 0.5–4 s delay it takes one screenshot for the end screen, unless one
			// already exists.
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 4f));
			if (!screenPhoto)
			{
				StartCoroutine_Auto(takePhoto());
			}
		}
		// If the selected special ball's stock has reached 0, falls back to the default ball in
		// slot 0, then runs a target check.
		if (mess == "setStart")
		{
			if (typeOfBall == "ball")
			{
				if (sts.player.ballHitBonus == 0)
				{
					typeOfBall = "default";
					changeBall(0);
				}
			}
			else
			{
				if (typeOfBall == "basketball")
				{
					if (sts.player.basketball == 0)
					{
						typeOfBall = "default";
						changeBall(0);
					}
				}
				else
				{
					if (typeOfBall == "bowling")
					{
						if (sts.player.bowling == 0)
						{
							typeOfBall = "default";
							changeBall(0);
						}
					}
					else
					{
						if (typeOfBall == "hophop")
						{
							if (sts.player.hophop == 0)
							{
								typeOfBall = "default";
								changeBall(0);
							}
						}
					}
				}
			}
			controlTargetMoves(mess2);
		}
		if (mess == "nextLevel")
		{
		}
		// Accepted only during play; "speed" reloads the current scene after 0.1 s, and anything
		// else reloads it after 3 s.
		if (mess == "refresh" && (gameStatus == "play"))
		{
			showScreen = "pleasWaitScreen";
			set_gameStatus("refresh");
			if (mess2 == "speed")
			{
				yield return new WaitForSeconds(0.1f);
			}
			else
			{
				yield return new WaitForSeconds(3);
			}
			Application.LoadLevel(Application.loadedLevel);
			// Statics survive the reload, so score and counting are cleared here for the new
			// scene.
			score = 0;
			countingScore = false;
		}
		// Ignored once the level has finished. "fbh" games go to the FbStatistics scene and hand
		// over the score through keepScore, while others show the fail screen after 3 s.
		if (mess == "fail" && (gameStatus != "finnish"))
		{
			sts.failGame();
			if (gameType == "fbh")
			{
				sts.loadLevel("FbStatistics");
				((SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene))).keepScore = score;
			}
			else
			{
				showScreen = "pleasWaitScreen";
				yield return new WaitForSeconds(3);
				showScreen = "endLevelFailScreen";
				set_gameStatus("fail");
				countingScore = false;
			}
		}
	}
	/// <summary>
	/// Counts every layer-8 object whose ForAllObjects component has isTarget set, adding each to
	/// numberOfTargets.
	/// </summary>
	public virtual void setTargetPosition()
	{
		potencionalTargets = FindGameObjectsWithLayer(8);
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(potencionalTargets);
		while (enumerator.MoveNext())
		{
			object item = enumerator.Current;
			if (!(item is GameObject))
			{
				item = RuntimeServices.Coerce(item, typeof(GameObject));
			}
			GameObject go = (GameObject)item;
			if (go.GetComponent(typeof(ForAllObjects)) != null && ((ForAllObjects)go.GetComponent(typeof(ForAllObjects))).isTarget)
			{
				realTargetHit.Add(((ForAllObjects)go.GetComponent(typeof(ForAllObjects))).isTargetHit);
                UnityRuntimeServices.Update(enumerator, go);
                numberOfTargets++;
			}
		}
	}
	/// <summary>
	/// Skips the call until nextControlTime has passed: a check at t=10 sets the next one to 13, so
	/// a call at 12 does nothing. With all targets down it sends "finnish", which also happens when
	/// numberOfTargets is 0. If both conditions hold, "finnish" runs first and marks the status, so
	/// the "fail" that follows is skipped.
	/// </summary>
	public virtual void controlTargetMoves(string what)
	{
		if (Time.time <= nextControlTime)
		{
			return;
		}
		nextControlTime = controlTargetTime + Time.time;
		numberOfTargetDown = 0;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(potencionalTargets);
		while (enumerator.MoveNext())
		{
			object item = enumerator.Current;
			if (!(item is GameObject))
			{
				item = RuntimeServices.Coerce(item, typeof(GameObject));
			}
			GameObject go = (GameObject)item;
			if (go.GetComponent(typeof(ForAllObjects)) != null && ((ForAllObjects)go.GetComponent(typeof(ForAllObjects))).isTarget && ((ForAllObjects)go.GetComponent(typeof(ForAllObjects))).isTargetHit)
			{
				numberOfTargetDown++;
			}
		}
		if (numberOfTargetDown >= numberOfTargets)
		{
			StartCoroutine_Auto(communicator("finnish", string.Empty, "this.controlTargetMoves"));
		}
		if (numberOfKicks <= 0)
		{
			StartCoroutine_Auto(communicator("fail", "speed", "this.controlTargetMoves"));
		}
	}
	/// <summary>
	/// Sets the global listener volume, which mutes every audio source in the scene.
	/// </summary>
	public virtual void soundEffectOff()
	{
		AudioListener.volume = 0;
	}
	public virtual void soundEffectOn()
	{
		if (soundEffects)
		{
			AudioListener.volume = 1;
		}
	}
	public virtual void saveSceneParam()
	{
		tempScore = score;
	}
	/// <summary>
	/// Scans every object returned by FindObjectsOfType, which returns only active objects, and
	/// returns null instead of an empty array when none match.
	/// </summary>
	public virtual GameObject[] FindGameObjectsWithLayer(int layer)
	{
		GameObject[] gameObjects = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
		List<GameObject> gameObjectsWithLayer = new List<GameObject>();
		for (int i = 0; i < gameObjects.Length; i++)
		{
			if (gameObjects[i].layer == layer)
			{
				gameObjectsWithLayer.Add(gameObjects[i]);
			}
		}
		if (gameObjectsWithLayer.Count != 0)
		{
			return gameObjectsWithLayer.ToArray();
		}
		return null;
	}
	/// <summary>
	/// Font sizes are scaled by myGui.fs and rectangles by myGui.x and myGui.y on every pass,
	/// because OnGUI is called several times per frame and the skin is shared.
	/// </summary>
	public virtual void OnGUI()
	{
		mgSkin.button.fontSize = (int)(21 * myGui.fs);
		mgSkin.label.fontSize = (int)(21 * myGui.fs);
		mgSkin.box.fontSize = (int)(21 * myGui.fs);
		GUI.skin = mgSkin;
		buttonGameStyle.fontSize = (int)(20 * myGui.fs);
		labelGameStyle.fontSize = (int)(20 * myGui.fs);
		style.normal.textColor = Color.black;
		style.fontSize = (int)(20 * myGui.fs);
		if (!shop.open)
		{
			GUI.DrawTexture(new Rect(-10, -2 * myGui.y, 820 * myGui.x, 35 * myGui.y), textury[1]);
			if (gameType == "fbh")
			{
				GUI.Label(new Rect(10 * myGui.x, 10 * myGui.y, 350 * myGui.x, 35 * myGui.y), "SCORE: " + score + string.Empty, style);
				GUI.Label(new Rect(730 * myGui.x, 10 * myGui.y, 350 * myGui.x, 35 * myGui.y), "Target: ", style);
			}
			else
			{
				GUI.Label(new Rect(10 * myGui.x, 10 * myGui.y, 350 * myGui.x, 35 * myGui.y), "SCORE: " + score + " TARGETS: " + numberOfTargetDown + " / " + numberOfTargets, style);
			}
			GUI.DrawTexture(new Rect(590 * myGui.x, 5 * myGui.y, 25 * myGui.x, 25 * myGui.y), coinTexture);
			GUI.skin.label.alignment = TextAnchor.MiddleRight;
			GUI.Label(new Rect((620 + help) * myGui.x, 10 * myGui.y, 350 * myGui.x, 35 * myGui.y), string.Empty + sts.player.coins + " ", style);
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			// On the "hitFriend" scene it reloads that scene by name, and otherwise it reloads the
			// current level through sts.loadGame.
			if (GUI.Button(new Rect(Screen.width - 83 * myGui.x, Screen.height - 160 * myGui.y, 80 * myGui.x, 78 * myGui.y), btnRefresh, style))
			{
				if (Application.loadedLevelName == "hitFriend")
				{
					sts.loadLevel("hitFriend");
				}
				else
				{
					sts.loadGame(sts.nowPlayedLevel);
				}
			}
			if (GUI.Button(new Rect(Screen.width - 83 * myGui.x, Screen.height - 80 * myGui.y, 80 * myGui.x, 78 * myGui.y), btnMenu, style))
			{
				Application.LoadLevel("menu_oble");
			}
		}
		else
		{
			if (GUI.Button(new Rect(0 * myGui.x, 430 * myGui.y, 380 * myGui.x, 50 * myGui.y), "close shop"))
			{
				shop.open = false;
			}
		}
		if (showScreen == "endLevelScreen")
		{
			endLevelStatScreen();
		}
		else
		{
			if (showScreen == "endLevelFailScreen")
			{
				endLevelFailScreen();
			}
			else
			{
				if (showScreen == "pleasWaitScreen")
				{
					GUI.Box(new Rect(Screen.width / 2 - 140 * myGui.x, Screen.height - 100 * myGui.y, 180 * myGui.x, 35 * myGui.y), "..PLEASE WAIT..");
				}
				else
				{
					if (!shop.open)
					{
						getBallButton();
					}
				}
			}
		}
		// The level's intro text is shown only during the first 5 seconds after the scene loads.
		if (!(Time.timeSinceLevelLoad >= 5))
		{
			if (!string.IsNullOrEmpty(levelText))
			{
				GUI.Box(new Rect(Screen.width / 2 - 200 * myGui.x, 80 * myGui.y, 400 * myGui.x, 75 * myGui.y), levelText + string.Empty);
			}
		}
	}
	/// <summary>
	/// The default button shows the kicks left, or "Game over" at 0. Each special-ball button shows
	/// its stock: at 0 or less it opens the shop at the matching lineStuf entry, and otherwise it
	/// calls setStart(true) on the current ball and then replaces it through changeBall.
	/// </summary>
	public virtual void getBallButton()
	{
		if (numberOfKicks > 0)
		{
			if (GUI.Button(new Rect(42 * myGui.x, 420 * myGui.y, 154 * myGui.x, 40 *myGui.y), numberOfKicks + " default"))
			{
				((lopta)activeBallObject.GetComponent(typeof(lopta))).setStart(true);
				typeOfBall = "default";
				changeBall(0);
			}
		}
		else
		{
			if (GUI.Button(new Rect(42 * myGui.x, 420 * myGui.y, 154 * myGui.x, 40 *myGui.y), " Game over "))
			{

				((lopta)activeBallObject.GetComponent(typeof(lopta))).setStart(true);
				typeOfBall = "default";
				changeBall(0);
			}
		}
		GUI.Label(new Rect(0 * myGui.x, 410 * myGui.y, 60 * myGui.x, 60 * myGui.y), ballTextures[0]);
		if (GUI.Button(new Rect(42 * myGui.x, 300 * myGui.y, 70 * myGui.x, 40 * myGui.y), sts.player.ballHitBonus + string.Empty))
		{
			if (sts.player.ballHitBonus <= 0)
			{
				shop.open = true;
				shop.lineStuf = 0;
			}
			else
			{
				((lopta)activeBallObject.GetComponent(typeof(lopta))).setStart(true);
				typeOfBall = "ball";
				changeBall(0);
			}
		}
		GUI.Label(new Rect(0 * myGui.x, 290 * myGui.y, 60 * myGui.x, 60 * myGui.y), ballTextures[0]);
		if (GUI.Button(new Rect(42 * myGui.x, 240 * myGui.y, 70 * myGui.x, 40 * myGui.y), sts.player.basketball + string.Empty))
		{
			if (sts.player.basketball <= 0)
			{
				shop.open = true;
				shop.lineStuf = -2;

			}
			else
			{
				((lopta)activeBallObject.GetComponent(typeof(lopta))).setStart(true);
				typeOfBall = "basketball";
				changeBall(1);
			}
		}
		GUI.Label(new Rect(0 * myGui.x, 230 * myGui.y, 60 * myGui.x, 60 * myGui.y), ballTextures[1]);
		if (GUI.Button(new Rect(42 * myGui.x, 180 * myGui.y, 70 * myGui.x, 40 * myGui.y), sts.player.bowling + string.Empty))
		{
			if (sts.player.bowling <= 0)
			{
				shop.open = true;
				shop.lineStuf = -1;
			}
			else
			{
				((lopta)activeBallObject.GetComponent(typeof(lopta))).setStart(true);
				typeOfBall = "bowling";
				changeBall(2);
			}
		}
		GUI.Label(new Rect(0 * myGui.x, 170 * myGui.y, 60 * myGui.x, 60 * myGui.y), ballTextures[2]);
		if (GUI.Button(new Rect(42 * myGui.x, 120 * myGui.y, 70 * myGui.x, 40 * myGui.y), sts.player.hophop + string.Empty))
		{
			if (sts.player.hophop <= 0)
			{
				shop.open = true;
				shop.lineStuf = -3;
			}
			else
			{
				((lopta)activeBallObject.GetComponent(typeof(lopta))).setStart(true);
                typeOfBall = "hophop";
                changeBall(3);
			}
		}
		GUI.Label(new Rect(0 * myGui.x, 110 * myGui.y, 60 * myGui.x, 60 * myGui.y), ballTextures[3]);
	}
	/// <summary>
	/// Positioned by mainMenuScroll so it slides in; the title uses a rich-text size tag scaled by
	/// myGui.fs, and Next Level loads the following level index.
	/// </summary>
	public virtual void endLevelStatScreen()
	{
		GUI.DrawTexture(new Rect((22 + mainMenuScroll.x) * myGui.x, (80 + mainMenuScroll.y) * myGui.y, 500 * myGui.x, 390 * myGui.y), textury[0], ScaleMode.StretchToFill);
		GUI.Label(new Rect((30 + mainMenuScroll.x) * myGui.x, (85 + mainMenuScroll.y) * myGui.y, 500 * myGui.x, 390 * myGui.y), "<size=" + (40 * myGui.fs) + ">" + sts.lc.Levels[sts.nowPlayedLevel].Name + "</size>\r\n" + sts.getStats(sts.nowPlayedLevel) + string.Empty, labelGameStyle);
		if (GUI.Button(new Rect((330 + mainMenuScroll.x) * myGui.x, (352 + help + mainMenuScroll.y) * myGui.y, 170 * myGui.x, 100 * myGui.y), "Next Level"))
		{
			sts.loadGame(sts.nowPlayedLevel + 1);
		}
		photoForAdd();
	}
	/// <summary>
	/// Resets score on every pass that draws this screen. Next Level is offered only when the level
	/// has a best score above 0, and it loads sts.pp.continuelvlPositonId.
	/// </summary>
	public virtual void endLevelFailScreen()
	{
		score = 0;
		GUI.DrawTexture(new Rect((22 + mainMenuScroll.x) * myGui.x, (80 + mainMenuScroll.y) * myGui.y, 500 * myGui.x, 390 * myGui.y), textury[0], ScaleMode.StretchToFill);
		GUI.Label(new Rect((30 + mainMenuScroll.x) * myGui.x, (85 + mainMenuScroll.y) * myGui.y, 500 * myGui.x, 390 * myGui.y), "<size=" + (40 * myGui.fs) + ">" + sts.lc.Levels[sts.nowPlayedLevel].Name + "</size>\r\n" + sts.getStats(sts.nowPlayedLevel) + string.Empty, labelGameStyle);
		if (GUI.Button(new Rect((330 + mainMenuScroll.x) * myGui.x, (248 + mainMenuScroll.y) * myGui.y, 170 * myGui.x, 100 * myGui.y), "Restart Level"))
		{
			sts.loadGame(sts.nowPlayedLevel);
		}
		if (sts.lc.Levels[sts.nowPlayedLevel].userBestScore > 0)
		{
			if (GUI.Button(new Rect((330 + mainMenuScroll.x) * myGui.x, (352 + mainMenuScroll.y) * myGui.y, 170 * myGui.x, 100 * myGui.y), "Next Level"))
			{
				sts.loadGame(sts.pp.continuelvlPositonId);
			}
		}
		photoForAdd();
	}
	/// <summary>
	/// Shows the takePhoto screenshot with an upload button; after one press photoForAddScreen
	/// stays false, so later passes show "Photo added" instead.
	/// </summary>
	public virtual void photoForAdd()
	{
		if (screenPhoto)
		{
			if (photoForAddScreen)
			{
				GUI.Box(new Rect(520 * myGui.x, 80 * myGui.y, 266 * myGui.x, 160 * myGui.y), screenPhoto);
				if (GUI.Button(new Rect(520 * myGui.x, 255 * myGui.y, 266 * myGui.x, 30 * myGui.y), "Add to album"))
				{
					StartCoroutine_Auto(fbc.addPhotoOnAlbum(screenPhoto));
					photoForAddScreen = false;
				}
			}
			else
			{
				GUI.Box(new Rect(520 * myGui.x, 80 * myGui.y, 266 * myGui.x, 160 * myGui.y), "Photo added");
			}
		}
	}
	/// <summary>
	/// Waits for the end of the frame so ReadPixels copies the finished frame; Apply then commits
	/// the pixels to the texture that photoForAdd displays.
	/// </summary>
	public virtual IEnumerator takePhoto()
	{
		yield return  new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		screenPhoto = tex;
		Debug.Log("takePhoto teraz fakt");
	}
	public virtual void MyAdverts()
	{
	}
	public virtual void Main()
	{
	}
}
