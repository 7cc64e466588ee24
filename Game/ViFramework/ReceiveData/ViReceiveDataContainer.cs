using System.Collections.Generic;

/// <summary>
/// An element of a synced array: its record, which registers its fields into itself
/// (StartByArray) so an update can address them by slot.
/// </summary>
public class ViReceiveDataArrayNode<TReceive> where TReceive : ViReceiveDataNode, new()
{
	public TReceive Property = new TReceive();
}

/// <summary>
/// An element of a synced dictionary: its key and its record.
/// </summary>
public class ViReceiveDataDictionaryNode<TKeyStream, TReceive> where TReceive : ViReceiveDataNode, new()
{
	public TKeyStream Key;
	public TReceive Property = new TReceive();
}

/// <summary>
/// Helpers the containers share: reading a key and building a started element record.
/// </summary>
public static class ViReceiveDataContainer
{
	public static TKeyStream ReadKey<TKeyStream>(ViIStream IS) where TKeyStream : ViStreamDataInterface, new()
	{
		TKeyStream key = new TKeyStream();
		key.Read(IS);
		return key;
	}

	public static TReceive NewElement<TReceive>(ViReceiveDataNode parent, ViIStream IS, ViEntity entity) where TReceive : ViReceiveDataNode, new()
	{
		TReceive property = new TReceive();
		property.StartByArray();
		property.Start(ViReceiveDataNode.MAX_CHANNEL_MASK, IS, entity);
		property.Parent = parent;
		return property;
	}
}

/// <summary>
/// A synced list of records. Start reads an int count and the records; an update reads a byte
/// ViDataArrayOperator, then ADD_BACK/ADD_FRONT: a record; INSERT: int index, a record;
/// MOD: int index, the record's own update (slot, value); DEL: int index; CLEAR: nothing.
/// </summary>
public class ViReceiveDataArray<TReceive, TProto> : ViReceiveDataNode where TReceive : ViReceiveDataNode, new()
{
	List<ViReceiveDataArrayNode<TReceive>> _array = new List<ViReceiveDataArrayNode<TReceive>>();

	public ViReceiveDataArray() { }
	public ViReceiveDataArray(ushort index) : base(index) { }

	public List<ViReceiveDataArrayNode<TReceive>> Array { get { return _array; } }

	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		if (_Has(channel))
			_Start(IS, entity);
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		if (_Has(channelMask))
			_Start(IS, entity);
	}

	void _Start(ViIStream IS, ViEntity entity)
	{
		int count;
		IS.Read(out count);
		for (int i = 0; i < count && IS.RemainLength > 0; ++i)
			_array.Add(_NewNode(IS, entity));
	}

	ViReceiveDataArrayNode<TReceive> _NewNode(ViIStream IS, ViEntity entity)
	{
		ViReceiveDataArrayNode<TReceive> node = new ViReceiveDataArrayNode<TReceive>();
		node.Property = ViReceiveDataContainer.NewElement<TReceive>(this, IS, entity);
		return node;
	}

	/// <summary>
	/// An index outside the list leaves the rest of the update unread and answers false.
	/// </summary>
	public override bool OnUpdate(byte channel, ViIStream IS, ViEntity entity)
	{
		byte op;
		IS.Read(out op);
		int idx = 0;
		if ((ViDataArrayOperator)op == ViDataArrayOperator.INSERT || (ViDataArrayOperator)op == ViDataArrayOperator.MOD || (ViDataArrayOperator)op == ViDataArrayOperator.DEL)
		{
			IS.Read(out idx);
			if (idx < 0 || idx > _array.Count || (idx == _array.Count && (ViDataArrayOperator)op != ViDataArrayOperator.INSERT))
				return false;
		}
		switch ((ViDataArrayOperator)op)
		{
		case ViDataArrayOperator.ADD_BACK:
			_array.Add(_NewNode(IS, entity));
			break;
		case ViDataArrayOperator.ADD_FRONT:
			_array.Insert(0, _NewNode(IS, entity));
			break;
		case ViDataArrayOperator.INSERT:
			_array.Insert(idx, _NewNode(IS, entity));
			break;
		case ViDataArrayOperator.MOD:
			// The record's field tells this list's listeners through its parents.
			return _array[idx].Property.OnUpdate(channel, IS, entity);
		case ViDataArrayOperator.DEL:
			_array[idx].Property.End(entity);
			_array.RemoveAt(idx);
			break;
		case ViDataArrayOperator.CLEAR:
			_Clear(entity);
			break;
		default:
			return false;
		}
		_OnUpdated(null);
		return true;
	}

	void _Clear(ViEntity entity)
	{
		foreach (ViReceiveDataArrayNode<TReceive> node in _array)
			node.Property.End(entity);
		_array.Clear();
	}

	public override void End(ViEntity entity) { _Clear(entity); }

	public override void Clear()
	{
		_array.Clear();
		base.Clear();
	}
}

/// <summary>
/// A synced dictionary of records by a stream key (ViStreamInt32 ...). Start reads an int count
/// and the key-record pairs; an update reads a byte ViDataArrayOperator, then ADD_BACK: key, a
/// record (a present key is replaced); MOD: key, the record's own update (slot, value); DEL: key;
/// CLEAR: nothing.
/// </summary>
public class ViReceiveDataDictionary<TKeyStream, TKey, TReceive, TProto> : ViReceiveDataNode
	where TKeyStream : ViStreamDataInterface, new()
	where TReceive : ViReceiveDataNode, new()
{
	Dictionary<TKeyStream, ViReceiveDataDictionaryNode<TKeyStream, TReceive>> _array = new Dictionary<TKeyStream, ViReceiveDataDictionaryNode<TKeyStream, TReceive>>();

	public ViReceiveDataDictionary() { }
	public ViReceiveDataDictionary(ushort index) : base(index) { }

	public Dictionary<TKeyStream, ViReceiveDataDictionaryNode<TKeyStream, TReceive>> Array { get { return _array; } }
	public int Count() { return _array.Count; }

	public ViEventAsynList<TKeyStream, TReceive> UpdateArrayCallbackList = new ViEventAsynList<TKeyStream, TReceive>();

	public bool Contain(TKeyStream key) { return _array.ContainsKey(key); }

	public bool TryGetValue(TKeyStream key, out TReceive value)
	{
		ViReceiveDataDictionaryNode<TKeyStream, TReceive> node;
		value = _array.TryGetValue(key, out node) ? node.Property : null;
		return node != null;
	}

	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		if (_Has(channel))
			_Start(IS, entity);
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		if (_Has(channelMask))
			_Start(IS, entity);
	}

	void _Start(ViIStream IS, ViEntity entity)
	{
		int count;
		IS.Read(out count);
		for (int i = 0; i < count && IS.RemainLength > 0; ++i)
			_Add(ViReceiveDataContainer.ReadKey<TKeyStream>(IS), IS, entity);
	}

	TReceive _Add(TKeyStream key, ViIStream IS, ViEntity entity)
	{
		ViReceiveDataDictionaryNode<TKeyStream, TReceive> node = new ViReceiveDataDictionaryNode<TKeyStream, TReceive>();
		node.Key = key;
		node.Property = ViReceiveDataContainer.NewElement<TReceive>(this, IS, entity);
		_array[key] = node;
		return node.Property;
	}

	/// <summary>
	/// MOD or DEL of a key not present leaves the rest of the update unread and answers false.
	/// </summary>
	public override bool OnUpdate(byte channel, ViIStream IS, ViEntity entity)
	{
		byte op;
		IS.Read(out op);
		TKeyStream key = default(TKeyStream);
		TReceive property = null;
		if ((ViDataArrayOperator)op != ViDataArrayOperator.CLEAR)
		{
			key = ViReceiveDataContainer.ReadKey<TKeyStream>(IS);
			if ((ViDataArrayOperator)op != ViDataArrayOperator.ADD_BACK && !TryGetValue(key, out property))
				return false;
		}
		switch ((ViDataArrayOperator)op)
		{
		case ViDataArrayOperator.ADD_BACK:
			if (TryGetValue(key, out property))
				property.End(entity);
			property = _Add(key, IS, entity);
			break;
		case ViDataArrayOperator.MOD:
			// The record's field tells this dictionary's listeners through its parents.
			if (!property.OnUpdate(channel, IS, entity))
				return false;
			UpdateArrayCallbackList.Invoke(op, key, property);
			return true;
		case ViDataArrayOperator.DEL:
			_array.Remove(key);
			property.End(entity);
			break;
		case ViDataArrayOperator.CLEAR:
			_Clear(entity);
			break;
		default:
			return false;
		}
		_OnUpdated(null);
		UpdateArrayCallbackList.Invoke(op, key, property);
		return true;
	}

	void _Clear(ViEntity entity)
	{
		foreach (ViReceiveDataDictionaryNode<TKeyStream, TReceive> node in _array.Values)
			node.Property.End(entity);
		_array.Clear();
	}

	public override void End(ViEntity entity) { _Clear(entity); }

	public override void Clear()
	{
		_array.Clear();
		base.Clear();
	}
}

/// <summary>
/// A synced set of stream keys. Start reads an int count and the keys; an update reads a byte
/// ViDataArrayOperator, then ADD_BACK: key; DEL: key; CLEAR: nothing.
/// </summary>
public class ViReceiveDataSet<TKeyStream, TKey> : ViReceiveDataNode where TKeyStream : ViStreamDataInterface, new()
{
	Dictionary<TKeyStream, TKeyStream> _array = new Dictionary<TKeyStream, TKeyStream>();

	public ViReceiveDataSet() { }
	public ViReceiveDataSet(ushort index) : base(index) { }

	public Dictionary<TKeyStream, TKeyStream> Array { get { return _array; } }

	public bool Contain(TKeyStream key) { return _array.ContainsKey(key); }

	public override void Start(byte channel, ViIStream IS, ViEntity entity)
	{
		if (_Has(channel))
			_Start(IS);
	}

	public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
	{
		if (_Has(channelMask))
			_Start(IS);
	}

	void _Start(ViIStream IS)
	{
		int count;
		IS.Read(out count);
		for (int i = 0; i < count && IS.RemainLength > 0; ++i)
		{
			TKeyStream key = ViReceiveDataContainer.ReadKey<TKeyStream>(IS);
			_array[key] = key;
		}
	}

	public override bool OnUpdate(byte channel, ViIStream IS, ViEntity entity)
	{
		byte op;
		IS.Read(out op);
		switch ((ViDataArrayOperator)op)
		{
		case ViDataArrayOperator.ADD_BACK:
			{
				TKeyStream key = ViReceiveDataContainer.ReadKey<TKeyStream>(IS);
				_array[key] = key;
				break;
			}
		case ViDataArrayOperator.DEL:
			_array.Remove(ViReceiveDataContainer.ReadKey<TKeyStream>(IS));
			break;
		case ViDataArrayOperator.CLEAR:
			_array.Clear();
			break;
		default:
			return false;
		}
		_OnUpdated(null);
		return true;
	}

	public override void Clear()
	{
		_array.Clear();
		base.Clear();
	}
}
