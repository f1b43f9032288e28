/*
 * Plays the hitFriend and FbStatistics scenes through Host commands. The constructor writes the
 * server's file before Host.Start, so the server loads two players with saved level totals. Screen
 * joins every control as kind:text and strips tags, and the assertions compare against that
 * string. Copy waits for spawned clones, and Statistics loads the statistics scene directly and
 * can switch its tab.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Facebook;
using UnityEngine;
using Xunit;

public class HitFriendTests : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "hitfriend-tests-" + Guid.NewGuid());

	// Two other players saved on the server before the game starts.
	public HitFriendTests()
	{
		Directory.CreateDirectory(data);
		// Each player maps to [player, levels]; the server sums the tags of the levels XML for the
		// ranked lists.
		File.WriteAllText(Path.Combine(data, "gameserver.json"), "{\"players\":{"
			+ "\"100002\":[\"\",\"<L><userBestScore>500</userBestScore><userAllKicks>40</userAllKicks><userAllScore>900</userAllScore></L>\"],"
			+ "\"100004\":[\"\",\"<L><userBestScore>300</userBestScore><userAllKicks>30</userAllKicks><userAllScore>600</userAllScore></L>\"]},"
			+ "\"payments\":[],\"scores\":[]}");
		Host.Start(data);
		Host.Run("wait 5");
	}

	public void Dispose()
	{
		Host.Stop();
		Directory.Delete(data, true);
	}

	static FbHitFriend Game => (FbHitFriend)GameObject.Find("FbInc").GetComponent(typeof(FbHitFriend));
	static GameController Gc => (GameController)GameObject.Find("_GM").GetComponent(typeof(GameController));
	static SceneToScene Sts => SceneToScene.Instance();
	/// <summary>
	/// Removing the tags lets a bold score such as &lt;b&gt;20&lt;/b&gt; match as label:20.
	/// </summary>
	static string Screen => Regex.Replace(string.Join("|", Engine.Controls.ConvertAll(c => c.Kind + ":" + c.Text)), "<[^>]*>", "");

	static void Play()
	{
		Host.Run("click Hit friend");
		Host.Run("wait 2");
	}

	// The oldest copy of a scene object, waiting until one appears.
	static GameObject Copy(string name)
	{
		// Waits at most 300 one-second steps, then returns null when no copy has appeared.
		for (int i = 0; i < 300 && !GameObject.Find(name + "(Clone)"); i++) Host.Run("wait 1");
		return GameObject.Find(name + "(Clone)");
	}

	static void Statistics(string tab = null)
	{
		Application.LoadLevel("FbStatistics");
		Host.Run("wait 0.1");
		if (tab != null) Host.Run("click " + tab);
		Host.Run("wait 0.5");
	}

	[Fact]
	public void GameStartsWithTheTargetAndCopiesOfIt()
	{
		Play();
		string id = Game.hitFriendID;
		Assert.Contains("label:SCORE: 0|label:Target:", Screen);
		Assert.Contains("label:" + id, Screen);
		var copy = Copy("Friend");
		Assert.Equal(id, copy.renderer.material.mainTexture.name);
		Assert.Equal(id, ((FbHitFriendObj)copy.GetComponent(typeof(FbHitFriendObj))).friendID);
		Host.Run("wait 4");
		Assert.True(Engine.Objects.FindAll(g => g.name == "Friend(Clone)").Count > 1);
	}

	[Fact]
	public void BonusesAppear()
	{
		Play();
		foreach (var name in new[] { "bomb", "BallPlus", "coin1", "coin5", "barrel", "box", "cone", "tyre" }) Assert.True(Copy(name), name);
	}

	[Fact]
	public void HittingTheTargetsCopyScoresAndRemovesIt()
	{
		Play();
		var copy = Copy("Friend");
		Host.Run("hit lopta.HQ Friend(Clone) 10");
		Host.Run("wait 0.1");
		Assert.Contains("label:SCORE: 20|", Screen);
		Assert.Contains("Last hit points: 20 hit speed: 28", Screen);
		Assert.True(copy.transform.localScale.x < 1);
		Host.Run("wait 1");
		Assert.False(copy);
	}

	[Fact]
	public void TargetChangesAfter45SecondsAndTheFormerOneScoresNothing()
	{
		Play();
		string first = Game.hitFriendID;
		var old = Copy("Friend");
		Host.Run("wait 45");
		Assert.NotEqual(first, Game.hitFriendID);
		Assert.Contains("label:" + Game.hitFriendID, Screen);
		Host.Run("hit lopta.HQ Friend(Clone) 10");
		Host.Run("wait 1.1");
		// A hit on a copy of the former target adds nothing, and that copy is still there
		// afterwards.
		Assert.Equal(0, GameController.score);
		Assert.True(old);
	}

	[Fact]
	public void BallPlusAddsSixKicksAndCoinsAddCoins()
	{
		Play();
		var names = new[] { "BallPlus", "coin1", "coin5" };
		foreach (var name in names) Copy(name);
		// each bonus is touched twice before it goes
		for (int i = 0; i < 2; i++) foreach (var name in names) Host.Run("hit lopta.HQ " + name + "(Clone) 5");
		// At 1.4 seconds the BallPlus kicks are not added yet; by 1.6 seconds they are, taking 10
		// to 16. The coin1 and coin5 bonuses raise the coins to the asserted 106.
		Host.Run("wait 1.4");
		Assert.Equal(10, Gc.numberOfKicks);
		Host.Run("wait 0.2");
		Assert.Equal(16, Gc.numberOfKicks);
		Assert.Equal(106, Sts.player.coins);
	}

	[Fact]
	public void LastKickShowsStatisticsAndPostsTheScore()
	{
		Play();
		Copy("Friend");
		Host.Run("hit lopta.HQ Friend(Clone) 10");
		string printed = "";
		// Ten swipes spend the scene's ten kicks, and the last one ends the game into
		// FbStatistics.
		for (int i = 0; i < 10; i++) printed += Host.Run("swipe lopta.HQ 0 200") + Host.Run("enter lopta.HQ NextBall") + Host.Run("wait 1.2");
		Assert.Contains("Loaded scene FbStatistics", printed);
		Assert.Contains("saveData player", printed);
		Assert.Equal(20, Sts.hitFriendHS);
		Assert.Contains("label:4.|texture:100001|label:Adam Kovac|label:20|", Screen);
		Assert.Contains("box:Last game score: 20|box:Top one shot score: 20|box:Top shot speed: 28", Screen);
	}

	[Fact]
	public void ScoreSheetShowsScoresPostedMeanwhile()
	{
		// Posted straight to the stub before the scene loads; the statistics scene's score query
		// then shows it at rank 3.
		FB.API("/me/scores", HttpMethod.POST, null, new System.Collections.Generic.Dictionary<string, string> { { "score", "700" } });
		Statistics();
		Host.Run("wait 2.5");
		Assert.Contains("label:3.|texture:100001|label:Adam Kovac|label:700|", Screen);
	}

	[Fact]
	public void ListsRankTheServersPlayers()
	{
		foreach (var (tab, a, b) in new[] { ("Pure Skill", 500, 300), ("Most Active", 40, 30), ("Most Points", 900, 600) })
		{
			Statistics(tab);
			// The server ranks the two saved players by the chosen tab's total; player 100001 has
			// no saved levels and appears third with 0.
			Assert.Contains("texture:100002|label:1.|label:" + a + "|texture:100004|label:2.|label:" + b + "|box:|texture:100001|label:3.|label:0", Screen);
		}
	}

	[Fact]
	public void StatisticsSharesInvitesAndLeaves()
	{
		Statistics();
		Host.Run("click Share statistic screens");
		Host.Run("wait 1");
		Assert.Equal(1, FB.Uploads);
		Assert.Contains("label:Photo added to album|button:close", Screen);
		Host.Run("click close");
		Host.Run("wait 0.02");
		Host.Run("click Invite Friends");
		Assert.Equal(1, FB.Invitations);
		Assert.Contains("Loaded scene menu_oble", Host.Run("click Menu"));
		Statistics();
		// More than one control reads Hit friend, so the last one is clicked by its index.
		Assert.Contains("Loaded scene hitFriend", Host.Run("click #" + Engine.Controls.FindLastIndex(c => c.Text == "Hit friend")));
		Statistics();
		Assert.Contains("Loaded scene shopping", Host.Run("click Buy advantage"));
	}
}
