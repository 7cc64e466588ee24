using System.Xml.Serialization;
using System.Xml;

/// <summary>
/// 主宰姿态配置数据
/// </summary>
[XmlType("ZhuZaiPoseData")]
public class ZhuZaiPoseData : ViSealedXMLDataKey
{
    /// <summary>
    /// Parameterless constructor required by XmlSerializer to create instances.
    /// </summary>
    public ZhuZaiPoseData()
    {
    }

    /// <summary>
    /// ID
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }
    /// <summary>
    /// 名称
    /// </summary>
    [XmlAttribute("Name")]
    public string Name;
    /// <summary>
    /// 主界面姿态
    /// </summary>
    [XmlAttribute("LoginPose")]
    public string LoginPose;
    /// <summary>
    /// 主界面姿态角度_x
    /// </summary>
    [XmlAttribute("LoginAngle_X")]
    public int LoginAngle_X;
    /// <summary>
    /// 主界面姿态角度_y
    /// </summary>
    [XmlAttribute("LoginAngle_Y")]
    public int LoginAngle_Y;
    /// <summary>
    /// 主界面姿态角度_z
    /// </summary>
    [XmlAttribute("LoginAngle_Z")]
    public int LoginAngle_Z;
    /// <summary>
    /// 主界面姿态缩放比例
    /// </summary>
    [XmlAttribute("LoginScale")]
    public int LoginScale;
    /// <summary>
    /// 主界面姿态位置x
    /// </summary>
    [XmlAttribute("LoginPosition_X")]
    public int LoginPosition_X;
    /// <summary>
    /// 主界面姿态位置_y
    /// </summary>
    [XmlAttribute("LoginPosition_Y")]
    public int LoginPosition_Y;
    /// <summary>
    /// 主界面姿态位置_z
    /// </summary>
    [XmlAttribute("LoginPosition_Z")]
    public int LoginPosition_Z;
    /// <summary>
    /// 升星特效角度_x
    /// </summary>
    [XmlAttribute("StatueAngle_X")]
    public int StatueAngle_X;
    /// <summary>
    /// 升星特效角度_y
    /// </summary>
    [XmlAttribute("StatueAngle_Y")]
    public int StatueAngle_Y;
    /// <summary>
    /// 升星特效角度_z
    /// </summary>
    [XmlAttribute("StatueAngle_Z")]
    public int StatueAngle_Z;
    /// <summary>
    /// 升星特效缩放比例
    /// </summary>
    [XmlAttribute("StatueScale")]
    public int StatueScale;
    /// <summary>
    /// 升星特效位置_x
    /// </summary>
    [XmlAttribute("StatuePosition_X")]
    public int StatuePosition_X;
    /// <summary>
    /// 升星特效位置_y
    /// </summary>
    [XmlAttribute("StatuePosition_Y")]
    public int StatuePosition_Y;
    /// <summary>
    /// 升星特效位置_z
    /// </summary>
    [XmlAttribute("StatuePosition_Z")]
    public int StatuePosition_Z;
    /// <summary>
    /// 升星特效是否翻转
    /// </summary>
    [XmlAttribute("StatueReverse")]
    public int StatueReverse;
}
