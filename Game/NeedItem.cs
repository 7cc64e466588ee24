/// <summary>
/// Holds one item requirement (an id, a required count and a level), loads the item's data on first
/// use and checks whether the local player holds enough.
/// </summary>
public class NeedItem
{
	private int _id;

	private int _num;

	private int _level;

	private ItemStruct _item;

	public int Id
	{
		get
		{
			return this._id;
		}
	}

	public int Num
	{
		get
		{
			return this._num;
		}
	}

	public int Level
	{
		get
		{
			return this._level;
		}
	}

	public ItemStruct Item
	{
		get
		{
			// Loaded once by id and cached; a null result is looked up again on the next access.
			if (this._item == null)
			{
				this._item = ViSealedDB<ItemStruct>.Data(this._id);
			}
			return this._item;
		}
	}

	public bool MaterialIsFull
	{
		get
		{
			// True when the local player holds at least the required count, so 5 held against 3
			// needed gives true.
			return Player.LocalPlayer.GetItemCount(this._id) >= this._num;
		}
	}

	/// <summary>
	/// The level comes before the count, so callers must pass them in that order.
	/// </summary>
	public NeedItem(int itemId, int needLevel, int needNum)
	{
		this._id = itemId;
		this._num = needNum;
		this._level = needLevel;
	}
}
