/// <summary>
/// The kinds of packet on a game connection, carried in the packet header's flag. A client sends
/// ENTITY_MESSAGE packets (function index, entity ID, arguments); the server sends the rest.
/// </summary>
public enum ViRPCMessage : ushort
{
	ENTITY_MESSAGE = 1,		// ushort funcIdx, ulong entityID, arguments (client to server)
	LOGIN_RESULT,			// byte result
	GAME_START,				// long time1970, long timeAccumulate
	GAME_TIME,				// long timeAccumulate
	SELF_CREATE,			// ushort entityType, ulong ID, self property stream
	ENTITY_ENTER,			// ushort entityType, ulong ID, other property stream
	ENTITY_LEAVE,			// ulong ID
	PROPERTY_UPDATE,		// ulong ID, byte channel, update
	ENTITY_EXEC,			// ulong ID, ushort funcIdx, arguments (server to client)
	SYSTEM_MESSAGE,			// ushort funcID, arguments
	SELF_MESSAGE,			// ushort msgID, ulong types, arguments
	EXEC_ACK,				// ulong entityID, ushort funcID
	EXEC_BUSY,				// ulong entityID, ushort funcID
	RPC_CALLBACK,			// ulong entityID, uint callback ID, value (client to server)
}
