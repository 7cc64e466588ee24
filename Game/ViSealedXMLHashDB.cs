/*
 * Provides a static, lazily loaded table of XML rows keyed by a positive integer ID, with one
 * table per pair of row and collection types. BootDB stores the asset name and loader. The first
 * access runs LoadDatas, which fetches the blob, reparses it through XmlDocument and hands the
 * markup to LoadContent. LoadContent deserializes the collection and builds _IdIndex, which maps
 * each ID to its list position. Lookups go through that index and fall back to a shared default
 * row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using HayUtil;

/// <summary>
/// Key is left to subclasses, while ID is read-only here and returns the field written through the
/// protected _key setter.
/// </summary>
public abstract class ViSealedXMLDataKey
{
	private int _id;

	[XmlIgnore]
	public abstract int Key { get; set; }

	protected int _key
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	public int ID
	{
		get
		{
			return _id;
		}
	}
}

/// <summary>
/// Subclasses supply Datas, and the protected _Datas gives them a backing list that stays null
/// until it is assigned.
/// </summary>
public abstract class ViSealedXMLDataCollectBase<T> where T : ViSealedXMLDataKey, new()
{
	private List<T> _datas;

	[XmlIgnore]
	public abstract List<T> Datas { get; set; }

	protected List<T> _Datas
	{
		get
		{
			return _datas;
		}
		set
		{
			_datas = value;
		}
	}
}

public static class ViSealedXMLHashDB<DataT, DataCollectT> where DataT : ViSealedXMLDataKey, new() where DataCollectT : ViSealedXMLDataCollectBase<DataT>, new()
{
	/// <summary>
	/// Maps a row's ID to its position in _contents.Datas. It is null before the first load and
	/// after Clear or ResetDB; LoadContent leaves it non-null, and empty if nothing could be
	/// indexed.
	/// </summary>
	private static Dictionary<int, int> _IdIndex;

	public static Action<List<DataT>> OnDataLoadCompleted = null;

	private static DataCollectT _contents = (DataCollectT)null;

	/// <summary>
	/// One shared instance is returned for every failed lookup, so a caller's changes to it show up
	/// in all later misses.
	/// </summary>
	private static DataT _defaultData = Activator.CreateInstance<DataT>();

	private static ViIStream.LoadDataCB _DataLoadCB = null;

	private static string _DataAssetMainName = string.Empty;

	private static bool _DataIsLoaded = false;

	public static List<DataT> Datas
	{
		get
		{
			LoadDatas();
			if (_contents != null)
			{
				return _contents.Datas;
			}
			return null;
		}
	}

	public static List<DataT> ToArray()
	{
		LoadDatas();
		return Datas;
	}

	public static DataT Data(int ID)
	{
		LoadDatas();
		if (_contents == null)
		{
			Debug.LogError((object)("[VIB数据严重错误][数据集空][DataType: " + typeof(DataT).Name + " ]"));
			return _defaultData;
		}
		if (_contents.Datas == null)
		{
			Debug.LogError((object)("[VIB数据严重错误][数据集空][DataType: " + typeof(DataT).Name + " ]"));
			return _defaultData;
		}
		// IDs that were skipped during indexing are absent here: null rows, IDs of zero or less,
		// and later copies of a duplicate ID.
		if (_IdIndex.ContainsKey(ID))
		{
			int index = _IdIndex[ID];
			if (index >= 0)
			{
				if (index < _contents.Datas.Count)
				{
					return _contents.Datas[index];
				}
				Debug.LogWarning((object)("cannot find data:" + ID + " index:" + index + " itemCount:" + _contents.Datas.Count + " dbType:" + typeof(DataT).Name));
				return _defaultData;
			}
			Debug.LogWarning((object)("cannot find data:" + ID + " index:" + index + " itemCount:" + _contents.Datas.Count + " dbType:" + typeof(DataT).Name));
			return _defaultData;
		}
		Debug.LogWarning((object)("cannot find data:" + ID + " index:0 itemCount:" + _contents.Datas.Count + " dbType:" + typeof(DataT).Name));
		return _defaultData;
	}

	/// <summary>
	/// The cast wraps values above int.MaxValue to negatives, e.g. 4294967295 becomes -1. Such an
	/// ID is never indexed, because IDs of zero or less are rejected, so the default row comes
	/// back.
	/// </summary>
	public static DataT Data(uint ID)
	{
		LoadDatas();
		return Data((int)ID);
	}

	/// <summary>
	/// Performs the same lookup, with the same fallbacks, as Data(int).
	/// </summary>
	public static DataT GetData(int ID)
	{
		LoadDatas();
		if (_contents == null)
		{
			Debug.LogError((object)("[VIB数据严重错误][数据集空][DataType: " + typeof(DataT).Name + " ]"));
			return _defaultData;
		}
		if (_contents.Datas == null)
		{
			Debug.LogError((object)("[VIB数据严重错误][数据集空][DataType: " + typeof(DataT).Name + " ]"));
			return _defaultData;
		}
		if (_IdIndex.ContainsKey(ID))
		{
			int index = _IdIndex[ID];
			if (index >= 0)
			{
				if (index < _contents.Datas.Count)
				{
					return _contents.Datas[index];
				}
				Debug.LogWarning((object)("cannot find data:" + ID + " index:" + index + " itemCount:" + _contents.Datas.Count + " dbType:" + typeof(DataT).Name));
				return _defaultData;
			}
			Debug.LogWarning((object)("cannot find data:" + ID + " index:" + index + " itemCount:" + _contents.Datas.Count + " dbType:" + typeof(DataT).Name));
			return _defaultData;
		}
		Debug.LogWarning((object)("cannot find data:" + ID + " index:0 itemCount:" + _contents.Datas.Count + " dbType:" + typeof(DataT).Name));
		return _defaultData;
	}

	public static DataT GetData(uint ID)
	{
		LoadDatas();
		return GetData((int)ID);
	}

	/// <summary>
	/// Leaves _DataIsLoaded unchanged, so after a load followed by Clear alone, lookups log an
	/// empty data set and return the default row instead of reloading.
	/// </summary>
	public static void Clear()
	{
		_contents = (DataCollectT)null;
		if (_IdIndex != null)
		{
			if (_IdIndex.Count > 0)
			{
				_IdIndex.Clear();
			}
			_IdIndex = null;
		}
	}

	public static void LoadContent(string content)
	{
		// Clearing first means a failed deserialization leaves no rows from an earlier load.
		Clear();
		string text = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
		if (!content.TrimStart().StartsWith("<?xml", StringComparison.Ordinal))
		{
			content = text + content;
		}
		using (MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes(content)))
		{
			using (XmlReader reader = XmlReader.Create(input))
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(DataCollectT));
				try
				{
					_contents = xmlSerializer.Deserialize(reader) as DataCollectT;
				}
				catch (Exception ex)
				{
					Debug.LogError((object)("[XML解析出现异常][XML Info: " + typeof(DataT).FullName + " # " + typeof(DataCollectT).FullName + " ]"));
					Debug.LogException(ex);
				}
			}
		}
		if (_contents != null)
		{
			if (_contents.Datas != null)
			{
				if (_contents.Datas.Count <= 0)
				{
					Debug.LogError((object)("[VIB数据严重错误][数据集空][DataType: " + typeof(DataT).Name + " ]"));
				}
				else
				{
					// Rows are indexed in list order. For IDs 5, 7, 5 the map becomes {5→0, 7→1};
					// the second 5 stays in the list but cannot be reached by ID.
					_IdIndex = new Dictionary<int, int>(_contents.Datas.Count, new Int32Compare());
					for (int i = 0; i < _contents.Datas.Count; i++)
					{
						DataT val = _contents.Datas[i];
						if (val != null)
						{
							if (val.ID <= 0)
							{
								Debug.LogError((object)("[VIB数据严重错误][数据Key(ID)无效(ID要求大于0)][DataType: " + typeof(DataT).Name + " ]"));
							}
							else if (!_IdIndex.ContainsKey(val.ID))
							{
								// Foreign keys are initialised only for rows that get indexed.
								ViBinaryReader.InitForeignKey(val);
								_IdIndex.Add(val.ID, i);
							}
							else
							{
								Debug.LogError((object)("[VIB数据严重错误][数据Key(ID)重复][ID: " + val.ID + " ][DataType: " + typeof(DataT).Name + " ]"));
							}
						}
						else
						{
							Debug.LogError((object)("[VIB数据严重错误][数据NULL][DataType: " + typeof(DataT).Name + " ]"));
						}
					}
				}
			}
			else
			{
				Debug.LogError((object)("[VIB数据严重错误][数据集空][DataType: " + typeof(DataT).Name + " ]"));
			}
		}
		else
		{
			Debug.LogError((object)("[VIB数据严重错误][数据集空][DataType: " + typeof(DataT).Name + " ]"));
		}
		// Guarantees that lookups after any load, failed or not, find a non-null index.
		if (_IdIndex == null)
		{
			_IdIndex = new Dictionary<int, int>(1);
		}
		// Set before the callback so that the Datas getter it calls does not start another load; a
		// failed load also counts as loaded.
		_DataIsLoaded = true;
		if (OnDataLoadCompleted != null)
		{
			OnDataLoadCompleted(Datas);
		}
	}

	/// <summary>
	/// HasData and Verify behave the same: they load if needed, then test the index, so IDs skipped
	/// during indexing report false.
	/// </summary>
	public static bool HasData(int _key)
	{
		LoadDatas();
		if (_IdIndex == null)
		{
			return false;
		}
		return _IdIndex.ContainsKey(_key);
	}

	public static bool Verify(int _key)
	{
		LoadDatas();
		if (_IdIndex == null)
		{
			return false;
		}
		return _IdIndex.ContainsKey(_key);
	}

	/// <summary>
	/// Unlike Clear, this also resets the loaded flag, so the next access loads the asset again
	/// through the stored callback.
	/// </summary>
	public static void ResetDB()
	{
		Clear();
		_contents = (DataCollectT)null;
		_IdIndex = null;
		_DataIsLoaded = false;
	}

	/// <summary>
	/// Passing _load as true loads at once; otherwise loading waits for the first access.
	/// </summary>
	public static void BootDB(string _assetName, ViIStream.LoadDataCB _cb, bool _load = false)
	{
		_DataAssetMainName = _assetName;
		_DataLoadCB = _cb;
		_DataIsLoaded = false;
		if (_load)
		{
			LoadDatas();
		}
	}

	public static void LoadDatas()
	{
		if (!_DataIsLoaded)
		{
			BlobStream blobStream = _DataLoadCB(_DataAssetMainName);
			MemoryStream input = new MemoryStream(blobStream.Datas);
			XmlDocument xmlDocument = new XmlDocument();
			// Without a resolver, external DTDs and entities referenced by the XML are not
			// fetched.
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(input);
			}
			catch (Exception ex)
			{
				Debug.LogError((object)("[XML解析出现异常][XML Info: " + typeof(DataT).FullName + " # " + typeof(DataCollectT).FullName + " ]"));
				Debug.LogException(ex);
			}
			// If Load threw, the document is empty, so the table ends up loaded with no rows and
			// an empty index.
			LoadContent(xmlDocument.InnerXml.ToString());
			xmlDocument = null;
			blobStream.DiscardData();
			blobStream = null;
		}
	}

	public static bool QueryDataLoadState()
	{
		return _DataIsLoaded;
	}

	/// <summary>
	/// Appends the row at the end and indexes it at that position. If its ID is already indexed,
	/// the row is still appended, but lookups keep returning the earlier row.
	/// </summary>
	private static void AddData(DataT data)
	{
		if (_contents == null)
		{
			Debug.LogError((object)("[VIB数据严重错误][数据集空][DataType: " + typeof(DataT).Name + " ]"));
			return;
		}
		if (_contents.Datas == null)
		{
			Debug.LogError((object)("[VIB数据严重错误][数据集空][DataType: " + typeof(DataT).Name + " ]"));
			return;
		}
		int count = _contents.Datas.Count;
		if (!_IdIndex.ContainsKey(data.ID))
		{
			_IdIndex.Add(data.ID, count);
		}
		_contents.Datas.Add(data);
	}
}
