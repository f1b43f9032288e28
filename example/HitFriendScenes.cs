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
		var gc = Add<GameController>(Body("_GM", typeof(AudioSource)));
		gc.gameType = "fbh";
		gc.mgSkin = new GUISkin { name = "mgSkin" };
		gc.textury = Art("textury", 2);
		gc.ballTextures = Art("ballTextures", 4);
		gc.btnRefresh = Art("btnRefresh");
		gc.btnMenu = Art("btnMenu");
		gc.coinTexture = Art("coinTexture");
		gc.startTime = 1;
		var scene = Add<SceneHitFriends>(Body("SceneHitFriends", typeof(XmlReadAndSave)));
		scene.numberOfKicks = 10;
		scene.levelText = "Hit your friend";
		var fb = Add<FbHitFriend>(Body("FbInc", typeof(ConsoleBase)));
		fb.OtherObject = new[] { "barrel", "box", "cone", "tyre" };
		// the props are the scene's targets: GameController ends a game without targets at the first kick
		foreach (var name in fb.OtherObject)
		{
			var prop = Add<ForAllObjects>(Body(name, typeof(Collider), typeof(Renderer), typeof(AudioSource)));
			prop.gameObject.layer = 8;
			prop.isTarget = true;
		}
		Add<FbHtiFriendObj>(Body("Friend", typeof(Rigidbody), typeof(Collider), typeof(Renderer)));
		Body("bomb", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
		foreach (var name in new[] { "BallPlus", "coin1", "coin5" })
		{
			var bonus = Add<BonusScript>(Body(name, typeof(Rigidbody), typeof(Collider), typeof(Renderer)));
			bonus.type = name == "BallPlus" ? "bonusBall" : name;
			bonus.textury = Art("textury", 1);
		}
		Ball(new GameObject("lopta.HQ"));
		Add<NextBall>(Body("NextBall", typeof(Collider))).waitTime = 1;
		var shop = Add<Shopping>(Body("shop", typeof(ConsoleBase)));
		shop.textury = Art("textury", 11);
		shop.ShopGUI = new GUISkin { name = "ShopGUI" };
		var camera = Body("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 2, -10);
	}
}
