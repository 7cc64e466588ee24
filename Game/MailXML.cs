/*
 * Reads mail templates of sender, title and text from the MailDatalist XML data and serves them by
 * ID through a lazily created singleton, whose constructor runs Init to fill the dictionary.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

#region mail
[XmlRoot("Root")]
[XmlInclude(typeof(Mail))]
public class MailDatalist : ViSealedXMLData
{
	[XmlElement(ElementName = "MailData")]
    public List<Mail> list = new List<Mail>();
}

[XmlType("MailData")]
public class Mail : ViSealedXMLData2
{
	[XmlAttribute("Sender")]
	public string Sender;
	[XmlAttribute("MailTitle")]
	public string MailTitle;
	[XmlAttribute("MailText")]
	public string MailText;
}

public class MailDataManager {

	private bool _isInited;
	private Dictionary<uint, Mail> _dic = new Dictionary<uint, Mail>();

	public MailDataManager()
	{
		Init();
	}

	static MailDataManager _mInstance = null;
	public static MailDataManager Instance
	{
		get
		{
			if (_mInstance == null)
			{
				_mInstance = new MailDataManager();
			}
			
			return _mInstance;
		}
	}

	public Mail GetData(uint id)
	{
		// An ID absent from the table throws KeyNotFoundException rather than returning null.
		return _dic[id];
	}
	
	public void Init()
	{
		if (_isInited)
			return;
		
		for (int i = 0; i < ViSealedXMLDB<MailDatalist>.GetData().list.Count; i++)
		{
			// A repeated ID overwrites the earlier entry, so the last row wins.
			_dic[(uint)ViSealedXMLDB<MailDatalist>.GetData().list[i].ID] = ViSealedXMLDB<MailDatalist>.GetData().list[i];
		}
		_isInited = true;
	}

}
#endregion
