/// <summary>
/// Binds one Player entity to the RPC execution layer. Start creates the Player, enables it with
/// the given ID, loads its initial properties from the stream and adds it to the entity manager.
/// Property update calls pass straight through by channel. End finishes the properties, removes the
/// Player from the manager and clears the field. Incoming messages go to the Lua handler with their
/// function index. ID reads the held Player, so calling it before Start or after End throws.
/// </summary>
public class PlayerCellClientExecer : ViRPCExecer
{
    protected Player _entity = null;
    public PlayerCellClientExecer()
    {
    }
    public static PlayerCellClientExecer Create()
    {
        return new PlayerCellClientExecer();
    }
    public override ulong ID() { return _entity.ID; }
    public override ViRPCEntity Entity { get { return _entity; } }
    public void SetEntity( Player entity )
    {
        _entity = entity;
    }
    public override void Start(ulong ID, ViEntityManager entityManager, ushort channelMask, ViIStream IS)
    {
        _entity = new Player();
        SetEntity(_entity);
        _entity.Enable(ID);
        _entity.StartProperty(channelMask, IS);
        entityManager.AddEntity(ID, _entity);
    }
    public override void OnPropertyUpdateStart( byte channel )
    {
        _entity.OnPropertyUpdateStart(channel);
    }
    public override void OnPropertyUpdate( byte channel, ViIStream IS )
    {
        _entity.OnPropertyUpdate( channel, IS );
    }
    public override void OnPropertyUpdateEnd( byte channel )
    {
        _entity.OnPropertyUpdateEnd(channel);
    }
    public override void End(ViEntityManager entityManager)
    {
        _entity.EndProperty();
        entityManager.DelEntity(_entity);
        _entity = null;
    }
	public override void OnMessage(ushort funcIdx, ViIStream IS)
	{
		ViLua.LuaCellClientOnMessage( _entity, funcIdx, IS);
	}
}
