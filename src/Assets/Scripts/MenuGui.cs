/*
 * Draws the game's main menu with immediate-mode GUI and copies the social-login profile from the
 * console object into the shared player record. Start finds the SceneToScene object and takes its
 * console. Update polls the login state and any pending global-stat reply, runs a stepped friends
 * and scores query, and eases the scroll offset toward the current screen's target. OnGUI draws
 * either the info screen or MainMenu, and MainMenu may go on to chooseGame and getSceneByLocation.
 * Each rectangle is base units plus mainMenuScroll, times myGui.x or myGui.y, so changing the
 * scroll slides the whole layout.
 */
using UnityEngine;

[System.Serializable]
public class MenuGui : MonoBehaviour{
	
	/// <summary>
	/// Replaced with a new instance in Start. Its x and y scale layout coordinates, and fs scales
	/// font sizes.
	/// </summary>
	public myGui myGui;
	public GUISkin cSkin;
	public GUISkin mSkin;
	public GUIStyle emtyStyle;
	public GUIStyle locationTitle;
	public GUIStyle subbutonStyle;
	/// <summary>
	/// Offset added to every base coordinate. Update moves it toward (0,0) on "MainMenu" and toward
	/// (-400,0) on "LevelsScreen".
	/// </summary>
	public Vector2 mainMenuScroll;
	/// <summary>
	/// Only picks the scroll target in Update; OnGUI draws through MainMenu either way.
	/// </summary>
	public string screenView;
	public ConsoleBase fbc;
	/// <summary>
	/// Goes from 0 to 1 when login is seen and friends are requested, then to 2 after scores are
	/// queried, so each request is sent once.
	/// </summary>
	public int fbStep;
	public string userName;
	/// <summary>
	/// Holds the global-stat reply split on ';'. MainMenu reads index 0 as the accuracy percent, 1
	/// as the points percent and 2 as the position.
	/// </summary>
	public UnityScript.Lang.Array explodeGlobalStat = new UnityScript.Lang.Array();
	/// <summary>
	/// Picks the right-hand panel: "fb", "global" or "chooseGame".
	/// </summary>
	public string subStatWindow="fb";
	public string userLang;
	/// <summary>
	/// Empty shows the location grid; otherwise it names the location whose levels are listed.
	/// </summary>
	public string viewLocationName=string.Empty;
	/// <summary>
	/// Set when the global request fails. While it is true, OnGUI shows InfoScreen instead of the
	/// menu.
	/// </summary>
	public bool infoScreen;
	/// <summary>
	/// Guards the one-time profile copy in Update.
	/// </summary>
	public bool usernameSet;
	public Texture2D[] textury = new Texture2D[6];
	public Texture2D[] texturyLoc = new Texture2D[4];
	ServerRequest sr;
	XmlLevel xmlLevel;
	SceneToScene sts;
	
	/// <summary>
	/// Extra horizontal offset applied only to the two "&lt; back" buttons.
	/// </summary>
	public int help;
	
	public virtual void Start () {
		// Runs first so that sr exists before the first Update reads it.
		Main();
		// Needs a scene object with this exact name that carries SceneToScene; otherwise Find
		// returns null and the next lines throw.
		sts = (SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene));
		userLang = Application.systemLanguage.ToString();
		fbc = sts.fbc;
		fbc.fbInit();
		myGui=new myGui();
		myGui.setVar();
		mainMenuScroll.x=0;
		mainMenuScroll.y=0;		
		
		// Keeps values set in the inspector and falls back to defaults only when they are empty.
		if (string.IsNullOrEmpty(screenView))
				screenView="MainMenu";
		if (string.IsNullOrEmpty(subStatWindow))	
				subStatWindow="fb";
		userName=sts.getUserName();
	}
	
	public virtual void Update () {
		
		// Fills the ID, mail and full name once: only while no ID is stored and the console has
		// both a user ID and an email.
		if(string.IsNullOrEmpty(sts.player.facebookID)&&!string.IsNullOrEmpty(fbc.getUserID())&&!string.IsNullOrEmpty(fbc.getUserEmail()))
			{
				sts.player.fullName=fbc.getFullUserName();
				sts.player.facebookID=fbc.getUserID();
				sts.player.mail=fbc.getUserEmail();
			}
		
	       // Runs once when a username appears: copies the profile and persists the name. It then
	       // loads all data if no levels are held yet, and otherwise saves the current data.
	       if(!usernameSet&&!string.IsNullOrEmpty(fbc.getUserName()))
				{
					userName = fbc.getUserName();
					sts.player.name=userName;
					sts.player.mail=fbc.getUserEmail();
					sts.player.facebookID=fbc.getUserID();
					sts.player.fullName=fbc.getFullUserName();
					sts.player.gender=fbc.getUserGender();
					sts.saveUserName(userName);
					usernameSet=true;
				  if (sts.lc.Levels.Count==0)
				 		sts.loadData("all");
					else
						sts.saveData("all");
					
				}
		// After the first data load, saves once as soon as a user ID exists, then clears the flag.
		if(sts.firstLoadData&&!string.IsNullOrEmpty(fbc.getUserID()))
			{
				sts.saveData("all");
				sts.firstLoadData=false;
			}				
		  // Handles a "global" reply once. Clearing type, response and error afterwards stops the
		  // next frame from handling it again.
		  if (sr.type=="global")
				{
				if (sr.response!=null)
					{
					if (sr.error)
						{
						sts.accesShop=false;
						Util.Log("sts.accesShop:"+sts.accesShop+" "+sr.response);
						this.infoScreen=true;
						}
					else{
						// For example, the reply "85;70;12" becomes "85", "70", "12".
						explodeGlobalStat= sr.response.Split(';');
						Util.Log("sts.accesShop:"+sts.accesShop+" "+sr.response);
						}
					sr.type=null;
					sr.response=null;
					sr.error=false;
					}
				}
				
		// Both blocks can fire in one frame. When logged in with fbStep 0, it becomes 1 and
		// friends load, then the next check sees 1, queries scores and sets 2.
		if (fbc.isLogIn()&&fbStep==0)
				{
				fbStep++;
				fbc.loadFriendsData();
				}
				
		if(fbStep==1)
				{
				fbc.QueryScores();
				fbStep++;
				}		
	
		// Steps of 20 each frame. For example, x of 60 goes to 40, 20, then 0 over three frames.
		if(screenView=="MainMenu")
				{
				if(mainMenuScroll.x!=0)
						{
						if(mainMenuScroll.x>0)
								mainMenuScroll.x-=20;
						else
							if(mainMenuScroll.x<0)
							mainMenuScroll.x+=20;
						}
						
				if(mainMenuScroll.y!=0)
						{
						if(mainMenuScroll.y>0)
								mainMenuScroll.y-=20;
						else
							if(mainMenuScroll.y<0)
							mainMenuScroll.y+=20;
						}
				}
		else 
			if(screenView=="LevelsScreen")
				{
				// Sliding to -400 brings the right panel, at base x 403, to 3, near the left edge.
				// Starting from 0, this takes 20 frames.
				if(mainMenuScroll.x!=-400)
						{
						if(mainMenuScroll.x>-400)
								mainMenuScroll.x-=20;
						else
							if(mainMenuScroll.x<-400)
							mainMenuScroll.x+=20;
						}
						
				if(mainMenuScroll.y!=0)
						{
						if(mainMenuScroll.y>0)
								mainMenuScroll.y-=10;
						else
							if(mainMenuScroll.y<0)
							mainMenuScroll.y+=10;
						}
				}		
	}
	
	public virtual void OnGUI () {
		// Recomputed every frame from fs so the text follows the scale. At fs 1 the size is 21.
		mSkin.button.fontSize=(int)(21*myGui.fs);
		mSkin.label.fontSize=(int)(21*myGui.fs);		
		locationTitle.fontSize=(int)(18*myGui.fs);
		GUI.skin=mSkin;
		
		if (infoScreen)
				{
				InfoScreen();
				}
		else 
				{
				MainMenu();
				}
	}
		
	public virtual void InfoScreen () {
	
	GUI.DrawTexture(new Rect((22+mainMenuScroll.x)*myGui.x,(24+mainMenuScroll.y)*myGui.y,(456)*myGui.x,(352)*myGui.y), textury[0], ScaleMode.StretchToFill);
	
	GUI.Label(new Rect((32+mainMenuScroll.x)*myGui.x,(34+mainMenuScroll.y)*myGui.y,(346)*myGui.x,(350)*myGui.y),"Firefox does not support data storage \nProgress will not be saved.\nWe're working to fix the problem.\nUse google chrome or IE.\nThanks" );
	if (GUI.Button(new Rect((413+mainMenuScroll.x)*myGui.x,(320+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), "I understand"))
			{
			// Clearing the flag sends the next OnGUI pass back to MainMenu.
			infoScreen=false;		

				}

				
		
		}
			
	public virtual void MainMenu () {
	
	emtyStyle.fontSize=(int)(35*myGui.fs);
	subbutonStyle.fontSize=(int)(25*myGui.fs);	
		
		GUI.DrawTexture(new Rect((22+mainMenuScroll.x)*myGui.x,(24+mainMenuScroll.y)*myGui.y,(376)*myGui.x,(142)*myGui.y), textury[0], ScaleMode.StretchToFill);
		
			// PLAY only saves all data; it loads no scene.
			if (GUI.Button(new Rect((32+mainMenuScroll.x)*myGui.x,(29+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(42)*myGui.y), "PLAY",emtyStyle))
			{
				sts.saveData("all");
			}
			
		GUI.DrawTexture(new Rect((56+mainMenuScroll.x)*myGui.x,(67+mainMenuScroll.y)*myGui.y,(148)*myGui.x,(75)*myGui.y), textury[5], ScaleMode.StretchToFill);
			if (GUI.Button(new Rect((56+mainMenuScroll.x)*myGui.x,(67+mainMenuScroll.y)*myGui.y,(148)*myGui.x,(95)*myGui.y), "Hit friend"))
			{
				sts.loadLevel("hitFriend");
				sts.hitFriendHS=fbc.getPlayerHighScore();	}
							
		GUI.DrawTexture(new Rect((218+mainMenuScroll.x)*myGui.x,(67+mainMenuScroll.y)*myGui.y,(148)*myGui.x,(75)*myGui.y), textury[6], ScaleMode.StretchToFill);
			if (GUI.Button(new Rect((218+mainMenuScroll.x)*myGui.x,(67+mainMenuScroll.y)*myGui.y,(148)*myGui.x,(95)*myGui.y), "Classic"))
				{
				// Switches the panel and the scroll target together, and clears the location so
				// chooseGame opens on the location grid.
				subStatWindow="chooseGame";
				viewLocationName=string.Empty;
				screenView="LevelsScreen";
				}
		
		GUI.DrawTexture(new Rect((22+mainMenuScroll.x)*myGui.x,(169+mainMenuScroll.y)*myGui.y,(376)*myGui.x,(142)*myGui.y), textury[1], ScaleMode.StretchToFill);
			if (GUI.Button(new Rect((32+mainMenuScroll.x)*myGui.x,(175+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), userName, emtyStyle))
			{
				// The button labelled with the user name reloads all data.
				sts.loadData("all");
			}
			GUI.Label(new Rect((68+mainMenuScroll.x)*myGui.x,(215+mainMenuScroll.y)*myGui.y,(300)*myGui.x,(122)*myGui.y), "Coins: <b>"+sts.player.coins+"</b>");
		if (GUI.Button(new Rect((12+mainMenuScroll.x)*myGui.x,(207+mainMenuScroll.y)*myGui.y,(50)*myGui.x,(50)*myGui.y),textury[11], emtyStyle ))
				Application.LoadLevel("shopping");		
		if (GUI.Button(new Rect((344+mainMenuScroll.x)*myGui.x,(215+mainMenuScroll.y)*myGui.y,(50)*myGui.x,(50)*myGui.y),textury[12], emtyStyle ))
				Application.LoadLevel("shopping");		
			// The total is open plus closed levels.
			GUI.Label(new Rect((68+mainMenuScroll.x)*myGui.x,(240+mainMenuScroll.y)*myGui.y,(300)*myGui.x,(122)*myGui.y), "Lvl complete: <b>"+sts.pp.lvlDone+"</b> / <b>"+(sts.pp.openLevels+sts.pp.closeLevels)+"</b>");
		if (GUI.Button(new Rect((270+mainMenuScroll.x)*myGui.x,(271+mainMenuScroll.y)*myGui.y,(120)*myGui.x,(30)*myGui.y), "Statistics"))
			{
			sts.loadLevel("FbStatistics");
				}
		mSkin.button.fontSize=(int)(12*myGui.fs);
		if (GUI.Button(new Rect((140+mainMenuScroll.x)*myGui.x,(271+mainMenuScroll.y)*myGui.y,(120)*myGui.x,(30)*myGui.y), "Invite Friends \nearn bonus"))
			{
				fbc.onChallengeClicked();
				}	
		mSkin.button.fontSize=(int)(21*myGui.fs);		
		
		
		GUI.DrawTexture(new Rect((22+mainMenuScroll.x)*myGui.x,(314+mainMenuScroll.y)*myGui.y,(376)*myGui.x,(142)*myGui.y), textury[4], ScaleMode.StretchToFill);
			if (GUI.Button(new Rect((32+mainMenuScroll.x)*myGui.x,(320+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(50)*myGui.y), " Try it on facebook",emtyStyle))
			{
				Application.OpenURL("https://apps.facebook.com/example-game/");
				}
		if (GUI.Button(new Rect((52+mainMenuScroll.x)*myGui.x,(380+mainMenuScroll.y)*myGui.y,(315)*myGui.x,(27)*myGui.y), "Football Kicks Tricks"))
			{
				Application.OpenURL("https://apps.facebook.com/example-game/");
				}
		// The chooseGame background is wider (778 units) so it covers the area that scrolls into
		// view.
		if(subStatWindow=="chooseGame")
			GUI.DrawTexture(new Rect((403+mainMenuScroll.x)*myGui.x,(24+mainMenuScroll.y)*myGui.y,(778)*myGui.x,(431)*myGui.y), textury[3], ScaleMode.StretchToFill);
		else	
			GUI.DrawTexture(new Rect((403+mainMenuScroll.x)*myGui.x,(24+mainMenuScroll.y)*myGui.y,(376)*myGui.x,(287)*myGui.y), textury[3], ScaleMode.StretchToFill);
		
		if(subStatWindow=="fb"){
			if (GUI.Button(new Rect((413+mainMenuScroll.x)*myGui.x,(29+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), "Facebook Statistics",emtyStyle))	{			
				}
		
			// The console draws its own score sheet with the same scale and scroll.
			fbc.getMenuScoreSheet(myGui.x,myGui.y,mainMenuScroll);		
			if (GUI.Button(new Rect((586+mainMenuScroll.x)*myGui.x,(80+mainMenuScroll.y)*myGui.y,(180)*myGui.x,(32)*myGui.y), "Invite Friends"))	{
				fbc.onChallengeClicked();
				}
				
				
			// The size tag is scaled too: at fs 1 it becomes size=30.
			GUI.Label(new Rect((586+mainMenuScroll.x)*myGui.x,(120+mainMenuScroll.y)*myGui.y,(180)*myGui.x,(150)*myGui.y), "<b>Pure skill competition:</b>\nYou are better then\n<b><size="+(30*myGui.fs)+">"+sts.PlayerStat.worldPositionPercent+"%</size></b> users.\n World position: <b><size="+(30*myGui.fs)+">"+sts.PlayerStat.worldPosition+".</size></b>");
		
			}
		else if(subStatWindow=="global"){
		if (GUI.Button(new Rect((413+mainMenuScroll.x)*myGui.x,(29+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), "Global Statistics",emtyStyle))	{			
				}
		// explodeGlobalStat starts empty, so these labels appear only after a reply has been split
		// into it.
		if(explodeGlobalStat.Count>0){
			GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(79+mainMenuScroll.y)*myGui.y,(350)*myGui.x,(102)*myGui.y), "You are better then");
			GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,((119)+mainMenuScroll.y)*myGui.y,(350)*myGui.x,(102)*myGui.y), "<b>"+explodeGlobalStat[0]+"</b> % players in accuracy") ;
			GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(139+mainMenuScroll.y)*myGui.y,(350)*myGui.x,(102)*myGui.y), "<b>"+explodeGlobalStat[1]+"</b> % players in points");
			GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(159+mainMenuScroll.y)*myGui.y,(350)*myGui.x,(102)*myGui.y), "<b>"+explodeGlobalStat[2]+".</b> Position");
				}
			GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(189+mainMenuScroll.y)*myGui.y,(350)*myGui.x,(102)*myGui.y), "<b>"+sts.pp.sumBestScore+" / "+sts.pp.scoreForAllTime+"</b> Total best / all score");
			GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(209+mainMenuScroll.y)*myGui.y,(350)*myGui.x,(102)*myGui.y), "<b>"+sts.pp.userAllplayed+" / "+sts.pp.userAllsuccess+".</b> Played / Success");
			if (GUI.Button(new Rect((586+mainMenuScroll.x)*myGui.x,(80+mainMenuScroll.y)*myGui.y,(180)*myGui.x,(32)*myGui.y), "Invite Friends"))	{
				fbc.onChallengeClicked();
				} 
		}
		else if(subStatWindow=="chooseGame")
			chooseGame();
		// "More statistics" appears only on the fb and global panels.
		if(subStatWindow=="fb"||subStatWindow=="global")
				if (GUI.Button(new Rect((586+mainMenuScroll.x)*myGui.x,(270+mainMenuScroll.y)*myGui.y,(180)*myGui.x,(32)*myGui.y), "More statistics"))	{
						sts.loadLevel("FbStatistics");
				}
		// The support area is drawn only when the game chooser is not showing.
		if(subStatWindow!="chooseGame")
		{
		GUI.DrawTexture(new Rect((403+mainMenuScroll.x)*myGui.x,(314+mainMenuScroll.y)*myGui.y,(376)*myGui.x,(142)*myGui.y), textury[0], ScaleMode.StretchToFill);
		
			if (GUI.Button(new Rect((413+mainMenuScroll.x)*myGui.x,(320+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), "Support & donate",emtyStyle))
			{
				Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_HOSTED_BUTTON_ID");
			}
			GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(360+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), "You can help too!");		
		if (GUI.Button(new Rect((669+mainMenuScroll.x)*myGui.x,(352+mainMenuScroll.y)*myGui.y,(100)*myGui.x,(100)*myGui.y),textury[7], emtyStyle ))
				{
				// Chooses the link by the system-language string stored in Start.
				if (userLang=="Slovak"||userLang=="Czech")
				 	Application.OpenURL("https://www.facebook.com/examplepage.en");
				else
					Application.OpenURL("https://www.facebook.com/examplepage.local");
				}
		if (GUI.Button(new Rect((580+mainMenuScroll.x)*myGui.x,(380-15+mainMenuScroll.y)*myGui.y,(200)*myGui.x,(80)*myGui.y),textury[8], emtyStyle ))
				Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_HOSTED_BUTTON_ID");
		}
		
		}
	public virtual void chooseGame () {
	
		// Shows the location grid while no location is chosen, and otherwise that location's
		// levels.
		if(viewLocationName==string.Empty)
		{
		// The back button sits at base x 967 plus help. At a scroll of -400 and help 0, that is
		// 567 units.
		if (GUI.Button(new Rect((967+help+mainMenuScroll.x)*myGui.x,(29+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(40)*myGui.y), "< back"))
			{
			screenView="MainMenu";
			subStatWindow="fb";
			}
		GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(29+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), "Choose Game",emtyStyle);
		GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(80+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), "Continue");
		if (GUI.Button(new Rect((413+mainMenuScroll.x)*myGui.x,(110+mainMenuScroll.y)*myGui.y,(166)*myGui.x,(32)*myGui.y), sts.pp.continueSceneName))
			{
			// Loads the saved continue position and records it as the level now played.
			sts.loadGame(sts.pp.continuelvlPositonId);
			sts.nowPlayedLevel=sts.pp.continuelvlPositonId;
			
				}
		GUI.Label(new Rect((597+mainMenuScroll.x)*myGui.x,(80+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), "New Game");
		if (GUI.Button(new Rect((597+mainMenuScroll.x)*myGui.x,(110+mainMenuScroll.y)*myGui.y,(166)*myGui.x,(32)*myGui.y), "Start"))
			{
			sts.loadGame(0);
		
			} 	
		// Lays locations out four per row, 194 apart, with rows 130 apart. After the fourth, i is
		// 4 and 4%4 is 0, so the fifth starts at (413,310). texturyLoc is indexed by slot.
		int i=0;
		Vector2 startLoc=new Vector2(413,180);
		GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(150+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), "Locations");
		foreach(PPlocation loca in  sts.pp.locations)
			{
			if (GUI.Button(new Rect((startLoc.x+mainMenuScroll.x)*myGui.x,(startLoc.y+mainMenuScroll.y)*myGui.y,(166)*myGui.x,(83)*myGui.y), texturyLoc[i], emtyStyle))
				{
					viewLocationName=loca.locationName;
				}
			// A locked location gets the lock texture drawn over it, but its button still sets
			// viewLocationName.
			if(!loca.locationOpen)
				GUI.Label(new Rect((startLoc.x+mainMenuScroll.x)*myGui.x,(startLoc.y+mainMenuScroll.y)*myGui.y,(166)*myGui.x,(83)*myGui.y),textury[9],emtyStyle);
				
			
			// The title sits 81 units below the tile's top.
			GUI.Label(new Rect((startLoc.x+mainMenuScroll.x)*myGui.x,(startLoc.y+81+mainMenuScroll.y)*myGui.y,(166)*myGui.x,(23)*myGui.y), loca.locationName+" "+loca.succesLevels +" / "+ loca.numberOfLevel,locationTitle);
			i++;
			if (i%4==0){startLoc.x=413;startLoc.y+=130;}else{ startLoc.x+=194;}
			}
		}
		
		else {
			GUI.Label(new Rect((413+mainMenuScroll.x)*myGui.x,(29+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(102)*myGui.y), viewLocationName,emtyStyle);
			getSceneByLocation(sts.lc,viewLocationName);
		}
		
			
	}
	
	
	/// <summary>
	/// Lists the levels of loc from lc as a grid of six per row, 122 apart across and 85 apart
	/// down.
	/// </summary>
	public virtual void getSceneByLocation (LevelsContainer lc,string loc) {
	
				if (GUI.Button(new Rect((967+help+mainMenuScroll.x)*myGui.x,(29+mainMenuScroll.y)*myGui.y,(206)*myGui.x,(40)*myGui.y), "< back"))
					{
					viewLocationName=string.Empty;
					}
		
			Vector2 posun;
			posun=new Vector2();
			posun.x=0;
			posun.y=0;
			int i=0;
			// i counts only the levels that match, so the rows wrap per location. After the sixth
			// match x resets, and the seventh lands at base (410,165).
			foreach (Level level in lc.Levels)
				{
					if(level.Location==loc)
						{
						i++;
						// Only open==1 levels start a scene; the rest get an inert button covered
						// by the lock texture.
						if (level.open==1)
							{
								if (GUI.Button(new Rect((410+posun.x+mainMenuScroll.x)*myGui.x,(80+posun.y+mainMenuScroll.y)*myGui.y,(120)*myGui.x,(80)*myGui.y), "<size=15>"+level.Name+"</size> \n"+level.userBestScore))
									{
									// nowPlayedLevel is set before the scene load is requested.
									sts.nowPlayedLevel=level.lvlPositonId;
									sts.loadLevel(level.Scena);
									}
							}
						else
							{
								if (GUI.Button(new Rect((410+posun.x+mainMenuScroll.x)*myGui.x,(80+posun.y+mainMenuScroll.y)*myGui.y,(120)*myGui.x,(80)*myGui.y),"<size=15>"+level.Name+"</size> \n"+level.userBestScore))
								{}
							GUI.DrawTexture(new Rect((410+posun.x+mainMenuScroll.x)*myGui.x,(80+posun.y+mainMenuScroll.y)*myGui.y,(120)*myGui.x,(80)*myGui.y), textury[9], ScaleMode.StretchToFill);
							}
						posun.x+=122;
						if (i%6==0)
							{
							posun.y=posun.y+85;
							posun.x=0;
							}
						}
					}
			
					
		}
		
		
	public virtual void Main () {
	// Adds a ServerRequest and an XmlLevel component to this object; each call adds another pair.
	sr=(ServerRequest)gameObject.AddComponent(typeof(ServerRequest));
	xmlLevel=(XmlLevel)gameObject.AddComponent(typeof(XmlLevel));	
	}
}
