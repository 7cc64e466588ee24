using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

// The login conversation against the game-server stand-in's TCP part, on a real loopback socket, through
// the game's own connection and RPC classes (ViNet, ViRPCInvoker, ViRPCExecerManager). Until CellConnect
// and the Account execer are in the build, the test writes the login message and the calls the way they
// do, and a small execer takes the entities the server creates.
[Collection("Engine")]
public class LoginTests : IDisposable
{
	class Execer : ViRPCExecer
	{
		public ulong Id;
		public List<string> Calls = new List<string>();
		public override ulong ID() { return Id; }
		public override ViRPCEntity Entity { get { return null; } }
		public override void Start(ulong ID, ViEntityManager entityManager, ushort channelMask, ViIStream IS) { Id = ID; }
		public override void OnPropertyUpdateStart(byte channel) { }
		public override void OnPropertyUpdate(byte channel, ViIStream IS) { }
		public override void OnPropertyUpdateEnd(byte channel) { }
		public override void End(ViEntityManager entityManager) { }
		public override void OnMessage(ushort funcIdx, ViIStream IS)
		{
			string name = ((AccountCellClientMethod)funcIdx).ToString();
			if (funcIdx == (ushort)AccountCellClientMethod.METHOD_1_OnRandomName)
			{
				string text;
				IS.Read(out text);
				name += ":" + text;
			}
			Calls.Add(funcIdx == 0 ? "OnCreateStart" : name);
		}
	}

	readonly GameServer.TcpPart _server;
	readonly ViNet _net = new ViNet();
	readonly ViRPCInvoker _invoker = new ViRPCInvoker();
	readonly ViRPCExecerManager _manager = new ViRPCExecerManager(true);
	readonly List<Execer> _created = new List<Execer>();
	byte? _loginResult;

	public LoginTests()
	{
		string data = Path.GetTempFileName();
		File.WriteAllText(data, "Level 7\nRandomNames Su Yan\nMainSpaceID 1\n");
		_server = new GameServer.TcpPart(data, 0);
		_server.Start();
		ViEntityType.Register(11, () => new Execer());
		ViEntityType.Register(12, () => new Execer());
		_manager.SELF_PROPERTY_MASK = 6;
		_manager.OnLoginResult = result => _loginResult = result;
		_manager.OnSelfCreatedExecer = execer => _created.Add((Execer)execer);
		_manager.Start(_net);
		_invoker.Start(_net);
		_net.Connect("127.0.0.1", _server.Port);
	}

	public void Dispose()
	{
		_net.Close();
		_server.Stop();
	}

	void _Until(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); ++i)
		{
			_manager.Update();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	void _Login(string account, string passwd)
	{
		_net.Client.ResetSendStream(GameServer.TcpPart.LOGIN_FLAG);
		_net.OS.Append(account);
		_net.OS.Append(passwd);
		_net.OS.Append((byte)4);
		_net.OS.Append(string.Empty);
		_net.OS.Append(string.Empty);
		_net.OS.Append((byte)0);
		_invoker.SendMessage();
	}

	void _Call(ulong ID, AccountClientCellMethod func, Action<ViOStream> args)
	{
		_invoker.ResetSendStream();
		_invoker.OS.Append((ushort)func);
		_invoker.OS.Append(ID);
		args(_invoker.OS);
		_invoker.SendMessage();
	}

	[Fact]
	public void LoginCreatesAccountThenRoleCreatesPlayerInMainSpace()
	{
		_Login("tester", "secret");
		_Until(() => _created.Count == 1 && _created[0].Calls.Count == 1);
		Assert.Equal((byte)LoginResult.OK, _loginResult);
		Execer account = _created[0];
		Assert.Equal("OnCreateStart", account.Calls[0]);

		_Call(account.Id, AccountClientCellMethod.METHOD_0_RandomName, OS => OS.Append((byte)1));
		_Until(() => account.Calls.Count == 2);
		Assert.Equal("METHOD_1_OnRandomName:Su Yan", account.Calls[1]);

		_Call(account.Id, AccountClientCellMethod.METHOD_1_CreateRole, OS => { OS.Append("Mo Chen"); OS.Append(1); OS.Append(0); });
		_Until(() => account.Calls.Count == 3);
		Assert.Equal("METHOD_2_OnCreateResult", account.Calls[2]);
		_Until(() => _created.Count == 2);
		Assert.NotEqual(account.Id, _created[1].Id);

		List<string> log = _server.Log;
		Assert.Contains("Login(tester, ******, 4, , , 0)", log);
		Assert.Contains("Account.RandomName(1)", log);
		Assert.Contains("Account.CreateRole(Mo Chen, 1, 0)", log);
	}
}
