/// <summary>
/// Keeps one static list of entities ticked each frame: AttachUpdate adds a node once, Update ticks
/// each entity, End empties the list.
/// </summary>
public static class EntityUpdateList
{
	public static void Start()
	{
	}


	public static void End()
	{
		_UpdateEntities.ClearAndClearContent();
	}


	public static void Update(float deltaTime)
	{
		_UpdateEntities.BeginIterator();

		while (!_UpdateEntities.IsEnd())
		{
			ViEntity	tmpEntity	= _UpdateEntities.CurrentNode.Data;

			// The iterator moves on before Tick, so Tick does not run while the loop still points
			// at this node.
			_UpdateEntities.Next();

			tmpEntity.Tick(deltaTime);
		}
	}


	public static void AttachUpdate(ViRefNode2<ViEntity> node)
	{
		if (!node.IsAttach())
			_UpdateEntities.Push(node);
	}


	private static ViRefList2<ViEntity>	_UpdateEntities	= new ViRefList2<ViEntity>();
}
