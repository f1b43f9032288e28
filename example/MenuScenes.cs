/*
 * Art makes a named 1×1 blank texture, and its array form numbers the names from zero:
 * Art("textury", 2) gives textury0 and textury1. RegisterMenuScenes registers two builders.
 * "loading" builds one object carrying XmlLevel, PlayerCore, ConsoleBase and SceneToScene.
 * "menu_oble" builds MenuGui, a tagged camera holding Menu, and a bare object with a Collider for
 * each menu item name.
 */
using System;
using UnityEngine;

// The scenes "loading" and "menu_oble", with blank art in place of the pictures.
public static partial class Host
{
	static Texture2D Art(string name) => new Texture2D(1, 1) { name = name };

	static Texture2D[] Art(string field, int count)
	{
		var textures = new Texture2D[count];
		for (int i = 0; i < count; i++) textures[i] = Art(field + i);
		return textures;
	}

	static void RegisterMenuScenes()
	{
		Engine.AddScene("loading", () =>
		{
			var gm = new GameObject("_GM_sceneToscene");
			gm.AddComponent(typeof(XmlLevel));
			gm.AddComponent(typeof(PlayerCore));
			gm.AddComponent(typeof(ConsoleBase));
			((SceneToScene)gm.AddComponent(typeof(SceneToScene))).manual = Art("manual");
		});
		Engine.AddScene("menu_oble", () =>
		{
			var menu = (MenuGui)new GameObject("MenuGui").AddComponent(typeof(MenuGui));
			menu.textury = Art("textury", 13);
			menu.texturyLoc = Art("texturyLoc", 4);
			menu.cSkin = new GUISkin { name = "cSkin" };
			menu.mSkin = new GUISkin { name = "mSkin" };
			var camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.AddComponent(typeof(Camera));
			camera.AddComponent(typeof(Animation));
			var menu3d = (Menu)camera.AddComponent(typeof(Menu));
			menu3d.btnSoundOn = Art("btnSoundOn");
			menu3d.btnSoundOff = Art("btnSoundOff");
			menu3d.pleaseWaitText = "Please wait...";
			var names = new[] { "menu_play", "menu_levels", "menu_tutorial", "menu_achievements", "menu_credits", "menu_facebook", "menu_donate",
				"menu_statistics", "menu_facebook_logo", "menu_google", "menu_paypal_logo", "menu_exit_logo", "menu_twitter_logo",
				"menu_z ost do hl", "menu_z pr do hl", "menu_z level do hl" };
			foreach (var name in names) new GameObject(name).AddComponent(typeof(Collider));
			// Gives menu_prostr01 through menu_prostr04.
			for (int i = 1; i <= 4; i++) new GameObject("menu_prostr0" + i).AddComponent(typeof(Collider));
			// The "00" format pads to two digits, giving menu_level01 through menu_level17.
			for (int i = 1; i <= 17; i++) new GameObject("menu_level" + i.ToString("00")).AddComponent(typeof(Collider));
		});
	}
}
