/*
 * Runs a 3D main menu. On each left click, a ray is cast from the main camera into the scene, and
 * the name of the object it hits decides what happens: a camera animation plays, a scene loads, an
 * external page opens, or the application quits. Shared state lives on the SceneToScene component:
 * the intro flag, the sound setting, and the score list name set before the statistics scene
 * loads. OnGUI draws a sound toggle every frame, and once a level button sets the loading flag, it
 * also moves the camera and shows a wait label.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
	private Ray ray;

	private RaycastHit hit;

	private bool loadingScreen;

	private bool userInfoSend;

	public string userName;

	public string userLang;

	private int cnt;

	private string addname;

	public GUIStyle guiStyle;

	public int helpPos;

	public string pleaseWaitText;

	public GUIStyle style;

	public Texture btnSoundOn;

	public Texture btnSoundOff;

	private Texture btnSound;

	/// <summary>
	/// Looks the object up by name on every call. If no object with that name exists, Find returns
	/// null and the GetComponent call throws.
	/// </summary>
	private SceneToScene GetSceneToScene()
	{
		return (SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene));
	}

	public virtual void Start()
	{
		userInfoSend = true;
		userName = "YOUR testerID";
		// Clearing the flag after playing means any later Start that reads this same component
		// skips the intro animation.
		if (GetSceneToScene().introAnim)
		{
			animation.Play("menu_kam_uvod");
			GetSceneToScene().introAnim = false;
		}
		// Stores the enum name as text, for example "Slovak", so Update can compare it with string
		// literals.
		userLang = Application.systemLanguage.ToString();
	}

	/// <summary>
	/// Builds a zero-padded file name from a running counter. For example, 7 gives "000007", 42
	/// gives "000042" and 1234 gives "001234". From 10000 on, the "00" prefix makes the name seven
	/// digits long, such as "0010000".
	/// </summary>
	public virtual void captureScreen()
	{
		cnt++;
		if (cnt < 10)
		{
			addname = "00000" + cnt;
		}
		else if (cnt < 100)
		{
			addname = "0000" + cnt;
		}
		else if (cnt < 1000)
		{
			addname = "000" + cnt;
		}
		else
		{
			addname = "00" + cnt;
		}
		Application.CaptureScreenshot(Application.persistentDataPath + "/" + addname + ".png");
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only objects with colliders can be hit. The name checks below are separate ifs, but
			// each compares against a different literal, so at most one branch runs per click.
			if (Physics.Raycast(ray, out hit))
			{
				string name = hit.transform.name;
				if (name == "menu_play")
				{
				}
				if (name == "menu_levels")
				{
					animation.Play("menu_kam_hl-pr");
				}
				if (name == "menu_tutorial")
				{
					Application.LoadLevel("dvor-tutorial-01");
				}
				if (name == "menu_achievements")
				{
					animation.Play("menu_kam_hl-ost");
				}
				if (name == "menu_credits")
				{
					Application.LoadLevel("credits");
				}
				if (name == "menu_facebook")
				{
					if (userLang == "Slovak" || userLang == "Czech")
					{
						Application.OpenURL("https://www.facebook.com/ExampleGameEN");
					}
					else
					{
						Application.OpenURL("https://www.facebook.com/ExampleGameSK");
					}
				}
				if (name == "menu_donate")
				{
					Application.ExternalEval("window.location = 'http://www.game.example'");
				}
				if (name == "menu_statistics")
				{
					Application.LoadLevel("statistics");
				}
				if (name == "menu_facebook_logo")
				{
					if (userLang == "Slovak")
					{
						Application.OpenURL("https://www.facebook.com/ExampleGameEN");
					}
					else
					{
						Application.OpenURL("https://www.facebook.com/ExampleGameSK");
					}
				}
				if (name == "menu_google")
				{
					Application.LoadLevel("google");
				}
				if (name == "menu_paypal_logo")
				{
					Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
				}
				if (name == "menu_exit_logo")
				{
					Application.Quit();
				}
				if (name == "menu_twitter_logo")
				{
					Application.OpenURL("https://twitter.com/ExampleGame");
				}
				if (name == "menu_z ost do hl")
				{
					animation.Play("menu_kam_ost-hl");
				}
				if (name == "menu_z pr do hl")
				{
					animation.Play("menu_kam_pr-hl");
				}
				// The score list name is written before the scene loads so that the statistics
				// scene can find it on the shared component.
				if (name == "menu_prostr01")
				{
					onLoadingScreen();
					GetSceneToScene().nameOfCurrentScoreList = "Courtyard";
					Application.LoadLevel("statistics");
				}
				if (name == "menu_prostr02")
				{
					onLoadingScreen();
					GetSceneToScene().nameOfCurrentScoreList = "Kitchen";
					Application.LoadLevel("statistics");
				}
				if (name == "menu_prostr03")
				{
					onLoadingScreen();
					GetSceneToScene().nameOfCurrentScoreList = "TNT Job";
					Application.LoadLevel("statistics");
				}
				if (name == "menu_prostr04")
				{
					GetSceneToScene().nameOfCurrentScoreList = "Move Me";
					Application.LoadLevel("statistics");
				}
				if (name == "menu_z level do hl")
				{
					animation.Play("menu_kam_level-pr");
				}
				// Buttons map to scenes through this fixed list rather than a formula. For
				// example, menu_level07 loads dvor-06.
				if (name == "menu_level01")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-tutorial-01");
				}
				if (name == "menu_level02")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-tutorial-03");
				}
				if (name == "menu_level03")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-01");
				}
				if (name == "menu_level04")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-02");
				}
				if (name == "menu_level05")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-03");
				}
				if (name == "menu_level06")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-04");
				}
				if (name == "menu_level07")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-06");
				}
				if (name == "menu_level08")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-07");
				}
				if (name == "menu_level09")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-08");
				}
				if (name == "menu_level10")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-09");
				}
				if (name == "menu_level11")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-10");
				}
				if (name == "menu_level12")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-11");
				}
				if (name == "menu_level13")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-12");
				}
				if (name == "menu_level14")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-13");
				}
				if (name == "menu_level15")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-14");
				}
				if (name == "menu_level16")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-15");
				}
				if (name == "menu_level17")
				{
					onLoadingScreen();
					Application.LoadLevel("dvor-16");
				}
			}
		}
	}

	/// <summary>
	/// Only raises the flag. The visible effect happens in OnGUI on the next GUI pass.
	/// </summary>
	public virtual void onLoadingScreen()
	{
		loadingScreen = true;
	}

	public virtual void OnGUI()
	{
		// Changes the shared skin's button padding every frame, before any button is drawn.
		GUI.skin.button.padding.right = GUI.skin.button.padding.left = GUI.skin.button.padding.bottom = GUI.skin.button.padding.top = 1;
		if (GetSceneToScene().soundEffects)
		{
			btnSound = btnSoundOn;
		}
		else
		{
			btnSound = btnSoundOff;
		}
		// Draws a 65-pixel square at the top right. With a screen width of 800, it starts at x 734
		// and ends at x 799.
		if (GUI.Button(new Rect(Screen.width - 66, 2f, 65f, 65f), btnSound))
		{
			if (!GetSceneToScene().soundEffects)
			{
				GetSceneToScene().soundEffects = true;
			}
			else
			{
				GetSceneToScene().soundEffects = false;
			}
		}
		if (loadingScreen)
		{
			// Vector3 is a struct, so the position is copied, changed and assigned back. Changing
			// the copy alone would not move the camera.
			Vector3 r = Camera.main.transform.position;
			r.x = 100;
			Camera.main.transform.position = r;
			// With an 800 by 600 screen, the label starts at (324, 476).
			GUI.Label(new Rect(Screen.width / 2 - 76, Screen.height - 124, Screen.width, Screen.height), pleaseWaitText);
		}
	}
}
