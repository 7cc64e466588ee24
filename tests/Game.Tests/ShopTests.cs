using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

// The shop, the recharge window and the card draw, through the game's own window classes, their prefab layouts
// (Launcher/Resources), the tables (Launcher/StreamingAssets/Data) and the game-server stand-in's TCP
// part in-process (LoginTests.Started): a new role enters the main city, then its buttons are clicked.
[Collection("Engine")]
public class ShopTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly List<string> _exceptions = new List<string>();

	public ShopTests()
	{
		Application.logMessageReceived += _OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= _OnLog;
		_started.Dispose();
	}

	void _OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception)
			_exceptions.Add(condition + "\n" + stackTrace);
	}

	static Transform _Wnd(ViewController wnd, string path)
	{
		return wnd.WndRootGameobject.transform.Find(path);
	}

	[Fact]
	public void RechargeWindowListsThePayDataRowsAndABuyWithoutTheSdkShowsTheNoticeAndSendsNothing()
	{
		UIMainWnd main = HeroTests.EnterMainCity(_started);
		UICamera.Click(_Wnd(main, "Anchors/AnchorTopRight/PanelRoot/Root/ReChargeBtn").gameObject);
		// With the first charge open (player.txt's system 4) and no charge yet, the button opens the first-charge
		// window; its charge button switches to the recharge window.
		UIFirstChargeWnd first = AllWndInstance.Instance.FirstChargeWnd;
		LoginTests.Until(() => first.IsOpen());
		UICamera.Click(first.Comp.chargeBtn);
		UIRechargeWnd recharge = AllWndInstance.Instance.RechargeWnd;
		// The list fills its cells in a coroutine.
		LoginTests.Until(() => recharge.IsOpen() && _Wnd(recharge, "Anchors/payPanel/gc/Item_1/Name")?.GetComponent<UILabel>().text != "");
		// One cell a PayData row, in the table's order: its name, diamonds and price (PayMoney in cents).
		Assert.Equal("60 Diamonds", _Wnd(recharge, "Anchors/payPanel/gc/Item_0/Name").GetComponent<UILabel>().text);
		Assert.Equal("300", _Wnd(recharge, "Anchors/payPanel/gc/Item_1/Value").GetComponent<UILabel>().text);
		Assert.Equal("30", _Wnd(recharge, "Anchors/payPanel/gc/Item_1/BuyBtn/Label").GetComponent<UILabel>().text);

		// No SDK on this device: the buy shows the client's notice and asks the server for no order.
		UICamera.Click(_Wnd(recharge, "Anchors/payPanel/gc/Item_0/BuyBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.TouchNoticeWndInstance.IsOpen());
		Assert.DoesNotContain(_started.Server.Log, line => line.Contains("PlayerRequestChargeList"));

		UICamera.Click(recharge.Comp.GetComponentInChildren<UITopTitleComp>().BackBtn);
		LoginTests.Until(() => !recharge.IsOpen() && _Wnd(main, "Anchors").gameObject.activeInHierarchy);
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void ShopListsItsTabsAndGoodsAndBuysOnlyWhatThePlayerCanAfford()
	{
		UIMainWnd main = HeroTests.EnterMainCity(_started);
		UICamera.Click(_Wnd(main, "Anchors/AnchorTopRight/PanelRoot/Root/ShopBtn").gameObject);
		UIShopWnd shop = AllWndInstance.Instance.ShopWndInstance;
		const string goods = "Anchors/AnchorCenter/ShopPanel/ItemPanel/gc/";
		// The goods fill in a coroutine: the gold shop's two, in slot order, with their prices.
		LoginTests.Until(() => shop.IsOpen() && _Wnd(shop, goods + "Item_1/ItemBtn/Cost/Value")?.GetComponent<UILabel>().text == "50000");
		Assert.Equal("Diamond Shop", _Wnd(shop, "Anchors/tabContainer/Tab1/Checkmark/Label").GetComponent<UILabel>().text);
		Assert.Equal("1000", _Wnd(shop, goods + "Item_0/ItemBtn/Cost/Value").GetComponent<UILabel>().text);

		// 50000 gold with player.txt's 10000: the client's notice, and no request.
		UICamera.Click(_Wnd(shop, goods + "Item_1/ItemBtn/SellBtn").gameObject);
		TouchNoticeWnd notice = AllWndInstance.Instance.TouchNoticeWndInstance;
		LoginTests.Until(() => notice.IsOpen());
		Assert.Contains("Not enough gold", _Wnd(notice, "Anchors/Desc/Content").GetComponent<UILabel>().text);
		Assert.DoesNotContain(_started.Server.Log, line => line.Contains("BuyShopItem"));

		// 1000 gold: the request names the shop type and the slot.
		UICamera.Click(_Wnd(shop, goods + "Item_0/ItemBtn/SellBtn").gameObject);
		LoginTests.Until(() => _started.Server.Log.Contains("Player.BuyShopItem(1, 1)"));
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void CardDrawsSoulStoneHeroOpensTheHeroShowFilledAndItsConfirmReturns()
	{
		UIMainWnd main = HeroTests.EnterMainCity(_started);
		UICamera.Click(_Wnd(main, "Anchors/AnchorTopRight/PanelRoot/Root/BarBtn").gameObject);
		UIChouKaWnd chouKa = AllWndInstance.Instance.ChouKaWndInstance;
		LoginTests.Until(() => chouKa.IsOpen());
		UICamera.Click(chouKa.Comp.hunShiChaKanBtn);
		// The soul-stone scene lists CardShow's heroes (the Mage) after its switch, an icon each.
		Transform heroes = _Wnd(chouKa, "Anchors/hunShiHeroPanel/gc");
		LoginTests.Until(() => heroes.GetComponentInChildren<UIItemTempleteData>() != null);
		UICamera.Click(heroes.GetComponentInChildren<UIItemTempleteData>().gameObject);
		UIHeroShowWnd show = AllWndInstance.Instance.HeroShowWndInstance;
		Assert.True(show.IsOpen());
		Assert.Equal("[87f34b]Mage[-]", show.Comp._heroName.text);
		// The first icon (battle slot 5) is chosen; another shows its own skill.
		Assert.Equal("Meteor", show.Comp._skillName.text);
		UICamera.Click(show.Comp._skillIcons[1]);
		Assert.Equal("Hurls a fireball at the enemy in front", show.Comp._skillDescription.text);

		UICamera.Click(show.Comp._confirmBtn);
		LoginTests.Until(() => !show.IsOpen() && chouKa.Comp.gameObject.activeInHierarchy);
		Assert.Empty(_exceptions);
	}
}
