/*
 * Describes one hero or monster as a sealed data record. It holds display text and IDs, model and
 * effect assets, combat numbers, links to other tables through foreign keys, and nested
 * BattleAttributeStruct2 and FateBeastBasic blocks. The foreign keys (ChipID, StarRequest,
 * SpecialSkill, RollSkill) and the nested blocks are created with the object, so none of them
 * starts as null. The enums name values for servant, role, attack and element kinds, and _Name
 * picks the display name from a global flag.
 */
using UnityEngine;

public class HeroStruct : ViSealedData
{
    public const uint BATTLE_ATTR_ADD_MAX = 5;

    public string Local;
    public string Name1; //翻译过的string即港台版名称
    public int NameID;
    public int NoteID;
    public int NoteID2;
    public int Type;
    public ViForeignKey32<ItemStruct> ChipID = new ViForeignKey32<ItemStruct>();       //英雄碎片 消耗 (卡片id)
    public string IconName;
    public string PrefabName;
    public int Scale;
    public int EffectScale;
    public string DeathEffect1;
    public string DeathSound1;
    public string DeathEffect2;
    public string DeathSound2;
    public int ServantType;
    public int Gender;
    public int DefinitionType;
    public int ATKType;
    public int DistanceType;
    public int ElementType;
    public int Star;
    /// <summary>
    /// Points at the HeroStarRequest row that gives the piece counts for each star step.
    /// </summary>
    public ViForeignKey32<HeroStarRequest> StarRequest = new ViForeignKey32<HeroStarRequest>();
    public int Partner;
    public int RankID;    // 品阶	武器
    public int HitAndRun;
    public int SafeRange;        //安全距离 某种程度上同 Dodge 距离一样
    public int DodgeRang;        // 闪避距离? 但是没有用到 // 怪物的 范围值用作血条key
    public int View;
    public int Radius; // 碰撞半径
    public int HeroAwakeDescribe;	// 觉醒特殊加成描述

    public const uint MAX_SPELL = 5;

    /// <summary>
    /// Wraps one SpellStruct3 key, and Spells holds MAX_SPELL of these nodes.
    /// </summary>
    public class SpellForignNode
    {
        public ViForeignKey32<SpellStruct3> SpellKey = new ViForeignKey32<SpellStruct3>();
    }

    /// <summary>
    /// Has five slots (MAX_SPELL), and a skill is read as Spells[i].SpellKey.
    /// </summary>
    public ViStaticArray<SpellForignNode> Spells = new ViStaticArray<SpellForignNode>(MAX_SPELL);
    // skill 的外键		
    public ViForeignKey32<SpellStruct3> SpecialSkill = new ViForeignKey32<SpellStruct3>();    // 特殊技能
    public ViForeignKey32<SpellStruct3> RollSkill = new ViForeignKey32<SpellStruct3>();       // 怪物Roll角技能，仅怪物有
    public int ShowAngle;
    public int PhyATK;					// 物攻
    public int MagATK;					// 法术攻击	
    public int PhyArmor;				// 物防	
    public int MagArmor;				// 法防	
    public int HP;						// 血量	
    public int DeadSkill;				// 死亡技能 死亡之后发动的技能
    public string SourceMaterial;		// 怪物资料
    public string Icon;					// 怪物头像
    public int AttributeID;				// 属性	0-自然
    public int Difficulty;				// 猎物Boss
    public int Auxiliary;				// 天赋
    public int NoteID3;					// 传记文本
    public int DeathType;				// 死亡类型	（0默认死亡，1不死亡）

    // 激战所需数据
    public BattleAttributeStruct2 BattleAtt = new BattleAttributeStruct2();

    public FateBeastBasic FateBeast = new FateBeastBasic(); // 神兽的命运
    public int UIScale; // UI界面上显示的角色模型缩放比
    public string YuanHua;     // 战力模型

    public int GetDescId;			//战力详情获取角色的ID
    public int WingStar;			//羽翼升阶(可以拥有id)
    public int WingField;    		//羽翼该武将的限制配置
    public int PieceTranNum;        //羽翼每阶段转换该武将碎片的数量配置
    public int WingUI_Wing;		    //羽翼升阶界面表示的数字
    public int WingUI_Hero;    		//武将升级之后界面表示的数字
    public int WingUI_Choose;       //显示选择武将的样式配置
    public string LingZangShow;     //陵葬显示界面的形象
    public string CardPainting;     //武将的立绘图片 名称
    /// <summary>
    /// The int fields ServantType, DefinitionType, ATKType and ElementType are plain ints, so
    /// comparing one with these enums needs a cast.
    /// </summary>
    public enum ServantTypeEnum
    {
        SERVANT_TYPE_NORMAL = 0, /// NPC 仆人
        SERVANT_TYPE_MAIN = 1,   /// 主角仆人
    }

    public enum DefinitionTypeEnum
    {
        DEFINITION_TYPE_All = 0,     /// 全才
        DEFINITION_TYPE_DEFENSE = 1, /// 防御
        DEFINITION_TYPE_ATTACK = 2,  /// 攻击
        DEFINITION_TYPE_ASSASSIN = 3,/// 刺客
        DEFINITION_TYPE_EXPORT = 4,  /// 术士
        DEFINITION_TYPE_ASSIST = 5,  /// 援助
    }

    public enum AttackTypeEnum
    {
        ATTACK_TYPE_PHYSIC = 0,/// 物理
        ATTACK_TYPE_MAGIC = 1, /// 法术
    }

    /// <summary>
    /// Values start at 1, so an element value of 0 matches no member here.
    /// </summary>
    public enum ElementTypeEnum
    {
        ELEMENT_TYPE_EARTH = 1,	/// 地
        ELEMENT_TYPE_WATER = 2,	/// 水
        ELEMENT_TYPE_FIRE = 3, 	/// 火
        ELEMENT_TYPE_WIND = 4, 	/// 风	
    }

    public int HeroRankText;//角色碎片的等级
    public int HeroAoYiRelease;// 神之谕天赋可释放
    public int StatueAngle;//雕像角度
    public int StatueScale;//雕像缩放
    public string _Name
    {
        get
        {
            // A flag value of 0 gives Name and any other value gives Name1. There is no fallback
            // when the chosen string is empty.
            return (ConstValue.GameIPFlag.Value == 0) ? Name : Name1;
          
        }
    }
}
