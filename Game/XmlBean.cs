/*
 * Declares the XmlSerializer mappings for a set of game configuration tables, and a few managers
 * that turn the loaded rows into lookup tables. Each root class names the XML root element and the
 * repeated child element, and each row class maps its XML attributes and nested sections onto
 * public fields. The managers read the already-loaded table through ViSealedXMLDB.GetData(0) or
 * ViSealedXMLHashDB, then build dictionaries once behind a lazily created static instance.
 * FormationConditionDataManager also calls InitHeros on each row while storing it, because the
 * parsed hero sets are not filled by deserialization.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Xml;
using System.Xml.Serialization;
using HayUtil;


/// <summary>
/// 太空英雄配置表
/// </summary>
[XmlType("SpaceHeroData")]
public class SpaceHeroData : ViSealedXMLData2
{

    /// <summary>
    /// 备注
    /// </summary>
    [XmlAttribute("Note")]
    public string Note;

    [XmlAttribute("TaskID")]
    public int TaskID;

    [XmlAttribute("Description")]
    public string Description;

    [XmlAttribute("Description1")]
    public string Description1;

    /// <summary>
    /// Because of XmlElement, each &lt;Item&gt; element directly under this row becomes one entry,
    /// in document order, with no wrapper element around the list.
    /// </summary>
    [XmlElement(ElementName = "Item")]
    public List<SpaceHeroDataItem> Datas;
}

/// <summary>
/// Maps one &lt;Item&gt; child of a SpaceHeroData row; both attributes are plain integers that
/// default to 0 when absent.
/// </summary>
[XmlType("Item")]
public class SpaceHeroDataItem
{

    [XmlAttribute("HeroID")]
    public int HeroID;

    [XmlAttribute("ReplaceType")]
    public int ReplaceType;

}

/// <summary>
/// Root mapping for the formation-condition table: the document root must be &lt;Root&gt;, and each
/// &lt;FormationConditionData&gt; child becomes one row in List.
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(FormationConditionData))]
public class FormationConditionDatalist : ViSealedXMLData
{
    /// <summary>
    /// The list starts empty rather than null, so a document with no rows still gives a usable
    /// zero-length list to _InitDB.
    /// </summary>
    [XmlElement(ElementName = "FormationConditionData")]
    
    public List<FormationConditionData> List = new List<FormationConditionData>();
}

/// <summary>
/// One formation rule. The four comma-separated id strings are only raw text after deserialization;
/// InitHeros must run before the Get...Heros accessors return anything.
/// </summary>
[XmlType("FormationConditionData")]
public class FormationConditionData : ViSealedXMLData2
{
    /// <summary>
    /// 队伍要求性别
    /// </summary>
    [XmlAttribute("Gender")]
    public int Gender;

    /// <summary>
    /// Plain integer from the table, 0 when the attribute is missing; nothing in this class reads
    /// it.
    /// </summary>
    [XmlAttribute("HeroNum")]
    public int HeroNum;


    [XmlAttribute("BannedHero")]
    public string BannedHero;

    /// <summary>
    /// 敌不可选择上阵英雄
    /// </summary>
    [XmlAttribute("LockedHero")]
    public string LockedHero;

    /// <summary>
    /// 顶部变灰可选
    /// </summary>
    [XmlAttribute("RecommendHero")]
    public string RecommendHero;

    /// <summary>
    /// 我方不可选择上阵英雄底部隐藏
    /// </summary>
    [XmlAttribute("InvisibleHero")]
    public string InvisibleHero;

    /// <summary>
    /// 描述
    /// </summary>
    [XmlAttribute("Description")]
    public string Description;

    /// <summary>
    /// XmlSerializer handles only public members, so these private sets stay empty after loading
    /// until InitHeros fills them; each maps an id to itself, which works as a set.
    /// </summary>
    private Dictionary<int, int> _recommendHeros = new Dictionary<int, int>();
    private Dictionary<int, int> _bannedHero = new Dictionary<int, int>();
    private Dictionary<int, int> _lockedHero = new Dictionary<int, int>();
    private Dictionary<int, int> _invisibleHero = new Dictionary<int, int>();

    /// <summary>
    /// Each accessor hands out the live dictionary, not a copy, so a caller that adds or removes
    /// entries changes the rule for every later caller.
    /// </summary>
    public Dictionary<int, int> GetRecommendHeros() {return _recommendHeros;}
    public Dictionary<int, int> GetLocakedHeros() {return _lockedHero;}
    public Dictionary<int, int> GetBannedHeros() {return _bannedHero;}
    public Dictionary<int, int> GetInvisibleHeros() {return _invisibleHero;}

    /// <summary>
    /// Parses a comma-separated id list into a set keyed and valued by the same id. Empty entries
    /// and "0" are skipped, so "0" or "" yields an empty set. Duplicate ids collapse into one
    /// entry. A null input yields an empty set, and a non-numeric entry throws from Convert.ToInt32,
    /// which aborts loading the whole table.
    /// </summary>
    private void _InitHeros(string heroStrs, ref Dictionary<int, int> dic) 
    {
        // Null is turned into an empty string here so Split always has input; "".Split(',') yields
        // one empty entry, which the check below then skips.
        string[] heroStrsAry = (heroStrs ?? string.Empty).Split(',');
        for (int i = 0; i < heroStrsAry.Length; i++)
        {
            // Skips the empty pieces left by trailing or doubled commas, e.g. "3,,5," splits into
            // "3", "", "5", "" and only 3 and 5 are kept.
            if(String.IsNullOrEmpty(heroStrsAry[i]))continue;
            if (heroStrsAry[i] != "0")
            {
                // Convert.ToInt32 accepts surrounding whitespace, so " 7" is read as 7; "abc"
                // throws a FormatException.
                var heroId = Convert.ToInt32(heroStrsAry[i]);
                // Indexer assignment instead of Add, so a repeated id such as "4,4" overwrites its
                // own entry instead of throwing.
                dic[heroId] = heroId;    
            }
        }
    }
    
    /// <summary>
    /// Nothing is cleared first: calling this twice on the same row adds the same ids again, which
    /// leaves each set unchanged because keys are unique.
    /// </summary>
    public void InitHeros()
    {
        _InitHeros(RecommendHero, ref _recommendHeros);
        _InitHeros(BannedHero, ref _bannedHero);
        _InitHeros(LockedHero, ref _lockedHero);
        _InitHeros(InvisibleHero, ref _invisibleHero);
    }
}

/// <summary>
/// 对应表格里FormationCondition
/// </summary>
public class FormationConditionDataManager : DBManager<FormationConditionDatalist, FormationConditionData>
{
    private static FormationConditionDataManager _mInstance = null;

    /// <summary>
    /// Lazily created on first access, with no locking, so it is built on whichever thread reads
    /// Instance first.
    /// </summary>
    public static FormationConditionDataManager Instance
    {
        get {
            if (_mInstance == null)
            {
                _mInstance = new FormationConditionDataManager();
            }
            return _mInstance;
        }
    }


    /// <summary>
    /// Walks every row of the loaded table, fills each row's hero sets, then stores the row under
    /// its ID so lookups through the base manager see parsed sets.
    /// </summary>
    protected override void _InitDB()
    {
        for (int i = 0; i < ViSealedXMLDB<FormationConditionDatalist>.GetData(0).List.Count; ++i)
        {
            // The int ID is cast to UInt32 in the default unchecked context, so a negative ID
            // wraps, e.g. -1 becomes 4294967295.
            UInt32 key = (uint )ViSealedXMLDB<FormationConditionDatalist>.GetData(0).List[i].ID;
            var condition = ViSealedXMLDB<FormationConditionDatalist>.GetData(0).List[i];
            // Must come before the row is published in _dic; the hero sets are empty until this
            // runs.
            condition.InitHeros();
            _dic[key] = condition;
        }
    }
    
    
}
/// <summary>
/// 英雄羁绊对应到id的item数据
/// </summary>
[XmlType("HeroFateData")]
public class HeroFateData : ViSealedXMLDataKey
{
    /// <summary>
    /// The eight FateID attributes default to 0 when missing from a row.
    /// </summary>
    [XmlAttribute("FateID1")]
    public int FateID1;

    [XmlAttribute("FateID2")]
    public int FateID2;
    
    [XmlAttribute("FateID3")]
    public int FateID3;
    
    [XmlAttribute("FateID4")]
    public int FateID4;
    
    [XmlAttribute("FateID5")]
    public int FateID5;
    
    [XmlAttribute("FateID6")]
    public int FateID6;
    
    [XmlAttribute("FateID7")]
    public int FateID7;
    
    [XmlAttribute("FateID8")]
    public int FateID8;

    
    /// <summary>
    /// The row key comes from the ID attribute and is stored in the inherited _key field.
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return _key; }
        set { _key = value; }
    }

    /// <summary>
    /// Builds a fresh eight-element array on each read, in order FateID1 to FateID8, so writing
    /// into the returned array never changes the fields; unset slots appear as 0.
    /// </summary>
    public int[] FateIDs
    {
        get { return new[]{FateID1,FateID2,FateID3,FateID4,FateID5,FateID6,FateID7,FateID8}; }
    }
}

/// <summary>
/// The root element here is lowercase &lt;root&gt;; XML names are case-sensitive, so a file rooted
/// at &lt;Root&gt; would not match this mapping.
/// </summary>
[XmlRoot("root")]
[XmlInclude(typeof(HeroFateData))]
public class HeroFateDataList : ViSealedXMLDataCollectBase<HeroFateData>
{
    /// <summary>
    /// Rows are &lt;HeroFateData&gt; elements under the root, stored in the base class's _Datas
    /// list.
    /// </summary>
    [XmlElement(ElementName = "HeroFateData")]
    public override List<HeroFateData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }    
}
    /// <summary>
    /// 皇家副官配置
    /// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(HeroWingData))]
    public class HeroWingDataCollect: ViSealedXMLDataCollectBase<HeroWingData>
    {
        /// <summary>
        /// Each &lt;HeroWingData&gt; element under &lt;Root&gt; becomes one entry in the inherited
        /// _Datas list.
        /// </summary>
        [XmlElement(ElementName = "HeroWingData")]
        public override List<HeroWingData> Datas
        {
            get { return base._Datas; }
            set { base._Datas = value; }
        }   
    }
    /// <summary>
    /// One wing record made of three nested sections, Preview, WingStarUp and WingLevelUp, each
    /// holding its own list of rows.
    /// </summary>
    [XmlType("HeroWingData")]
    public class HeroWingData : ViSealedXMLDataKey

    {
        
        [XmlElement(ElementName = "Preview")]
        public PreviewSection PreviewSection;       
        [XmlElement(ElementName = "WingStarUp")]
        public WingStarUpSection WingStarUpSection;       
        [XmlElement(ElementName = "WingLevelUp")]
        public WingLevelUpSection WingLevelUpSection;


        /// <summary>
        /// The record key is read from the Key attribute, unlike the ID-based keys of the other
        /// tables.
        /// </summary>
        [XmlAttribute("Key")]
        public override int Key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// Finds the Effect string for a preview id by a linear scan of the Preview section of the
        /// first stored record only; other records are never searched.
        /// </summary>
        public static string GetWingModelNameByPreviewID(int preview_id)
        {
            // Id 0 returns an empty string without touching the table, so it never needs the data
            // to be loaded.
            if (preview_id == 0)
            {
                return string.Empty;
            }
            
            // A null PreviewSection or a Preview element with no PreviewData children leaves a
            // null to dereference here, which throws NullReferenceException.
            foreach (var item in ViSealedXMLHashDB<HeroWingData,HeroWingDataCollect>.Datas[0].PreviewSection.PreviewDatas)
            {
                // The first match wins; a later PreviewData with the same ID is never reached.
                if (item.ID == preview_id)
                {
                    return item.Effect;
                }
            }

            // An id with no matching row gives the same empty string as id 0, so callers cannot
            // tell the two cases apart.
            return string.Empty;
        }
    }   
    
    
    
    /// <summary>
    /// Wrapper for the &lt;Preview&gt; section; each &lt;PreviewData&gt; child becomes one list
    /// entry.
    /// </summary>
    [XmlType("Preview")]
    public class PreviewSection
    {
        [XmlElement(ElementName = "PreviewData")]
        public List<PreviewData> PreviewDatas;
    }
    [XmlType("PreviewData")]
    public class PreviewData
    {
        [XmlAttribute("ID")]
        public int ID;

        /// <summary>
        /// Name is an integer here, not text, so the XML attribute must hold a number.
        /// </summary>
        [XmlAttribute("Name")]
        public int Name;
    
        [XmlAttribute("OpenLimit")]
        public int OpenLimit;

        [XmlAttribute("Effect")]
        public string Effect;
    }
    
   /// <summary>
   /// Wrapper for the &lt;WingStarUp&gt; section of a wing record.
   /// </summary>
   [XmlType("WingStarUp")]
    public class WingStarUpSection
    {
        /// <summary>
        /// Each &lt;WingStarUpData&gt; child becomes one entry, in document order.
        /// </summary>
        [XmlElement(ElementName = "WingStarUpData")]
        public List<WingStarUpData> WingStarUpDatas;
    }

    /// <summary>
    /// 皇家副官配置
    /// </summary>
    [XmlType("WingStarUpData")]
    public class WingStarUpData
    {
        /// <summary>
        /// 副官ID
        /// </summary>
        [XmlAttribute("ID")]
        public int ID;

        /// <summary>
        /// 主将类型
        /// </summary>
        [XmlAttribute("HeroType")]
        public int HeroType;

        /// <summary>
        /// 副官预览
        /// </summary>
        [XmlAttribute("PreviewID")]
        public int PreviewID;

        /// <summary>
        /// 副官升星
        /// </summary>
        [XmlAttribute("StarNum")]
        public int StarNum;

        /// <summary>
        /// 生命
        /// </summary>
        [XmlAttribute("MaxHP")]
        public int MaxHP;

        /// <summary>
        /// 物攻
        /// </summary>
        [XmlAttribute("PhyAttack")]
        public int PhyAttack;

        /// <summary>
        /// 法攻
        /// </summary>
        [XmlAttribute("MagAttack")]
        public int MagAttack;

        /// <summary>
        /// 物防
        /// </summary>
        [XmlAttribute("PhyDefence")]
        public int PhyDefence;
    
        /// <summary>
        /// 魔防
        /// </summary>
        [XmlAttribute("MagDefence")]
        public int MagDefence;

        /// <summary>
        /// 金币
        /// </summary>
        [XmlAttribute("GoldNum")]
        public int GoldNum;

        /// <summary>
        /// 材料1
        /// </summary>
        [XmlAttribute("ItemID1")]
        public int ItemID1;

        /// <summary>
        /// 材料1数量
        /// </summary>
        [XmlAttribute("ItemNum1")]
        public int ItemNum1;

        /// <summary>
        /// 材料2
        /// </summary>
        [XmlAttribute("ItemID2")]
        public int ItemID2;

        /// <summary>
        /// 材料2数量
        /// </summary>
        [XmlAttribute("ItemNum2")]
        public int ItemNum2;

        /// <summary>
        /// 材料3
        /// </summary>
        [XmlAttribute("ItemID3")]
        public int ItemID3;

        /// <summary>
        /// 材料3数量
        /// </summary>
        [XmlAttribute("ItemNum3")]
        public int ItemNum3;

        /// <summary>
        /// 基础战力
        /// </summary>
        [XmlAttribute("BasicPower")]
        public int BasicPower;

    }


    /// <summary>
    /// Wrapper for the &lt;WingLevelUp&gt; section; its rows have the same stat and cost fields as
    /// the star-up rows, but no PreviewID.
    /// </summary>
    [XmlType("WingLevelUp")]
    public class WingLevelUpSection
    {
        [XmlElement(ElementName = "WingLevelUpData")]
        public List<WingLevelUpData> WingLevelUpDatas;
    }
    /// <summary>
    /// 皇家副官配置
    /// </summary>
    [XmlType("WingLevelUpData")]
    public class WingLevelUpData
    {
        /// <summary>
        /// 副官ID
        /// </summary>
        [XmlAttribute("ID")]
        public int ID;

        /// <summary>
        /// 主将类型
        /// </summary>
        [XmlAttribute("HeroType")]
        public int HeroType;

        /// <summary>
        /// 副官升星
        /// </summary>
        [XmlAttribute("StarNum")]
        public int StarNum;

        /// <summary>
        /// 生命
        /// </summary>
        [XmlAttribute("MaxHP")]
        public int MaxHP;

        /// <summary>
        /// 物攻
        /// </summary>
        [XmlAttribute("PhyAttack")]
        public int PhyAttack;

        /// <summary>
        /// 法攻
        /// </summary>
        [XmlAttribute("MagAttack")]
        public int MagAttack;

        /// <summary>
        /// 物防
        /// </summary>
        [XmlAttribute("PhyDefence")]
        public int PhyDefence;
    
        /// <summary>
        /// 魔防
        /// </summary>
        [XmlAttribute("MagDefence")]
        public int MagDefence;

        /// <summary>
        /// 金币
        /// </summary>
        [XmlAttribute("GoldNum")]
        public int GoldNum;

        /// <summary>
        /// 材料1
        /// </summary>
        [XmlAttribute("ItemID1")]
        public int ItemID1;

        /// <summary>
        /// 材料1数量
        /// </summary>
        [XmlAttribute("ItemNum1")]
        public int ItemNum1;

        /// <summary>
        /// 材料2
        /// </summary>
        [XmlAttribute("ItemID2")]
        public int ItemID2;

        /// <summary>
        /// 材料2数量
        /// </summary>
        [XmlAttribute("ItemNum2")]
        public int ItemNum2;

        /// <summary>
        /// 材料3
        /// </summary>
        [XmlAttribute("ItemID3")]
        public int ItemID3;

        /// <summary>
        /// 材料3数量
        /// </summary>
        [XmlAttribute("ItemNum3")]
        public int ItemNum3;
        /// <summary>
        /// 基础战力
        /// </summary>
        [XmlAttribute("BasicPower")]
        public int BasicPower;
    }
    
    
    
    /// <summary>
    /// 物品获取方式描述表
    /// </summary>
    [XmlRoot("ItemSourceData")]
    [XmlInclude(typeof(ItemSource))]
    public class ItemSourcelist :ViSealedXMLData
    {
        /// <summary>
        /// Starts empty, so a file with no &lt;ItemSource&gt; elements loads as an empty table. The
        /// root element name is ItemSourceData, which is not the same thing as the ItemSourceData
        /// class, whose elements are named &lt;Item&gt;.
        /// </summary>
        [XmlElement(ElementName = "ItemSource")]
        public List<ItemSource> listItemSource = new List<ItemSource>();
    }
    /// <summary>
    /// 物品获取方式描述表
    /// </summary>
    [XmlType("ItemSource")]
    public class ItemSource : ViSealedXMLData
    {
        /// <summary>
        /// The acquisition entries of one item; ItemSource's ID, inherited and read by the manager,
        /// is the lookup key.
        /// </summary>
        [XmlElement(ElementName = "Item")]
        public List<ItemSourceData> listItems = null ;
       
    }
    /// <summary>
    /// 物品获取方式描述结构
    /// </summary>
    [XmlType("Item")]
    public class ItemSourceData
    {
        /// <summary>
        /// 资源类型 
        /// </summary>
        [XmlAttribute("ResourceType")]
        public int ResourceType;
        /// <summary>
        /// 关卡
        /// </summary>
        [XmlAttribute("Chapter")]
        public int ChapterID;
        /// <summary>
        /// 关卡难度
        /// </summary>
        [XmlAttribute("Level")]
        public int Level;
        /// <summary>
        /// 文本描述
        /// </summary>
        [XmlAttribute("UITextStructId")]
        public int UITextStructId;
        /// <summary>
        /// 跳转窗口
        /// </summary>
        [XmlAttribute("Window")]
        public string Window;
        /// <summary>
        /// 窗口参数
        /// </summary>
        [XmlAttribute("Para")]
        public int Para;

        /// <summary>
        /// Read from the Seq attribute; nothing here sorts or checks the entries by it.
        /// </summary>
        [XmlAttribute("Seq")]
        public int Seq;
    }
    /// <summary>
    /// Indexes the ItemSource rows by ID once, then answers lookups, with a static helper that maps
    /// a window name to a window enum.
    /// </summary>
    public class ItemSourceDataMgr
    {
        /// <summary>
        /// Filled only by Init, with one entry per distinct ID.
        /// </summary>
        private Dictionary<int,ItemSource> dicItemSource = new Dictionary<int,ItemSource>();
        private bool bIsInited = false;
        
        /// <summary>
        /// The constructor runs Init, so the XML table must already be loaded when Instance is
        /// first read.
        /// </summary>
        public ItemSourceDataMgr()
        {
            Init();
        }
        private static ItemSourceDataMgr _mInstance = null;

        public static ItemSourceDataMgr Instance
        {
            get {
                if (_mInstance == null)
                {
                    _mInstance = new ItemSourceDataMgr();
                }
                return _mInstance;
            }
        }

        /// <summary>
        /// 取得数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ItemSource GetData(int id)
        {
            // An unknown id returns null rather than throwing, so callers must check the result.
            if (!dicItemSource.ContainsKey(id))
            {
                return null;
            }
            return dicItemSource[id];
        }

        /// <summary>
        /// The bIsInited flag makes repeat calls do nothing, so the dictionary is built at most
        /// once.
        /// </summary>
        public void Init()
        {
            if (bIsInited)
            {
                return;
            }
            ItemSourcelist list = ViSealedXMLDB<ItemSourcelist>.GetData(0);
            for (int i = 0;i < list.listItemSource.Count;i ++)
            {
                // Indexer assignment means a later row with the same ID replaces the earlier one
                // instead of throwing.
                dicItemSource[list.listItemSource[i].ID] = list.listItemSource[i];
            }
            bIsInited = true;
        }

        /// <summary>
        /// 根据字符串查询得到窗口Define
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        public static WndModuleDefine.WNDMODULE GetWndModuleDefineByWindow(string window)
        {
            // Null or empty input returns WND_None without calling Enum.Parse or logging.
            if(string.IsNullOrEmpty(window))return WndModuleDefine.WNDMODULE.WND_None;
            object windModule = null;
            try
            {
                // Enum.Parse is case-sensitive here and also accepts a numeric string, which is
                // returned as that value even if no member is defined for it, e.g. "999" parses
                // without error.
                windModule = Enum.Parse(typeof(WndModuleDefine.WNDMODULE),window);
            }
            catch (ArgumentException)
            {
                // A name that matches no member throws ArgumentException; it is caught here and
                // turned into the fallback below.
                windModule = null;
            }
            if (windModule != null)
            {
                return (WndModuleDefine.WNDMODULE)windModule;
            }
            else
            {
                // An unrecognised name is logged and mapped to WND_None, so callers get a usable
                // value either way.
                Debug.Log("无效窗口" + window);
                return WndModuleDefine.WNDMODULE.WND_None;
            }

        }
    
    }

    /// <summary>
    /// 太空星球战斗数据
    /// </summary>
    [XmlType("PlayLevelAttributeOperation")]
    public class PlayLevelAttributeOperation
    {
        /// <summary>
        /// 玩家等级 减去 该等级后 大于0 则满足该条件 多个条件用 , 分割
        /// </summary>
        [XmlAttribute("PlayerLevel")]
        public int PlayerLevel;

        /// <summary>
        /// 玩家生命缩放比例
        /// </summary>
        [XmlAttribute("MaxHPScale")]
        public int MaxHPScale;

        /// <summary>
        /// 物理攻击缩放比例
        /// </summary>
        [XmlAttribute("PhyAttackScale")]
        public int PhyAttackScale;


        /// <summary>
        /// 物理防御缩放比例
        /// </summary>
        [XmlAttribute("PhyDefenceScale")]
        public int PhyDefenceScale;

        /// <summary>
        /// 魔法攻击缩放比例
        /// </summary>
        [XmlAttribute("MagAttackScale")]
        public int MagAttackScale;


        /// <summary>
        /// 魔法防御缩放比例
        /// </summary>
        [XmlAttribute("MagDefenceScale")]
        public int MagDefenceScale;

        /// <summary>
        /// 击杀怪物通关的分数缩放比例
        /// </summary>
        [XmlAttribute("ScoreScale")]
        public int ScoreScale;
    }
    
    /// <summary>
    /// One trigger group and its operations. GroupTriggers is an int array mapped to an attribute,
    /// which XmlSerializer reads as a whitespace-separated list, e.g. "1 2 3", not a
    /// comma-separated one.
    /// </summary>
    [XmlType("PlayLevelAttributeOperationGroup")]
    [XmlInclude(typeof(PlayLevelAttributeOperation))]
    public class PlayLevelAttributeOperationGroup
    {
        /// <summary>
        /// 激活该操作组得条件 1,意味玩家就第一次 玩这个游戏 ,2 意味着 玩家第二次 ,以此类推
        /// </summary>
        [XmlAttribute("GroupTriggers")]
        public int[] GroupTriggers;

        /// <summary>
        /// 操作组得备注
        /// </summary>
        [XmlAttribute("Note")]
        public string Note;

        /// <summary>
        /// 给于玩家得操作
        /// </summary>
        [XmlElement(ElementName = ("Operation"))]
        public PlayLevelAttributeOperation[] Operations;
    }
    

    /// <summary>
    /// One space's level settings, keyed by the SpaceID attribute, holding one group per
    /// &lt;LevelList&gt; child.
    /// </summary>
    [XmlType("SpaceLevelUp")]
    [XmlInclude(typeof(PlayLevelAttributeOperationGroup))]
    public class SpaceLevelUp : ViSealedXMLDataKey
    {

        [XmlAttribute("Note")]
        public string Note;

        /// <summary>
        /// 设定方案组集合
        /// </summary>
        [XmlElement(ElementName = ("LevelList"))]
        public PlayLevelAttributeOperationGroup[] OperationGroupDatas;

        /// <summary>
        /// ID
        /// </summary>
        [XmlAttribute("SpaceID")]
        public override int Key
        {
            get { return _key; }
            set { _key = value; }
        }
    }
    
    
    /// <summary>
    /// Root &lt;SpaceLevelUpRoot&gt;; each &lt;LevelAttributeData&gt; element becomes one
    /// SpaceLevelUp in the inherited _Datas list.
    /// </summary>
    [XmlInclude(typeof(SpaceLevelUp))]
	[XmlRoot("SpaceLevelUpRoot")]
    public class SpaceLevelUpCollect : ViSealedXMLDataCollectBase<SpaceLevelUp>
    {
        [XmlElement(ElementName = "LevelAttributeData")]
        public override List<SpaceLevelUp> Datas
        {
            get { return base._Datas; }
            set { base._Datas = value; }
        }
    } 
    
    
    /// <summary>
    /// The root and its child rows share the element name LuaSourceCode; the mapping tells them
    /// apart only by nesting depth.
    /// </summary>
    [XmlRoot("LuaSourceCode")]
    [XmlInclude(typeof(LuaSourceCode))]
    public class LuaSourceCodeList : ViSealedXMLData
    {
        /// <summary>
        /// XML parsers turn raw line breaks inside an attribute value into spaces, so multi-line
        /// source stored in SourceCode keeps its lines only if they are written as character
        /// references.
        /// </summary>
        [XmlElement(ElementName = "LuaSourceCode")]
        public List<LuaSourceCode> LuaCodeList = new List<LuaSourceCode>();
    }
    /// <summary>
    /// Lua源码配置
    /// </summary>
    [XmlType("LuaSourceCode")]
    public class LuaSourceCode
    {
        /// <summary>
        /// 功能key
        /// </summary>
        [XmlAttribute("FunctionKey")]
        public string FunctionKey;

        /// <summary>
        /// 源码
        /// </summary>
        [XmlAttribute("SourceCode")]
        public string SourceCode;
    }
    

/// <summary>
/// Indexes every mission row by ID. For mission types 1, 2 and 3 it also counts rows per chapter
/// and maps each chapter's Sequence values to rows, all in one pass when the object is built.
/// </summary>
public class MissionDataManager
{
    /// <summary>
    /// Holds every mission regardless of Type; rows whose Type is not 1, 2 or 3 appear only here.
    /// </summary>
    private Dictionary<UInt32, MissionData> _dic = new Dictionary<UInt32, MissionData>();

    /// <summary>
    /// key : <chapterId> , value : <count>
    /// </summary>
    private Dictionary<int, int> _puTongFightCountDic = new Dictionary<int, int>();

    /// <summary>
    /// key : <chapterId> , value : <sequence , missionData>
    /// </summary>
    private Dictionary<int, Dictionary<int, MissionData>> _puTongMissionDataByChapterIdAndSequence =
        new Dictionary<int, Dictionary<int, MissionData>>();

    /// <summary>
    /// key : <chapterId> , value : <count>
    /// </summary>
    private Dictionary<int, int> _telvarelYingFightCountDic = new Dictionary<int, int>();

    /// <summary>
    /// key : <chapterId> , value : <sequence , missionData>
    /// </summary>
    private Dictionary<int, Dictionary<int, MissionData>> _telvarelYingMissionDataByChapterIdAndSequence =
        new Dictionary<int, Dictionary<int, MissionData>>();

    /// <summary>
    /// key : <chapterId> , value : <count>
    /// </summary>
    private Dictionary<int, int> _eMengFightCountDic = new Dictionary<int, int>();

    /// <summary>
    /// key : <chapterId> , value : <sequence , missionData>
    /// </summary>
    private Dictionary<int, Dictionary<int, MissionData>> _eMengMissionDataByChapterIdAndSequence =
        new Dictionary<int, Dictionary<int, MissionData>>();

    /// <summary>
    /// Field initializers, including _isInited further down, run before this body, so Init always
    /// sees the flag as false on first construction.
    /// </summary>
    public MissionDataManager()
    {
        Init();
    }

    private static MissionDataManager _mInstance = null;

    /// <summary>
    /// Lazily created without locking; the first access builds every index, so the mission table
    /// must already be loaded.
    /// </summary>
    public static MissionDataManager Instance
    {
        get {
            if (_mInstance == null)
            {
                _mInstance = new MissionDataManager();
            }

            return _mInstance;
        }
    }

    public bool IsExists(UInt32 id)
    {
        return _dic.ContainsKey(id);
    }

    public MissionData GetData(UInt32 id)
    {
        if (!_dic.ContainsKey(id))
        {
            return null;
        }

        return _dic[id];
    }

    /// <summary>
    /// 关卡表(全部关卡)
    /// </summary>
    public MissionDatalist GetMissionList()
    {
        // Returns the raw loaded table, not the indexes built by Init.
        return ViSealedXMLDB<MissionDatalist>.GetData(0);
    }


    /// <summary>
    /// A chapter with no type-1 missions returns 0 rather than throwing; the two getters below
    /// behave the same for types 2 and 3.
    /// </summary>
    public int GetPuTongFightCountByChapterId(int id)
    {
        if (!_puTongFightCountDic.ContainsKey(id))
        {
            return 0;
        }

        return _puTongFightCountDic[id];
    }

    public int GetTelvarelYingFightCountByChapterId(int id)
    {
        if (!_telvarelYingFightCountDic.ContainsKey(id))
        {
            return 0;
        }

        return _telvarelYingFightCountDic[id];
    }

    public int GetEMengFightCountByChapterId(int id)
    {
        if (!_eMengFightCountDic.ContainsKey(id))
        {
            return 0;
        }

        return _eMengFightCountDic[id];
    }

    /// <summary>
    ///   判断当前是否所在精英战场
    /// </summary>
    /// <returns></returns>
    public bool IsNowBattleTelvarelYing()
    {
        // Only a BATTLE_MISSION space can count; in any other space type the result is false
        // without a table lookup.
        if (LocalPlayerControler.Instance.GetSpaceType() ==  IntercationType.BATTLE_MISSION)
        {
            // A linear search of the raw mission list by the battle's Param, rather than the _dic
            // index built by Init.
            var missionDataTelvarelYing  = ViSealedXMLDB<MissionDatalist>.GetData(0).missionList.Find(missionData => missionData.ID == LocalPlayerControler.Instance.BattleSpaceInfo.Param);
            if (missionDataTelvarelYing == null)
            {
                return false;
            }

            // Type 2 is the category that Init files into the TelvarelYing indexes.
            return missionDataTelvarelYing.Type == 2;
        }

        return false;
    }
    
    /// <summary>
    /// Runs once per instance. Each row is stored by ID, then, by Type, counted in its chapter and
    /// placed under its Sequence in that chapter's map.
    /// </summary>
    public void Init()
    {
        if (_isInited)
        {
            return;
        }

        for (int i = 0; i < ViSealedXMLDB<MissionDatalist>.GetData(0).missionList.Count; i++)
        {
            MissionData missionData = ViSealedXMLDB<MissionDatalist>.GetData(0).missionList[i];
            // A repeated ID replaces the earlier row here, but the earlier row's counts and
            // sequence entries stay in place.
            _dic[(UInt32) missionData.ID] = missionData;

            int chapterId = missionData.ChapterID;

            //普通关卡
            if (missionData.Type == 1)
            {
                //次数
                if (!_puTongFightCountDic.ContainsKey(chapterId))
                {
                    _puTongFightCountDic[chapterId] = 1;
                }
                else
                {
                    _puTongFightCountDic[chapterId]++;
                }

                //章节里按顺序的 小关卡的关系
                if (!_puTongMissionDataByChapterIdAndSequence.ContainsKey(chapterId))
                {
                    _puTongMissionDataByChapterIdAndSequence[chapterId] = new Dictionary<int, MissionData>();
                }

                // Duplicate sequences overwrite. For example, two type-1 rows in chapter 5 that
                // both have Sequence 1 give a count of 2 but only one entry, the later row, under
                // key 1.
                _puTongMissionDataByChapterIdAndSequence[chapterId][missionData.Sequence] = missionData;
            }

            //精英关卡
            if (missionData.Type == 2)
            {
                if (!_telvarelYingFightCountDic.ContainsKey(chapterId))
                {
                    _telvarelYingFightCountDic[chapterId] = 1;
                }
                else
                {
                    _telvarelYingFightCountDic[chapterId]++;
                }

                if (!_telvarelYingMissionDataByChapterIdAndSequence.ContainsKey(chapterId))
                {
                    _telvarelYingMissionDataByChapterIdAndSequence[chapterId] = new Dictionary<int, MissionData>();
                }

                _telvarelYingMissionDataByChapterIdAndSequence[chapterId][missionData.Sequence] = missionData;
            }

            // The type-3 rows are filed into the EMeng indexes in the same way as the two types
            // above.
            if (missionData.Type == 3)
            {
                //次数
                if (!_eMengFightCountDic.ContainsKey(chapterId))
                {
                    _eMengFightCountDic[chapterId] = 1;
                }
                else
                {
                    _eMengFightCountDic[chapterId]++;
                }

                //章节里按顺序的 小关卡的关系
                if (!_eMengMissionDataByChapterIdAndSequence.ContainsKey(chapterId))
                {
                    _eMengMissionDataByChapterIdAndSequence[chapterId] = new Dictionary<int, MissionData>();
                }

                _eMengMissionDataByChapterIdAndSequence[chapterId][missionData.Sequence] = missionData;
            }
        }

        // Set only after the loop finishes, so an exception mid-loop leaves the flag false and
        // partly filled indexes behind.
        _isInited = true;
    }

    private bool _isInited = false;

    /// <summary>
    /// Exposes the live nested dictionaries, so any change a caller makes is visible to every other
    /// user of the singleton.
    /// </summary>
    public Dictionary<int, Dictionary<int, MissionData>> PuTongMissionDataByChapterIdAndSequence
    {
        get { return _puTongMissionDataByChapterIdAndSequence; }
    }

    public Dictionary<int, Dictionary<int, MissionData>> TelvarelYingMissionDataByChapterIdAndSequence
    {
        get { return _telvarelYingMissionDataByChapterIdAndSequence; }
    }

    public Dictionary<int, Dictionary<int, MissionData>> EMengMissionDataByChapterIdAndSequence
    {
        get { return _eMengMissionDataByChapterIdAndSequence; }
    }
}
    public class XMLDB2
    {
    }


    /// <summary>
    /// Root &lt;Root&gt;; each &lt;InscriptionData&gt; element becomes one NameplateData record in
    /// the inherited _Datas list.
    /// </summary>
    [XmlInclude(typeof(NameplateData))]
    [XmlRoot("Root")]
    public class NameplateDataCollect : ViSealedXMLDataCollectBase<NameplateData>
    {
        [XmlElement(ElementName = "InscriptionData")]
        public override List<NameplateData> Datas
        {
            get { return base._Datas; }
            set { base._Datas = value; }
        }  
    }
    
    
    /// <summary>
    /// One record keyed by the Key attribute. The six child sections map &lt;BaseInfo&gt;,
    /// &lt;Intensify&gt;, &lt;RandProperty&gt;, &lt;InscriptionCell&gt;, &lt;Resonate&gt; and
    /// &lt;Create&gt;, and each section is null when its element is absent.
    /// </summary>
    [XmlType("NameplateData")]
    public class  NameplateData : ViSealedXMLDataKey
    {
        [XmlElement(ElementName = "BaseInfo")]
        public BaseInfoSection BaseInfoSection;
        [XmlElement(ElementName = "Intensify")]
        public IntensifySection IntensifySection;
        [XmlElement(ElementName = "RandProperty")]
        public RandPropertySection RandPropertySection;
        [XmlElement(ElementName = "InscriptionCell")]
        public InscriptionCellSection InscriptionCellSection;
        [XmlElement(ElementName = "Resonate")]
        public ResonateSection ResonateSection;
        [XmlElement(ElementName = "Create")]
        public CreateSection CreateSection;
        
        [XmlAttribute("Key")]
        public override int Key
        {
            get { return _key; }
            set { _key = value; }
        }    }        
    
    /// <summary>
    /// Each section class wraps an array of rows whose elements carry an Inscription prefix, e.g.
    /// &lt;InscriptionBaseInfoData&gt; here.
    /// </summary>
    [XmlType("BaseInfo")]
    public class BaseInfoSection 
    {
        [XmlElement(ElementName = "InscriptionBaseInfoData")]
        public BaseInfoData[] BaseInfoDatas;
    }
    
    [XmlType("Intensify")]
    public class IntensifySection
    {
        [XmlElement(ElementName = "InscriptionIntensifyData")]
        public IntensifyData[] IntensifyDatas;
    }
    
    [XmlType("RandProperty")]
    public class RandPropertySection 
    {
        [XmlElement(ElementName = "InscriptionRandPropertyData")]
        public RandPropertyData[] RandPropertyDatas;
    }
    
    [XmlType("InscriptionCell")]
    public class InscriptionCellSection
    {
           
        [XmlElement(ElementName = "InscriptionCellData")]
        public InscriptionCellData[] InscriptionCellDatas;
    }
    
    [XmlType("Resonate")]
    public class ResonateSection
    {
            
        [XmlElement(ElementName = "InscriptionResonateData")]
        public ResonateData[] ResonateDatas;
    }
    
    [XmlType("Create")]
    public class CreateSection
    {
        [XmlElement(ElementName = "InscriptionCreateData")]
        public CreateData[] CreateDatas;
    }
    
    /// <summary>
    /// Base data for one row. PropertyPool is kept as raw text and is not parsed anywhere in these
    /// classes.
    /// </summary>
    [XmlType("InscriptionBaseInfoData")]
    public class BaseInfoData
    {
    	/// <summary>
    	/// ID
    	/// </summary>
    	[XmlAttribute("ID")]
    	public int ID;
    
    	/// <summary>
    	/// 类型
    	/// </summary>
    	[XmlAttribute("Type")]
    	public int Type;
    
    	/// <summary>
    	/// 品质
    	/// </summary>
    	[XmlAttribute("Rank")]
    	public int Rank;
    
    	/// <summary>
    	/// 属性条数
    	/// </summary>
    	[XmlAttribute("PropertyNum")]
    	public int PropertyNum;
    
    	/// <summary>
    	/// 属性池
    	/// </summary>
    	[XmlAttribute("PropertyPool")]
    	public string PropertyPool;
    
    	/// <summary>
    	/// 强化数量
    	/// </summary>
    	[XmlAttribute("IntensifyNum")]
    	public int IntensifyNum;
    
    	/// <summary>
    	/// 名称ID
    	/// </summary>
    	[XmlAttribute("NameID")]
    	public int NameID;
    
    	/// <summary>
    	/// 回收价格
    	/// </summary>
    	[XmlAttribute("Price")]
    	public int Price;
    
    } 
