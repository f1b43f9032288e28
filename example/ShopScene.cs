using UnityEngine;

// The scene "shopping": Shopping and its ConsoleBase, with blank art; the item pictures Resources.Load finds.
public static partial class Host
{
	static partial void RegisterShopScene()
	{
		foreach (var name in new[] { "ball", "bowling", "basketball", "hophop" }) Engine.AddPrefab(name, Art(name));
		Engine.AddScene("shopping", () => Shop());
	}

	// The object "shop" that every scene with a shop has.
	static Shopping Shop()
	{
		var shop = new GameObject("shop");
		shop.AddComponent(typeof(ConsoleBase));
		var shopping = (Shopping)shop.AddComponent(typeof(Shopping));
		shopping.textury = Art("textury", 11);
		shopping.ShopGUI = new GUISkin { name = "ShopGUI" };
		return shopping;
	}
}
