/*
 * Maps one dungeon row for XmlSerializer and indexes all rows by ID at startup. SpaceData holds
 * names, scene, grading, born point IDs, elite stat values and online boss settings.
 * SpaceDataManager copies every row of ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Datas into
 * its dictionary and registers hero born points with SpaceGroupManager. Loading happens once,
 * through the DBManager constructor, the first time Instance is read.
 */
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 副本数据
/// </summary>
[XmlTypeAttribute("SpaceData")]
public class SpaceData : ViSealedXMLDataKey
{
    /// <summary>
    /// This is the raw Name attribute; the Name property returns it only when
    /// ConstValue.GameIPFlag.Value is 0.
    /// </summary>
    [XmlAttributeAttribute("Name")]
    public string name;

    [XmlAttributeAttribute("Name1")]
    public string name1;

    /// <summary>
    /// Get-only, so XmlSerializer does not map it; any non-zero GameIPFlag value, such as 1,
    /// selects name1.
    /// </summary>
    public string Name { get { return ConstValue.GameIPFlag.Value == 0 ? name : name1; } }

    [XmlAttributeAttribute("Note")]
    public string Note;

    [XmlAttributeAttribute("SceneName")]
    public string SceneName;

    /// <summary>
    /// Filled from the LevelType attribute despite the field name Type.
    /// </summary>
    [XmlAttributeAttribute("LevelType")]
    public int Type;

    [XmlAttributeAttribute("ID")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }

    /// <summary>
    /// SpaceID is its own attribute, separate from the ID that becomes Key.
    /// </summary>
    [XmlAttributeAttribute("SpaceID")]
    public int SpaceID;

    /// <summary>
    /// 0.剧情模式  1.无尽塔模式   2.竞技模式
    /// </summary>
    [XmlAttributeAttribute("BattleType")]
    public int BattleType;

    [XmlAttributeAttribute("GrageCriterion1")]
    public int GrageCriterion1;

    [XmlAttributeAttribute("GrageCriterion2")]
    public int GrageCriterion2;

    [XmlAttributeAttribute("GrageCriterion3")]
    public int GrageCriterion3;

    [XmlAttributeAttribute("BasicDropID")]
    public int BasicDropID;

    [XmlAttributeAttribute("HeroBornPoint1")]
    public int HeroBornPoint1;

    /// <summary>
    /// The ViForeignKey32 fields carry no attribute mapping, so nothing here ties them to the
    /// neighbouring born point IDs.
    /// </summary>
    public ViForeignKey32<TriggerObjectStruct> EnterPosition;

    [XmlAttributeAttribute("HeroBornPoint2")]
    public int HeroBornPoint2;

    public ViForeignKey32<TriggerObjectStruct> ServantEnterPos1;


    [XmlAttributeAttribute("HeroBornPoint3")]
    public int HeroBornPoint3;

    public ViForeignKey32<TriggerObjectStruct> ServantEnterPos2;


    [XmlAttributeAttribute("HeroBornPoint4")]
    public int HeroBornPoint4;

    public ViForeignKey32<TriggerObjectStruct> ServantEnterPos3;

    [XmlAttributeAttribute("EnemyBornPoint1")]
    public int EnemyBornPoint1;

    public ViForeignKey32<TriggerObjectStruct> EmenyEnterPos;

    [XmlAttributeAttribute("EnemyBornPoint2")]
    public int EnemyBornPoint2;

    public ViForeignKey32<TriggerObjectStruct> GhostServantEnterPos1;


    [XmlAttributeAttribute("EnemyBornPoint3")]
    public int EnemyBornPoint3;

    public ViForeignKey32<TriggerObjectStruct> GhostServantEnterPos2;


    [XmlAttributeAttribute("EnemyBornPoint4")]
    public int EnemyBornPoint4;

    public ViForeignKey32<TriggerObjectStruct> GhostServantEnterPos3;

    [XmlAttributeAttribute("TimeLimit")]
    public int TimeLimit;

    [XmlAttributeAttribute("VictoryPosID")]
    public int VictoryPosID;
    public ViForeignKey32<TriggerObjectStruct> LevelVictoryPos;

    [XmlAttributeAttribute("OnlineWorldBossID")]
    public int OnlineWorldBossID;
    public ViForeignKey32<TriggerObjectStruct> OnlineWorldBossData;

    [XmlAttributeAttribute("CheckID")]
    public int _CheckID;
    public ViForeignKeyXMLHashDB<SpaceCheckData, SpaceCheckDataCollect> CheckData;

    [XmlAttributeAttribute("IsTransAble")]
    public int IsTransAble;

    [XmlAttributeAttribute("StarEnergy")]
    public int StarEnergy;

    [XmlAttributeAttribute("EnergyAdd")]
    public int EnergyAdd;

    /// <summary>
    /// Filled from the PreLoad attribute; OnlineBossRangeFactor likewise comes from
    /// OnlineBossRange.
    /// </summary>
    [XmlAttributeAttribute("PreLoad")]
    public int EntityLoadFactor;

    [XmlAttributeAttribute("EliteHp")]
    public int EliteHp;

    [XmlAttributeAttribute("ElitePhyAttack")]
    public int ElitePhyAttack;

    [XmlAttributeAttribute("ElitePhyDefence")]
    public int ElitePhyDefence;

    [XmlAttributeAttribute("EliteMagAttack")]
    public int EliteMagAttack;

    [XmlAttributeAttribute("EliteMagDefence")]
    public int EliteMagDefence;

    [XmlAttributeAttribute("OnlineBossCamera")]
    public string OnlineBossCamera;

    [XmlAttributeAttribute("OnlineBossRange")]
    public int OnlineBossRangeFactor;

    [XmlAttributeAttribute("OnlineNavData")]
    public string OnlineNavData;
}

public class SpaceDataManager : DBManager<SpaceDatalist, SpaceData>
{
    private static SpaceDataManager _mInstance = null;

    /// <summary>
    /// The body is empty because the DBManager base constructor has already run Init, which calls
    /// the _InitDB override below.
    /// </summary>
    public SpaceDataManager()
    {
    }

    public static SpaceDataManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SpaceDataManager();
            }
            return _mInstance;
        }
    }

    protected override void _InitDB()
    {
        for (int i = 0; i < ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Datas.Count; ++i)
        {
            SpaceData item = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Datas[i];
            // Keys are the row ID cast to uint, so -1 is stored as 4294967295, the same value
            // GetData(int) produces for -1; a later row with a repeated ID replaces the earlier
            // one.
            _dic[(uint)ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Datas[i].ID] = item;

            // Only a positive HeroBornPoint1 is registered; 0 or negative values are skipped.
            if (item.HeroBornPoint1 > 0)
            {
                SpaceGroupManager.Instance.AddBornID(item.ID, (ulong)item.HeroBornPoint1);
            }
        }
    }
}
