/*
 * Checks loading and saving of player data, both through the running game and by calling
 * SceneToScene's processing methods with hand-built answers. Each test uses a fresh data
 * directory. Tests that need a logged-in game call login, which starts the host and returns five
 * seconds of log, while others only start it. An answer is semicolon-separated: status first, then
 * the serialized player, the level data and two world-position numbers. Dispose stops the host and
 * removes the directory.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ServerTests : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "server-tests-" + Guid.NewGuid());
	/// <summary>
	/// A property, so every use asks for the singleton again and gets the current host's instance.
	/// </summary>
	SceneToScene sts => SceneToScene.Instance();

	public void Dispose()
	{
		Host.Stop();
		Directory.Delete(data, true);
	}

	string login()
	{
		Host.Start(data);
		return Host.Run("wait 5");
	}

	[Fact]
	public void FirstLoginSavesAndSecondRunLoads()
	{
		string log = login();
		// The first run logs the empty-data message and then a successful save answer.
		Assert.Contains("na serveru data prazdne", log);
		Assert.Contains("res: ok", log);
		Host.Stop();
		log = login();
		// The second run logs a load of 22, matching the 22 levels on screen, and no empty-data
		// message.
		Assert.Contains("zo servera: 22", log);
		Assert.DoesNotContain("na serveru data prazdne", log);
		// Markup tags are stripped from the screen text so that labels can be matched as plain
		// text.
		string screen = System.Text.RegularExpressions.Regex.Replace(Host.Run("screen"), "<[^>]*>", "");
		Assert.Contains("Lvl complete: 0 / 22", screen);
		Assert.Contains("Coins: 100", screen);
		Assert.Contains("World position: 1.", screen);
	}

	[Fact]
	public void FailedAnswerLeavesNoLevels()
	{
		Host.Start(data);
		// A status other than ok leaves the level list empty and firstLoadData false.
		sts.processLoadData("error;;;;");
		Assert.Empty(sts.lc.Levels);
		Assert.False(sts.firstLoadData);
	}

	[Fact]
	public void SavedPlayerWithoutLevelsStartsFromTheAssets()
	{
		Host.Start(data);
		Player saved = new Player { name = "Ann", facebookID = "7", coins = 5 };
		// With the level field empty, the 22 levels come from the assets. The name is kept, but
		// coins come back as 100 instead of the saved 5, and 42 and 3 fill the world-position
		// fields.
		sts.processLoadData("ok;" + sts.ser.serializeObject(saved) + ";;42;3");
		Assert.Equal(22, sts.lc.Levels.Count);
		Assert.True(sts.firstLoadData);
		Assert.Equal("Ann", sts.player.name);
		Assert.Equal(100, sts.player.coins);
		Assert.Equal(42, sts.PlayerStat.worldPositionPercent);
		Assert.Equal(3, sts.PlayerStat.worldPosition);
	}

	[Fact]
	public void XmlProcessingCountsTheLevels()
	{
		Host.Start(data);
		sts.lvl.firstLoad();
		Level first = sts.lc.Levels[0];
		first.userAllsuccess = 2;
		first.userAllplayed = 3;
		first.userBestScore = 50;
		first.userAllScore = 80;
		sts.lc.Levels[1].open = 1;
		sts.lvl.xmlProcessing(sts.lc);
		PlayerProfile pp = sts.pp;
		// Only the first level has successes, so one level is done. Two levels are open and 20 of
		// 22 are closed, and the score sums and play counts all come from that first level: 50,
		// 80, 3, 2.
		Assert.Equal(new[] { 1, 2, 20, 50, 80, 3, 2 }, new[] { pp.lvlDone, pp.openLevels, pp.closeLevels, pp.sumBestScore, pp.scoreForAllTime, pp.userAllplayed, pp.userAllsuccess });
		// The continue target is the opened second level, at index 1.
		Assert.Equal(sts.lc.Levels[1].Scena, pp.continueScene);
		Assert.Equal(1, pp.continuelvlPositonId);
		Assert.Equal(4, pp.locations.Count);
		Assert.Equal("Courtyard", pp.locations[0].locationName);
		// Courtyard holds 17 levels with one success. It is open and the next location is not.
		Assert.Equal(new[] { 1, 17 }, new[] { pp.locations[0].succesLevels, pp.locations[0].numberOfLevel });
		Assert.True(pp.locations[0].locationOpen);
		Assert.False(pp.locations[1].locationOpen);
	}

	[Fact]
	public void NameWithAmpersandAndSemicolonComesBackWhole()
	{
		login();
		// The semicolon also separates answer fields, so this name checks that the value survives
		// a save and a load whole.
		sts.player.name = "Tom & Jerry; Jr";
		sts.saveData("player");
		Host.Run("wait 1");
		// Clearing the name first shows that the value after loading came from the server.
		sts.player.name = "";
		sts.loadData("all");
		Host.Run("wait 1");
		Assert.Equal("Tom & Jerry; Jr", sts.player.name);
		Assert.Equal(22, sts.lc.Levels.Count);
	}

	[Fact]
	public void RefusedRequestSetsErrorWithTheReason()
	{
		login();
		ServerRequest sr = (ServerRequest)sts.gameObject.AddComponent(typeof(ServerRequest));
		sts.StartCoroutine(sr.WwwRequest("g;sc;Ann;11;3;bad"));
		// inUse is true as soon as the coroutine starts and false once the answer arrives.
		Assert.True(sr.inUse);
		Host.Run("wait 1");
		Assert.False(sr.inUse);
		Assert.True(sr.error);
		Assert.Contains("wrong hash", sr.response);
	}

	[Fact]
	public void LevelsContainerFileAndTextRoundTrips()
	{
		// No host is started here, so the directory is made by hand before files are saved into
		// it.
		Directory.CreateDirectory(data);
		string file = Path.Combine(data, "levels.xml"), text = Path.Combine(data, "text.xml");
		LevelsContainer lc = LevelsContainer.LoadFromText(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", "levels.xml")));
		lc.Levels[3].userBestScore = 9;
		lc.Save(file);
		lc.SaveText(text);
		// Both the file path and the text path must keep all 22 levels, the last scene and the
		// changed score.
		foreach (LevelsContainer back in new[] { LevelsContainer.Load(file), LevelsContainer.LoadFromText(File.ReadAllText(text)) })
		{
			Assert.Equal(22, back.Levels.Count);
			Assert.Equal(lc.Levels[21].Scena, back.Levels[21].Scena);
			Assert.Equal(9, back.Levels[3].userBestScore);
		}
	}
}
