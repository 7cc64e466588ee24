using System;
using System.Collections.Generic;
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
		_room.Stop();
		_started.Dispose();
	}

	static void _Until(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); ++i)
		{
			EngineHost.RunFrame();
			Thread.Sleep(5);
		}
		Assert.True(done());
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
		_Until(() => Account.Instance != null && AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen());
		AccountClientCellInvoker.CreateRole(Account.Instance, new CreateRoleProperty { Name = "MoChen", Occupation = 2 });
		_Until(() => Player.LocalPlayer != null && Player.LocalPlayer.Property.AccountName.Value == account && AllWndInstance.Instance.MainWndInstance.WndRootGameobject != null);
		return _started.Server.SessionOf(account);
	}

	/// <summary>
	/// The sky-monster match's room from the line-up's calls: the client logs in to the room with its
	/// ID and the room's token, and the room's first call (entering its space, with the room's names)
	/// reaches the player through RoomConnect and the shipped Lua.
	/// </summary>
	[Fact]
	public void MatchedPlayerLogsInToTheRoomAndEntersItsSpace()
	{
		GameServer.Session session = _NewPlayer("room");
		SkyMonsterModel model = UIDataMgr.Ins.SkyMonsterModel;
		model.ReqStartGVEMatch(eSkyMonsterGroupType.NORMAL_SKY_MONSTER, 1);
		_Until(() => model.RoomDetailInfo.List != null);
		PlayerClientCellInvoker.ChangeRoomState(Player.LocalPlayer, (sbyte)eSkyMonsterPlayerState.eUnready);
		_Until(() => model.GetRoomMemberClientForSelf().State == (sbyte)eSkyMonsterPlayerState.eUnready);
		PlayerClientCellInvoker.ChangeRoomHero(Player.LocalPlayer, 10000004);
		_Until(() => model.GetRoomMemberClientForSelf().HeroInfo.TemplateId == 10000004);
		PlayerClientCellInvoker.ChangeRoomState(Player.LocalPlayer, (sbyte)eSkyMonsterPlayerState.eReady);
		object controler = typeof(Player).Assembly.GetType("LocalPlayerControler").GetProperty("Instance").GetValue(null);
		var names = controler.GetType().GetField("OnlineGVEPlayerNames");
		GameServer.Room room = null;
		_Until(() => (room = _room.RoomOf(session.PlayerID)) != null && GameApplication.Instance.IsRoomConnect() && names.GetValue(controler) != null);
		Assert.Contains("Login(" + session.PlayerID + ", " + room.Token + ")", _room.Log);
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
		_Until(() => model.RoomDetailInfo.List != null);
		PlayerClientCellInvoker.ChangeRoomHero(Player.LocalPlayer, 10000004);
		_Until(() => model.GetRoomMemberClientForSelf().HeroInfo.TemplateId == 10000004);
		PlayerClientCellInvoker.ReadyRoll(Player.LocalPlayer);
		UISkyMonsterResultWnd result = AllWndInstance.Instance.SkyMonsterResultWnd;
		_Until(() => result.IsOpen());
		Assert.Equal(1, model.RollDetailInfo.State);
		Assert.Equal(0, model.RollDetailInfo.List[0].Result);
		Transform anchors = result.WndRootGameobject.transform.Find("Anchors");
		Assert.Equal("MoChen", anchors.Find("m_Grid/Role0/RoleName").GetComponent<UILabel>().text);
		UICamera.Click(anchors.Find("m_BtnGoBack").gameObject);
		_Until(() => _started.Server.Log.Contains("Player.GotoSpace(0)"));
		Assert.False(result.IsOpen());
	}
}
