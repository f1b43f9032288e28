/*
 * Runs the whole game through Host, with a fresh temporary data folder for each test that Dispose
 * deletes. StartGame answers the login and lets five seconds pass, so the profile and score
 * callbacks have filled the menu. The tests check the shown player and profile, a profile missing
 * its email, the order of the score sheet, invitations, and logging in again after a refusal.
 */
using System;
using System.IO;
using Facebook;
using UnityEngine;
using Xunit;

public class FacebookTests : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "facebook-tests-" + Guid.NewGuid());

	void StartGame(string first = "login accept")
	{
		Host.Start(data);
		Host.Run(first);
		Host.Run("wait 5");
	}

	public void Dispose()
	{
		Host.Stop();
		Directory.Delete(data, true);
	}

	static SceneToScene Sts() => (SceneToScene)GameObject.Find("_GM_sceneToscene").GetComponent(typeof(SceneToScene));

	[Fact]
	public void MenuShowsTheFacebookPlayer()
	{
		StartGame();
		Assert.Contains("button: Adam\n", Host.Run("screen").Replace("\r", ""));
		Player p = Sts().player;
		Assert.Equal(new[] { "100001", "Adam", "Adam Kovac", "adam.kovac@example.com", "male" }, new[] { p.facebookID, p.name, p.fullName, p.mail, p.gender });
	}

	[Fact]
	public void PlayerWithoutEmailStillPlays()
	{
		Host.Start(data);
		string people = Path.Combine(data, "people.txt");
		// Adam's email field is empty, so the stub leaves it out of /me; FB.Reset after Host.Start
		// swaps in this people file before the login.
		File.WriteAllText(people, "100001;Adam Kovac;;male;0\n100002;Eva Novakova;eva.novakova@example.com;female;1840\n");
		FB.Reset(people);
		string printed = Host.Run("wait 5");
		Assert.DoesNotContain("Exception", printed);
		Assert.Contains("button: Adam\n", Host.Run("screen").Replace("\r", ""));
		Assert.Equal("100001", Sts().player.facebookID);
		Assert.Null(Sts().player.mail);
	}

	[Fact]
	public void StatisticsPanelListsScoresBestFirst()
	{
		StartGame();
		string screen = Host.Run("screen");
		int jana = screen.IndexOf("Jana Balogova"), eva = screen.IndexOf("Eva Novakova"), peter = screen.IndexOf("Peter Horvath");
		Assert.True(jana > 0 && jana < eva && eva < peter);
		// The score is wrapped in bold tags by the score sheet's label.
		Assert.Contains("<b>2310</b>", screen);
	}

	[Fact]
	public void InviteFriendsSendsAnInvitation()
	{
		StartGame();
		Assert.Contains("Invitation sent", Host.Run("click Invite Friends"));
		Assert.Equal(1, FB.Invitations);
	}

	[Fact]
	public void RefusedLoginAsksAgain()
	{
		StartGame("login refuse");
		string screen = Host.Run("screen");
		Assert.Contains("We need your facebook ID", screen);
		Host.Run("login accept");
		// Logging in again must clear playerCanceled, which the refused login had set.
		Host.Run("click log-in");
		Host.Run("wait 1");
		Assert.Contains("button: Adam\n", Host.Run("screen").Replace("\r", ""));
		Assert.False(Sts().fbc.playerCanceled);
	}
}
