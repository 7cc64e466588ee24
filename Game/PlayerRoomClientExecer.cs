/// <summary>
/// Binds one Player to the RPC layer. Start creates the Player, enables it with the given ID, loads
/// its initial properties from the stream and registers it with the entity manager. Property
/// updates are forwarded to the Player, and End reverses Start and clears the reference.
/// </summary>
public class PlayerRoomClientExecer : ViRPCExecer {
	
protected Player		_entity;

public PlayerRoomClientExecer()
{
}

public static PlayerRoomClientExecer Create()
{
	return new PlayerRoomClientExecer();
}

public override ulong ID ()
{
	return _entity.ID;
}

public override ViRPCEntity Entity
{
	get { return _entity; }
}

public void SetEntity(Player entity)
{
	_entity = entity;
}
	
public override void Start (ulong ID, ViEntityManager entityManager, ushort channelMask, ViIStream IS)
{
	_entity = new Player();
	SetEntity(_entity);
	_entity.Enable(ID);
	_entity.StartProperty(channelMask, IS);	
	entityManager.AddEntity(ID, _entity);
}

public override void OnPropertyUpdateStart(byte channel)
{
	_entity.OnPropertyUpdateStart(channel);
}

public override void OnPropertyUpdate (byte channel, ViIStream IS)
{
	_entity.OnPropertyUpdate(channel, IS);
}

public override void OnPropertyUpdateEnd(byte channel)
{
	_entity.OnPropertyUpdateEnd(channel);
}

public override void End(ViEntityManager entityManager)
{
	_entity.EndProperty();
	entityManager.DelEntity(_entity);
	_entity = null;
}

public override void OnMessage (ushort funcIdx, ViIStream IS)
{
	// Incoming messages go to ViLua together with the function index and the remaining stream.
	ViLua.LuaRoomClientOnMessage(_entity, funcIdx, IS);
}
}
