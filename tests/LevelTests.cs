/*
 * Plays the level scenes through Host commands. The constructor starts the game and opens Classic,
 * and Play then starts either the first level or a named scene. Kick swipes the ball and sends it
 * into NextBall, with waits for the ball to fly and be readied. Finish hits both targets and waits
 * for the result screen. The tests cover scoring, level opening, the fail and tutorial screens,
 * special balls, photos and props.
 */
using System;
using System.IO;
using Facebook;
using UnityEngine;
using Xunit;

public class LevelTests : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "level-tests-" + Guid.NewGuid());

	public LevelTests()
	{
		Host.Start(data);
		Host.Run("wait 4");
		Host.Run("click Classic");
	}

	public void Dispose()
	{
		Host.Stop();
		Directory.Delete(data, true);
	}

	static GameController Gc => (GameController)GameObject.Find("_GM").GetComponent(typeof(GameController));
	static lopta Ball => (lopta)GameObject.Find("lopta.HQ").GetComponent(typeof(lopta));
	static ForAllObjects Part(string name) => (ForAllObjects)GameObject.Find(name).GetComponent(typeof(ForAllObjects));

	static void Play(string scene = null)
	{
		if (scene == null) Host.Run("click Start");
		else Application.LoadLevel(scene);
		Host.Run("wait 1.5");
	}

	static void Kick()
	{
		Host.Run("swipe lopta.HQ 0 200");
		Host.Run("wait 3.1");
		Host.Run("enter lopta.HQ NextBall");
		Host.Run("wait 3.1");
	}

	static void Finish()
	{
		Host.Run("hit lopta.HQ target1 12");
		Host.Run("hit lopta.HQ target2 12");
		Host.Run("wait 8");
	}

	[Fact]
	public void CourtyardShowsTheOpenLevelAndLoadsOnlyIt()
	{
		Host.Run("click texturyLoc0");
		Host.Run("wait 0.5");
		Assert.DoesNotContain("Loaded scene", Host.Run("click Courtyard 1"));
		Host.Run("wait 0.5");
		Assert.Contains("Loaded scene dvor-tutorial-01", Host.Run("click Tutorial 1") + Host.Run("wait 0.1"));
	}

	[Fact]
	public void LevelStartsAfterPleaseWait()
	{
		Host.Run("click Start");
		Host.Run("wait 0.1");
		Assert.Contains("..PLEASE WAIT..", Host.Run("screen"));
		Host.Run("wait 1.5");
		string screen = Host.Run("screen");
		Assert.Contains("SCORE: 0 TARGETS: 0 / 2", screen);
		Assert.Contains("button: 3 default", screen);
	}

	[Fact]
	public void SwipeKicksButAPressOnTheGuiDoesNot()
	{
		Play();
		// A press on a GUI button must not start a kick; the swipe after it uses one kick, taking
		// the button from 3 to 2.
		Host.Run("click 3 default");
		Host.Run("wait 0.1");
		Assert.False(Ball.duringKick);
		Host.Run("swipe lopta.HQ 0 200");
		Assert.True(Ball.duringKick && Ball.rigidbody.velocity.y > 0);
		Assert.Contains("button: 2 default", Host.Run("screen"));
	}

	[Fact]
	public void HitAndMovingOutDownTargets()
	{
		Play();
		Host.Run("hit lopta.HQ target1 12");
		// Leaving MoveOutTrigger counts target2 as down as well as a hit would; the 100 is the
		// total after both.
		Host.Run("exit target2 MoveOutTrigger");
		Assert.Equal(100, GameController.score);
		Assert.True(Part("target1").isTargetHit && Part("target2").isTargetHit);
	}

	[Fact]
	public void TargetWithoutItsOwnSoundScoresOnceForAHit()
	{
		Play();
		// With its AudioSource gone, the target must still take a hit without an exception.
		UnityEngine.Object.Destroy(GameObject.Find("target1").audio);
		Host.Run("wait 0.1");
		Assert.DoesNotContain("Exception", Host.Run("hit target1 lopta.HQ 12"));
		// A hit followed by an enter on the same target still scores it only once, leaving 100.
		Host.Run("enter lopta.HQ target1");
		Assert.Equal(100, GameController.score);
	}

	[Fact]
	public void NextBallReadiesTheNextKick()
	{
		Play();
		Host.Run("swipe lopta.HQ 0 200");
		Host.Run("enter lopta.HQ NextBall");
		Host.Run("wait 1.5");
		Assert.False(Ball.duringKick);
		Assert.Equal(0, Ball.rigidbody.velocity.magnitude);
	}

	[Fact]
	public void AllTargetsDownFinishesAndOpensTheNextLevel()
	{
		Play();
		Finish();
		Assert.Equal(1166, GameController.score);
		string screen = Host.Run("screen");
		foreach (var text in new[] { "Tutorial 1", "High Score", "Success / played", "Next Level" }) Assert.Contains(text, screen);
		Assert.Contains("Loaded scene dvor-tutorial-03", Host.Run("click Next Level") + Host.Run("wait 0.1"));
		Host.Run("click btnMenu");
		Host.Run("wait 1");
		Host.Run("click Classic");
		Assert.Contains("button: Tutorial 2", Host.Run("screen"));
		// An open value of 1 marks the second level as open.
		Assert.Equal(1, SceneToScene.Instance().lc.Levels[1].open);
	}

	[Fact]
	public void DetargetGivesTheFailScreen()
	{
		Play();
		Host.Run("hit lopta.HQ detarget 5");
		Host.Run("wait 4");
		Assert.Contains("Loaded scene dvor-tutorial-01", Host.Run("click Restart Level") + Host.Run("wait 0.1"));
	}

	[Fact]
	public void RefreshAndMenuButtonsLoad()
	{
		Play();
		Assert.Contains("Loaded scene dvor-tutorial-01", Host.Run("click btnRefresh") + Host.Run("wait 0.1"));
		Host.Run("wait 1.5");
		Assert.Contains("Loaded scene menu_oble", Host.Run("click btnMenu") + Host.Run("wait 0.1"));
	}

	[Fact]
	public void SpecialBallSwapsInOrOpensTheShop()
	{
		Play();
		var shop = (Shopping)GameObject.Find("shop").GetComponent(typeof(Shopping));
		Host.Run("click 0");
		Host.Run("wait 0.1");
		Assert.True(shop.open);
		Host.Run("click close shop");
		Assert.False(shop.open);
		// With two basketballs owned, choosing one swaps the ball; kicking it spends one
		// basketball, while the kick count stays at 3.
		SceneToScene.Instance().player.basketball = 2;
		lopta old = Ball;
		Host.Run("wait 0.1");
		Host.Run("click 2");
		Host.Run("wait 0.1");
		Assert.NotSame(old, Ball);
		Assert.Equal("basketball", Gc.typeOfBall);
		Host.Run("swipe lopta.HQ 0 200");
		Assert.Equal(1, SceneToScene.Instance().player.basketball);
		Assert.Equal(3, Gc.numberOfKicks);
	}

	[Fact]
	public void PhotoAfterAKickGoesToTheAlbum()
	{
		Play();
		Kick();
		Assert.True(Gc.screenPhoto);
		Finish();
		Host.Run("click Add to album");
		Assert.Contains("Photo added", Host.Run("wait 0.1") + Host.Run("screen"));
		Assert.Equal(1, FB.Uploads);
	}

	[Fact]
	public void TutorialPlaysZoomPalec()
	{
		Assert.Contains("animation zoom_palec", Host.Run("click Start") + Host.Run("wait 3"));
		Application.LoadLevel("dvor-tutorial-03");
		Assert.Contains("animation zoom_palec", Host.Run("wait 1.5"));
	}

	[Fact]
	public void MultishotTutorialWalksItsTexts()
	{
		Play("dvor-tutorial-03");
		Assert.Contains("You have 3 tries", Host.Run("screen"));
		Host.Run("swipe lopta.HQ 0 200");
		Host.Run("wait 3.1");
		Assert.Contains("You hate waiting?", Host.Run("screen"));
		Host.Run("enter lopta.HQ NextBall");
		Host.Run("wait 3.1");
		Kick();
		Kick();
		Host.Run("wait 3");
		string screen = Host.Run("screen");
		Assert.Contains("All balls used?", screen);
		Assert.Contains("Restart Level", screen);
		Assert.True(GameObject.Find("sipka-two").renderer.enabled);
	}

	[Fact]
	public void PropsDoTheirPart()
	{
		Play("dvor-01");
		// The last argument is the precision: the speed must equal 10 to three decimal places.
		Assert.Equal(10, GameObject.Find("adObject").rigidbody.velocity.magnitude, 3);
		Assert.True(GameObject.Find("Main Camera").transform.forward.y < 0);
		Host.Run("hit lopta.HQ crate 10");
		// A hit crate is replaced by its broken version.
		Assert.Null(GameObject.Find("crate"));
		Assert.NotNull(GameObject.Find("crate-broken"));
	}
}
