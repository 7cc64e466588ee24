using System.Collections.Generic;

/// <summary>
/// What the entity manager drives: an entity is enabled with its ID, started when added and ended
/// in three steps when removed.
/// </summary>
public interface ViEntity
{
	ulong ID { get; }
	void PreStart();
	void Start();
	void Tick(float fDeltaTime);
	void PreEnd();
	void End();
	void AftEnd();
}

/// <summary>
/// An entity with one receive-property table: StartProperty fills it from the create stream,
/// OnPropertyUpdate hands each update to it.
/// </summary>
public class ViSimpleEntity<TProperty> : ViRPCEntity where TProperty : ViReceiveProperty, new()
{
	ulong _ID;
	TProperty _property;

	public ulong ID { get { return _ID; } }
	public TProperty Property { get { return _property; } }
	public virtual ViRPCInvoker RPC { get { return null; } }

	public void Enable(ulong ID) { _ID = ID; }

	public virtual void StartProperty(ushort channelMask, ViIStream IS)
	{
		_property = new TProperty();
		_property.StartProperty(channelMask, IS, this);
	}
	public void OnPropertyUpdateStart(byte channel) { }
	public void OnPropertyUpdate(byte channel, ViIStream IS) { _property.OnPropertyUpdate(channel, IS, this); }
	public void OnPropertyUpdateEnd(byte channel) { }
	public void EndProperty()
	{
		if (_property == null)
			return;
		_property.EndProperty(this);
		_property = null;
	}

	public void PreStart() { }
	public void Start() { }
	public void Tick(float fDeltaTime) { }
	public void PreEnd() { }
	public void End() { }
	public void AftEnd() { }
}

/// <summary>
/// The live entities by ID. Adding starts an entity; removing ends it.
/// </summary>
public class ViEntityManager
{
	Dictionary<ulong, ViEntity> _entities = new Dictionary<ulong, ViEntity>();

	public int Count { get { return _entities.Count; } }
	public Dictionary<ulong, ViEntity> Entitys { get { return _entities; } }

	public void AddEntity(ulong ID, ViEntity entity)
	{
		_entities[ID] = entity;
		entity.PreStart();
		entity.Start();
	}

	public void DelEntity(ViEntity entity)
	{
		if (!_entities.Remove(entity.ID))
			return;
		entity.PreEnd();
		entity.End();
		entity.AftEnd();
	}

	public ViEntity GetEntity(ulong ID)
	{
		ViEntity entity;
		_entities.TryGetValue(ID, out entity);
		return entity;
	}

	public void Tick(float fDeltaTime)
	{
		foreach (ViEntity entity in new List<ViEntity>(_entities.Values))
			entity.Tick(fDeltaTime);
	}

	public void Clear()
	{
		foreach (ViEntity entity in new List<ViEntity>(_entities.Values))
			DelEntity(entity);
	}
}

/// <summary>
/// Entity type number to the execer that builds such an entity when the server creates one.
/// </summary>
public static class ViEntityType
{
	public delegate ViRPCExecer CreateExecer();

	static Dictionary<ushort, CreateExecer> _creators = new Dictionary<ushort, CreateExecer>();

	public static void Register(ushort type, CreateExecer creator) { _creators[type] = creator; }

	public static ViRPCExecer Create(ushort type)
	{
		CreateExecer creator;
		return _creators.TryGetValue(type, out creator) ? creator() : null;
	}
}
