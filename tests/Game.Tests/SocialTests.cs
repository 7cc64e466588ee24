using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

// Account management and the social windows against the stand-in server's TCP part started in-process
// (the start at the login window, as LoginTests leaves it): the register panel's result, and a chat line
// sent from the chat window and relayed back into it.
[Collection("Engine")]
public class SocialTests : IDisposable
{
	readonly LoginTests.Started _started = new LoginTests.Started();

	public SocialTests()
	{
		// Main lives on past the main city's scene load, as on the dispatcher's own object in the
		// program (cGameChiefDispatcher.SysInitEnter).
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
	}

	public void Dispose()
	{
		_started.Dispose();
	}

	static string _Notice()
	{
		return AllWndInstance.Instance.TouchNoticeWndInstance.WndRootGameobject.transform.Find("Anchors/Desc/Content").GetComponent<UILabel>().text;
	}

	/// <summary>
	/// A new account's player, logged in from the account panel and created with a name, in the main
	/// city.
	/// </summary>
	static void _NewPlayer(string name)
	{
		LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
		EngineHost.RunFrame();
		login.OpenSubPanel(login.accountLoginComp.PanelIndex);
		EngineHost.RunFrame();
		Transform account = login.accountLoginComp.transform;
		account.Find("WndTitle/UserName/Input").GetComponent<UIInput>().value = name;
		account.Find("WndTitle/Password/Input").GetComponent<UIInput>().value = "secret";
		UICamera.Click(account.Find("WndTitle/ButtonLogin").gameObject);
		LoginTests.Until(() => Account.Instance != null && AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen());
		AccountClientCellInvoker.CreateRole(Account.Instance, new CreateRoleProperty { Name = "MoChen", Occupation = 2 });
		LoginTests.Until(() => Player.LocalPlayer != null && AllWndInstance.Instance.SmallChatWndIns.IsOpen());
	}

	/// <summary>
	/// The login window's register button opens the register panel; its own check refuses a repeated
	/// password that differs, sending nothing; a register the server answers REGISTER_OK shows the
	/// registered notice and leads back to the login panel.
	/// </summary>
	[Fact]
	public void RegisterPanelChecksThePasswordsThenRegistersAndGoesBackToTheLogin()
	{
		LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
		EngineHost.RunFrame();
		UICamera.Click(login.loginComp.transform.Find("FunBtns/RegisterButton").gameObject);
		Transform panel = login.registerComp.transform;
		Assert.True(panel.gameObject.activeInHierarchy);
		panel.Find("WndTitle/UserName/Input").GetComponent<UIInput>().value = "fresh";
		panel.Find("WndTitle/Password/Input").GetComponent<UIInput>().value = "secret";
		panel.Find("WndTitle/PasswordAgain/Input").GetComponent<UIInput>().value = "secrets";
		UICamera.Click(panel.Find("WndTitle/ButtonRegister").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.TouchNoticeWndInstance.IsOpen());
		Assert.Contains("两次输入的密码不一致", _Notice());

		panel.Find("WndTitle/PasswordAgain/Input").GetComponent<UIInput>().value = "secret";
		UICamera.Click(panel.Find("WndTitle/ButtonRegister").gameObject);
		LoginTests.Until(() => _Notice().Contains(ViSealedDB<UITextStruct>.Data(168).Name));
		Assert.Equal("Login(fresh, ******, 1, " + SystemInfo.deviceUniqueIdentifier + ", , 0)", _started.Server.Log[0]);
		Assert.Single(_started.Server.Log, line => line.StartsWith("Login("));
		Assert.True(login.loginComp.gameObject.activeInHierarchy);
		Assert.False(panel.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// The main city's chat strip opens the chat window on the world channel; an empty line is refused
	/// with the client's notice; a typed line goes to the server, which relays it to the sender, and
	/// the world channel's list shows it as the player's own line.
	/// </summary>
	[Fact]
	public void ChatLineSentFromTheChatWindowComesBackIntoIt()
	{
		_NewPlayer("talker");
		UICamera.Click(AllWndInstance.Instance.SmallChatWndIns.WndRootGameobject.transform.Find("AnchorBottomLeft/ChatContainer/bgObj").gameObject);
		UIChatMainWnd chat = AllWndInstance.Instance.ChatMainWndIns;
		LoginTests.Until(() => chat.IsOpen());
		Transform window = chat.WndRootGameobject.transform.Find("Anchor-BottomLeft");
		UICamera.Click(window.Find("sendBtn").gameObject);
		LoginTests.Until(() => AllWndInstance.Instance.TouchNoticeWndInstance.IsOpen());
		Assert.Contains(ViSealedDB<UITextStruct>.Data(80073).Name, _Notice());

		window.Find("faceInput").GetComponent<UIInput>().value = "hello all";
		UICamera.Click(window.Find("sendBtn").gameObject);
		Transform world = window.Find("mainObj/sv1/table");
		LoginTests.Until(() => world.childCount == 1);
		Assert.Contains("Player.ReqChat(0, 1, hello all)", _started.Server.Log);
		Assert.DoesNotContain(_started.Server.Log, line => line.StartsWith("Player.ReqChat(0, 1, )"));
		Transform line = world.GetChild(0);
		Assert.Equal("Template_Own(Clone)", line.name);
		Assert.Equal("hello all", line.Find("faceLabel").GetComponent<FaceLabel>().text);
		Assert.Contains("[World]", line.Find("channgeName").GetComponent<UILabel>().text);
		Assert.Equal(string.Empty, window.Find("faceInput").GetComponent<UIInput>().value);
	}

	/// <summary>
	/// A line sent on the team tab comes back from the server as a team line: the team channel's list
	/// holds it, and so does the world channel's (ChatDataMgr records a team line in both).
	/// </summary>
	[Fact]
	public void TeamLineShowsInTheTeamAndWorldLists()
	{
		_NewPlayer("teamer");
		UICamera.Click(AllWndInstance.Instance.SmallChatWndIns.WndRootGameobject.transform.Find("AnchorBottomLeft/ChatContainer/bgObj").gameObject);
		UIChatMainWnd chat = AllWndInstance.Instance.ChatMainWndIns;
		LoginTests.Until(() => chat.IsOpen());
		Transform window = chat.WndRootGameobject.transform.Find("Anchor-BottomLeft");
		UICamera.Click(window.Find("tabGc/Tab6").gameObject);
		window.Find("faceInput").GetComponent<UIInput>().value = "team up";
		UICamera.Click(window.Find("sendBtn").gameObject);
		ChatDataMgr data = UIDataMgr.Ins.ChatData;
		LoginTests.Until(() => data.GetChatInfosByChannel(EChatChannel.eTeam).Exists(info => info.content == "team up"));
		Assert.Contains("Player.ReqChat(0, 6, team up)", _started.Server.Log);
		Assert.Equal("team up", data.GetChatInfosByChannel(EChatChannel.eWorld)[0].content);
		Assert.Equal(1, window.Find("mainObj/sv6/table").childCount);
	}

	/// <summary>
	/// The chat window open on the world channel, holding a full channel of another player's lines
	/// (MaxRecordLines, 50): one line more drops the oldest line, and the window removes that line's
	/// row, keeping the newer ones.
	/// </summary>
	[Fact]
	public void ALineOverAFullChannelRemovesTheOldestRowFromTheChatWindow()
	{
		_NewPlayer("crowded");
		UICamera.Click(AllWndInstance.Instance.SmallChatWndIns.WndRootGameobject.transform.Find("AnchorBottomLeft/ChatContainer/bgObj").gameObject);
		UIChatMainWnd chat = AllWndInstance.Instance.ChatMainWndIns;
		LoginTests.Until(() => chat.IsOpen());
		Transform world = chat.WndRootGameobject.transform.Find("Anchor-BottomLeft/mainObj/sv1/table");
		var sender = new TLProtocol.Data.GlobalPlayerBriefProperty { PlayerID = 9001, Name = "LinFeng", Level = 1 };
		var lines = new List<ChatProperty>();
		for (int i = 0; i < 50; ++i)
			lines.Add(new ChatProperty { Channel = 1, Sender = sender, Content = "line " + i, GuildName = string.Empty });
		Player.LocalPlayer.OnChat(lines);
		EngineHost.RunFrame();
		Assert.Equal(50, world.childCount);

		Player.LocalPlayer.OnChat(new List<ChatProperty> { new ChatProperty { Channel = 1, Sender = sender, Content = "line 50", GuildName = string.Empty } });
		EngineHost.RunFrame();
		var shown = new List<string>();
		foreach (Transform row in world)
			shown.Add(row.Find("faceLabel").GetComponent<FaceLabel>().text);
		Assert.Equal(50, shown.Count);
		Assert.DoesNotContain("line 0", shown);
		Assert.Contains("line 1", shown);
		Assert.Contains("line 49", shown);
		Assert.Contains("line 50", shown);
	}

	/// <summary>
	/// The main city's rank button opens the boards on the level board. A player who turns to the
	/// strength board and back to the level board before the strength board arrives keeps the level
	/// board; the strength board, once come, shows on its own tab from the cache, asked for once.
	/// </summary>
	[Fact]
	public void ABoardThatArrivesAfterItsTabWasLeftStaysOnItsOwnTab()
	{
		_NewPlayer("ranker");
		UICamera.Click(AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform.Find("Anchors/AnchorTopLeft/AnchorFix/RankBtn").gameObject);
		UIRankWnd rank = AllWndInstance.Instance.RankWndInstance;
		LoginTests.Until(() => rank.IsOpen());
		Transform window = rank.WndRootGameobject.transform.Find("Anchors");
		UILabel value = window.Find("myValue").GetComponent<UILabel>();
		LoginTests.Until(() => value.text == "Level: 1");

		UICamera.Click(window.Find("tabbedBtn/Btn1").gameObject);
		UICamera.Click(window.Find("tabbedBtn/Btn0").gameObject);
		LoginTests.Until(() => _started.Server.Log.Exists(line => line.StartsWith("Player.ReqRankInfo(4, ")));
		for (int i = 0; i < 20; ++i)
		{
			EngineHost.RunFrame();
			Thread.Sleep(5);
		}
		Assert.Equal("Level: 1", value.text);

		UICamera.Click(window.Find("tabbedBtn/Btn1").gameObject);
		LoginTests.Until(() => value.text == "Score: 0");
		Assert.Single(_started.Server.Log, line => line.StartsWith("Player.ReqRankInfo(4, "));
	}

	/// <summary>
	/// The settings' exit leaves the main city for the login and logs the account out: the client drops
	/// the connection before it sends LogOut, finds it down, reconnects and sends again what went
	/// unacknowledged, so the stand-in, which takes the account up again on the reconnect, gets it.
	/// </summary>
	[Fact]
	public void SettingsExitLeavesTheMainCityAndTheLogOutArrives()
	{
		_NewPlayer("leaver");
		UICamera.Click(AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform.Find("Anchors/AnchorTopRight/SystemSetBtn").gameObject);
		UIPlayerSetWnd settings = AllWndInstance.Instance.PlayerSetIns;
		LoginTests.Until(() => settings.IsOpen());
		UICamera.Click(settings.WndRootGameobject.transform.Find("Anchors/_exitBtn").gameObject);
		LoginTests.Until(() => _started.Server.Log.Contains("Account.LogOut()"));
		Assert.False(AllWndInstance.Instance.MainWndInstance.IsOpen());
		Assert.Contains("Login(leaver, ******, " + (byte)ViRPCLoginType.LOGIN_RECONNECT + ", " + SystemInfo.deviceUniqueIdentifier + ", , 0)", _started.Server.Log);
	}

	/// <summary>
	/// The settings' sound-effects button turns the sound effects off and on again: its label follows
	/// the UI and effect volumes each click sets.
	/// </summary>
	[Fact]
	public void SettingsSoundButtonTurnsTheSoundEffectsOffAndOn()
	{
		_NewPlayer("listener");
		UICamera.Click(AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform.Find("Anchors/AnchorTopRight/SystemSetBtn").gameObject);
		UIPlayerSetWnd settings = AllWndInstance.Instance.PlayerSetIns;
		LoginTests.Until(() => settings.IsOpen());
		Transform button = settings.WndRootGameobject.transform.Find("Anchors/_xiaoGuoYinXiaoGo/Button");
		UILabel label = button.Find("Label").GetComponent<UILabel>();
		Assert.Equal("On", label.text);
		UICamera.Click(button.gameObject);
		Assert.Equal("Off", label.text);
		Assert.Equal(0f, SoundManager.UIVolume);
		Assert.Equal(0f, SoundManager.EffectVolume);
		UICamera.Click(button.gameObject);
		Assert.Equal("On", label.text);
		Assert.Equal(1f, SoundManager.UIVolume);
	}

	/// <summary>
	/// The mail window given a mail with an item, then a mail without: the second takes none of the
	/// first's items, so its reward label is hidden as for any mail without rewards.
	/// </summary>
	[Fact]
	public void AMailWithoutRewardsAfterOneWithRewardsTakesNoneOfItsItems()
	{
		_NewPlayer("reader");
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MailData);
		UIMailDataWnd mail = AllWndInstance.Instance.MailDataWndInstance;
		mail.SetMailData(new TLProtocol.Data.MailProperty { MailIndex = 2, MailID = 1, Context = "Welcome", RewardStr = "101,20001,2" });
		EngineHost.RunFrame();
		mail.SetMailData(new TLProtocol.Data.MailProperty { MailIndex = 1, MailID = 1, Context = "Welcome", RewardStr = string.Empty });
		Assert.False(mail.WndRootGameobject.transform.Find("Anchors/AnchorCenter/MailData/RewardLabel").gameObject.activeSelf);
	}
}
