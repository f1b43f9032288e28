using UnityEngine;

// The scenes "hitFriend" and "FbStatistics", with blank art in place of the pictures.
public static partial class Host
{
	static partial void RegisterHitFriendScenes()
	{
		Engine.AddScene("hitFriend", BuildHitFriend);
		Engine.AddScene("FbStatistics", () => Add<ScoreScreen>(Body("ScoreScreen", typeof(ConsoleBase))).mSkin = new GUISkin { name = "mSkin" });
	}

	static void BuildHitFriend()
	{
		Game("fbh");
		var scene = Add<SceneHitFriends>(Body("SceneHitFriends", typeof(XmlReadAndSave)));
		scene.numberOfKicks = 10;
		scene.levelText = "Hit your friend";
		// FbHitFriendObj looks this object up by the name "FbInc" on every ball hit, so the name
		// must stay as it is.
		var fb = Add<FbHitFriend>(Body("FbInc", typeof(ConsoleBase)));
		fb.OtherObject = new[] { "barrel", "box", "cone", "tyre" };
		// the props are the scene's targets: GameController ends a game without targets at the first kick
		foreach (var name in fb.OtherObject)
		{
			var prop = Add<ForAllObjects>(Body(name, typeof(Collider), typeof(Renderer), typeof(AudioSource)));
			prop.gameObject.layer = 8;
			prop.isTarget = true;
		}
		Add<FbHitFriendObj>(Body("Friend", typeof(Rigidbody), typeof(Collider), typeof(Renderer)));
		Body("bomb", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
		foreach (var name in new[] { "BallPlus", "coin1", "coin5" })
		{
			var bonus = Add<BonusScript>(Body(name, typeof(Rigidbody), typeof(Collider), typeof(Renderer)));
			// BallPlus gets the type "bonusBall"; the coins use their own names as their type.
			bonus.type = name == "BallPlus" ? "bonusBall" : name;
			bonus.textury = Art("textury", 1);
		}
		// FbHitFriendObj counts only collisions with an object named "lopta.HQ".
		Ball(new GameObject("lopta.HQ"));
		Add<NextBall>(Body("NextBall", typeof(Collider))).waitTime = 1;
	}
}
