/*
 * Registers two scene builders. "statistics" makes an object carrying XmlReadAndSave and
 * Statistics, plus a MainCamera and the menu_exit_logo collider. "credits" makes a FinalScreen
 * with a named font and a blank named texture for each picture field.
 */
using UnityEngine;

// The scenes "statistics" and "credits", with blank art in place of the pictures.
public static partial class Host
{
	static partial void RegisterStatisticsScenes()
	{
		Engine.AddScene("statistics", () =>
		{
			var holder = new GameObject("Statistics");
			holder.AddComponent(typeof(XmlReadAndSave));
			var statistics = (Statistics)holder.AddComponent(typeof(Statistics));
			statistics.skin = new GUISkin { name = "skin" };
			statistics.btnMenuTxture = Art("btnMenuTxture");
			statistics.bFont = new Font { name = "bFont" };
			// Tagged MainCamera so that Camera.main can return it.
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent(typeof(Camera));
			new GameObject("menu_exit_logo").AddComponent(typeof(Collider));
		});
		Engine.AddScene("credits", () =>
		{
			var credits = (FinalScreen)new GameObject("FinalScreen").AddComponent(typeof(FinalScreen));
			credits.fontX = new Font { name = "fontX" };
			credits.textureEvvetoLogo = Art("textureEvvetoLogo");
			credits.textureEvvetoTitle = Art("textureEvvetoTitle");
			credits.textureFktimg1 = Art("textureFktimg1");
			credits.textureFktimg2 = Art("textureFktimg2");
			credits.textureFktimg3 = Art("textureFktimg3");
			credits.textureFktimg4 = Art("textureFktimg4");
			credits.textureFktimg5 = Art("textureFktimg5");
			credits.textureFktimg6 = Art("textureFktimg6");
			credits.textureFktimg7 = Art("textureFktimg7");
			credits.textureFktimg8 = Art("textureFktimg8");
			credits.textureMenu = Art("textureMenu");
		});
	}
}
