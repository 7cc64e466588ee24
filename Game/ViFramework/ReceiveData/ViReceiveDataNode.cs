/// <summary>
/// One synced field or a record of fields. A record starts its children in order, and when it is
/// an array or dictionary element (StartByArray) its children register into the record itself, so
/// an update can address them by slot.
/// </summary>
public abstract class ViReceiveDataNode : ViReceiveProperty
{
	public ViReceiveDataNode Parent;
	public ushort PropertyIndex;
	protected ushort _channelMask;

	public ushort ChannelMask { get { return _channelMask; } }

	protected ViReceiveDataNode() { }
	//字段号：实体属性表按它把更新交给该字段
	protected ViReceiveDataNode(ushort index) { PropertyIndex = index; }

	//绑定的数据(如名字字段的名字类型)，由使用者设置
	public object DataBinding;

	/// <summary>
	/// The field's own update read from the stream (the value, or a record's slot and value, or a
	/// container's operation), as a property table hands it on by field number.
	/// </summary>
	public bool Receive(ViIStream IS, ViEntity entity) { return OnUpdate(0, IS, entity); }
	//param: the field's bound argument (0 for most fields); the stream format does not depend on it
	public bool Receive(ViIStream IS, ViEntity entity, int param) { return OnUpdate(0, IS, entity); }

	/// <summary>
	/// Fired with this node and the old value (null for a record or container) when it changes.
	/// </summary>
	public ViEventList<ViReceiveDataNode, object> CallbackList = new ViEventList<ViReceiveDataNode, object>();

	protected bool _Has(ushort channelMask) { return (_channelMask & channelMask) != 0; }
	protected bool _Has(byte channel) { return (_channelMask & (1 << channel)) != 0; }

	public virtual void Start(byte channel, ViIStream IS, ViEntity entity) { }
	public virtual void Start(ushort channelMask, ViIStream IS, ViEntity entity) { }
	public virtual void End(ViEntity entity) { }

	/// <summary>
	/// A record's update names the child slot first, then the child reads its part. A record that is
	/// one of the entity's fields (DominateCommonProperty ...) slots its children in itself, as an
	/// element of a container does (StartByArray), before its first update.
	/// </summary>
	public virtual bool OnUpdate(byte channel, ViIStream IS, ViEntity entity)
	{
		if (PropertyCount == 0)
			StartByArray();
		ushort idx;
		IS.Read(out idx);
		return OnUpdate(idx, channel, IS, entity);
	}

	public virtual void RegisterTo(ushort channelMask, ViReceiveProperty property)
	{
		_channelMask = channelMask;
		if (property != null)
			property.AddProperty(this);
	}

	public virtual void StartByArray()
	{
		RegisterTo(ViReceiveDataNode.MAX_CHANNEL_MASK, this);
	}

	public const ushort MAX_CHANNEL_MASK = ushort.MaxValue;

	/// <summary>
	/// Tells this node's listeners and then each enclosing record's that the value changed.
	/// </summary>
	protected void _OnUpdated(object oldValue)
	{
		for (ViReceiveDataNode node = this; node != null; node = node.Parent)
			node.OnUpdateInvoke(node == this ? oldValue : null);
	}

	protected virtual void OnUpdateInvoke(object oldValue)
	{
		CallbackList.Invoke((uint)ViReceiveDataNodeEventID.UPDATE, this, oldValue);
	}
}
