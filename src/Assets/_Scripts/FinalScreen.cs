/*
 * Shows an end screen that first scrolls credits and clickable icons upward, then switches to a
 * fixed page with support buttons and links. Start builds the credit strings and sets the two
 * scroll positions. Update advances those positions each frame until the second one reaches 1135.
 * OnGUI reads the same positions to pick between the scrolling layout and the static page. Setting
 * isCredit to false skips the scroll and opens directly on the static page.
 */
using UnityEngine;

[System.Serializable]
public class FinalScreen : MonoBehaviour
{
	public bool isCredit = true;
	
	/// <summary>
	/// Upward scroll offset in pixels for the icon column; it grows faster than tPositionSecond.
	/// </summary>
	private float tPosition;
	/// <summary>
	/// Upward scroll offset for the title and credit labels; once it reaches 1135, both Update and
	/// OnGUI stop using the scrolling branch.
	/// </summary>
	private float tPositionSecond;
	
	string creditsText;
	string testersText;
	
	public Font fontX;
	
	/// <summary>
	/// Provides the x and y scale factors that size the static page; Start replaces any assigned
	/// value with a new instance.
	/// </summary>
	public myGui myGui;
	
	public Texture textureEvvetoLogo;
	public Texture textureEvvetoTitle;
	public Texture textureFktimg1;
	public Texture textureFktimg2;
	public Texture textureFktimg3;
	public Texture textureFktimg4;
	public Texture textureFktimg5;
	public Texture textureFktimg6;
	public Texture textureFktimg7;
	public Texture textureFktimg8;
	public Texture textureMenu;
	
	public GUIStyle guiStyleScreen;
	
	public int posx;
	
	public virtual void Start ()
	{
		// setVar must run before OnGUI reads myGui.x and myGui.y for the static layout.
		myGui = new myGui();
		myGui.setVar();
		tPosition = 0;
		tPositionSecond = 0;
		
		
		// Rich-text markup with size and color tags, drawn through guiStyleScreen, which must have
		// rich text enabled for the tags to render.
		creditsText = "GRAPHIC\n\r" + "<size='50'><color=#2f51ff>JANE DOE\n\r</color></size>" + "PROGRAMMING\n\r" + "<size='50'><color=#2f51ff>JOHN ROE\n\r</color></size>" + "TESTERS\n\r";
		testersText = "<color=#0c0202>Alex Sample, Jordan Example, Casey Placeholder, Morgan Demo, Riley Tester, Taylor Sample</color>" + "\n\r\n\r" +"SPECIAL THANKS\n\r" + " <color=#00ff00ff>YOU</color>\n\r" + "FOR PLAYAING\n\r";
		// 2000 is already past the 1135 limit, so Update never scrolls and OnGUI shows the static
		// page from the first frame.
		if (!isCredit) tPositionSecond = 2000;
	}
	
	public virtual void Update ()
	{
		// The step is per frame, not scaled by Time.deltaTime, so the scroll speed follows the
		// frame rate. At 0.8 per frame, reaching 1135 takes about 1419 frames, by which time
		// tPosition is about 1986.
		if (tPositionSecond < 1135)
		{
			tPosition+=1.4f;
			tPositionSecond+=0.8f;
		}
	}
	
	public virtual void OnGUI(){
		
		// The menu button is drawn in both layouts, 70 px in from the bottom-right corner.
		if (GUI.Button(new Rect(Screen.width - 70, Screen.height - 70, 64, 64), textureMenu))			
			Application.LoadLevel("menu_oble");
		
		
		if (tPositionSecond < 1135)
		{
			// Every y value is Screen.height minus the scroll offset plus a fixed spacing, so each
			// item starts below the screen and rises. At tPosition 0 the logo sits 75 px below the
			// bottom edge.
			GUI.DrawTexture(new Rect(Screen.width/2 - 150, Screen.height - tPosition + 75, 128, 128), textureEvvetoLogo, ScaleMode.ScaleToFit, true);
			GUI.DrawTexture(new Rect(Screen.width/2 - 150, Screen.height - tPosition + 240, 128, 128), textureFktimg1, ScaleMode.ScaleToFit, true);
			// Icon buttons are spaced 200 px apart, from +440 to +1640, and each clickable one
			// opens an external page.
			if (GUI.Button(new Rect(Screen.width/2 - 150, Screen.height - tPosition + 440, 128, 128), textureFktimg2))
				Application.OpenURL("https://plus.google.com/000000000000000000000/");
			if (GUI.Button(new Rect(Screen.width/2 - 150, Screen.height - tPosition + 640, 128, 128), textureFktimg3))
				Application.OpenURL("https://www.facebook.com/ExampleStudio");
			if (GUI.Button(new Rect(Screen.width/2 - 150, Screen.height - tPosition + 840, 128, 128), textureFktimg4))
				Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=BUTTON_ID_PLACEHOLDER");
			if (GUI.Button(new Rect(Screen.width/2 - 150, Screen.height - tPosition + 1040, 128, 128), textureFktimg5))
				Application.OpenURL("https://twitter.com/ExampleStudio");
			if (GUI.Button(new Rect(Screen.width/2 - 150, Screen.height - tPosition + 1240, 128, 128), textureFktimg6)) {
			}
			if (GUI.Button(new Rect(Screen.width/2 - 150, Screen.height - tPosition + 1440, 128, 128), textureFktimg7)){
			}
			if (GUI.Button(new Rect(Screen.width/2 - 150, Screen.height - tPosition + 1640, 128, 128), textureFktimg8)){
			}
			// This group moves with tPositionSecond, so it rises more slowly than the icon column
			// beside it.
			GUI.DrawTexture(new Rect(Screen.width/2 - 80, Screen.height - tPositionSecond - 20, 450, 144), textureEvvetoTitle, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(Screen.width/2 - 1, Screen.height - tPositionSecond + 150, 320, 45), creditsText + "", guiStyleScreen);	
			GUI.Label(new Rect(Screen.width/2 - 1, Screen.height - tPositionSecond + 440, 390, 45), testersText + "", guiStyleScreen);	
		}else{
			
			// Every rectangle here is a base coordinate multiplied by the myGui scale factors, so
			// the page keeps its proportions at other resolutions.
			GUI.DrawTexture(new Rect(10*myGui.x, 10*myGui.y, 250*myGui.x, 120*myGui.y), textureEvvetoTitle, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(325*myGui.x, 20*myGui.y, 390*myGui.x, 144*myGui.y), "<size='50'><color=#2f51ff>DO YOU WANT\n\r MORE FUN?\n\r</color></size>", guiStyleScreen);	
			GUI.Label(new Rect(10*myGui.x, 150*myGui.y, 700*myGui.x, 144*myGui.y), "<size='40'><color=black>You can support us this ways:\n\r</color></size>", guiStyleScreen);	
			// This changes the shared GUI.skin button style, not a local copy, so the new padding
			// and alignment also apply to later GUI.Button calls that use the skin.
			GUI.skin.button.padding.right = GUI.skin.button.padding.left = GUI.skin.button.padding.bottom = GUI.skin.button.padding.top = 4;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			if (GUI.Button(new Rect(10*myGui.x, 200*myGui.y, 287*myGui.x, 50*myGui.y), "Buy NoAds version"))
				Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=BUTTON_ID_PLACEHOLDER");
			if (GUI.Button(new Rect(10*myGui.x, 255*myGui.y, 287*myGui.x, 50*myGui.y), "Donate via Paypal"))
				Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=BUTTON_ID_PLACEHOLDER");
			
			GUI.Label(new Rect(10*myGui.x, 310*myGui.y, 700*myGui.x, 144*myGui.y), "<size='40'><color=black>Share and like on social networks.\n\r</color></size>", guiStyleScreen);	
			
			// The font is set after the two text buttons, so it only affects buttons drawn after
			// this point.
			GUI.skin.button.font = fontX;
			if (GUI.Button(new Rect(10*myGui.x, 365*myGui.y, 100*myGui.x, 100*myGui.y), textureFktimg3))
				Application.OpenURL("https://www.facebook.com/ExampleStudio");
			if (GUI.Button(new Rect(115*myGui.x, 365*myGui.y, 100*myGui.x, 100*myGui.y), textureFktimg2))
				Application.OpenURL("https://plus.google.com/000000000000000000000/");
			if (GUI.Button(new Rect(220*myGui.x, 365*myGui.y, 100*myGui.x, 100*myGui.y), textureFktimg5))
				Application.OpenURL("https://twitter.com/ExampleStudio");
		}
	}
}
