/// <summary>
/// A synced fixed-size list: Count elements, read one after another with no count on the wire.
/// Each element registers its own fields, so an update addresses an element's field by slot.
/// </summary>
public abstract class ViReceiveDataFixedList<TReceive> : ViReceiveDataNode where TReceive : ViReceiveDataNode, new()
{
	protected TReceive[] _elements;

	protected ViReceiveDataFixedList(int count)
	{
		_elements = new TReceive[count];
		for (int i = 0; i < count; ++i)
			_elements[i] = new TReceive();
	}

	public TReceive this[int index] { get { return _elements[index]; } }

	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		foreach (TReceive element in _elements)
		{
			element.Start(channel, IS, entity);
			element.Parent = this;
		}
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		foreach (TReceive element in _elements)
		{
			element.Start(channelMask, IS, entity);
			element.Parent = this;
		}
	}

	public override void End(ViEntity entity)
	{
		foreach (TReceive element in _elements)
			element.End(entity);
	}

	public override void Clear()
	{
		foreach (TReceive element in _elements)
			element.Clear();
		base.Clear();
	}

	public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		foreach (TReceive element in _elements)
			element.RegisterTo(channelMask, property);
	}
}
