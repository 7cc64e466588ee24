using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// The login path against the game-server stand-in's TCP part, started in-process on a free port: the
// login window's own account panel, GameApplication.Login, CellConnect and the Account and Player
// entities the server creates, as the program joins them once the start has reached the login window.
[Collection("Engine")]
public class LoginTests : IDisposable
{
	/// <summary>
	/// What the start leaves behind at the login window, made for each test, since a full login
	/// leaves the login state for the main city (the windows and the game's
	/// singletons live for the process, as in the program): the data, the Lua scripts and ViLua's
	/// LuaEnv, GameApplication with Main, the
	/// windows, the camera rig and timers, and what MiscUpdater fetched: the server list naming the
	/// stand-in's TCP part, started in-process on a free port, and the notices.
	/// </summary>
	public class Started : IDisposable
	{
		public readonly GameServer.TcpPart Server;

		public Started()
		{
			_Forget();
			EngineHost.Reset();
			EngineHost.Init(Path.Combine(Path.GetTempPath(), "login-tests-" + Guid.NewGuid().ToString("N")));
			_Copy(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "Data"), Path.Combine(Application.streamingAssetsPath, "Data"));
			_Copy(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "Lua"), Path.Combine(Application.streamingAssetsPath, "Lua"));
			_Copy(Path.Combine(AppContext.BaseDirectory, "Resources"), Path.Combine(Application.dataPath, "Resources"));
			Server = new GameServer.TcpPart(Path.Combine(AppContext.BaseDirectory, "player.txt"), 0);
			Server.Start();
			GameApplication.Instance = new GameApplication();
			GameApplication.Instance.LoadData();
			ResourceMoudle.Instance.Init();
			AllWndInstance.Init();
			// After the windows, as on the start path: Base.LuaInit builds the Lua views.
			ViLua.Init();
			new GameObject("Main").AddComponent<Main>();
			cWndManager.Instance.ToString();
			cMainCameraManager.Instance.Init();
			TimeDispatcher.Instance.Init();
			SoundManager.Instance.Init();
			NGUIGameObjectPoolManager.Instance.Init();
			MainCityPreLoadingModule.Instance.Init();
			// The start's dispatcher, at the login state where LoginEnter leaves it: the entered
			// main space moves it on to the main city.
			_SetDispatcherState(cGameChiefDispatcher.MainState.LOGINSTATE);
			cGameChiefDispatcher.Instance.ToString();
			EngineHost.RunFrame();
			_SetFetched("serverListInfo", "[{\"server_id\":1,\"name\":\"Loopback\",\"host_out\":\"127.0.0.1\",\"port_cell\":" + Server.Port + ",\"status\":1}]");
			_SetFetched("noticeInfo", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "www", "v6", "notice.json")));
		}

		public void Dispose()
		{
			GameApplication.Instance.Net.Close();
			Server.Stop();
			ViLua.luaEnv.Dispose();
			ViLua.luaEnv = null;
			_Forget();
			EngineHost.Reset();
		}

		// The window registry, the window manager and the application are the process's: emptied so
		// that each test class starts the game afresh.
		static void _Forget()
		{
			Game.Tests.NguiTests.ForgetGameUi();
			// The singletons whose objects went with the scene (the damage-text window an earlier battle made, which
			// registers with the window manager only when made): made again by the next start.
			foreach (Type type in new[] { typeof(cGameChiefDispatcher), typeof(TimeDispatcher), typeof(SoundManager), typeof(NGUIGameObjectPoolManager), typeof(DamageTextWnd) })
				type.GetField("_mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			// The windows' data, which holds the earlier windows' callbacks and the server's answers they kept.
			typeof(UIDataMgr).GetField("_ins", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			// A battle entry an earlier test left running, which would hold the next one back, and the victory
			// shows' groups an earlier battle registered.
			cGameChiefDispatcher.ChallengeEnterProcessIsRuning = false;
			VictoryShowModule.VictoryShowGroupDict.Clear();
			// The hero-skill index, built once from the skill tables an earlier test loaded.
			Type attributes = typeof(GameApplication).Assembly.GetType("AttributeControler");
			attributes.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Activator.CreateInstance(attributes, true));
			// The characters and effects to preload, which an earlier test's battle listed.
			PreLoadingExecutor.ClearAll();
			((System.Collections.IDictionary)typeof(PreLoadingModuleBase).GetField("_PreRoleList", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
			// The windows to reopen in the main city, which an earlier test's battle left.
			PageTurnMgr.CurPage.Clear();
			// The UI pools, whose prefabs and objects went with the scene.
			((System.Collections.IDictionary)typeof(NGUIGameObjectPoolManager).GetField("mGameObjectPoolDict", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
			// The characters' table, which the start's system init builds (not run here): emptied, so
			// that a test that built it leaves no town player to the next start's main city.
			((System.Collections.IDictionary)typeof(cCharacterManager).GetField("mCharacterConfigDict", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
			// The local player of an earlier login: the next login's player is waited on afresh.
			typeof(GameApplication).Assembly.GetType("LocalPlayerControler").GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			// Its town character too, which a test that built the characters' table left.
			typeof(cCharacterManager).GetField("mPlayerController", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			cCharacterManager.Manual = null;
			// The dispatcher's states (a full login moves on to the main city) back to not ready.
			foreach (string name in new[] { "mCurrentUsedState", "mNextMainState", "mNextState" })
				typeof(cGameChiefDispatcher).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, cGameChiefDispatcher.MainState.NOTREADY);
			// Static references to scene objects the engine has destroyed are let go, as Unity's do.
			foreach (Type type in typeof(GameApplication).Assembly.GetTypes())
			{
				if (type.ContainsGenericParameters)
					continue;
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsInitOnly || field.IsLiteral || !typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
						continue;
					UnityEngine.Object value;
					try { value = field.GetValue(null) as UnityEngine.Object; }
					catch (TypeInitializationException) { continue; }
					if ((object)value != null && value == null)
						field.SetValue(null, null);
				}
			}
			GameApplication.Instance = null;
			_SetDispatcherState(cGameChiefDispatcher.MainState.NOTREADY);
		}

		static void _SetDispatcherState(cGameChiefDispatcher.MainState state)
		{
			foreach (string name in new[] { "mCurrentUsedState", "mNextMainState" })
				typeof(cGameChiefDispatcher).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, state);
		}

		static void _Copy(string from, string to)
		{
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			{
				string target = Path.Combine(to, Path.GetRelativePath(from, file));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target, true);
			}
		}
	}

	readonly Started _started = new Started();
	readonly GameServer.TcpPart _server;

	public LoginTests()
	{
		_server = _started.Server;
	}

	public void Dispose()
	{
		_started.Dispose();
	}

	/// <summary>
	/// A new account's player through the login window's account panel, created with a name, in the main city.
	/// </summary>
	internal static void EnterMainCity(string account)
	{
		LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
		EngineHost.RunFrame();
		login.OpenSubPanel(login.accountLoginComp.PanelIndex);
		EngineHost.RunFrame();
		Transform panel = login.accountLoginComp.transform;
		panel.Find("WndTitle/UserName/Input").GetComponent<UIInput>().value = account;
		panel.Find("WndTitle/Password/Input").GetComponent<UIInput>().value = "secret";
		UICamera.Click(panel.Find("WndTitle/ButtonLogin").gameObject);
		Until(() => Account.Instance != null && AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen());
		AccountClientCellInvoker.CreateRole(Account.Instance, new CreateRoleProperty { Name = "MoChen", Occupation = 2 });
		Until(() => Player.LocalPlayer != null && AllWndInstance.Instance.MainWndInstance.WndRootGameobject != null);
	}

	/// <summary>
	/// The battle's managers, as the start's system init makes them (not run in tests). The skill tables are the
	/// process's, filled by an earlier test's init: emptied first, so that Init builds them afresh (the chain
	/// table, which the character tables' load ends, made again).
	/// </summary>
	internal static void StartBattleManagers()
	{
		foreach (FieldInfo field in typeof(SkillControllerContextManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			if (field.GetValue(null) is System.Collections.IDictionary table)
				table.Clear();
		typeof(SkillControllerContextManager).GetField("mValidShillChainDict", BindingFlags.Static | BindingFlags.NonPublic)
			.SetValue(null, new Dictionary<int, int[]>(new IntCompare()));
		GameObjectPoolManager.Instance.Init();
		PoolManager.Instance.Init();
		SimpleObjectPoolManager.Instance.Init();
		EventDispatcher.Instance.Init();
		BuffControllerContextManager.Instance.Init();
		SkillControllerContextManager.Instance.Init();
		cCharacterManager.Instance.ReInit();
		MainControllerModule.Instance.Init();
		DynamicObjectManager.Instance.Init();
		DynamicEffectManager.Instance.Init();
		HitedColorEffectManager.Instance.Init();
		DummyObjectModuleManager.Instance.Init();
		CommonHelperObjectManager.Instance.Init();
		SpaceSectionUnitManager.Instance.Init();
		AIDecisionManager.Instance.Init();
	}

	/// <summary>
	/// The battle's characters and their pools let go while their objects live, as leaving a stage does.
	/// </summary>
	internal static void LeaveBattle()
	{
		cCharacterManager.Instance.DestoryLocalPlayer();
		cCharacterManager.Instance.ReleaseAllCharacter();
		GameEntityManager.ClearAllLevelBattleEntity();
		PoolManager.Instance.KillAllUnusedPool();
		GameObjectPoolManager.Instance.ProcessAllDiscardGameObject();
		GameObjectPoolManager.Instance.ClearAllPool();
		LevelConditionManager.ResetLevelCondition();
	}

	/// <summary>
	/// Runs frames (a few ms apart, so the stand-in's replies arrive) until done holds, at most 400.
	/// </summary>
	internal static void Until(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); ++i)
		{
			EngineHost.RunFrame();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	/// <summary>
	/// The login window as LoginEnter opens it, then its account panel.
	/// </summary>
	static AccountLoginWndComponent _OpenAccountLogin()
	{
		LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
		EngineHost.RunFrame();
		login.OpenSubPanel(login.accountLoginComp.PanelIndex);
		EngineHost.RunFrame();
		return login.accountLoginComp;
	}

	static void _SetFetched(string property, string text)
	{
		typeof(MiscUpdater).GetProperty(property).SetValue(MiscUpdater.instance, text);
	}

	static void _Type(Component panel, string path, string text)
	{
		panel.transform.Find(path).GetComponent<UIInput>().value = text;
	}

	static Transform _Wnd(ViewController wnd, string path)
	{
		return wnd.WndRootGameobject.transform.Find(path);
	}

	[Fact]
	public void AccountLoginCreatesTheAccountThenTheRole()
	{
		AccountLoginWndComponent panel = _OpenAccountLogin();
		_Type(panel, "WndTitle/UserName/Input", "tester");
		_Type(panel, "WndTitle/Password/Input", "secret");
		UICamera.Click(panel.transform.Find("WndTitle/ButtonLogin").gameObject);
		Until(() => Account.Instance != null && AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen());
		Assert.Contains("Login(tester, ******, 4, " + SystemInfo.deviceUniqueIdentifier + ", , 0)", _server.Log);
		Assert.False(AllWndInstance.Instance.LoginWndInstance.IsOpen());

		// The name the server chose comes back into the input; the player types another and creates.
		CreateCharacterWnd create = AllWndInstance.Instance.CreateCharacterWndInstance;
		Until(() => _server.Log.Contains("Account.RandomName(1)"));
		_Wnd(create, "CenterPanel/AnchorBottom/InputNameContainer").GetComponent<UIInput>().value = "MoChen";
		UICamera.Click(_Wnd(create, "CenterPanel/AnchorBottom/BtnOk").gameObject);
		Until(() => AllWndInstance.Instance.ResourceLoadWndInstance.IsOpen());
		Assert.Contains("Account.CreateRole(MoChen, 2, 0)", _server.Log);
		Assert.False(create.IsOpen());

		// The Player entity's start data, read in Lua (Net.PlayerProperty): the typed name, the
		// account and player.txt's level.
		Until(() => Player.LocalPlayer != null);
		Assert.Equal("MoChen", Player.LocalPlayer.Property.PlayerName.Value);
		Assert.Equal("tester", Player.LocalPlayer.Property.AccountName.Value);
		Assert.Equal(1, Player.LocalPlayer.Property.Level.Value);

		// The main city's main window (UIMainWnd, layout P_UIMain), opened as the main space is entered,
		// shows them on the role's labels.
		UIMainWnd main = AllWndInstance.Instance.MainWndInstance;
		Until(() => main.WndRootGameobject != null);
		Assert.Equal("MoChen", _Wnd(main, "Anchors/AnchorTopLeft/AnchorFix/RoleInfoContainer/RoleNameLabel").GetComponent<UILabel>().text);
		Assert.Equal("1", _Wnd(main, "Anchors/AnchorTopLeft/AnchorFix/RoleInfoContainer/RoleLevelLabel").GetComponent<UILabel>().text);
	}

	[Fact]
	public void EmptyPasswordIsRefusedByTheClient()
	{
		AccountLoginWndComponent panel = _OpenAccountLogin();
		int logins = _server.Log.FindAll(line => line.StartsWith("Login(")).Count;
		_Type(panel, "WndTitle/UserName/Input", "tester");
		_Type(panel, "WndTitle/Password/Input", string.Empty);
		UICamera.Click(panel.transform.Find("WndTitle/ButtonLogin").gameObject);
		EngineHost.RunFrame();
		Assert.True(AllWndInstance.Instance.TouchNoticeWndInstance.IsOpen());
		Assert.Equal("[ffffff]请输入密码[-]", _Wnd(AllWndInstance.Instance.TouchNoticeWndInstance, "Anchors/Desc/Content").GetComponent<UILabel>().text);
		Thread.Sleep(50);
		Assert.Equal(logins, _server.Log.FindAll(line => line.StartsWith("Login(")).Count);
	}

	[Fact]
	public void RefusedLoginOpensTheReconnectDialog()
	{
		// The game server stopped after the start: its port refuses the login's connect.
		_server.Stop();
		AccountLoginWndComponent panel = _OpenAccountLogin();
		_Type(panel, "WndTitle/UserName/Input", "tester");
		_Type(panel, "WndTitle/Password/Input", "secret");
		UICamera.Click(panel.transform.Find("WndTitle/ButtonLogin").gameObject);
		UIReconnectConfirmWnd dialog = AllWndInstance.Instance.ReconnectConfirmWndIns;
		Until(() => dialog.IsOpen());
		Assert.Equal("英雄，你的网络有问题，请重新登录！", _Wnd(dialog, "Anchors/Center/Content").GetComponent<UILabel>().text);
		Assert.False(_Wnd(dialog, "Anchors/Center/Return").gameObject.activeSelf);

		// Its one button, Sure, closes it on the login panel.
		UICamera.Click(_Wnd(dialog, "Anchors/Center/Sure").gameObject);
		EngineHost.RunFrame();
		Assert.False(dialog.IsOpen());
		Assert.True(AllWndInstance.Instance.LoginWndInstance.IsOpen());
	}
}
