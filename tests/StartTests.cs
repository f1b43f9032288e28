/*
 * Checks start-up: the loading scene lasts just under three seconds, then the menu loads, shows
 * its buttons without exceptions, and opens and closes the Classic choice. Each test runs on a
 * fresh data directory, which Dispose deletes after stopping the host.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid());

	public StartTests() => Host.Start(data);

	public void Dispose()
	{
		Host.Stop();
		Directory.Delete(data, true);
	}

	[Fact]
	public void LoadingGivesWayToTheMenuAfterThreeSeconds()
	{
		Host.Run("wait 2.9");
		Assert.Equal("loading", Application.loadedLevelName);
		Assert.Contains("Loaded scene menu_oble", Host.Run("wait 0.2"));
		string menu = Host.Run("wait 1") + Host.Run("screen");
		foreach (string text in new[] { "PLAY", "Hit friend", "Classic", "Statistics", "Invite Friends", "Support & donate", "btnSoundOn" })
			Assert.Contains(text, menu);
		Assert.DoesNotContain("Exception", menu);
		Host.Run("click Classic");
		Assert.Contains("Choose Game", Host.Run("screen"));
		Host.Run("click < back");
		Assert.DoesNotContain("Choose Game", Host.Run("screen"));
	}
}
