/*
 * Holds the game's layer and tag names and turns them into Unity layer indices and single-bit
 * masks. Indices come from two sources. Properties call LayerMask.NameToLayer on every read, while
 * public static fields stay 0 until InitLayerMask fills them, so InitLayerMask must run before
 * those fields are relied on. The helper methods put a GameObject on the logic, logic-trigger or
 * dead layer with the matching tag. ProcessLogicGameObjectSetting also pins the object to a fixed
 * transform and keeps it alive across scene loads.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class UnityLayerAndTags
{
    /// <summary>
    /// Unity 默认Layer
    /// </summary>
    public static readonly string mUnityLayer_Default = "Default";
    public static readonly string mUnityTag_Default = string.Empty;
    /// <summary>
    /// The tag name Unity itself gives to objects that carry no tag.
    /// </summary>
    public static readonly string mUnityTag_Untagged = "Untagged";

    /// <summary>
    /// Unity 水面Layer
    /// </summary>
    public static readonly string mUnityLayer_Water = "Water";
    public static readonly string mUnityTag_Water = string.Empty;

    /// <summary>
    /// 动态阴影Layer
    /// </summary>
    public static readonly string mUnityLayer_DynamicLight = "DynamicLightLayer";
    /// <summary>
    /// The dynamic-light index and mask are read through properties further down; they are not
    /// cached.
    /// </summary>
    public static readonly string mUnityTag_DynamicLight = "DynamicLightTag";

    /// <summary>
    /// 业务逻辑Layer
    /// </summary>
    public static readonly string mUnityLayer_Logic = "LogicLayer";
    public static readonly string mUnityTag_Logic = "LogicTag";

    /// <summary>
    /// 2D图像Layer
    /// </summary>
    public static readonly string mUnityLayer_NGUI = "NGUILayer";
    public static readonly string mUnityTag_NGUI = "NGUITag";

    /// <summary>
    /// 怪物对象Layer
    /// </summary>
    public static readonly string mUnityLayer_Enemy = "EnemyLayer";
    public static readonly string mUnityTag_Enemy = "EnemyTag";

    public static readonly string mUnityLayer_EnemyAttack = "EnemyAttackLayer";
    public static readonly string mUnityTag_EnemyAttack = "EnemyAttackTag";
    /// <summary>
    /// Cached index and mask are both 0 until InitLayerMask sets them; an index of 0 names the
    /// Default layer and a mask of 0 selects no layer at all.
    /// </summary>
    public static int mUnityLayer_EnemyAttack_LayerIndex = 0;
    public static int mUnityLayer_EnemyAttack_LayerMask = 0;

    /// <summary>
    /// 英雄对象Layer
    /// </summary>
    public static readonly string mUnityLayer_Hero = "HeroLayer";
    public static readonly string mUnityTag_Hero = "HeroTag";

    public static readonly string mUnityLayer_HeroAttack = "HeroAttackLayer";
    public static readonly string mUnityTag_HeroAttack = "HeroAttackTag";
    /// <summary>
    /// Filled by InitLayerMask in the same way as the enemy-attack pair.
    /// </summary>
    public static int mUnityLayer_HeroAttack_LayerIndex = 0;
    public static int mUnityLayer_HeroAttack_LayerMask = 0;

    /// <summary>
    /// 中立NPC对象
    /// </summary>
    public static readonly string mUnityLayer_Neutral = "NeutralLayer";
    public static readonly string mUnityTag_Neutral = "NeutralTag";

    /// <summary>
    /// Has no cached fields; its index and mask come from live-lookup properties.
    /// </summary>
    public static readonly string mUnityLayer_NeutralAttack = "NeutralAttackLayer";
    public static readonly string mUnityTag_NeutralAttack = "NeutralAttackTag";

    /// <summary>
    ///场景视野遮挡区域
    /// </summary>
    public static readonly string mUnityLayer_CameraArea = "CameraAreaLayer";
    public static readonly string mUnityTag_CameraArea = "CameraAreaTag";
    /// <summary>
    /// Cached pair, set by InitLayerMask.
    /// </summary>
    public static int mUnityLayer_CameraArea_LayerIndex = 0;
    public static int mUnityLayer_CameraArea_LayerMask = 0;

    /// <summary>
    /// 地面标记
    /// </summary>
    public static readonly string mUnityLayer_Ground = "GroundLayer";
    public static readonly string mUnityTag_Ground = "GroundTag";
    /// <summary>
    /// Cached pair, set by InitLayerMask.
    /// </summary>
    public static int mUnityLayer_Ground_LayerIndex = 0;
    public static int mUnityLayer_Ground_LayerMask = 0;

    /// <summary>
    /// 导航地面标记
    /// </summary>
    public static readonly string mUnityLayer_Nav = "NavLayer";
    public static readonly string mUnityTag_Nav = "NavTag";
    /// <summary>
    /// Cached pair, set by InitLayerMask.
    /// </summary>
    public static int mUnityLayer_Nav_LayerIndex = 0;
    public static int mUnityLayer_Nav_LayerMask = 0;

    /// <summary>
    /// 拖拽选中对象的Layer和对应Tag
    /// </summary>
    public static readonly string mUnityLayer_Player_pick = "PickPlayerLayer";
    public static readonly string mUnityTag_Player_pick = "PickPlayerTag";

    public static readonly string mUnityLayer_Enemy_pick = "PickEnemyLayer";
    public static readonly string mUnityTag_Enemy_pick = "PickEnemyTag";
    /// <summary>
    /// Cached pair, set by InitLayerMask.
    /// </summary>
    public static int mUnityLayer_Enemy_pick_LayerIndex = 0;
    public static int mUnityLayer_Enemy_pick_LayerMask = 0;

    /// <summary>
    /// Index and mask are available only through the live-lookup properties.
    /// </summary>
    public static readonly string mUnityLayer_Hero_pick = "PickHeroLayer";
    public static readonly string mUnityTag_Hero_pick = "PickHeroTag";

    public static readonly string mUnityLayer_Neutral_pick = "PickNeutralLayer";
    public static readonly string mUnityTag_Neutral_pick = "PickNeutralTag";
    /// <summary>
    /// Only the index is cached; mUnityLayer_Neutral_pick_LayerMask is a property that shifts this
    /// field, so before InitLayerMask runs it yields 1 &lt;&lt; 0 = 1.
    /// </summary>
    public static int mUnityLayer_Neutral_pick_LayerIndex = 0;

    /// <summary>
    /// 死亡Layer
    /// </summary>
    public static readonly string mUnityLayer_Dead = "DeadLayer";
    public static readonly string mUnityTag_Dead = "DeadTag";
    /// <summary>
    /// SetToDead reads this cached index, so an object sent there before InitLayerMask lands on
    /// layer 0.
    /// </summary>
    public static int mUnityLayer_Dead_LayerIndex = 0;
    public static int mUnityLayer_Dead_LayerMask = 0;

    /// <summary>
    /// 玩家命中区域
    /// </summary>
    public static readonly string mUnityLayer_Dummy = "DummyLayer";
    /// <summary>
    /// This layer has a cached index and mask but no tag constant.
    /// </summary>
    public static int mUnityLayer_Dummy_LayerIndex = 0;
    public static int mUnityLayer_Dummy_LayerMask = 0;

    /// <summary>
    /// 逻辑触发Layer
    /// </summary>
    public static readonly string mUnityLayer_LogicTrigger = "LogicTriggerLayer";
    public static readonly string mUnityTag_LogicTrigger = "LogicTriggerTag";

    /// <summary>
    /// 未知对象Layer
    /// </summary>
    public static readonly string mUnityLayer_Unkown = "UnkownLayer";
    public static readonly string mUnityTag_Unkown = "UnkownTag";
    /// <summary>
    /// Cached pair, set by InitLayerMask.
    /// </summary>
    public static int mUnityLayer_Unkown_LayerIndex = 0;
    public static int mUnityLayer_Unkown_LayerMask = 0;

    /// <summary>
    /// 关卡触发器
    /// </summary>
    public static readonly string mUnityLayer_LevelTrigger = "LevelTriggerLayer";
    public static readonly string mUnityTag_LevelTrigger = "LevelTriggerTag";

    /// <summary>
    /// 场景物体隐藏LayerMask
    /// </summary>
    public static readonly string mUnityLayer_SceneNodeHidden = "SceneNodeHiddenLayer";
    public static readonly string mUnityTag_SceneNodeHidden= "SceneNodeHiddenTag";
    /// <summary>
    /// Cached pair, set by InitLayerMask.
    /// </summary>
    public static int mUnityLayer_SceneNodeHidden_LayerIndex = 0;
    public static int mUnityLayer_SceneNodeHidden_LayerMask = 0;

    /// <summary>
    /// 视频用Layer
    /// </summary>
    public static readonly string mUnityLayer_Movie = "MovieLayer";
    /// <summary>
    /// Cached pair, set by InitLayerMask; the movie layer has no tag constant.
    /// </summary>
    public static int mUnityLayer_Movie_LayerIndex = 0;
    public static int mUnityLayer_Movie_LayerMask = 0;
    /// <summary>
    /// LOGIC对象显示在场景中的全局位置
    /// </summary>
    public static readonly Vector3 LogicObjectPosition = new Vector3(10000.0f, -10000.0f, 10000.0f);

    #region Layer的映射
    /// <summary>
    /// These properties look the name up on every read and cache nothing; LayerMask.NameToLayer
    /// returns -1 for a name that is missing from the project's layer settings.
    /// </summary>
    public static int mUnityLayer_Default_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_Default); }
    }
    /// <summary>
    /// The mask is one bit at the index, e.g. index 8 gives 256; C# uses only the low five bits of
    /// an int shift count, so an index of -1 gives 1 &lt;&lt; 31, which is int.MinValue.
    /// </summary>
    public static int mUnityLayer_Default_LayerMask
    {
        get { return (1 << mUnityLayer_Default_LayerIndex); }
    }
    public static int mUnityLayer_Water_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_Water); }
    }
    public static int mUnityLayer_Water_LayerMask
    {
        get { return (1 << mUnityLayer_Water_LayerIndex); }
    }
    public static int mUnityLayer_DynamicLight_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_DynamicLight); }
    }
    public static int mUnityLayer_DynamicLight_LayerMask
    {
        get { return (1 << mUnityLayer_DynamicLight_LayerIndex); }
    }
    public static int mUnityLayer_Logic_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_Logic); }
    }
    public static int mUnityLayer_Logic_LayerMask
    {
        get { return (1 << mUnityLayer_Logic_LayerIndex); }
    }
    public static int mUnityLayer_NGUI_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_NGUI); }
    }
    public static int mUnityLayer_NGUI_LayerMask
    {
        get { return (1 << mUnityLayer_NGUI_LayerIndex); }
    }
    public static int mUnityLayer_Enemy_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_Enemy); }
    }
    public static int mUnityLayer_Enemy_LayerMask
    {
        get { return (1 << mUnityLayer_Enemy_LayerIndex); }
    }
    public static int mUnityLayer_Hero_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_Hero); }
    }
    public static int mUnityLayer_Hero_LayerMask
    {
        get { return (1 << mUnityLayer_Hero_LayerIndex); }
    }
    public static int mUnityLayer_Neutral_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_Neutral); }
    }
    public static int mUnityLayer_Neutral_LayerMask
    {
        get { return (1 << mUnityLayer_Neutral_LayerIndex); }
    }
    public static int mUnityLayer_NeutralAttack_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_NeutralAttack); }
    }
    public static int mUnityLayer_NeutralAttack_LayerMask
    {
        get { return (1 << mUnityLayer_NeutralAttack_LayerIndex); }
    }
    public static int mUnityLayer_Player_pick_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_Player_pick); }
    }
    public static int mUnityLayer_Player_pick_LayerMask
    {
        get { return (1 << mUnityLayer_Player_pick_LayerIndex); }
    }
    public static int mUnityLayer_Hero_pick_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_Hero_pick); }
    }
    public static int mUnityLayer_Hero_pick_LayerMask
    {
        get { return (1 << mUnityLayer_Hero_pick_LayerIndex); }
    }
    /// <summary>
    /// Unlike its neighbours, this mask shifts the cached field mUnityLayer_Neutral_pick_LayerIndex
    /// instead of doing a fresh lookup.
    /// </summary>
    public static int mUnityLayer_Neutral_pick_LayerMask
    {
        get { return (1 << mUnityLayer_Neutral_pick_LayerIndex); }
    }

    public static int mUnityLayer_LogicTrigger_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_LogicTrigger); }
    }
    public static int mUnityLayer_LogicTrigger_LayerMask
    {
        get { return (1 << mUnityLayer_LogicTrigger_LayerIndex); }
    }
    public static int mUnityLayer_LevelTrigger_LayerIndex
    {
        get { return LayerMask.NameToLayer(mUnityLayer_LevelTrigger); }
    }
    public static int mUnityLayer_LevelTrigger_LayerMask
    {
        get { return (1 << mUnityLayer_LevelTrigger_LayerIndex); }
    }
    #endregion

    /// <summary>
    /// Does nothing when the object is null.
    /// </summary>
    public static void ProcessLogicGameObjectSetting(GameObject _ref,string _name = null)
    {
        if (_ref == null)
        {
            return;
        }
        
        // Keeps the object alive across scene loads.
        GameObject.DontDestroyOnLoad(_ref);
        // Resets the transform to LogicObjectPosition (10000, -10000, 10000) with unit scale and
        // no rotation.
        _ref.transform.position = LogicObjectPosition;
        _ref.transform.localScale = Vector3.one;
        _ref.transform.rotation = Quaternion.identity;
        _ref.isStatic = true;
        // The layer comes from a live NameToLayer lookup; Unity throws when the tag assigned next
        // is not defined in the project.
        _ref.layer = mUnityLayer_Logic_LayerIndex;
        _ref.tag = mUnityTag_Logic;
        _ref.isStatic = true;
        _ref.SetActive(true);
    }

    /// <summary>
    /// Changes only layer and tag, leaving the transform, static flag and scene lifetime as they
    /// are.
    /// </summary>
    public static void SetLogicObject(GameObject _object)
    {
        if (_object == null)
        {
            return;
        }
        _object.layer = mUnityLayer_Logic_LayerIndex;
        _object.tag = mUnityTag_Logic;
    }

    /// <summary>
    /// Same pattern as SetLogicObject, using a live lookup of the logic-trigger layer.
    /// </summary>
    public static void SetLogicTrigger(GameObject _object)
    {
        if (_object == null)
        {
            return;
        }
        _object.layer = mUnityLayer_LogicTrigger_LayerIndex;
        _object.tag = mUnityTag_LogicTrigger;
    }

    /// <summary>
    /// Uses the cached dead-layer index, whereas SetLogicObject and SetLogicTrigger look up their
    /// layers on each call.
    /// </summary>
    public static void SetToDead(GameObject _object)
    {
        if (_object == null)
        {
            return;
        }
        _object.layer = mUnityLayer_Dead_LayerIndex;
        _object.tag = mUnityTag_Dead;
    }

    /// <summary>
    /// 这个方法用于初始化需要LayerMask为前提的操作
    /// </summary>
    public static void InitLayerMask()
    {
        // Indices are resolved first because the masks below are computed from them; computing the
        // masks earlier would build each one from index 0 and give 1.
        mUnityLayer_Ground_LayerIndex = LayerMask.NameToLayer(mUnityLayer_Ground);
        mUnityLayer_Nav_LayerIndex = LayerMask.NameToLayer(mUnityLayer_Nav);
        mUnityLayer_Enemy_pick_LayerIndex = LayerMask.NameToLayer(mUnityLayer_Enemy_pick);
        mUnityLayer_Neutral_pick_LayerIndex = LayerMask.NameToLayer(mUnityLayer_Neutral_pick);
        mUnityLayer_HeroAttack_LayerIndex = LayerMask.NameToLayer(mUnityLayer_HeroAttack);
        mUnityLayer_EnemyAttack_LayerIndex = LayerMask.NameToLayer(mUnityLayer_EnemyAttack);
        mUnityLayer_SceneNodeHidden_LayerIndex = LayerMask.NameToLayer(mUnityLayer_SceneNodeHidden);
        mUnityLayer_CameraArea_LayerIndex = LayerMask.NameToLayer(mUnityLayer_CameraArea);
        mUnityLayer_Unkown_LayerIndex = LayerMask.NameToLayer(mUnityLayer_Unkown);
        mUnityLayer_Dead_LayerIndex = LayerMask.NameToLayer(mUnityLayer_Dead);
        mUnityLayer_Dummy_LayerIndex = LayerMask.NameToLayer(mUnityLayer_Dummy);
        mUnityLayer_Movie_LayerIndex = LayerMask.NameToLayer(mUnityLayer_Movie);

        // Each mask is one bit at its index, e.g. a ground index of 9 gives 512.
        mUnityLayer_Nav_LayerMask = (1 << mUnityLayer_Nav_LayerIndex);
        mUnityLayer_Ground_LayerMask = (1 << mUnityLayer_Ground_LayerIndex);
        mUnityLayer_CameraArea_LayerMask = (1 << mUnityLayer_CameraArea_LayerIndex);
        mUnityLayer_SceneNodeHidden_LayerMask = (1 << mUnityLayer_SceneNodeHidden_LayerIndex);
        mUnityLayer_EnemyAttack_LayerMask = (1 << mUnityLayer_EnemyAttack_LayerIndex);
        mUnityLayer_HeroAttack_LayerMask = (1 << mUnityLayer_HeroAttack_LayerIndex);
        mUnityLayer_Enemy_pick_LayerMask = (1 << mUnityLayer_Enemy_pick_LayerIndex);
        mUnityLayer_Unkown_LayerMask = (1 << mUnityLayer_Unkown_LayerIndex);
        mUnityLayer_Dead_LayerMask = (1 << mUnityLayer_Dead_LayerIndex);
        mUnityLayer_Dummy_LayerMask = (1 << mUnityLayer_Dummy_LayerIndex);
        mUnityLayer_Movie_LayerMask = (1 << mUnityLayer_Movie_LayerIndex);
    }
}
