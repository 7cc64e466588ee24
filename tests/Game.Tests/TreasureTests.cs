using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The treasure hunt, through the game's own classes, its prefab layouts, the tables and the game-server
// stand-in's TCP part in-process (LoginTests.Started), as ModeTests does for the other modes.
[Collection("Engine")]
public class TreasureTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly List<string> _exceptions = new List<string>();

	public TreasureTests()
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

	// The quest panel's treasure row finds the start data's treasure: the dig begins, the way guide and the dig's
	// trigger on the treasure's trigger. The dig there (DigTreasure with the treasure's ID, as the trigger sends it
	// once the player stands in it) is answered by the stand-in with the dig the treasure's data names (a fight:
	// OnDigSpace), which opens the dig window with the fight's notice. Main outlives the city's load, as the start
	// keeps it.
	[Fact]
	public void ADigsAnswerOpensTheDigWindowWithTheEventTheTreasureNames()
	{
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		LoginTests.EnterMainCity("digger");

		Transform tabs = AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform.Find("Anchors/AnchorTopRight/TaskPanel/AnchorTopRight/TabbedBtn");
		UICamera.Click(tabs.Find("RightBtn").gameObject);
		EngineHost.RunFrames(3);
		UICamera.Click(tabs.Find("TreasureListPostion/TreasureList/gc/TreasureTemp_0").gameObject);
		Assert.Equal(LingZangMgr.CurDigStateType.BEGIN_DIG, LingZangMgr.Instance.CurDigState);
		Assert.Equal(10102, WayGuideManangerN.Instance.TargetTriggerID);
		Assert.NotNull(GameObject.Find("TreasureTrigger_10102").GetComponent<DigTreasureTriggerItem>());

		PlayerClientCellInvoker.DigTreasure(Player.LocalPlayer, UIDataMgr.Ins.LingZang.CurTreasureProterty.TreasureID);
		LoginTests.Until(() => AllWndInstance.Instance.DigTreasureInfoWndInstance.IsOpen());
		Assert.Contains("Player.DigTreasure(1)", _started.Server.Log);
		Transform dig = AllWndInstance.Instance.DigTreasureInfoWndInstance.WndRootGameobject.transform;
		Assert.Equal("A monster guards the treasure!", dig.Find("Anchors/AnchorCenter/Tip/Label").GetComponent<UILabel>().text);
		Assert.Empty(_exceptions);
	}
}
