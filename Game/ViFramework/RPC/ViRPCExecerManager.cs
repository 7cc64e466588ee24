/*
 * Update pumps the connection and hands each packet to OnMessage, which reads a header depending
 * on the message kind and either calls a hook or forwards the rest of the stream to an execer.
 * Execers are kept in _execers by entity ID and all share _entityManager. Start must run before
 * Update, since _net is used directly. Clear ends every execer.
 */
using System.Collections.Generic;

/// <summary>
/// Reads the packets of one connection and acts on them: login result and game time go to the
/// hooks, entity creation builds an execer by entity type (ViEntityType) and starts it with the
/// self or other property mask, updates and calls go to the entity's execer.
/// The packet layouts are listed in ViRPCMessage; a server writes them with ViTcpClient.
/// </summary>
public class ViRPCExecerManager
{
	public delegate void OnSystemMessage(ushort funcID, ViIStream IS);
	public delegate void DeleLoginResult(byte result);
	public delegate void OnSelfCreated(ViRPCExecer execer);
	public delegate void OnSelfMessage(ushort msgID, ulong types, ViIStream IS);
	public delegate void OnExecBussyMessage(ulong entityID, ushort funcID);
	public delegate void OnEntityEnter(ViRPCExecer execer);
	public delegate void OnEntityLeave(ViRPCExecer execer);
	public delegate void DeleGameStart(long time1970, long timeAccumulate);
	public delegate void DeleGameTime(long timeAccumulate);
	public delegate void OnExecACK(ulong entityID, ushort funcID);

	public OnSystemMessage SystemMessageExecer;
	public DeleLoginResult OnLoginResult;
	public OnSelfCreated OnSelfCreatedExecer;
	public OnSelfMessage OnSelfMessageExecer;
	public OnExecBussyMessage OnExecBussyExecer;
	public OnEntityEnter OnEntityEnterExecer;
	public OnEntityLeave OnEntityLeaveExecer;
	public DeleGameStart OnGameStartExecer;
	public DeleGameTime OnGameTimeExecer;
	public OnExecACK OnExecACKExecer;

	public ushort SELF_PROPERTY_MASK;
	public ushort OTHER_PROPERTY_MASK;

	ViNet _net;
	ViEntityManager _entityManager = new ViEntityManager();
	Dictionary<ulong, ViRPCExecer> _execers = new Dictionary<ulong, ViRPCExecer>();

	public ViRPCExecerManager(bool isClient) { }

	public ViEntityManager EntityManager { get { return _entityManager; } }

	public void Start(ViNet net) { _net = net; }

	public ViRPCExecer GetExecer(ulong ID)
	{
		ViRPCExecer execer;
		// On a miss TryGetValue leaves execer null, so unknown IDs return null.
		_execers.TryGetValue(ID, out execer);
		return execer;
	}

	/// <summary>
	/// Takes every whole packet the connection has received.
	/// </summary>
	public void Update()
	{
		_net.Update();
		ushort flag;
		ViIStream IS;
		// The loop drains every queued packet in one Update.
		while (_net.GetIStream(out flag, out IS))
			OnMessage(flag, IS);
	}

	public void OnMessage(ushort flag, ViIStream IS)
	{
		ulong ID;
		ushort funcID;
		// Flags with no matching case are ignored, and their payload is left unread.
		switch ((ViRPCMessage)flag)
		{
		case ViRPCMessage.LOGIN_RESULT:
			{
				byte result;
				IS.Read(out result);
				if (OnLoginResult != null) OnLoginResult(result);
				break;
			}
		case ViRPCMessage.GAME_START:
			{
				long time1970, timeAccumulate;
				IS.Read(out time1970);
				IS.Read(out timeAccumulate);
				if (OnGameStartExecer != null) OnGameStartExecer(time1970, timeAccumulate);
				break;
			}
		case ViRPCMessage.GAME_TIME:
			{
				long timeAccumulate;
				IS.Read(out timeAccumulate);
				if (OnGameTimeExecer != null) OnGameTimeExecer(timeAccumulate);
				break;
			}
		case ViRPCMessage.SELF_CREATE:
		case ViRPCMessage.ENTITY_ENTER:
			{
				// Both messages share one layout: type, ID, then the initial properties that
				// execer.Start reads from the same stream.
				bool self = (ViRPCMessage)flag == ViRPCMessage.SELF_CREATE;
				ushort type;
				IS.Read(out type);
				IS.Read(out ID);
				ViRPCExecer execer = ViEntityType.Create(type);
				// An unknown type or an ID that is already registered drops the packet, and the
				// existing execer is kept.
				if (execer == null || _execers.ContainsKey(ID))
					break;
				// The mask picks which property groups Start reads for this entity.
				execer.Start(ID, _entityManager, self ? SELF_PROPERTY_MASK : OTHER_PROPERTY_MASK, IS);
				_execers[ID] = execer;
				if (self && OnSelfCreatedExecer != null) OnSelfCreatedExecer(execer);
				if (!self && OnEntityEnterExecer != null) OnEntityEnterExecer(execer);
				break;
			}
		case ViRPCMessage.ENTITY_LEAVE:
			{
				IS.Read(out ID);
				ViRPCExecer execer = GetExecer(ID);
				if (execer == null)
					break;
				// The leave hook runs before removal and End, so it still sees a live execer.
				if (OnEntityLeaveExecer != null) OnEntityLeaveExecer(execer);
				_execers.Remove(ID);
				execer.End(_entityManager);
				break;
			}
		case ViRPCMessage.PROPERTY_UPDATE:
			{
				byte channel;
				IS.Read(out ID);
				IS.Read(out channel);
				ViRPCExecer execer = GetExecer(ID);
				if (execer == null)
					break;
				// Updates are always bracketed by start and end calls on the same channel.
				execer.OnPropertyUpdateStart(channel);
				execer.OnPropertyUpdate(channel, IS);
				execer.OnPropertyUpdateEnd(channel);
				break;
			}
		case ViRPCMessage.ENTITY_EXEC:
		case ViRPCMessage.ENTITY_MESSAGE:
			{
				// The two kinds order ID and funcID oppositely, so the reads must match whoever
				// wrote the packet.
				if ((ViRPCMessage)flag == ViRPCMessage.ENTITY_EXEC)
				{
					IS.Read(out ID);
					IS.Read(out funcID);
				}
				else
				{
					IS.Read(out funcID);
					IS.Read(out ID);
				}
				ViRPCExecer execer = GetExecer(ID);
				// Calls for unknown IDs are dropped silently.
				if (execer != null)
					execer.OnMessage(funcID, IS);
				break;
			}
		case ViRPCMessage.SYSTEM_MESSAGE:
			{
				IS.Read(out funcID);
				if (SystemMessageExecer != null) SystemMessageExecer(funcID, IS);
				break;
			}
		case ViRPCMessage.SELF_MESSAGE:
			{
				ulong types;
				IS.Read(out funcID);
				IS.Read(out types);
				if (OnSelfMessageExecer != null) OnSelfMessageExecer(funcID, types, IS);
				break;
			}
		case ViRPCMessage.EXEC_ACK:
		case ViRPCMessage.EXEC_BUSY:
			{
				IS.Read(out ID);
				IS.Read(out funcID);
				// Both messages share the ID and funcID layout and differ only in which hook they
				// reach.
				if ((ViRPCMessage)flag == ViRPCMessage.EXEC_ACK)
				{
					if (OnExecACKExecer != null) OnExecACKExecer(ID, funcID);
				}
				else if (OnExecBussyExecer != null) OnExecBussyExecer(ID, funcID);
				break;
			}
		}
	}

	public void Clear()
	{
		// The loop runs over a copy of the values, so the dictionary is not enumerated while End
		// runs.
		foreach (ViRPCExecer execer in new List<ViRPCExecer>(_execers.Values))
			execer.End(_entityManager);
		_execers.Clear();
	}
}
