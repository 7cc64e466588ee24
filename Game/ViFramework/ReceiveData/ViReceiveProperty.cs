using System.Collections.Generic;

/// <summary>
/// A table of synced fields. Each field registers itself with a channel mask (bit n = channel n,
/// as in ProjectAChannel) and gets the next slot. StartProperty reads every field whose mask meets
/// the start mask, in registration order; an update names the slot by a ushort index, then the
/// field reads its new value.
/// </summary>
public class ViReceiveProperty
{
	List<ViReceiveDataNode> _propertyList = new List<ViReceiveDataNode>();
	List<ViReceiveDataNode> _idxPropertyList = new List<ViReceiveDataNode>();

	public void ReservePropertySize(int size) { _propertyList.Capacity = System.Math.Max(_propertyList.Capacity, size); }
	public void ReserveIdxPropertySize(int size) { _idxPropertyList.Capacity = System.Math.Max(_idxPropertyList.Capacity, size); }

	public int PropertyCount { get { return _propertyList.Count; } }

	public void AddProperty(ViReceiveDataNode node)
	{
		node.PropertyIndex = (ushort)_propertyList.Count;
		_propertyList.Add(node);
	}

	public virtual void StartProperty(ushort channelMask, ViIStream IS, ViEntity entity) { }
	public virtual void EndProperty(ViEntity entity) { }
	public virtual void OnPropertyUpdate(byte channel, ViIStream IS, ViEntity entity)
	{
		ushort idx;
		IS.Read(out idx);
		OnUpdate(idx, channel, IS, entity);
	}

	/// <summary>
	/// Hands the update to the field in slot idx. An unknown slot leaves the stream unread and
	/// answers false.
	/// </summary>
	public bool OnUpdate(ushort idx, byte channel, ViIStream IS, ViEntity entity)
	{
		if (idx >= _propertyList.Count)
			return false;
		return _propertyList[idx].OnUpdate(channel, IS, entity);
	}

	public virtual void Clear() { }
}
