using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The expedition (activity card 20003), through the game's own classes, its prefab layout, its tables and the
// game-server stand-in's TCP part in-process (LoginTests.Started), as ModeTests does for the other modes.
[Collection("Engine")]
public class ExpeditionTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly List<string> _exceptions = new List<string>();

	public ExpeditionTests()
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

	// With the guided task reported seen (FinishLookTask 100050, the card's NeedTask), the second tab lists the
	// expedition's card, whose corner mark reads it; the card asks for the player's expedition
	// (ReqExpeditionInfo) and the window opens on the stand-in's answer: the gates player.txt holds, the first
	// to fight, and the day's resets of the VIP row.
	[Fact]
	public void TheCardOpensTheExpeditionOnTheServersGates()
	{
		// Main (the network's pump) lives on past the main city's scene load, as in the program.
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		LoginTests.EnterMainCity("traveller");
		PlayerClientCellInvoker.FinishLookTask(Player.LocalPlayer, 100050);
		LoginTests.Until(() => Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32(100050)));

		UICamera.Click(AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform.Find("Anchors/AnchorBottomRight/AnchorFix/Root/ActivityBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.ActivityNew.IsOpen());
		Transform activity = AllWndInstance.Instance.ActivityNew.WndRootGameobject.transform;
		UICamera.Click(activity.Find("Anchors/_tab2").gameObject);
		EngineHost.RunFrames(3);
		UICamera.Click(activity.Find("Anchors/_view/_parent/20003/GotoBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.ExpeditionWnd.IsOpen());
		EngineHost.RunFrames(3);
		Assert.Equal(3, UIDataMgr.Ins.ExpeditionModel.mExpeditionDetail.NodeList.Count);
		Assert.Equal((sbyte)eExpeditionState.eNoPass, UIDataMgr.Ins.ExpeditionModel.mExpeditionDetail.NodeList[0].Flag);
		Transform expedition = AllWndInstance.Instance.ExpeditionWnd.WndRootGameobject.transform;
		Assert.Equal("LinFeng", expedition.Find("Anchors/MapScrollView/Gate0/LblPlayerName").GetComponent<UILabel>().text);
		Assert.Equal("1/1", expedition.Find("Anchors/LblRemainNum").GetComponent<UILabel>().text);
		Assert.Empty(_exceptions);
	}

	// A lost gate: the server's result of the fight (OnExpeditionClearSpace: no win, the hero's HP spent) opens the
	// battle result window as the settle does; its defeat panel, hidden at first, shows 0.7 s in with its title and
	// tip.
	[Fact]
	public void ALostGatesResultShowsTheDefeatPanelWithItsTitleAndTip()
	{
		LoginTests.EnterMainCity("vanquished");
		AllWndInstance.Instance.ShowBattleResultWndInstance.SetExpeditionResult(new ExpeditionFinishSpaceResult { IsWin = 0, SelfHeroHP = new List<sbyte> { 0 } });
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowBattleResult);
		Transform failure = AllWndInstance.Instance.ShowBattleResultWndInstance.WndRootGameobject.transform.Find("Anchors/failure");
		Assert.False(failure.gameObject.activeSelf);
		LoginTests.Until(() => failure.gameObject.activeSelf);
		Assert.Equal("How to get stronger", failure.Find("Title/Label").GetComponent<UILabel>().text);
		Assert.Equal("Level up your heroes, their skills and equipment, then try again", failure.Find("Tip").GetComponent<UILabel>().text);
		Assert.Empty(_exceptions);
	}
}
