using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

// The windows past the main city, through the game's own window classes, their prefab layouts
// (Launcher/Resources) and the game-server stand-in's TCP part in-process (LoginTests.Started): a new
// role is logged in and created as the login window does it, then the main city's buttons are clicked.
[Collection("Engine")]
public class WindowTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly List<string> _exceptions = new List<string>();

	public WindowTests()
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
	public void MainWindowShowsAndTheMainCityEntryReportsTheSpaceLoaded()
	{
		UIMainWnd main = HeroTests.EnterMainCity(_started);
		// Show ran to its end: the pop menu's background is hidden, the expansion-pack button shown
		// (no current task) and the top-left group's Lua script answers Refresh.
		Assert.False(_Wnd(main, "Anchors/PopMenus/Root/Background").gameObject.activeSelf);
		Assert.True(_Wnd(main, "Anchors/AnchorTopLeft/AnchorFix/Table/ExpansionPack").gameObject.activeSelf);
		Assert.NotNull(_Wnd(main, "Anchors/AnchorTopLeft").GetComponent<LuaComponent>().GetLuaFunction("Refresh"));
		Assert.Empty(_exceptions);
	}

	[Fact]
	public void BagOpensWithItsTabsAndTitleBarAndBackReturnsToTheMainWindow()
	{
		UIMainWnd main = HeroTests.EnterMainCity(_started);
		UICamera.Click(_Wnd(main, "Anchors/AnchorBottomRight/AnchorFix/Root/BeiBaoBtn").gameObject);
		UIBagWnd bag = AllWndInstance.Instance.BagWndInstance;
		LoginTests.Until(() => bag.IsOpen());
		EngineHost.RunFrames(2);
		Assert.False(_Wnd(main, "Anchors").gameObject.activeInHierarchy);
		Assert.Equal("Materials", _Wnd(bag, "Anchors/AnchorCenter/TabbedBtn/MaterialBtn/Checkmark/Label").GetComponent<UILabel>().text);
		// player.txt's items are listed (HeroTests: their tabs), so not the empty pane.
		Assert.False(_Wnd(bag, "Anchors/AnchorCenter/ContentPanel/Empty").gameObject.activeSelf);

		// The title bar's counters are the layout's children its fields are bound to by name.
		UITopTitleComp title = bag.Comp.GetComponentInChildren<UITopTitleComp>();
		Assert.Same(title.transform.Find("_goldGo").gameObject, title._goldGo);
		// player.txt's gold and stamina.
		Assert.Equal("10000", title._goldGo.transform.Find("Label").GetComponent<UILabel>().text);
		Assert.Equal("100/120", title._tiLiGo.transform.Find("Label").GetComponent<UILabel>().text);

		UICamera.Click(title.BackBtn);
		LoginTests.Until(() => !bag.IsOpen() && _Wnd(main, "Anchors").gameObject.activeInHierarchy);
		Assert.Empty(_exceptions);
	}
}
