/*
 * Holds one XML-deserialized object of type T per closed generic type, loaded lazily. BootDB
 * stores an asset name and a loader callback. The first GetData or LoadDatas call fetches the
 * blob, parses it into an XmlDocument and hands its markup to LoadContent. LoadContent
 * deserializes the markup with XmlSerializer, marks the data as loaded and raises
 * OnDataLoadCompleted. ResetDB drops the object and the flag, so the next access loads again.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using HayUtil;

public class ViSealedXMLData
{
	[XmlAttribute(AttributeName = "ID")]
	public int ID;
}

public static class ViSealedXMLDB<T> where T : ViSealedXMLData, new()
{
	public static Action<T> OnDataLoadCompleted = null;

	private static T _contents = (T)null;

	private static ViIStream.LoadDataCB _DataLoadCB = null;

	private static string _DataAssetMainName = string.Empty;

	private static bool _DataIsLoaded = false;

	/// <summary>
	/// The ID argument is not used: every call returns the same single object, or null if
	/// deserialization failed.
	/// </summary>
	public static T GetData(int ID = 0)
	{
		LoadDatas();
		return _contents;
	}

	public static void Clear()
	{
		_contents = (T)null;
	}

	public static void LoadContent(string content, bool ready)
	{
		string text = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
		Clear();
		// Leading whitespace is ignored, and the UTF-8 declaration is prepended only when the text
		// does not already start with one.
		if (!content.TrimStart().StartsWith("<?xml", StringComparison.Ordinal))
		{
			content = text + content;
		}
		using (MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes(content)))
		{
			using (XmlReader reader = XmlReader.Create(input))
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
				try
				{
					_contents = xmlSerializer.Deserialize(reader) as T;
				}
				catch (Exception ex)
				{
					Debug.LogError((object)("[XML解析出现异常][XML Info: " + typeof(T).FullName + " ]"));
					Debug.LogException(ex);
				}
			}
		}
		// This is set even when deserialization threw, so a failed load is not retried until
		// BootDB or ResetDB runs.
		_DataIsLoaded = true;
		if (OnDataLoadCompleted != null)
		{
			OnDataLoadCompleted(_contents);
		}
	}

	public static void ResetDB()
	{
		Clear();
		_contents = (T)null;
		_DataIsLoaded = false;
	}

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
			// The callback stored by BootDB must be set before the first access.
			BlobStream blobStream = _DataLoadCB(_DataAssetMainName);
			MemoryStream input = new MemoryStream(blobStream.Datas);
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(input);
			}
			catch (Exception ex)
			{
				Debug.LogError((object)("[XML解析出现异常][XML Info: " + typeof(T).FullName + " ]"));
				Debug.LogException(ex);
			}
			// If Load threw, the document stays empty and LoadContent receives an empty string, so
			// deserialization fails and _contents stays null.
			LoadContent(xmlDocument.InnerXml.ToString(), false);
			xmlDocument = null;
			blobStream.DiscardData();
			blobStream = null;
		}
	}

	public static bool QueryDataLoadState()
	{
		return _DataIsLoaded;
	}
}
