/*
 * Tests the Vi RPC layer end to end: a client ViNet and a server-side ViTcpClient talk over a
 * loopback socket, while ViRPCInvoker writes entity calls and ViRPCExecerManager decodes them into
 * the registered execers. Entity types are registered with ViEntityType by number and created
 * through the factory when an ENTITY_ENTER or SELF_CREATE message names that number. Other tests
 * feed ViIStream and ViOStream directly to check short reads, a serializer round trip and the
 * receive-side dictionary with its synchronous and deferred callbacks. ViNetInvokerTests needs
 * GameApplication.Instance, so it joins the Engine collection.
 */
using TLProtocol.Data;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class ViNetTests
{
	// A remote entity whose property table holds two fields: Level on the own-client channel
	// (bit 1) and Secret on the DB channel only (bit 0), which a client never receives.
	public class TestProperty : ViReceiveProperty
	{
		public ViReceiveDataInt32 Level = new ViReceiveDataInt32();
		public ViReceiveDataString Secret = new ViReceiveDataString();
		public TestProperty()
		{
			// Two slots are reserved before registering; Level, registered first, takes slot 0,
			// which the PROPERTY_UPDATE in the second test addresses. RegisterTo's first argument
			// is the channel mask: 2 for Level, 1 for Secret.
			ReservePropertySize(2);
			Level.RegisterTo(2, this);
			Secret.RegisterTo(1, this);
		}
		public override void StartProperty(ushort channelMask, ViIStream IS, ViEntity entity)
		{
			// Fields are read from the stream in this order, each only if its mask meets
			// channelMask.
			Level.Start(channelMask, IS, entity);
			Secret.Start(channelMask, IS, entity);
		}
	}

	public class TestEntity : ViSimpleEntity<TestProperty> { }

	public class TestExecer : ViRPCExecer
	{
		public TestEntity Self;
		public List<string> Calls = new List<string>();
		public override ulong ID() { return Self.ID; }
		public override ViRPCEntity Entity { get { return Self; } }
		/// <summary>
		/// The execer owns its entity: it creates it on Start, fills its properties from the
		/// entering stream and adds it to the manager, and End removes it again.
		/// </summary>
		public override void Start(ulong ID, ViEntityManager entityManager, ushort channelMask, ViIStream IS)
		{
			Self = new TestEntity();
			Self.Enable(ID);
			Self.StartProperty(channelMask, IS);
			entityManager.AddEntity(ID, Self);
		}
		public override void OnPropertyUpdateStart(byte channel) { Self.OnPropertyUpdateStart(channel); }
		public override void OnPropertyUpdate(byte channel, ViIStream IS) { Self.OnPropertyUpdate(channel, IS); }
		public override void OnPropertyUpdateEnd(byte channel) { Self.OnPropertyUpdateEnd(channel); }
		public override void End(ViEntityManager entityManager) { Self.EndProperty(); entityManager.DelEntity(Self); }
		public override void OnMessage(ushort funcIdx, ViIStream IS)
		{
			string name;
			long time;
			// The manager has already taken the function index and entity ID off the stream, so
			// the arguments start here, in the order the invoker appended them.
			IS.Read(out name);
			IS.Read(out time);
			Calls.Add(funcIdx + ":" + name + ":" + time);
		}
	}

	// The client's ViNet connected to a loopback listener; the server end speaks through a
	// ViTcpClient wrapped around the accepted socket.
	static void Connect(out ViNet net, out ViTcpClient server, out TcpListener listener)
	{
		listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		net = new ViNet();
		// Connect must come before AcceptTcpClient, which blocks until this connection arrives.
		net.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
		server = new ViTcpClient(listener.AcceptTcpClient());
	}

	static bool Receive(System.Action update, System.Func<bool> done)
	{
		// Polls up to 200 times with 10 ms pauses, roughly two seconds, and returns false if done
		// never holds.
		for (int i = 0; i < 200; ++i)
		{
			update();
			if (done())
				return true;
			Thread.Sleep(10);
		}
		return false;
	}

	[Fact]
	public void EntityCallSentThroughViNetIsDecodedByTheServersExecer()
	{
		ViNet net; ViTcpClient server; TcpListener listener;
		Connect(out net, out server, out listener);
		try
		{
			// The invoker writes into net's send stream: the index, the entity ID, then the
			// arguments.
			ViRPCInvoker invoker = new ViRPCInvoker();
			invoker.Start(net);
			invoker.ResetSendStream();
			invoker.OS.Append((ushort)7);
			invoker.OS.Append((ulong)42);
			invoker.OS.Append("Hero");
			invoker.OS.Append(123456789L);
			invoker.SendMessage();
			// The function index sits at byte 15, where GameEntityACK looks for it.
			Assert.Equal(7, net.OS.Cache[15] | (net.OS.Cache[16] << 8));

			// Type 200 in the hand-built ENTITY_ENTER picks the TestExecer factory registered
			// next, and 42 matches the ID the invoker wrote.
			ViRPCExecerManager serverSide = new ViRPCExecerManager(false);
			ViEntityType.Register(200, () => new TestExecer());
			ViOStream create = new ViOStream();
			create.Append((ushort)200);
			create.Append((ulong)42);
			create.Append(5);
			serverSide.OnMessage((ushort)ViRPCMessage.ENTITY_ENTER, new ViIStream(create.Cache, 0, create.Length));
			TestExecer execer = (TestExecer)serverSide.GetExecer(42);

			ushort flag = 0;
			ViIStream IS = null;
			// Waits for the whole packet to arrive; flag is the message kind the manager
			// dispatches on.
			Assert.True(Receive(server.Update, () => server.GetIStream(out flag, out IS)));
			serverSide.OnMessage(flag, IS);
			Assert.Equal(new[] { "7:Hero:123456789" }, execer.Calls);
		}
		finally { net.Close(); server.Close(); listener.Stop(); }
	}

	[Fact]
	public void ServerCreatesSelfEntityAndUpdatesItsPropertyOverTheSocket()
	{
		ViNet net; ViTcpClient server; TcpListener listener;
		Connect(out net, out server, out listener);
		try
		{
			ViRPCExecerManager client = new ViRPCExecerManager(true);
			// Mask 6 has bits 1 and 2: 6 & 2 lets Level in, while 6 & 1 is 0, so Secret is
			// skipped.
			client.SELF_PROPERTY_MASK = 6;
			ViRPCExecer created = null;
			client.OnSelfCreatedExecer = e => created = e;
			client.Start(net);
			ViEntityType.Register(201, () => new TestExecer());

			// Both messages are sent before any Update runs; they wait in the socket and are
			// handled in order, creating entity 9 and then changing its Level from 10 to 11.
			server.ResetSendStream((ushort)ViRPCMessage.SELF_CREATE);
			server.OS.Append((ushort)201);
			server.OS.Append((ulong)9);
			server.OS.Append(10);	// Level only: Secret is on the DB channel
			server.Send();
			server.ResetSendStream((ushort)ViRPCMessage.PROPERTY_UPDATE);
			server.OS.Append((ulong)9);
			server.OS.Append((byte)1);
			server.OS.Append((ushort)0);	// slot of Level
			server.OS.Append(11);
			server.Send();

			// Only when Level reads 11 have both messages been handled.
			Assert.True(Receive(client.Update, () => created != null && ((TestEntity)created.Entity).Property.Level.Value == 11));
			Assert.Same(created.Entity, client.EntityManager.GetEntity(9));
			// Secret was never read, so it keeps its empty default.
			Assert.Equal(string.Empty, ((TestEntity)created.Entity).Property.Secret.Value);
		}
		finally { net.Close(); server.Close(); listener.Stop(); }
	}

	[Fact]
	public void PacketWithBadChecksumIsDropped()
	{
		ViNet net; ViTcpClient server; TcpListener listener;
		Connect(out net, out server, out listener);
		try
		{
			// Three copies of LOGIN_RESULT reach the client: result 3, the same bytes with one
			// body byte flipped after the checksum was computed, and result 4.
			server.ResetSendStream((ushort)ViRPCMessage.LOGIN_RESULT);
			server.OS.Append((byte)3);
			server.Send();
			server.OS.Cache[15] ^= 0xFF;	// corrupt the body after the checksum was taken
			// Send leaves the packet in OS.Cache, so the corrupted copy can be written raw to the
			// socket.
			server.TCP.GetStream().Write(server.OS.Cache, 0, server.OS.Length);
			server.ResetSendStream((ushort)ViRPCMessage.LOGIN_RESULT);
			server.OS.Append((byte)4);
			server.Send();

			List<byte> results = new List<byte>();
			ViRPCExecerManager client = new ViRPCExecerManager(true);
			client.OnLoginResult = r => results.Add(r);
			// The client starts only after all three packets are queued in the socket.
			client.Start(net);
			Assert.True(Receive(client.Update, () => results.Count >= 2));
			// An extra pause and Update make sure no third result arrives late from the bad copy.
			Thread.Sleep(50);
			client.Update();
			Assert.Equal(new byte[] { 3, 4 }, results);
		}
		finally { net.Close(); server.Close(); listener.Stop(); }
	}

	[Fact]
	public void ShortPacketReadsDefaultsInsteadOfOverrunning()
	{
		ViOStream OS = new ViOStream();
		OS.Append((ushort)5);
		// The stream is limited to 3 bytes: the ushort takes 2, and the 1 left is too short for an
		// int, so b gets 0 and the string read fails with nothing left.
		ViIStream IS = new ViIStream(OS.Cache, 0, 3);
		ushort a; int b; string s;
		IS.Read(out a);
		IS.Read(out b);
		Assert.False(IS.Read(out s));
		Assert.Equal(5, a);
		Assert.Equal(0, b);
		Assert.Equal(0, IS.RemainLength);
	}

	static HeroProperty Hero(long id, ushort spell, sbyte wingStar)
	{
		HeroProperty hero = new HeroProperty();
		hero.ID = id;
		hero.TemplateId = 1001;
		hero.Level = 42;
		hero.Star = 3;
		hero.SpellList.Element0 = spell;
		hero.SpellList.Element7 = (ushort)(spell + 7);
		hero.Wing.WingStar = wingStar;
		hero.BasePower = 98765;
		return hero;
	}

	[Fact]
	public void BattleHeroInfoWrittenByItsSerializerReadsBackEqual()
	{
		BattleAttrList attrs = new BattleAttrList();
		attrs.List = new List<BattleAttr> { new BattleAttr { Type = 2, Value = -300 } };
		BattleHeroInfo info = new BattleHeroInfo();
		// The second hero takes edge values: ID -5, spell 65535 with Element7 wrapping to (65535 +
		// 7) mod 65536 = 6, and WingStar -1; the first hero's ID is beyond the Int32 range.
		info.HeroList = new List<HeroProperty> { Hero(7000000001L, 11, 2), Hero(-5, 65535, -1) };
		info.HeroAttr = new List<BattleAttrList> { attrs };
		info.BuffPercent = new List<short> { -7, 120 };
		info.DominateAttr = attrs;
		// ulong.MaxValue checks that the full unsigned range survives.
		info.BeastSkill = new List<BattleBeast> { new BattleBeast { Index = ulong.MaxValue, BeastID = 9, Star = 5 } };
		info.PlayerLevel = 60;
		info.TrumpTemplateID = 77;
		info.TrumpIndex = 1234567890123UL;
		// An empty list must read back as empty, not null.
		info.TrumpSkillList = new List<TrumpSkill>();

		ViOStream OS = new ViOStream();
		BattleHeroInfoSerializer.Append(OS, info);
		BattleHeroInfo back;
		ViIStream IS = new ViIStream(OS.Cache, 0, OS.Length);
		BattleHeroInfoSerializer.Read(IS, out back);

		// Nothing left over means Read consumed exactly what Append wrote.
		Assert.Equal(0, IS.RemainLength);
		Assert.Equal(info.HeroList, back.HeroList);
		Assert.Equal(attrs.List, back.HeroAttr[0].List);
		Assert.Equal(info.BuffPercent, back.BuffPercent);
		Assert.Equal(attrs.List, back.DominateAttr.List);
		Assert.Equal(info.BeastSkill, back.BeastSkill);
		Assert.Equal(60, back.PlayerLevel);
		Assert.Equal(77, back.TrumpTemplateID);
		Assert.Equal(1234567890123UL, back.TrumpIndex);
		Assert.Empty(back.TrumpSkillList);
	}

	// The player's resource list as PlayerReceiveProperty declares it: ushort key to the game's
	// ReceiveDataInt64Property record, on the own-client channel.
	public class ResProperty : ViReceiveProperty
	{
		public ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataInt64Property, Int64Property> ResValueList = new ViReceiveDataDictionary<ViStreamUInt16, ushort, ReceiveDataInt64Property, Int64Property>();
		/// <summary>
		/// Mask 2, the own-client channel, so StartProperty with mask 2 reads the list.
		/// </summary>
		public ResProperty() { ResValueList.RegisterTo(2, this); }
		public override void StartProperty(ushort channelMask, ViIStream IS, ViEntity entity)
		{
			base.StartProperty(channelMask, IS, entity);
			ResValueList.Start(channelMask, IS, entity);
		}
	}

	[Fact]
	public void ResourceDictionaryUpdatedFromStreamFiresItsCallbacks()
	{
		ViOStream OS = new ViOStream();
		OS.Append(1);				// one entry
		OS.Append((ushort)3);		// key
		OS.Append(100L);			// ReceiveDataInt64Property.Value
		ResProperty property = new ResProperty();
		// Starting with mask 2 reads the one entry: key 3 with value 100.
		property.StartProperty(2, new ViIStream(OS.Cache, 0, OS.Length), null);
		ReceiveDataInt64Property res;
		Assert.True(property.ResValueList.TryGetValue(new ViStreamUInt16(3), out res));
		Assert.Equal(100L, ((Int64Property)res).Value);

		// The list and value callbacks are synchronous; the per-entry one runs at the next
		// ViAsynDelegateInterface.Update, as the game's windows attach it.
		List<string> fired = new List<string>();
		ViCallback<ViReceiveDataNode, object> listCallback = new ViCallback<ViReceiveDataNode, object>();
		property.ResValueList.CallbackList.Attach(listCallback, (id, node, old) => fired.Add("list"));
		ViAsynCallback<ViStreamUInt16, ReceiveDataInt64Property> entryCallback = new ViAsynCallback<ViStreamUInt16, ReceiveDataInt64Property>();
		property.ResValueList.UpdateArrayCallbackList.Attach(entryCallback, (id, key, value) => fired.Add((ViDataArrayOperator)id + ":" + key.Value + "=" + value.Value.Value));
		ViCallback<ViReceiveDataNode, object> valueCallback = new ViCallback<ViReceiveDataNode, object>();
		res.Value.CallbackList.Attach(valueCallback, (id, node, old) => fired.Add("value was " + old));

		// The update stream holds two operations, each led by slot 0: MOD of key 3's Value to 250,
		// then ADD_BACK of key 9 with 5.
		OS.Reset();
		OS.Append((ushort)0);		// slot of ResValueList
		OS.Append((byte)ViDataArrayOperator.MOD);
		OS.Append((ushort)3);
		OS.Append((ushort)0);		// slot of Value in the record
		OS.Append(250L);
		OS.Append((ushort)0);
		OS.Append((byte)ViDataArrayOperator.ADD_BACK);
		OS.Append((ushort)9);
		OS.Append(5L);
		ViIStream IS = new ViIStream(OS.Cache, 0, OS.Length);
		// Each OnPropertyUpdate call consumes one operation from the same IS, so the second call
		// continues where the first stopped.
		property.OnPropertyUpdate(1, IS, null);
		ViAsynDelegateInterface.Update();
		property.OnPropertyUpdate(1, IS, null);
		ViAsynDelegateInterface.Update();

		// Order traced: the MOD fires the value callback (old 100) and the list callback at once,
		// while its entry callback waits for the first ViAsynDelegateInterface.Update; the
		// ADD_BACK then fires list and, after the second Update, its entry callback.
		Assert.Equal(new[] { "value was 100", "list", "MOD:3=250", "list", "ADD_BACK:9=5" }, fired);
		Assert.Equal(2, property.ResValueList.Count());
		Assert.Equal(250L, property.ResValueList.Array[new ViStreamUInt16(3)].Property.Value.Value);
	}

	[Fact]
	public void DictionaryUpdateOfAnUnknownKeyChangesNothing()
	{
		ResProperty property = new ResProperty();
		ViOStream OS = new ViOStream();
		OS.Append(0);
		property.StartProperty(2, new ViIStream(OS.Cache, 0, OS.Length), null);
		List<string> fired = new List<string>();
		ViCallback<ViReceiveDataNode, object> listCallback = new ViCallback<ViReceiveDataNode, object>();
		property.ResValueList.CallbackList.Attach(listCallback, (id, node, old) => fired.Add("list"));

		OS.Reset();
		OS.Append((ushort)0);
		// DEL of key 4, which the empty list does not hold.
		OS.Append((byte)ViDataArrayOperator.DEL);
		OS.Append((ushort)4);
		property.OnPropertyUpdate(1, new ViIStream(OS.Cache, 0, OS.Length), null);

		Assert.Empty(fired);
		Assert.Equal(0, property.ResValueList.Count());
	}
}

// The game's own invoker (AccountClientCellInvoker) writes its calls through GameApplication's cell
// connection; GameApplication.Instance is global state, so this runs with the engine tests.
[Collection("Engine")]
public class ViNetInvokerTests
{
	// The server's side of the Account entity: one method per AccountClientCellMethod, its arguments
	// read by the serializers the invoker writes them with.
	class AccountServerExecer : ViRPCExecer
	{
		ulong _ID;
		public List<string> Calls = new List<string>();
		public override ulong ID() { return _ID; }
		public override ViRPCEntity Entity { get { return null; } }
		/// <summary>
		/// Start only keeps the ID; no entity is created on this side.
		/// </summary>
		public override void Start(ulong ID, ViEntityManager entityManager, ushort channelMask, ViIStream IS) { _ID = ID; }
		public override void OnPropertyUpdateStart(byte channel) { }
		public override void OnPropertyUpdate(byte channel, ViIStream IS) { }
		public override void OnPropertyUpdateEnd(byte channel) { }
		public override void End(ViEntityManager entityManager) { }
		/// <summary>
		/// Decodes each AccountClientCellMethod with the same serializers the invoker wrote it
		/// with; any other index is recorded as # plus the number.
		/// </summary>
		public override void OnMessage(ushort funcIdx, ViIStream IS)
		{
			switch ((AccountClientCellMethod)funcIdx)
			{
			case AccountClientCellMethod.METHOD_0_RandomName:
				{
					byte gender;
					UInt8Serializer.Read(IS, out gender);
					Calls.Add("RandomName(" + gender + ")");
					break;
				}
			case AccountClientCellMethod.METHOD_1_CreateRole:
				{
					CreateRoleProperty role;
					CreateRolePropertySerializer.Read(IS, out role);
					Calls.Add("CreateRole(" + role.Name + ", " + role.Occupation + ", " + role.Other + ")");
					break;
				}
			default:
				Calls.Add("#" + funcIdx);
				break;
			}
		}
	}

	[Fact]
	public void AccountCallsFromTheGamesInvokerAreDecodedIntoTheirMethodsOnTheServer()
	{
		// The real Instance is saved and put back in finally, since other engine tests read it.
		GameApplication saved = GameApplication.Instance;
		GameApplication.Instance = new GameApplication();
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		ViTcpClient server = null;
		try
		{
			// The game's own Net connects to the listener, and the server end is wrapped after
			// accept.
			GameApplication.Instance.Net.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			server = new ViTcpClient(listener.AcceptTcpClient());
			Account account = new Account();
			account.Enable(1001);
			// Both calls go out before the server knows the account; their returns, 0 and 1, equal
			// the METHOD_0 and METHOD_1 indexes the execer switches on.
			Assert.Equal(0, AccountClientCellInvoker.RandomName(account, 2));
			Assert.Equal(1, AccountClientCellInvoker.CreateRole(account, new CreateRoleProperty { Name = "苏岩", Occupation = 3, Other = -1 }));

			// The server knows the account entity; its calls reach this execer by entity ID.
			ViRPCExecerManager serverSide = new ViRPCExecerManager(false);
			// Type 211 is matched to an execer for account 1001, the entity the queued calls are
			// addressed to.
			ViEntityType.Register(211, () => new AccountServerExecer());
			ViOStream enter = new ViOStream();
			enter.Append((ushort)211);
			enter.Append(account.ID);
			serverSide.OnMessage((ushort)ViRPCMessage.ENTITY_ENTER, new ViIStream(enter.Cache, 0, enter.Length));
			AccountServerExecer execer = (AccountServerExecer)serverSide.GetExecer(1001);

			for (int i = 0; i < 200 && execer.Calls.Count < 2; ++i)
			{
				server.Update();
				ushort flag;
				ViIStream IS;
				// One Update may bring both packets, so every complete packet is drained before
				// the next pause.
				while (server.GetIStream(out flag, out IS))
					serverSide.OnMessage(flag, IS);
				Thread.Sleep(10);
			}
			Assert.Equal(new[] { "RandomName(2)", "CreateRole(苏岩, 3, -1)" }, execer.Calls);
		}
		finally
		{
			// The connection closed here is the test's own, closed before the saved Instance is
			// restored.
			GameApplication.Instance.Net.Close();
			if (server != null) server.Close();
			listener.Stop();
			GameApplication.Instance = saved;
		}
	}
}
