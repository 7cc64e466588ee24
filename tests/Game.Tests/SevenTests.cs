using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The 7v7 contest, through the game's own classes, its prefab layout, its tables and the game-server
// stand-in's TCP part in-process (LoginTests.Started): a new role enters the main city and opens the
// contest from the activity window's card.
[Collection("Engine")]
public class SevenTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly List<string> _exceptions = new List<string>();

	public SevenTests()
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

	// The card asks for the contest's detail (ReqSevenBattleDetail); the window opens only on the server's
	// answer, in its ready state with the week and the player's score the server holds (player.txt's
	// SevenBattle), and its back button returns to the activity window.
	[Fact]
	public void TheCardOpensTheContestOnTheServersDetailAndItsBackButtonReturns()
	{
		Transform seven = _OpenContest();
		Assert.Empty(UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail.GroupList);
		Assert.True(seven.Find("Anchors/ready").gameObject.activeSelf);
		Assert.Equal("Score: 120", seven.Find("Anchors/score").GetComponent<UILabel>().text);
		Assert.Equal("Win battles", seven.Find("Anchors/title").GetComponent<UILabel>().text);

		UICamera.Click(seven.Find("Anchors/P_UITopTitleWnd(Clone)/BackBtn").gameObject);
		LoginTests.Until(() => !AllWndInstance.Instance.SevenVSSevenWnd.IsOpen() && AllWndInstance.Instance.ActivityNew.IsOpen());
		Assert.Empty(_exceptions);
	}

	// A board row's View asks for that player's groups (SevenBattleRankInfo); the check window opens over the
	// boards only on the server's answer (none before a match: every group at power 0 with no member), with the
	// row's player's name and level, and its back returns to the boards.
	[Fact]
	public void ABoardRowsViewOpensTheCheckWindowWithThePlayersNameAndLevel()
	{
		UICamera.Click(_OpenContest().Find("Anchors/rankBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.SkyRankWnd.IsOpen() && AllWndInstance.Instance.SkyRankWnd.WndRootGameobject.transform.Find("Anchors/right/rankPanel/gc/Item_0") != null);
		EngineHost.RunFrames(3);
		UICamera.Click(AllWndInstance.Instance.SkyRankWnd.WndRootGameobject.transform.Find("Anchors/right/rankPanel/gc/Item_0/CheckBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.SevenVSSevenCheckWnd.IsOpen());
		Transform check = AllWndInstance.Instance.SevenVSSevenCheckWnd.WndRootGameobject.transform;
		Assert.Equal("Player: MoChen  Lv.1  ", check.Find("Anchors/goInfo").GetComponent<UILabel>().text);
		Assert.Equal("0", check.Find("Anchors/go/Group2/ForceValue").GetComponent<UILabel>().text);
		Assert.False(check.Find("Anchors/go/Group2/Info/Member0").gameObject.activeSelf);

		UICamera.Click(check.Find("Anchors/P_UITopTitleWnd(Clone)/BackBtn").gameObject);
		LoginTests.Until(() => !AllWndInstance.Instance.SevenVSSevenCheckWnd.IsOpen() && AllWndInstance.Instance.SkyRankWnd.IsOpen());
		Assert.Empty(_exceptions);
	}

	/// <summary>
	/// A new role in the main city opens the contest from the activity window's card.
	/// </summary>
	static Transform _OpenContest()
	{
		// Main (the network's pump) lives on past the main city's scene load, as in the program.
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		LoginTests.EnterMainCity("seven");

		UICamera.Click(AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform.Find("Anchors/AnchorBottomRight/AnchorFix/Root/ActivityBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.ActivityNew.IsOpen());
		Transform activity = AllWndInstance.Instance.ActivityNew.WndRootGameobject.transform;
		UICamera.Click(activity.Find("Anchors/_tab2").gameObject);
		EngineHost.RunFrames(3);
		UICamera.Click(activity.Find("Anchors/_view/_parent/20008/GotoBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.SevenVSSevenWnd.IsOpen());
		EngineHost.RunFrames(3);
		return AllWndInstance.Instance.SevenVSSevenWnd.WndRootGameobject.transform;
	}
}
