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
		Transform seven = AllWndInstance.Instance.SevenVSSevenWnd.WndRootGameobject.transform;
		Assert.Empty(UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail.GroupList);
		Assert.True(seven.Find("Anchors/ready").gameObject.activeSelf);
		Assert.Equal("Score: 120", seven.Find("Anchors/score").GetComponent<UILabel>().text);
		Assert.Equal("Win battles", seven.Find("Anchors/title").GetComponent<UILabel>().text);

		UICamera.Click(seven.Find("Anchors/P_UITopTitleWnd(Clone)/BackBtn").gameObject);
		LoginTests.Until(() => !AllWndInstance.Instance.SevenVSSevenWnd.IsOpen() && AllWndInstance.Instance.ActivityNew.IsOpen());
		Assert.Empty(_exceptions);
	}
}
