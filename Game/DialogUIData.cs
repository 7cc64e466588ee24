/*
 * Maps a Root element of DialogUIData rows into the inherited list through the overridden Datas
 * property. GetData finds one row by its ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(DialogUIData))]
public class DialogUIDataCollect : ViSealedXMLDataCollectBase<DialogUIData>
{
    [XmlElement(ElementName = "DialogUIData")]
    override public List<DialogUIData> Datas
    {
        get { return this._Datas; }
        set { this._Datas = value; }
    }

    /// <summary>
    /// Scans Datas in order and returns the first entry whose ID equals id, or null when none does.
    /// Each call costs time proportional to the list length, so a caller inside a loop pays that
    /// cost every time.
    /// </summary>
    public DialogUIData GetData(int id)
    {
        for (int i = 0; i < Datas.Count; i++)
        {
            if (Datas[i].ID == id)
            {
                return Datas[i];
            }
        }
        return null;
    }
}

[XmlType("DialogUIData")]
public class DialogUIData : ViSealedXMLDataKey
{

    [XmlAttribute("Note")]
    public string Note;

    [XmlAttribute("Scale")]
    public int Scale;

    [XmlAttribute("Motion")]
    public string Motion;

    [XmlAttribute("UIPOSX")]
    public int UIPOSX;

    [XmlAttribute("UIPOSY")]
    public int UIPOSY;

    [XmlAttribute("UIPOSZ")]
    public int UIPOSZ;

    [XmlAttribute("Angle")]
    public int Angle;

    /// <summary>
    /// The key is read from the MonsterID attribute, not from an ID attribute, and is stored in the
    /// inherited _key field.
    /// </summary>
    [XmlAttribute("MonsterID")]
    override public int Key
    {
        get { return this._key; }
        set { this._key = value; }
    }

}
