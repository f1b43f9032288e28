/*
 * Drives the game through Host commands and checks that the 3D menu, the statistics screen and the
 * credits answer touches, clicks and waits with the expected scene loads, camera animations,
 * opened addresses and stored state. Each test gets a fresh temporary data directory: the
 * constructor starts the host on it and waits past the loading scene, and Dispose stops the host
 * and deletes the directory. Host.Run returns each command's output text, which the assertions
 * search. Scores are set directly on the SceneToScene singleton before the statistics scene reads
 * them.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuStatisticsTests : IDisposable
{
	/// <summary>
	/// A fresh GUID per test instance keeps each test's saved data, gameserver.json included, apart
	/// from every other run.
	/// </summary>
	readonly string data = Path.Combine(Path.GetTempPath(), "menu-statistics-tests-" + Guid.NewGuid());

	public MenuStatisticsTests() => StartGame();

	void StartGame()
	{
		Host.Start(data);
		// Loading gives way to the menu after about three seconds, so a four-second wait puts the
		// test on the menu before it starts.
		Host.Run("wait 4");
	}

	public void Dispose()
	{
		Host.Stop();
		Directory.Delete(data, true);
	}

	static SceneToScene Sts() => SceneToScene.Instance();

	/// <summary>
	/// Loads the menu scene directly, then lets a short wait pass so the next touch is handled by
	/// the reloaded menu.
	/// </summary>
	static void BackToMenu()
	{
		Application.LoadLevel("menu_oble");
		Host.Run("wait 0.1");
	}

	/// <summary>
	/// Sets the played level first, since the score shown afterwards depends on nowPlayedLevel;
	/// Score(1, 150) then Score(2, 70) gives the all-time 220 checked below.
	/// </summary>
	static void Score(int level, int score)
	{
		Sts().nowPlayedLevel = level;
		Sts().saveScore(score);
	}

	// the 3D menu

	[Fact]
	public void MenuObjectsPlayCameraAnimations()
	{
		Assert.Contains("animation menu_kam_hl-pr", Host.Run("touch menu_levels"));
		Assert.Contains("animation menu_kam_hl-ost", Host.Run("touch menu_achievements"));
		Assert.Contains("animation menu_kam_ost-hl", Host.Run("touch menu_z ost do hl"));
		Assert.Contains("animation menu_kam_pr-hl", Host.Run("touch menu_z pr do hl"));
		Assert.Contains("animation menu_kam_level-pr", Host.Run("touch menu_z level do hl"));
	}

	[Fact]
	public void MenuLevelObjectsLoadTheirLevels()
	{
		// Scenes behind menu_level01 to menu_level17 in order; the list has 17 names and is not a
		// plain count of level numbers.
		string[] scenes = { "dvor-tutorial-01", "dvor-tutorial-03", "dvor-01", "dvor-02", "dvor-03", "dvor-04", "dvor-06", "dvor-07", "dvor-08",
			"dvor-09", "dvor-10", "dvor-11", "dvor-12", "dvor-13", "dvor-14", "dvor-15", "dvor-16" };
		Assert.Contains("Loaded scene dvor-tutorial-01", Host.Run("touch menu_tutorial"));
		for (int i = 0; i < scenes.Length; i++)
		{
			// Each touch leaves the menu, so it is reloaded before every touch, the first one
			// included, which follows the tutorial touch.
			BackToMenu();
			// i + 1 is formatted as two digits, so i = 0 gives menu_level01 and expects
			// dvor-tutorial-01.
			Assert.Contains("Loaded scene " + scenes[i], Host.Run("touch menu_level" + (i + 1).ToString("00")));
		}
	}

	[Fact]
	public void MenuCreditsAndStatisticsObjectsLoadTheirScenes()
	{
		Assert.Contains("Loaded scene credits", Host.Run("touch menu_credits"));
		BackToMenu();
		Assert.Contains("Loaded scene statistics", Host.Run("touch menu_statistics"));
	}

	[Fact]
	public void MenuLocationObjectsLoadStatisticsForTheirLocation()
	{
		string[] locations = { "Courtyard", "Kitchen", "TNT Job", "Move Me" };
		for (int i = 0; i < 4; i++)
		{
			// menu_prostr01 to menu_prostr04 each open statistics with the list at the same index,
			// so i = 2 gives menu_prostr03 and TNT Job.
			Assert.Contains("Loaded scene statistics", Host.Run("touch menu_prostr0" + (i + 1)));
			Assert.Equal(locations[i], Sts().nameOfCurrentScoreList);
			BackToMenu();
		}
	}

	[Fact]
	public void MenuLinkObjectsOpenTheirAddresses()
	{
		Assert.Contains("OpenURL: https://www.facebook.com/ExampleGame", Host.Run("touch menu_facebook"));
		Assert.Contains("OpenURL: https://twitter.com/ExampleGame", Host.Run("touch menu_twitter_logo"));
		Assert.Contains("OpenURL: https://www.paypal.com/", Host.Run("touch menu_paypal_logo"));
		Assert.Contains("OpenURL: window.location = 'http://www.game.example'", Host.Run("touch menu_donate"));
	}

	[Fact]
	public void MenuExitObjectQuits()
	{
		Host.Run("touch menu_exit_logo");
		// In the menu the exit object only sets Engine.QuitRequested; in statistics the same
		// object goes back to the menu instead.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndOn()
	{
		Host.Run("click btnSoundOn");
		Assert.False(Sts().soundEffects);
		// A short wait lets a GUI frame pass before the second button is clicked.
		Host.Run("wait 0.02");
		Host.Run("click btnSoundOff");
		Assert.True(Sts().soundEffects);
	}

	[Fact]
	public void MenuGuiLinkButtonsOpenFacebookPageByLanguage()
	{
		Assert.Contains("OpenURL: https://www.facebook.com/examplepage.local", Host.Run("click textury7"));
		Assert.Contains("OpenURL: https://www.paypal.com/", Host.Run("click textury8"));
		Assert.Contains("OpenURL: https://apps.facebook.com/example-game/", Host.Run("click Try it on facebook"));
		var culture = CultureInfo.CurrentCulture;
		// The page variant follows the current culture: the default gives one page and sk-SK
		// another. The culture is restored in finally, because all tests share one static engine.
		CultureInfo.CurrentCulture = new CultureInfo("sk-SK");
		try
		{
			// Reloading the menu makes it pick the address again under the new culture.
			BackToMenu();
			Assert.Contains("OpenURL: https://www.facebook.com/examplepage.en", Host.Run("click textury7"));
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	// statistics

	[Fact]
	public void GlobalShowsAllTimeScore()
	{
		Score(1, 150);
		Score(2, 70);
		Host.Run("touch menu_statistics");
		Assert.Contains("label: 220", Host.Run("screen"));
	}

	[Fact]
	public void ByLevelsShowsLocationsAndScoresOfTheChosenOne()
	{
		Score(1, 150);
		Score(2, 70);
		Host.Run("touch menu_statistics");
		Host.Run("click BY LEVELS");
		Host.Run("click Courtyard");
		string screen = Host.Run("screen");
		Assert.Contains("button: Kitchen", screen);
		// Level index 1 shows as Level 2 and index 2 as Level 3. Level 4 has no score and shows 0.
		Assert.Contains("button: Level 2 150", screen);
		Assert.Contains("button: Level 3 70", screen);
		Assert.Contains("button: Level 4 0", screen);
		// Both scored levels are in Courtyard, so the location total equals the global one: 150 +
		// 70 = 220.
		Assert.Contains("label: 220", screen);
	}

	[Fact]
	public void LevelButtonLoadsItsLevel()
	{
		Host.Run("touch menu_prostr01");
		Host.Run("wait 0.02");
		// Level 3 of Courtyard loads dvor-01, the third scene in the menu order.
		Assert.Contains("Loaded scene dvor-01", Host.Run("click Level 3"));
	}

	[Fact]
	public void CompareSendsScoresTheServerAcceptsAndKeepsTheName()
	{
		Score(1, 150);
		Host.Run("touch menu_statistics");
		// The typed name goes into the name field. The first COMPARE sends the global score, and
		// the second, from the Courtyard view, sends that location's score.
		Host.Run("type Zed");
		Host.Run("click COMPARE");
		Host.Run("click BY LEVELS");
		Host.Run("click Courtyard");
		Host.Run("click COMPARE");
		Host.Run("wait 0.1");
		// The g line ends in 0 where the h line carries the location name.
		string kept = File.ReadAllText(Path.Combine(data, "gameserver.json"));
		Assert.Contains("g;sc;Zed;150;0;", kept);
		Assert.Contains("h;sc;Zed;150;Courtyard;", kept);
		Host.Stop();
		// Restarting on the same data directory shows that the name was saved: the field is filled
		// with it after the restart.
		StartGame();
		Host.Run("touch menu_statistics");
		Assert.Contains("textfield: Zed", Host.Run("screen"));
	}

	[Fact]
	public void StatisticsMenuButtonAndExitObjectGoBack()
	{
		Host.Run("touch menu_statistics");
		Assert.Contains("Loaded scene menu_oble", Host.Run("click btnMenuTxture"));
		Host.Run("touch menu_statistics");
		Assert.Contains("Loaded scene menu_oble", Host.Run("touch menu_exit_logo"));
		Assert.False(Engine.QuitRequested);
	}

	// credits

	[Fact]
	public void CreditsScrollThenSupportPageOpensAddresses()
	{
		Host.Run("touch menu_credits");
		// The wait output and the screen dump are joined, so the text may show up in either.
		Assert.Contains("JANE DOE", Host.Run("wait 1") + Host.Run("screen"));
		// Thirty seconds lets the credits scroll to the end and the support page appear.
		Host.Run("wait 30");
		Assert.Contains("DO YOU WANT MORE FUN?", Host.Run("screen"));
		Assert.Contains("OpenURL: https://www.paypal.com/", Host.Run("click Donate via Paypal"));
		Assert.Contains("OpenURL: https://www.facebook.com/ExampleStudio", Host.Run("click textureFktimg3"));
		Assert.Contains("OpenURL: https://twitter.com/ExampleStudio", Host.Run("click textureFktimg5"));
	}

	[Fact]
	public void CreditsMenuButtonGoesBack()
	{
		Host.Run("touch menu_credits");
		Assert.Contains("Loaded scene menu_oble", Host.Run("click textureMenu"));
	}
}
