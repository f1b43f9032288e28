/*
 * Builds the level scenes. RegisterLevelScenes stores six ball prefabs under "lopty/" and
 * registers a builder for every <Scena> name in the levels text asset, and the engine runs
 * BuildLevel when such a scene loads. Game creates what each level shares: the _GM object with
 * GameController, the shop and a tagged main camera. BuildLevel then adds the ball, two scoring
 * targets and trigger objects, plus extras only for two tutorial scenes and dvor-01.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

// Every level scene of levels.xml from one builder, and the balls GameController loads from Resources.
public static partial class Host
{
	static GameObject Body(string name, params Type[] types)
	{
		var g = new GameObject(name);
		foreach (var t in types) g.AddComponent(t);
		return g;
	}

	static T Add<T>(GameObject g) where T : Component => (T)g.AddComponent(typeof(T));

	static GameObject Ball(GameObject g)
	{
		g.AddComponent(typeof(Rigidbody));
		g.AddComponent(typeof(Collider));
		g.AddComponent(typeof(AudioSource));
		Add<ForAllObjects>(g).objectTypePrimary = "lopta";
		g.AddComponent(typeof(lopta));
		return g;
	}

	static partial void RegisterLevelScenes()
	{
		foreach (var name in new[] { "ball", "basketball", "bowling", "hophop", "bowl-forGame", "BowCurl" })
		{
			var g = new GameObject(name);
			// The object is registered as a prefab before Ball adds components, so those
			// components are never woken as scene objects.
			Engine.AddPrefab("lopty/" + name, g);
			Ball(g);
		}
		var levels = ((TextAsset)Resources.Load("levels", typeof(TextAsset))).text;
		// Captures the text after each <Scena> up to the next tag, so <Scena>dvor-01</Scena>
		// yields dvor-01.
		foreach (Match m in Regex.Matches(levels, "<Scena>([^<]+)"))
		{
			string scene = m.Groups[1].Value;
			Engine.AddScene(scene, () => BuildLevel(scene));
		}
	}

	// What every game scene has: _GM with GameController, the shop and the camera.
	static GameController Game(string gameType)
	{
		// Named _GM because lopta and ScenaBasic look the controller up under that name.
		var gc = Add<GameController>(Body("_GM", typeof(AudioSource)));
		gc.gameType = gameType;
		gc.mgSkin = new GUISkin { name = "mgSkin" };
		gc.textury = Art("textury", 2);
		gc.ballTextures = Art("ballTextures", 4);
		gc.btnRefresh = Art("btnRefresh");
		gc.btnMenu = Art("btnMenu");
		gc.coinTexture = Art("coinTexture");
		gc.startTime = 1;
		Shop();
		var camera = Body("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 2, -10);
		return gc;
	}

	static void BuildLevel(string scene)
	{
		var sb = Add<ScenaBasic>(Game(null).gameObject);
		sb.numberOfKicks = 3;
		sb.levelText = "Hit the targets";
		var ball = Ball(new GameObject("lopta.HQ"));
		ForAllObjects f = null;
		// After the loop f holds target2, which dvor-01 uses as the camera's return target.
		for (int i = 1; i <= 2; i++)
		{
			f = Add<ForAllObjects>(Body("target" + i, typeof(Rigidbody), typeof(Collider), typeof(AudioSource)));
			f.gameObject.layer = 8;
			f.isTarget = true;
			f.koliziaSkoreHight = 100;
			f.koliziaSkoreLow = 10;
		}
		Add<ForAllObjects>(Body("detarget", typeof(Collider), typeof(AudioSource))).isDeTarget = true;
		Add<NextBall>(Body("NextBall", typeof(Collider))).waitTime = 1;
		Body("MoveOutTrigger", typeof(Collider), typeof(MoveOutTrigger));
		if (scene == "dvor-tutorial-01") Add<Tutorial>(Body("tutorial")).lopticka = Body("lopticka", typeof(Animation));
		if (scene == "dvor-tutorial-03")
		{
			Body("sipka-two", typeof(Renderer));
			Add<TutorialMultishot>(Body("tutorial")).bFont = new Font { name = "bFont" };
			Add<Tutorial2>(Body("tutorial2")).lopticka = Body("lopticka", typeof(Animation));
		}
		// Every scene but dvor-01 stops here, so the crate and the camera scripts exist only
		// there.
		if (scene != "dvor-01") return;
		Add<AdObjectForce>(Body("adObject", typeof(Rigidbody)));
		var broken = Body("crate-broken", typeof(Rigidbody));
		// The broken crate starts inactive and is handed to the whole crate's BreakableObjects.
		broken.SetActive(false);
		var crate = Add<BreakableObjects>(Body("crate", typeof(Rigidbody), typeof(Collider)));
		crate.magnitudeForBreak = 5;
		crate.breakable = broken;
		var camera = GameObject.Find("Main Camera");
		Add<CameraLookAt>(camera).target = ball.transform;
		var back = Add<CameraTargetToBall>(camera);
		back.moveFromTarget = true;
		back.targetObject = f.transform;
	}
}
