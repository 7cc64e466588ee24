using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The trial (activity card 10001), through the game's own classes, its prefab layout, the tables and the
// game-server stand-in's TCP part in-process (LoginTests.Started), as ModeTests does for the other modes.
[Collection("Engine")]
public class TrialTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly List<string> _exceptions = new List<string>();

	public TrialTests()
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

	// The card's XiTongType names the trial type: the player's GlobalTrialPropertyList entry of that type picks
	// the TrialStructNewList row, whose Times less the day's use count (ControlList XiTongType + 40) is the
	// challenges left; the challenge opens the formation for that type's battle with the row's Type times 1000
	// as the battle's parameter.
	[Fact]
	public void TheTrialsCardOpensItsTypesTrialAndItsChallengeTheFormationForThatType()
	{
		LoginTests.EnterMainCity("trialist");

		Transform main = AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform;
		UICamera.Click(main.Find("Anchors/AnchorBottomRight/AnchorFix/Root/ActivityBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.ActivityNew.IsOpen());
		UICamera.Click(AllWndInstance.Instance.ActivityNew.WndRootGameobject.transform.Find("Anchors/_view/_parent/10001/GotoBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.DaLuoJinChi.IsOpen());
		EngineHost.RunFrames(3);
		Transform trial = AllWndInstance.Instance.DaLuoJinChi.WndRootGameobject.transform;
		Assert.Equal(1, UIDataMgr.Ins.TrialDataNew.CurTrial.Id);
		Assert.Equal("3", trial.Find("Anchors/mHelp/RestTimes").GetComponent<UILabel>().text);

		UICamera.Click(trial.Find("Anchors/challengeBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.FormationWndInstance.IsOpen());
		Assert.Equal(IntercationType.BATTLE_TRIAL_DALUOJINCHI, AllWndInstance.Instance.FormationWndInstance.formationType);
		Assert.Equal(1000u, AllWndInstance.Instance.FormationWndInstance.levelId);
		Assert.Empty(_exceptions);
	}
}
