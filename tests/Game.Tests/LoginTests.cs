using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The login jobs against the game-server stand-in's TCP part, started in-process on a free port: the
// login window's own account panel, GameApplication.Login, CellConnect and the Account and Player
// entities the server creates, as the program joins them once the start has reached the login window.
[Collection("Engine")]
public class LoginTests : IDisposable
{
	readonly GameServer.TcpPart _server;

	public LoginTests()
	{
		EngineHost.Reset();
		EngineHost.Init(Path.Combine(Path.GetTempPath(), "login-tests-" + Guid.NewGuid().ToString("N")));
		string data = Path.Combine(Application.streamingAssetsPath, "Data");
		Directory.CreateDirectory(data);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "Data")))
			File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
		string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
		foreach (string file in Directory.GetFiles(resources, "*", SearchOption.AllDirectories))
		{
			string target = Path.Combine(Application.dataPath, "Resources", Path.GetRelativePath(resources, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target);
		}
		_server = new GameServer.TcpPart(Path.Combine(AppContext.BaseDirectory, "player.txt"), 0);
		_server.Start();
	}

	public void Dispose()
	{
		if (GameApplication.Instance != null)
			GameApplication.Instance.Net.Close();
		GameApplication.Instance = null;
		_server.Stop();
		EngineHost.Reset();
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
	/// What the start leaves behind at the login window: GameApplication with its data and Main, the
	/// windows, and the server list (here the one in-process server); then the account panel.
	/// </summary>
	AccountLoginWndComponent _OpenAccountLogin()
	{
		GameApplication.Instance = new GameApplication();
		GameApplication.Instance.LoadData();
		ResourceMoudle.Instance.Init();
		AllWndInstance.Init();
		new GameObject("Main").AddComponent<Main>();
		cWndManager.Instance.ToString();
		cMainCameraManager.Instance.Init();
		TimeDispatcher.Instance.Init();
		EngineHost.RunFrame();
		// The server list and notice MiscUpdater fetched (the stand-in's, naming the in-process server).
		_SetFetched("serverListInfo", "[{\"server_id\":1,\"name\":\"Loopback\",\"host_out\":\"127.0.0.1\",\"port_cell\":" + _server.Port + ",\"status\":1}]");
		_SetFetched("noticeInfo", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "www", "v6", "notice.json")));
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

	[Fact]
	public void AccountLoginCreatesTheRoleAndEntersTheMainCity()
	{
		AccountLoginWndComponent panel = _OpenAccountLogin();
		_Type(panel, "WndTitle/UserName/Input", "tester");
		_Type(panel, "WndTitle/Password/Input", "secret");
		UICamera.Click(panel.transform.Find("WndTitle/ButtonLogin").gameObject);
		_Until(() => Account.Instance != null && AllWndInstance.Instance.CreateCharacterWndInstance.IsOpen());
		Assert.Contains("Login(tester, ******, 4, " + SystemInfo.deviceUniqueIdentifier + ", , 0)", _server.Log);

		Transform create = AllWndInstance.Instance.CreateCharacterWndInstance.WndRootGameobject.transform.Find("CenterPanel/AnchorBottom");
		create.Find("InputNameContainer").GetComponent<UIInput>().value = "MoChen";
		UICamera.Click(create.Find("BtnOk").gameObject);
		_Until(() => Player.LocalPlayer != null);
		Assert.Equal("MoChen", Player.LocalPlayer.Property.PlayerName.Value);
		Assert.Equal(1, (int)Player.LocalPlayer.Property.Level.Value);
		Assert.Contains("Account.CreateRole(MoChen, 2, 0)", _server.Log);
	}
}
