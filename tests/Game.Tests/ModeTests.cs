using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// The game modes, through the game's own classes, their prefab layouts (Launcher/Resources), the tables
// (Launcher/StreamingAssets/Data) and the game-server stand-in's TCP part in-process (LoginTests.Started):
// a new role enters the main city, then the modes' cards are listed.
[Collection("Engine")]
public class ModeTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly List<string> _exceptions = new List<string>();

	public ModeTests()
	{
		Application.logMessageReceived += _OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= _OnLog;
		LoginTests.LeaveBattle();
		_started.Dispose();
	}

	void _OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception)
			_exceptions.Add(condition + "\n" + stackTrace);
	}

	[Fact]
	public void EachTabListsItsCardsTheOpenOnesFirstACardWhoseTaskThePlayerLacksLast()
	{
		LoginTests.EnterMainCity("fighter");
		ActivityData activities = UIDataMgr.Ins.ActivityDataNew;
		activities.Init();
		var cards = new List<Activity>();
		// Tab one (ID / 10000 = 1): the trial, monster hunt and ladder, all behind task 1001, and the main
		// city's card 10007 behind task 100010; the start player has done both, and among open cards the
		// lower NeedTask comes first.
		activities.CurTab = ActivityTab.tabOne;
		activities.GetActivitys(ref cards);
		Assert.Equal(new[] { 10001, 10005, 10006 }, cards.GetRange(0, 3).ConvertAll(c => c.Id).OrderBy(id => id).ToArray());
		Assert.Equal(10007, cards[3].Id);
		// Tab two: the arena, the sky monster and 7v7 open, the expedition (task 100050, not done) after them.
		activities.CurTab = ActivityTab.tabTwo;
		activities.GetActivitys(ref cards);
		Assert.Equal(new[] { 20001, 20007, 20008 }, cards.GetRange(0, 3).ConvertAll(c => c.Id).OrderBy(id => id).ToArray());
		Assert.Equal(20003, cards[3].Id);
		Assert.False(Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32(cards[3].NeedTask)));
		Assert.Empty(_exceptions);
	}

	// The battle's managers and the head bars' window, made first, as the start's system init does.
	static void _StartBattles()
	{
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		LoginTests.StartBattleManagers();
		ChallengePreLoadingModule.Instance.Init();
		LevelMainLogicModule.Instance.Init();
		MovieControllerModule.Instance.Init();
		// The victory show that ends a battle and the input flags a settle hides.
		FormationManager.Instance.Init();
		UseInputFlagManager.Instance.Init();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_RolesHeadBarManager);
	}

	// The monster hunt's card opens the hunt window, whose hunt button opens the formation for the hunt's battle
	// (FormationWndInstance.SetMonsterHuntData); a hero picked, its go button sends StartBattleSpace with that type
	// and the hunt's campaign, and the stand-in's answer (the hunt's space in player.txt's ModeSpace) takes the
	// client into the hunt's challenge.
	[Fact]
	public void TheHuntsCardLeadsThroughTheFormationIntoTheHuntsBattle()
	{
		_StartBattles();
		LoginTests.EnterMainCity("fighter");
		LoginTests.Until(() => cCharacterManager.Player != null);
		Transform main = AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform;
		UICamera.Click(main.Find("Anchors/AnchorBottomRight/AnchorFix/Root/ActivityBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.ActivityNew.IsOpen());
		UICamera.Click(AllWndInstance.Instance.ActivityNew.WndRootGameobject.transform.Find("Anchors/_view/_parent/10005/GotoBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.MonsterHuntWndInstance.IsOpen());
		EngineHost.RunFrames(3);
		UICamera.Click(AllWndInstance.Instance.MonsterHuntWndInstance.WndRootGameobject.transform.Find("Anchors/huntBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.FormationWndInstance.IsOpen());
		Assert.Equal(IntercationType.BATTLE_HUNTER, AllWndInstance.Instance.FormationWndInstance.formationType);
		Transform formation = AllWndInstance.Instance.FormationWndInstance.WndRootGameobject.transform;
		EngineHost.RunFrames(3);
		UICamera.Click(formation.Find("Anchors/heroPanel/gc/Item_0").gameObject);
		EngineHost.RunFrames(3);
		UICamera.Click(formation.Find("Anchors/goBtn").gameObject);
		LoginTests.Until(() => cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE);
		Assert.Equal(1001, cGameChiefDispatcher.mSpaceDataID);
		Assert.Empty(_exceptions);
	}

	// A lost ladder floor's way back: the ladder's card, its challenge and line-up (a hero saved) take the client
	// into the floor; the battle's exit dialog leaves it lost (FinishBattle, IsWin 0), which ends the run
	// (OnTowerFinal): the result window shows the run's end, and its button returns to the city (GotoSpace(0)).
	[Fact]
	public void ALostLadderFloorsResultButtonReturnsToTheCity()
	{
		_StartBattles();
		LoginTests.EnterMainCity("climber");
		LoginTests.Until(() => cCharacterManager.Player != null);
		UICamera.Click(AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform.Find("Anchors/AnchorBottomRight/AnchorFix/Root/ActivityBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.ActivityNew.IsOpen());
		UICamera.Click(AllWndInstance.Instance.ActivityNew.WndRootGameobject.transform.Find("Anchors/_view/_parent/10006/GotoBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.LadderWndInstance.IsOpen());
		EngineHost.RunFrames(3);
		UICamera.Click(AllWndInstance.Instance.LadderWndInstance.WndRootGameobject.transform.Find("Anchors/challengeBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.LadderReadyWndInstance.IsOpen());
		Transform ready = AllWndInstance.Instance.LadderReadyWndInstance.WndRootGameobject.transform;
		EngineHost.RunFrames(3);
		UICamera.Click(ready.Find("Anchors/memberBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.FormationWndInstance.IsOpen());
		Transform formation = AllWndInstance.Instance.FormationWndInstance.WndRootGameobject.transform;
		EngineHost.RunFrames(3);
		UICamera.Click(formation.Find("Anchors/heroPanel/gc/Item_0").gameObject);
		EngineHost.RunFrames(3);
		UICamera.Click(formation.Find("Anchors/saveBtn").gameObject);
		LoginTests.Until(() => _started.Server.Log.Exists(line => line.StartsWith("Player.SaveDefenceForm(210")));
		EngineHost.RunFrames(3);
		UICamera.Click(ready.Find("Anchors/challengeBtn").gameObject);
		LoginTests.Until(() => cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE);
		Transform battle = AllWndInstance.Instance.BattleWndInstance.WndRootGameobject.transform;
		UICamera.Click(battle.Find("Anchors/AnchorBottomLeft/ExitBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.MessageTipWndInstance.IsOpen());
		UICamera.Click(AllWndInstance.Instance.MessageTipWndInstance.WndRootGameobject.transform.Find("Anchors/OkBtn").gameObject);
		LoginTests.Until(() => _started.Server.Log.Exists(line => line.StartsWith("Player.FinishBattle({IsWin=0")));
		LoginTests.Until(() => AllWndInstance.Instance.ShowBattleResultWndInstance.IsOpen());
		Assert.Equal(1, AllWndInstance.Instance.ShowBattleResultWndInstance.LadderType);
		GameObject back = AllWndInstance.Instance.ShowBattleResultWndInstance.WndRootGameobject.transform.Find("Anchors/backBtn").gameObject;
		LoginTests.Until(() => back.GetComponent<UIEventListener>()?.onClick != null);
		UICamera.Click(back);
		LoginTests.Until(() => cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYSTATE);
		Assert.Contains("Player.GotoSpace(0)", _started.Server.Log);
		Assert.Empty(_exceptions);
	}
}
