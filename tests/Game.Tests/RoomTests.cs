using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using TLProtocol.Data;
using UnityEngine;
using Xunit;

// The room battle's part of the stand-in server (its room part) against the client's RoomConnect: the
// sky-monster match's room, the login with the player's ID and the room's token, and the client's own
// calls sent back by the room as the room calls the shipped Lua (Net.PlayerRoomClientExecer) reads.
[Collection("Engine")]
public class RoomTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();
	readonly GameServer.RoomPart _room = new GameServer.RoomPart(0);

	public RoomTests()
	{
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
		_room.Start();
	}

	public void Dispose()
	{
		GameApplication.Instance.RoomConn.ForceDisconnect();
		LoginTests.LeaveBattle();
		_room.Stop();
		_started.Dispose();
	}

	/// <summary>
	/// A new account's player, created with a name, in the main city.
	/// </summary>
	GameServer.Session _NewPlayer(string account)
	{
		LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
		EngineHost.RunFrame();
		login.OpenSubPanel(login.accountLoginComp.PanelIndex);
		EngineHost.RunFrame();
		GameApplication.Instance.Login(account, "secret", 4, SystemInfo.deviceUniqueIdentifier, string.Empty, 0);
		LoginTests.Until(() => Account.Instance != null && AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen());
		AccountClientCellInvoker.CreateRole(Account.Instance, new CreateRoleProperty { Name = "MoChen", Occupation = 2 });
		LoginTests.Until(() => Player.LocalPlayer != null && Player.LocalPlayer.Property.AccountName.Value == account && AllWndInstance.Instance.MainWndInstance.WndRootGameobject != null);
		return _started.Server.SessionOf(account);
	}

	/// <summary>
	/// The sky-monster match's room, from the line-up's calls (the Archer, ready) to the client taking its space.
	/// </summary>
	GameServer.Room _InRoom(string account)
	{
		GameServer.Session session = _NewPlayer(account);
		SkyMonsterModel model = UIDataMgr.Ins.SkyMonsterModel;
		model.ReqStartGVEMatch(eSkyMonsterGroupType.NORMAL_SKY_MONSTER, 1);
		LoginTests.Until(() => model.RoomDetailInfo.List != null);
		PlayerClientCellInvoker.ChangeRoomHero(Player.LocalPlayer, 10000006);
		LoginTests.Until(() => model.GetRoomMemberClientForSelf().HeroInfo.TemplateId == 10000006);
		PlayerClientCellInvoker.ChangeRoomState(Player.LocalPlayer, (sbyte)eSkyMonsterPlayerState.eReady);
		GameServer.Room room = null;
		// The client has taken the room's space (its enter has begun).
		LoginTests.Until(() => (room = _room.RoomOf(session.PlayerID)) != null && cGameChiefDispatcher.ChallengeEnterProcessIsRuning);
		return room;
	}

	/// <summary>
	/// A hit the client sends through its room invoker (the room's boss struck for 100 by the Archer's
	/// skill) comes back through RoomConnect as the HP it leaves the boss, on the HP the room entered the
	/// space with: the client's boss takes it.
	/// </summary>
	[Fact]
	public void TheClientsHitComesBackAsTheBossHP()
	{
		GameServer.Room room = _InRoom("hitter");
		// The boss as the battle's load makes it (its character table built, and the damage display's
		// switches set, as the start does; the skill chains' table as the skill manager's start leaves it).
		typeof(SkillControllerContextManager).GetField("mValidShillChainDict", BindingFlags.Static | BindingFlags.NonPublic)
			.SetValue(null, new Dictionary<int, int[]>(new IntCompare()));
		cCharacterManager.Instance.ReInit();
		DamageDisplayHelper.DamageUIEffectDisplayConfig = new bool[0x20];
		object controler = typeof(Player).Assembly.GetType("LocalPlayerControler").GetProperty("Instance").GetValue(null);
		controler.GetType().GetMethod("CreateNPC", new[] { typeof(ulong), typeof(MonsterBasic), typeof(bool), typeof(bool), typeof(int) })
			.Invoke(controler, new object[] { room.BossIndex, ViSealedDB<MonsterBasic>.GetData(room.Detail.BossID), true, true, 0 });
		GameBattleEntity boss = GameEntityManager.Get(room.BossIndex);
		Assert.Equal(300, boss.HP);
		var hit = new BattleHitProperty { ID = 1, Type = 1, SrcID = 3, TarID = room.BossIndex, SkillID = 10002, SkillLevel = 1, Flag = 1025, Value = 100 };
		PlayerClientRoomInvoker.BattleHitList(Player.LocalPlayer, new List<BattleHitProperty> { hit });
		LoginTests.Until(() => boss.HP == 200);
		Assert.Contains(_room.Log, line => line.StartsWith("BattleHitList([{ID=1, Type=1, SrcID=3, TarID=" + room.BossIndex));
	}

	/// <summary>
	/// The sky-monster match's room from the line-up's calls: the client logs in to the room with its
	/// ID and the room's token, and the room's first call (entering its space, with the room's names)
	/// reaches the player through RoomConnect and the shipped Lua.
	/// </summary>
	[Fact]
	public void MatchedPlayerLogsInToTheRoomAndEntersItsSpace()
	{
		GameServer.Room room = _InRoom("room");
		object controler = typeof(Player).Assembly.GetType("LocalPlayerControler").GetProperty("Instance").GetValue(null);
		var names = controler.GetType().GetField("OnlineGVEPlayerNames");
		LoginTests.Until(() => GameApplication.Instance.IsRoomConnect() && names.GetValue(controler) != null);
		Assert.Contains("Login(" + room.PlayerID + ", " + room.Token + ")", _room.Log);
		Assert.Equal(new List<string> { "MoChen" }, names.GetValue(controler));
	}

	/// <summary>
	/// The roll after a won battle (the battle result's countdown asks for it): the stand-in has dropped
	/// nothing, so the roll comes back over, without winner; the roll window shows the room's member and
	/// its back leaves for the main space.
	/// </summary>
	[Fact]
	public void RollAfterTheBattleIsOverWithoutWinnerAndItsBackLeavesForTheMainSpace()
	{
		_NewPlayer("roll");
		SkyMonsterModel model = UIDataMgr.Ins.SkyMonsterModel;
		model.ReqStartGVEMatch(eSkyMonsterGroupType.NORMAL_SKY_MONSTER, 1);
		LoginTests.Until(() => model.RoomDetailInfo.List != null);
		PlayerClientCellInvoker.ChangeRoomHero(Player.LocalPlayer, 10000004);
		LoginTests.Until(() => model.GetRoomMemberClientForSelf().HeroInfo.TemplateId == 10000004);
		PlayerClientCellInvoker.ReadyRoll(Player.LocalPlayer);
		UISkyMonsterResultWnd result = AllWndInstance.Instance.SkyMonsterResultWnd;
		LoginTests.Until(() => result.IsOpen());
		Assert.Equal(1, model.RollDetailInfo.State);
		Assert.Equal(0, model.RollDetailInfo.List[0].Result);
		Transform anchors = result.WndRootGameobject.transform.Find("Anchors");
		Assert.Equal("MoChen", anchors.Find("m_Grid/Role0/RoleName").GetComponent<UILabel>().text);
		UICamera.Click(anchors.Find("m_BtnGoBack").gameObject);
		LoginTests.Until(() => _started.Server.Log.Contains("Player.GotoSpace(0)"));
		Assert.False(result.IsOpen());
	}
}
