using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The main city's supremacy button, through the game's own classes, the windows' prefab layouts, the
// tables and the game-server stand-in's TCP part in-process (LoginTests.Started): a new role enters the
// main city; the player's operate-activity entries come from the server, the server time from the game's
// clock.
[Collection("Engine")]
public class SupremacyTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly List<string> _exceptions = new List<string>();

	public SupremacyTests()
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

	static void _SetServerTime(long time1970)
	{
		ViTimerInstance.Start(time1970, (long)Math.Round(ViTimerInstance.Time * 100), 0, 0, 0);
	}

	static void _Click(ViewController wnd, string path)
	{
		UICamera.Click(wnd.WndRootGameobject.transform.Find(path).gameObject);
	}

	// The button opens the supremacy contest while its type-103 entry runs; once that is over, a type-108
	// entry's element contest: its waiting window within the preview days (ConstValue ElementPreviewTime)
	// before its start, the element window after it.
	[Fact]
	public void TheButtonOpensTheRunningSupremacyElseTheElementContestOrItsWaitingWindowByTheServerTime()
	{
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		LoginTests.EnterMainCity("supremacy");
		UIMainWnd main = AllWndInstance.Instance.MainWndInstance;
		const string button = "Anchors/AnchorTopLeft/Root/ZhuZaiZhengBaBtn";

		// player.txt's entry 2: the supremacy contest (103), running until 400000000000.
		_Click(main, button);
		UIMasterSupremacyWnd supremacy = AllWndInstance.Instance.MasterSupremacyWnd;
		LoginTests.Until(() => supremacy.IsOpen());
		_Click(supremacy, "Anchors/P_UITopTitleWnd(Clone)/BackBtn");
		LoginTests.Until(() => !supremacy.IsOpen());

		// The server adds an element contest (108) starting after the supremacy's finish.
		const long start = 500000000000, day = ViTickCount.DAY;
		_started.Server.SessionOf("supremacy").UpdateEntry("OperateActivityList", ViDataArrayOperator.ADD_BACK, 3,
			"Index=3 Type=108 Name=\"Element\" StartTime=" + start + " FinishTime=" + (start + 10 * day));
		LoginTests.Until(() => UIDataMgr.Ins.UIMasterData.TryGetElementOperateActivityBase());

		// A day before its start, the supremacy over: the waiting window.
		_SetServerTime(start - day);
		_Click(main, button);
		UIMasterSupremacyWaitWnd wait = AllWndInstance.Instance.MasterSupremacyWaitWnd;
		LoginTests.Until(() => wait.IsOpen());
		Assert.False(supremacy.IsOpen());
		GameObject waitRoot = wait.WndRootGameobject;
		_Click(wait, "Anchors/backBtn");
		// Closed, the window is destroyed at a frame's end, and its count-down with it.
		LoginTests.Until(() => waitRoot == null);

		// A day after its start: the element window, which asks the server for the contest.
		_SetServerTime(start + day);
		_Click(main, button);
		UIMasterElementWnd element = AllWndInstance.Instance.MasterElementWnd;
		LoginTests.Until(() => element.IsOpen());
		Assert.False(wait.IsOpen() || supremacy.IsOpen());
		LoginTests.Until(() => _started.Server.Log.Contains("Player.GetOperateActivityInfo(3)"));
		Assert.Empty(_exceptions);
	}

	// The supremacy's treasure tab shows the round's leaders on its boxes; a box opens its chest: the box's
	// title and the round's rewards of its place (player.txt's ZhuZaiZhengBaDaily RoundReward), closed by its
	// back button.
	[Fact]
	public void ASupremacyBoxOpensItsChestWithTheRoundsRewards()
	{
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		LoginTests.EnterMainCity("chest");
		_Click(AllWndInstance.Instance.MainWndInstance, "Anchors/AnchorTopLeft/Root/ZhuZaiZhengBaBtn");
		UIMasterSupremacyWnd supremacy = AllWndInstance.Instance.MasterSupremacyWnd;
		LoginTests.Until(() => supremacy.IsOpen() && UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.RoundReward != null);
		Transform anchors = supremacy.WndRootGameobject.transform.Find("Anchors");

		_Click(supremacy, "Anchors/left/Btn3");
		LoginTests.Until(() => anchors.Find("treasure").gameObject.activeSelf);
		Assert.Equal("MoChen", anchors.Find("treasure/Box0/Up").GetComponent<UILabel>().text);
		_Click(supremacy, "Anchors/treasure/Box0");
		Transform chest = anchors.Find("treasurePanel");
		Assert.True(chest.gameObject.activeSelf);
		Assert.Equal("First place's chest", chest.Find("Title/Label").GetComponent<UILabel>().text);
		Assert.Equal("5000", chest.Find("P_UIRoleItemIcon/RightDown").GetComponent<UILabel>().text);
		_Click(supremacy, "Anchors/treasurePanel/treasurePanelBackBtn");
		Assert.False(chest.gameObject.activeSelf);
		Assert.Empty(_exceptions);
	}

	// The element window's score-reward button lists the contest's score rewards the server's answer holds
	// (player.txt's ElementBattle line), a row each by its score; the claim of the row the player's score
	// today reaches sends its claim bit, and the close returns to the main page.
	[Fact]
	public void TheElementContestsScoreRewardsListTheServersRowsAndClaimTheReachedOne()
	{
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		LoginTests.EnterMainCity("element");
		// The server holds and adds an element contest (108) starting after the supremacy's finish.
		const long start = 500000000000, day = ViTickCount.DAY;
		GameServer.Session session = _started.Server.SessionOf("element");
		string entry = "Index=4 Type=108 Name=\"Element\" StartTime=" + start + " FinishTime=" + (start + 10 * day);
		session.Values["OperateActivityList"].Add("4 " + entry);
		session.UpdateEntry("OperateActivityList", ViDataArrayOperator.ADD_BACK, 4, entry);
		LoginTests.Until(() => UIDataMgr.Ins.UIMasterData.TryGetElementOperateActivityBase());
		_SetServerTime(start + day);
		_Click(AllWndInstance.Instance.MainWndInstance, "Anchors/AnchorTopLeft/Root/ZhuZaiZhengBaBtn");
		UIMasterElementWnd element = AllWndInstance.Instance.MasterElementWnd;
		LoginTests.Until(() => element.IsOpen() && UIDataMgr.Ins.UIMasterData.ElementBattleDetail.ScoreReweardList != null);
		Transform anchors = element.WndRootGameobject.transform.Find("Anchors");

		_Click(element, "Anchors/scoreRewardBtn");
		Transform rows = anchors.Find("scoreReward/scoreRewardPanel/gc");
		LoginTests.Until(() => rows.childCount > 2 && rows.Find("Item_1/lblRank").GetComponent<UILabel>().text == "50 points");
		Assert.Equal("10 points", rows.Find("Item_0/lblRank").GetComponent<UILabel>().text);
		Assert.False(anchors.Find("main").gameObject.activeSelf);
		_Click(element, "Anchors/scoreReward/scoreRewardPanel/gc/Item_0/btnGet");
		LoginTests.Until(() => _started.Server.Log.Contains("Player.GainElementScoreReward(1)"));
		_Click(element, "Anchors/scoreReward/scoreRewardBackBtn");
		Assert.True(anchors.Find("main").gameObject.activeSelf);
		Assert.False(anchors.Find("scoreReward").gameObject.activeSelf);
		Assert.Empty(_exceptions);
	}
}
