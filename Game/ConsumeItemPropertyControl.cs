/// <summary>
/// Parses an inscription item written as text into an InscriptionItemProperty, using a shared,
/// eagerly created instance. InscriptionItemPropertyFormStr splits the text into comma-separated
/// key:value pairs and fills the scalar fields. For key 5 it passes each '|'-separated piece, with
/// its position, to InscriptionAttrFormStr, which fills Attr1 to Attr4 from four '-'-separated
/// numbers.
/// </summary>
class ConsumeItemPropertyControl
{
	private static ConsumeItemPropertyControl _instance = new ConsumeItemPropertyControl();
	
	public static ConsumeItemPropertyControl Instance {
		get {
            return _instance;
		}
	}

	public ConsumeItemPropertyControl()
	{}

	public void InscriptionItemPropertyFormStr(string strInscription, out InscriptionItemProperty inscriptionItem)
	{
		inscriptionItem = new InscriptionItemProperty();
		// No key writes InscriptionID, so it stays 0 whatever the text holds.
		inscriptionItem.InscriptionID = 0;

		string[] vals = strInscription.Split(',');
		int iSize = vals.Length;
		for (int i=0; i<iSize; ++i)
		{
			string[] _vals = vals[i].Split(':');
			// Pieces without a colon are skipped, including the empty piece after a trailing
			// comma. Unknown keys match no branch and are ignored.
			if (_vals.Length < 2)
			{
				continue;
			}
			if (_vals[0] == "1")
			{
				inscriptionItem.StrengthNum = (sbyte)(int.Parse(_vals[1]));
			}else if (_vals[0] == "2")
			{
				inscriptionItem.StrengthID = int.Parse(_vals[1]);
			}else if (_vals[0] == "3")
			{
				inscriptionItem.TemplateID = int.Parse(_vals[1]);
			}else if (_vals[0] == "4")
			{
				inscriptionItem.StaticConstType = (sbyte)(int.Parse(_vals[1]));
			}else if (_vals[0] == "5")
			{
				string[] datas = _vals[1].Split('|');
				for (int j=0; j<datas.Length; ++j)
				{
					// Example: "1:3,5:2-1-50-7" gives StrengthNum 3, and Attr1 with Color 2, Type
					// 1, Value 50 and StaticConstID 7; int.Parse throws on non-numeric text.
					InscriptionAttrFormStr(datas[j], ref inscriptionItem, j);
				}
			}
		}
	}

	public void InscriptionAttrFormStr(string strInscriptionAttr, ref InscriptionItemProperty inscriptionItem, int iIndex)
	{
		string[] vals = strInscriptionAttr.Split('-');
		// A piece with fewer than four parts leaves its attribute unchanged, and parts after the
		// fourth are ignored.
		if (vals.Length < 4)
		{
			return;
		}
		// Only positions 0 to 3 have a case, so a fifth or later '|' piece changes nothing.
		switch (iIndex)
		{
		case 0:
		{
			inscriptionItem.Attr1.Color = (sbyte)(int.Parse(vals[0]));
			inscriptionItem.Attr1.Type = (sbyte)(int.Parse(vals[1]));
			inscriptionItem.Attr1.Value = int.Parse(vals[2]);
			inscriptionItem.Attr1.StaticConstID = int.Parse(vals[3]);
		}
			break;
		case 1:
		{
			inscriptionItem.Attr2.Color = (sbyte)(int.Parse(vals[0]));
			inscriptionItem.Attr2.Type = (sbyte)(int.Parse(vals[1]));
			inscriptionItem.Attr2.Value = int.Parse(vals[2]);
			inscriptionItem.Attr2.StaticConstID = int.Parse(vals[3]);
		}
			break;
		case 2:
		{
			inscriptionItem.Attr3.Color = (sbyte)(int.Parse(vals[0]));
			inscriptionItem.Attr3.Type = (sbyte)(int.Parse(vals[1]));
			inscriptionItem.Attr3.Value = int.Parse(vals[2]);
			inscriptionItem.Attr3.StaticConstID = int.Parse(vals[3]);
		}
			break;
		case 3:
		{
			inscriptionItem.Attr4.Color = (sbyte)(int.Parse(vals[0]));
			inscriptionItem.Attr4.Type = (sbyte)(int.Parse(vals[1]));
			inscriptionItem.Attr4.Value = int.Parse(vals[2]);
			inscriptionItem.Attr4.StaticConstID = int.Parse(vals[3]);
		}
			break;
		}
	}
}
