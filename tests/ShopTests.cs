/*
 * Checks the shop: buying items with coins and buying coin packages through the FB.Canvas payment.
 * The constructor starts the host on a fresh directory, waits past loading and clicks textury11,
 * and the tests work from there. Player reads the singleton's player, and Server reads
 * gameserver.json, where the host keeps what was saved and paid.
 */
using System;
using System.IO;
using Facebook;
using UnityEngine;
using Xunit;

public class ShopTests : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "shop-" + Guid.NewGuid());

	public ShopTests()
	{
		Host.Start(data);
		Host.Run("wait 5");
		Host.Run("click textury11");
		Host.Run("wait 1");
	}

	public void Dispose()
	{
		Host.Stop();
		Directory.Delete(data, true);
	}

	static Player Player => SceneToScene.Instance().player;

	string Server => File.ReadAllText(Path.Combine(data, "gameserver.json"));

	// The item's buy button: the first blank button after its title.
	static string Item(string title)
	{
		// at is the first control whose text contains the title. The search for a blank button
		// starts there, and the result is a click by index. A missing title gives -1, and
		// FindIndex then throws.
		int at = Engine.Controls.FindIndex(c => c.Text.Contains(title));
		return "click #" + Engine.Controls.FindIndex(at, c => c.Kind == "button" && c.Text == "");
	}

	[Fact]
	public void BuyingAnItemTakesItsPriceAndSaves()
	{
		Host.Run("click BUY COOL STUFF");
		Assert.Contains("saveData player", Host.Run(Item("+3 Ball")));
		Assert.Matches(@"item: \+3 Ball\).*now: 1", Host.Run("screen"));
		Assert.Equal(3, Player.ballHitBonus);
		Host.Run("wait 1");
		// The URL-encoded coins element holds 1, so the item took 99 of the starting 100 coins.
		Assert.Contains("%3Ccoins%3E1%3C%2Fcoins%3E", Server);
		Host.Run("click X");
		Host.Run("wait 0.02");
		Assert.DoesNotContain("now: 1", Host.Run("screen"));
	}

	[Fact]
	public void ItemDearerThanTheCoinsIsNotSold()
	{
		Host.Run("click BUY COOL STUFF");
		Host.Run(Item("+12 Ball"));
		Assert.Contains("You don't have enough coins", Host.Run("screen"));
		Assert.Equal(100, Player.coins);
		Assert.Equal(0, Player.ballHitBonus);
	}

	[Fact]
	public void UnpaidPackageAddsNoCoins()
	{
		Assert.Contains("Payment not made", Host.Run("click Buy 500 for 3.99 USD"));
		Host.Run("wait 1");
		Assert.Equal(100, Player.coins);
		Assert.Contains("\"payments\":[]", Server);
	}

	[Fact]
	public void PaidPackageCountsTheCoinsUpAndIsRecorded()
	{
		// Makes the next canvas payment succeed; without it the package click reports that no
		// payment was made.
		FB.Canvas.NextPaid();
		Host.Run("click Buy 500 for 3.99 USD");
		Host.Run("wait 0.1");
		// Coins count up over time: after a tenth of a second they lie between the totals, and
		// after another second they reach 100 + 500 = 600.
		Assert.InRange(Player.coins, 101, 599);
		Host.Run("wait 1");
		Assert.Equal(600, Player.coins);
		Assert.Contains("\"payments\":[\"100001;500;", Server);
		Assert.Contains("%3Ccoins%3E600%3C%2Fcoins%3E", Server);
	}
}
