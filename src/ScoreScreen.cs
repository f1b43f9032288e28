/*
 * Shows the post-game score screen: either a friend leaderboard drawn by ConsoleBase, or one of
 * three server-fetched rankings drawn as a row of photos, positions and values, with navigation
 * buttons below. Start runs Main to add a ServerRequest, then builds the GUI scale helper and
 * finds ConsoleBase and the shared SceneToScene object. Update restarts stepFb every frame, which
 * walks the step field from 0 to 4: wait for login, save a new high score, pause, then query
 * scores. OnGUI draws the chosen ranking and the menu each frame. The ranking buttons clear
 * pureSkillList, so pureSkillStat fetches again through setData.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using System.Collections.Generic;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class ScoreScreen : MonoBehaviour
{
	public ConsoleBase fbc;

	/// <summary>
	/// Progress of stepFb: 0 waits for login, 1 saves the score, 2 pauses, 3 queries scores, and 4
	/// has no branch, so the sequence ends there.
	/// </summary>
	public int step;

	private SceneToScene sts;

	public myGui myGui;

	public GUISkin mSkin;

	/// <summary>
	/// While true, OnGUI draws InfoScreen instead of the ranking and menu; its close button clears
	/// it.
	/// </summary>
	public bool infoScreen;

	public string infoScreenText;

	/// <summary>
	/// Picks the ranking OnGUI draws: "hitFriend", "pureSkill", "MostActive" or "MostPoints"; Start
	/// defaults an empty value to "hitFriend".
	/// </summary>
	public string typeStatScreen;

	public OtherPlayerStat OtherPlayerStat;

	/// <summary>
	/// Rows parsed from the server response and sorted descending every frame; emptying the list
	/// makes pureSkillStat fetch again.
	/// </summary>
	public System.Collections.Generic.List<OtherPlayerStat> pureSkillList = new System.Collections.Generic.List<OtherPlayerStat>();

	private ServerRequest sr;

	/// <summary>
	/// Offset added only to the y of the "Last game score" box.
	/// </summary>
	public int help;

	public virtual void Start()
	{
		// Runs first so that sr exists before OnGUI reaches setData.
		Main();
		this.myGui = new myGui();
		this.myGui.setVar();
		this.fbc = (ConsoleBase)this.gameObject.GetComponent(typeof(ConsoleBase));
		this.fbc.fbInit();
		// Requires a scene object with exactly this name; otherwise Find returns null and the
		// GetComponent call fails.
		this.sts = (SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene));
		if (string.IsNullOrEmpty(this.typeStatScreen))
		{
			this.typeStatScreen = "hitFriend";
		}
	}

	public virtual void Update()
	{
		// A new stepFb starts each frame, so while step is 2 several copies wait at once; the
		// first to finish moves step to 3.
		this.StartCoroutine_Auto(this.stepFb());
	}

	public virtual IEnumerator stepFb()
	{
		// These are sequential ifs, so a login seen at step 0 also runs the step 1 branch in the
		// same call.
		if (this.fbc.isLogIn() && this.step == 0)
		{
			this.step = 1;
		}
		if (this.step == 1)
		{
			this.step = 2;
			// Saves only for game type "fbh" and only a higher score: with a score of 120 and a
			// best of 100, the best becomes 120 and is posted and saved locally.
			if (this.sts.gameType == "fbh" && GameController.score > this.sts.hitFriendHS)
			{
				Debug.Log("ukladam skore");
				this.sts.hitFriendHS = GameController.score;
				this.fbc.saveScoreOnFb(GameController.score);
				this.sts.pc.SavePc(this.sts.player, this.sts.pcont);
			}
		}
		else if (this.step == 2)
		{
			// Suspends this copy; step becomes 3 two seconds later.
			yield return new WaitForSeconds(2);
			{
				this.step = 3;
			}
		}
		else if (this.step == 3)
		{
			this.fbc.QueryScores();
			this.step = 4;
		}
		yield break;
	}

	public virtual void OnGUI()
	{
		// Scales fonts by fs; with fs 1.5, 21 * 1.5 = 31.5 is truncated to 31.
		this.mSkin.button.fontSize = (int) (21 * this.myGui.fs);
		this.mSkin.label.fontSize = (int) (21 * this.myGui.fs);
		GUI.skin = this.mSkin;
		if (this.infoScreen)
		{
			this.InfoScreen();
		}
		else
		{
			if (this.typeStatScreen == "hitFriend")
			{
				this.fbc.getScoreSheet(this.myGui.x, this.myGui.y);
			}
			else if (this.typeStatScreen == "pureSkill" || this.typeStatScreen == "MostActive" || this.typeStatScreen == "MostPoints")
			{
				this.pureSkillStat(this.typeStatScreen);
			}
			this.StartCoroutine_Auto(this.menu());
		}
		// Shown only for a nonzero top value, which is then derived twice: a value of 50 displays
		// 100 and 140.
		if (this.sts.lastHitGameTopPoints != 0)
		{
			GUI.skin.box.fontSize = (int) (15 * this.myGui.fs);
			GUI.Box(new Rect(50 * this.myGui.x, (320 + help) * this.myGui.y, 200 * this.myGui.x, 40 * this.myGui.y), "Last game score: " + this.sts.keepScore);
			GUI.Box(new Rect(250 * this.myGui.x, 320 * this.myGui.y, 200 * this.myGui.x, 40 * this.myGui.y), "Top one shot score: " + (this.sts.lastHitGameTopPoints * 2));
			GUI.Box(new Rect(460 * this.myGui.x, 320 * this.myGui.y, 200 * this.myGui.x, 40 * this.myGui.y), "Top shot speed: " + (this.sts.lastHitGameTopPoints * 2.8f));
		}
	}

	/// <summary>
	/// Works in two phases across frames: when idle with no response it starts the request; once a
	/// response is present it parses it. Each ';'-separated row is "id:value:position", so
	/// "abc:1500:2" gives fbID abc, value 1500 and position 2, and also requests that photo. A row
	/// with another field count leaves fbID empty and is skipped.
	/// </summary>
	public virtual void setData(string type)
	{
		if (!this.sr.inUse && string.IsNullOrEmpty(this.sr.response))
		{
			this.StartCoroutine_Auto(this.sr.statRequest(type));
		}
		else if (!string.IsNullOrEmpty(this.sr.response))
		{
			UnityScript.Lang.Array rows = sr.response.Split(';');
			IEnumerator iterator = UnityRuntimeServices.GetEnumerator(rows);
			while (iterator.MoveNext())
			{
				string row = (string)iterator.Current;
				UnityScript.Lang.Array fields = row.Split(':');
				UnityRuntimeServices.Update(iterator, row);
				OtherPlayerStat stat = new OtherPlayerStat();
				if (fields.Count == 3)
				{
					// Convert.ToInt64 throws on a non-numeric field.
					stat.fValue = (int) Convert.ToInt64(fields[1]);
					stat.fbID = (string) fields[0];
					stat.position = (int) Convert.ToInt64(fields[2]);
					this.fbc.setUserPhoto(stat.fbID);
				}
				if (!string.IsNullOrEmpty(stat.fbID))
				{
					this.pureSkillList.Add(stat);
				}
			}
		}
	}

	public virtual void pureSkillStat(string type)
	{
		if (this.pureSkillList.Count == 0)
		{
			this.setData(type);
			// Clearing the response right after setData makes each parsed response be used once,
			// so later frames don't append it again.
			sr.response = string.Empty;
		}
		int cnt = 0;
		pureSkillList.Sort(SortByInt);
		Vector2 pozVector = new Vector2();
		if (type == "pureSkill")
		{
			GUI.Label(new Rect(10 * this.myGui.x, 60 * this.myGui.y, 790 * this.myGui.x, 100 * this.myGui.y), "<size=" + (35 * this.myGui.fs) + ">Pure skill world competition</size>\nThe sum high score of all levels");
		}
		else if (type == "MostActive")
		{
			GUI.Label(new Rect(10 * this.myGui.x, 60 * this.myGui.y, 790 * this.myGui.x, 100 * this.myGui.y), "<size=" + (35 * this.myGui.fs) + ">Most Active</size>\n...number of kicks");
		}
		else if (type == "MostPoints")
		{
			GUI.Label(new Rect(10 * this.myGui.x, 60 * this.myGui.y, 790 * this.myGui.x, 100 * this.myGui.y), "<size=" + (35 * this.myGui.fs) + ">Most Points</size>\n...total score of all levels");
		}
		IEnumerator iterator = UnityRuntimeServices.GetEnumerator(pureSkillList);
		while (iterator.MoveNext())
		{
			OtherPlayerStat player = (OtherPlayerStat)iterator.Current;
			cnt++;
			this.mSkin.label.alignment = TextAnchor.MiddleRight;
			// A box is drawn behind the column of the logged-in player.
			if (player.fbID == this.sts.player.facebookID)
			{
				GUI.Box(new Rect((6 + pozVector.x) * this.myGui.x, 191 * this.myGui.y, 71 * this.myGui.x, 123 * this.myGui.y), string.Empty);
			}
			if (this.fbc.getPhoto(player.fbID) != null)
			{
				GUI.DrawTexture(new Rect((10 + pozVector.x) * this.myGui.x, 220 * this.myGui.y, 64 * this.myGui.x, 64 * this.myGui.y), this.fbc.getPhoto(player.fbID));
				UnityRuntimeServices.Update(iterator, player);
			}
			GUI.Label(new Rect((10 + pozVector.x) * this.myGui.x, 190 * this.myGui.y, 64 * this.myGui.x, 30 * this.myGui.y), player.position + ".");
			UnityRuntimeServices.Update(iterator, player);
			// Groups thousands and turns the separators into spaces: 1234567 becomes "1 234 567"
			// under a culture that groups with commas.
			GUI.Label(new Rect((10 + pozVector.x) * this.myGui.x, 285 * this.myGui.y, 64 * this.myGui.x, 30 * this.myGui.y), "<size=" + (10 * this.myGui.fs) + ">" + player.fValue.ToString("N0").Replace(",", " ") + "</size>");
			UnityRuntimeServices.Update(iterator, player);
			// Columns are 70 units apart, with 20 more after the third to set off the top three:
			// offsets run 0, 70, 140, 230, 300.
			pozVector.x += 70;
			if (cnt == 3)
			{
				pozVector.x += 20;
			}
		}
		this.mSkin.label.alignment = TextAnchor.UpperLeft;
	}

	public virtual int SortByInt(OtherPlayerStat o1, OtherPlayerStat o2)
	{
		// Compares o2 with o1, so the highest fValue sorts first.
		return o2.fValue.CompareTo(o1.fValue);
	}

	/// <summary>
	/// Started from OnGUI on each pass; GUI.Button returns true only on the pass that handles the
	/// click.
	/// </summary>
	public virtual IEnumerator menu()
	{
		if (GUI.Button(new Rect(10 * this.myGui.x, 10 * this.myGui.y, 170 * this.myGui.x, 30 * this.myGui.y), "Hit friend"))
		{
			this.typeStatScreen = "hitFriend";
		}
		if (GUI.Button(new Rect(190 * this.myGui.x, 10 * this.myGui.y, 170 * this.myGui.x, 30 * this.myGui.y), "Pure Skill"))
		{
			this.typeStatScreen = "pureSkill";
			this.pureSkillList.Clear();
		}
		if (GUI.Button(new Rect(370 * this.myGui.x, 10 * this.myGui.y, 170 * this.myGui.x, 30 * this.myGui.y), "Most Active"))
		{
			this.typeStatScreen = "MostActive";
			this.pureSkillList.Clear();
		}
		if (GUI.Button(new Rect(550 * this.myGui.x, 10 * this.myGui.y, 170 * this.myGui.x, 30 * this.myGui.y), "Most Points"))
		{
			this.typeStatScreen = "MostPoints";
			this.pureSkillList.Clear();
		}
		if (GUI.Button(new Rect(10 * this.myGui.x, 440 * this.myGui.y, 170 * this.myGui.x, 30 * this.myGui.y), "Menu"))
		{
			Application.LoadLevel("menu_oble");
		}
		if (GUI.Button(new Rect(190 * this.myGui.x, 440 * this.myGui.y, 170 * this.myGui.x, 30 * this.myGui.y), "Hit friend"))
		{
			Application.LoadLevel("hitFriend");
		}
		if (GUI.Button(new Rect(370 * this.myGui.x, 440 * this.myGui.y, 170 * this.myGui.x, 30 * this.myGui.y), "Invite Friends"))
		{
			this.fbc.onChallengeClicked();
		}
		if (GUI.Button(new Rect(550 * this.myGui.x, 440 * this.myGui.y, 170 * this.myGui.x, 30 * this.myGui.y), "Buy advantage"))
		{
			Application.LoadLevel("shopping");
		}
		if (GUI.Button(new Rect(370 * this.myGui.x, 400 * this.myGui.y, 350 * this.myGui.x, 30 * this.myGui.y), "Share statistic screens"))
		{
			this.StartCoroutine_Auto(this.fbc.TakeScreenshot());
			// The info message appears one second after the screenshot coroutine starts.
			yield return new WaitForSeconds(1);
			{
				this.infoScreen = true;
				this.infoScreenText = "Photo added to album";
			}
		}
		yield break;
	}

	public virtual void InfoScreen()
	{
		GUI.Label(new Rect(50 * this.myGui.x, 40 * this.myGui.y, 700 * this.myGui.x, 400 * this.myGui.y), this.infoScreenText);
		if (GUI.Button(new Rect(550 * this.myGui.x, 400 * this.myGui.y, 170 * this.myGui.x, 30 * this.myGui.y), "close"))
		{
			this.infoScreen = false;
		}
	}

	public virtual void Main()
	{
		// Each call adds another ServerRequest component.
		this.sr = (ServerRequest)this.gameObject.AddComponent(typeof(ServerRequest));
	}
}
