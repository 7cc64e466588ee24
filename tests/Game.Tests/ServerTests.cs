using System;
using System.Collections.Generic;
using System.Threading;
using TLProtocol.Data;
using UnityEngine;
using Xunit;

// The game-server stand-in's part of every feature, against its TCP part started in-process (the start at
// the login window, as LoginTests leaves it): the player's start data (player.txt) read by the client's
// property classes, the server's calls read by the shipped Lua (Net.PlayerCellClientExecer) into the
// Player's methods, its property updates, its replies (a stored choice, a register) and its GM log.
[Collection("Engine")]
public class ServerTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();

	public ServerTests()
	{
		// Main lives on past the main city's scene load, as on the dispatcher's own object in the
		// program (cGameChiefDispatcher.SysInitEnter).
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
	}

	public void Dispose()
	{
		_started.Dispose();
	}

	/// <summary>
	/// The account panel's login with the account typed, as a person does it.
	/// </summary>
	static void _Login(string account, byte loginType)
	{
		LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
		EngineHost.RunFrame();
		login.OpenSubPanel(login.accountLoginComp.PanelIndex);
		EngineHost.RunFrame();
		if (loginType == (byte)ViRPCLoginType.LOGIN_REGISTER)
		{
			GameApplication.Instance.Login(account, "secret", loginType, SystemInfo.deviceUniqueIdentifier, string.Empty, 0);
			return;
		}
		Transform panel = login.accountLoginComp.transform;
		panel.Find("WndTitle/UserName/Input").GetComponent<UIInput>().value = account;
		panel.Find("WndTitle/Password/Input").GetComponent<UIInput>().value = "secret";
		UICamera.Click(panel.Find("WndTitle/ButtonLogin").gameObject);
	}

	/// <summary>
	/// A new account's player, created with a name, in the main city.
	/// </summary>
	GameServer.Session _NewPlayer(string account)
	{
		_Login(account, 4);
		LoginTests.Until(() => Account.Instance != null && AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen());
		AccountClientCellInvoker.CreateRole(Account.Instance, new CreateRoleProperty { Name = "MoChen", Occupation = 2 });
		LoginTests.Until(() => Player.LocalPlayer != null && Player.LocalPlayer.Property.AccountName.Value == account && AllWndInstance.Instance.MainWndInstance.WndRootGameobject != null);
		return _started.Server.SessionOf(account);
	}

	static string _MainLabel(string path)
	{
		return AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform.Find("Anchors/AnchorTopLeft/AnchorFix/" + path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void NewPlayerStartsWithTheListsOfPlayerTxt()
	{
		_NewPlayer("lists");
		PlayerReceiveProperty property = Player.LocalPlayer.Property;
		// Dictionaries of records, keyed as the client looks them up.
		Assert.Equal(4, property.HeroPropertyList.Count());
		Assert.Equal(10000005, Player.LocalPlayer.GetHero(10000005).TemplateId.Value);
		Assert.Equal(5, Player.LocalPlayer.GetItemCount(20002));
		Assert.Equal(10000, Player.LocalPlayer.JinBi);
		Assert.Equal(500, Player.LocalPlayer.YuanBao);
		Assert.Equal("Welcome", Player.LocalPlayer.GetMail(1).Context.Value);
		ReceiveDataOperateActivityBase activity;
		Assert.True(property.OperateActivityList.TryGetValue(new ViStreamInt32(1), out activity));
		Assert.Equal("Lucky Wheel", activity.Name.Value);
		Assert.Equal(106, activity.Type.Value);
		Assert.True(property.ControlList.Contain(new ViStreamUInt16(61)));
		Assert.True(property.TaskList.Contain(new ViStreamInt32(1002)));
		// A set.
		Assert.True(property.FinishTask.Contain(new ViStreamInt32(1001)));
		// The open systems, a list of values read in Lua into Player.OnOpenSystem.
		Assert.Equal(new List<int> { 1, 2, 3, 4, 5, 6 }, UIDataMgr.Ins.OpenFunctionData.FunctionControlList);
		// The main window's asset bar shows the diamonds and gold.
		Assert.Equal("500", _MainLabel("AssetContainer/GoldWidget/Label"));
		Assert.Equal("10000", _MainLabel("AssetContainer/SilverWidget/Label"));
	}

	[Fact]
	public void ServerCallsOfEachShapeReachThePlayersMethods()
	{
		GameServer.Session session = _NewPlayer("calls");
		// Values.
		session.Exec("OnSevenBattleSelfRank", 2, 7, 1234);
		// A list of structs.
		session.Exec("OnArenaLog", new List<GlobalPVPReportProperty> { new GlobalPVPReportProperty { Name = "Rival", OldRank = 9, NewRank = 3 } });
		// A struct (holding lists).
		session.Exec("OnZhuZaiZhengBaDetail", new ZhuZaiZhengBaDailyInfo
		{
			TargetName = "Boss", SunShineScore = 42, TaskList = new List<CommonActivityInfo>(),
			RankReward = new List<ZhengBaRankReward>(), RoundReward = new List<RewardProperty>(),
		});
		LoginTests.Until(() => UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.TargetName == "Boss");
		Assert.Equal(7, UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail.SelfRank);
		Assert.Equal(1234, UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail.SelfRankValue);
		Assert.Equal("Rival", UIDataMgr.Ins.ArenaDataNew.PvpReports[0].Name);
		Assert.Equal(3u, UIDataMgr.Ins.ArenaDataNew.PvpReports[0].NewRank);
		Assert.Equal(42, UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaDailyInfo.SunShineScore);
	}

	[Fact]
	public void PropertyUpdatesChangeValuesAndEntries()
	{
		GameServer.Session session = _NewPlayer("updates");
		PlayerReceiveProperty property = Player.LocalPlayer.Property;
		session.Update("HeroBlessLevel", 3);
		session.UpdateEntry("ItemList", ViDataArrayOperator.ADD_BACK, 20004, "Template=20004 StackCount=2");
		session.UpdateEntry("ResValueList", ViDataArrayOperator.MOD, 1, "Value=9000");
		session.UpdateEntry("HeroPropertyList", ViDataArrayOperator.DEL, 10000006, null);
		session.UpdateEntry("FinishTask", ViDataArrayOperator.ADD_BACK, 1002, null);
		LoginTests.Until(() => property.FinishTask.Contain(new ViStreamInt32(1002)));
		Assert.Equal(3, property.HeroBlessLevel.Value);
		Assert.Equal(2, Player.LocalPlayer.GetItemCount(20004));
		Assert.Equal(9000, Player.LocalPlayer.JinBi);
		// The gold changed under the main window's listener (ResValueList's callbacks).
		Assert.Equal("9000", _MainLabel("AssetContainer/SilverWidget/Label"));
		Assert.Equal(3, property.HeroPropertyList.Count());
		// An update of an entry not held changes nothing.
		session.UpdateEntry("ItemList", ViDataArrayOperator.MOD, 29999, "StackCount=1");
		session.UpdateEntry("ItemList", ViDataArrayOperator.DEL, 20001, null);
		LoginTests.Until(() => Player.LocalPlayer.GetItemCount(20001) == 0);
		Assert.Equal(2, Player.LocalPlayer.GetItemCount(20004));
	}

	/// <summary>
	/// The rename from the player's profile: the main window's head icon opens it, its rename button
	/// the rename dialog, whose confirm sends the typed name; the stored name comes back as the name
	/// property, which the profile and, back in the main city, the main window show.
	/// </summary>
	[Fact]
	public void RenameFromTheProfileIsStoredAndComesBackAsTheName()
	{
		GameServer.Session session = _NewPlayer("rename");
		UIMainWnd main = AllWndInstance.Instance.MainWndInstance;
		UICamera.Click(main.WndRootGameobject.transform.Find("Anchors/AnchorTopLeft/AnchorFix/RoleInfoContainer/Icon").gameObject);
		UIPlayerInfoWnd profile = AllWndInstance.Instance.PlayerInfoWndInstance;
		LoginTests.Until(() => profile.IsOpen());
		Transform self = profile.WndRootGameobject.transform.Find("Anchors/mSelfInfo");
		Assert.Equal("MoChen", self.Find("mSelfName").GetComponent<UILabel>().text);
		UICamera.Click(self.Find("mReNameBtn").gameObject);
		UIChangePlayerNameWnd rename = AllWndInstance.Instance.ChangePlayerNameIns;
		LoginTests.Until(() => rename.IsOpen());
		Transform dialog = rename.WndRootGameobject.transform.Find("Anchors");
		dialog.Find("_input").GetComponent<UIInput>().value = "YeQing";
		UICamera.Click(dialog.Find("_sureBtn").gameObject);
		LoginTests.Until(() => Player.LocalPlayer.Property.PlayerName.Value == "YeQing" && !rename.IsOpen());
		Assert.Contains("Player.UpdatePlayerName(YeQing)", _started.Server.Log);
		Assert.Equal("YeQing", session.Value("PlayerName", null));
		EngineHost.RunFrames(2);
		Assert.Equal("YeQing", self.Find("mSelfName").GetComponent<UILabel>().text);

		UICamera.Click(profile.WndRootGameobject.transform.Find("Anchors/P_UITopTitleWnd(Clone)/BackBtn").gameObject);
		LoginTests.Until(() => !profile.IsOpen());
		Assert.Equal("YeQing", _MainLabel("RoleInfoContainer/RoleNameLabel"));
	}

	[Fact]
	public void RuleDecidedRequestsAndGmCommandsAreOnlyLogged()
	{
		GameServer.Session session = _NewPlayer("rules");
		PlayerClientCellInvoker.BuyShopItem(Player.LocalPlayer, 1, 2);
		// An invoker that sends its number by a CS_ALL_MESSAGE name.
		PlayerClientCellInvoker.SkyBlesslevelUp(Player.LocalPlayer);
		Player.LocalPlayer.OnGMExec(".SetVip 3");
		LoginTests.Until(() => _started.Server.Log.Contains("GM.SetVip(3)"));
		Assert.Contains("Player.BuyShopItem(1, 2)", _started.Server.Log);
		Assert.Contains("Player.SkyBlesslevelUp()", _started.Server.Log);
		Assert.Equal(10000, Player.LocalPlayer.JinBi);
		Assert.Equal(0, Player.LocalPlayer.Property.VIPLevel.Value);
	}

	[Fact]
	public void RegisterIsAnsweredRegisterOk()
	{
		_Login("newcomer", (byte)ViRPCLoginType.LOGIN_REGISTER);
		LoginTests.Until(() => AllWndInstance.Instance.TouchNoticeWndInstance.IsOpen());
		Assert.Contains("Login(newcomer, ******, 1, " + SystemInfo.deviceUniqueIdentifier + ", , 0)", _started.Server.Log);
		Assert.True(AllWndInstance.Instance.LoginWndInstance.IsOpen());
		Assert.False(AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen());
		Assert.DoesNotContain("Account.RandomName(1)", _started.Server.Log);
	}
}
