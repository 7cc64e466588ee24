/*
 * Holds the static tables that describe each resource type, plus small lookup helpers over them.
 * The large per-type arrays are read by position, so the same position in the folder paths, the
 * file-name keywords, the package modes and the asset object types must all describe the same
 * type. Shorter ResType lists mark types that load asynchronously, need pre-rendering, are checked
 * against local resources, are capped in memory, or belong to a package's inner bundles. Each Is,
 * Verify and Query method turns one list into a dictionary on first use, keeps it in a static
 * field, and then answers by key lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

    /// <summary>
    /// TheMaster 资源系统定义
    /// </summary>
    public class ResourceDefine
    {
    /// <summary>
    /// Affix markers for low-end main names. Because they are const, each assembly that uses them
    /// gets a copy of the text at compile time, so a changed value only reaches callers once they
    /// are rebuilt.
    /// </summary>
    public const string LowEffectMainNameAffixKey = "_@LOW@";
    public const string LowEndEntityModelMainNameAffixKey = "_@LOWMODEL@";

    /// <summary>
    /// Model sub-key suffixes, each beginning with an underscore. As const values they are compiled
    /// into callers in the same way as the affix keys above.
    /// </summary>
    public const string ShowModelSubKey = "_ShowModel";
    public const string CityNPCModelSubKey = "_CityNPCModel";
    public const string MovieModelSubKey = "_MovieModel";
    public const string MountModelSubKey = "_MountModel";
    public const string RiderModelSubKey = "_RiderModel";

    public const string MainAssetNameInAssetBundle = "MainAsset";

    /// <summary>
    /// The Base and High keywords are the common prefixes of the numbered entries in
    /// SceneAffixPrefabKeyWord, so any name containing "_BaseNode7" also contains "_BaseNode". The
    /// "_RootNode" keyword has no numbered entries.
    /// </summary>
    public const string SceneAffixPrefabKeyWordRootNode = "_RootNode";
    public const string SceneAffixPrefabKeyWordBaseNode = "_BaseNode";
    public const string SceneAffixPrefabKeyWordHighNode = "_HighNode";
    /// <summary>
    /// Unlike the const keys above, these are static readonly fields that are read at run time, so
    /// callers see a changed value without being rebuilt.
    /// </summary>
    public static readonly String AssetBundleFileExt = ".assetbundle";
    public static readonly String InnerPackageAssetBunldeZipFileExt = ".zip";

    public static readonly String ExtensionPackage_NormalPackage = "_[NORMAL]"; //扩展包命名使用的关键字
    public static readonly String ExtensionPackage_StreamPackage = "_[STREAM]"; //扩展包中的内嵌资源包路径
    /// <summary>
    /// 扩展包中内嵌资源的路径定义,与ResType一一对应,所以不能移动,不能删除
    /// </summary>
    public static readonly String[] InnerResourcePathInPackage =
    {
        "ConfigData/",                                    //配置数据资源包
        "PrefabObject/Character/NPC/",                    //NPC及怪物资源
        "PrefabObject/Character/Player/",                 //玩家相关资源
        "PrefabObject/DynamicScenePrefab/",               //动态场景物体组合资源
        "PrefabObject/Effect/SkillEffect/",               //特效资源
        "PrefabObject/EventSoundAgent/",                  //特效资源
        "PrefabObject/PlayerWeapon/",                     //玩家武器资源
        "PrefabObject/UI/DynamicUIPrefab/",               //动态UI组合
        "UIDynamicTexture/",                              //动态UI纹理组合
        "PrefabObject/SkillAttackObject/",                //技能攻击体资源
        "PrefabObject/SkillLogicObject/",                 //技能逻辑体资源
        "PrefabObject/Movie/",                            //电影表现物体组合资源
        "PrefabObject/DropItem/",                         //掉落物品
        "PrefabObject/UI/UIWnd/",                         //UI窗口资源
        "PrefabObject/Trigger/",			              //触发器资源
        "Audio/Music/",                                   //音频资源--背景音乐
        "Audio/Sound/EffectSound/",                       //音频资源--音效
        "Audio/Sound/UISound/",                           //音频资源--UI声音资源
        "Audio/Sound/SceneSound/",                        //音频资源--场景音效资源
        string.Empty,                                     //音频资源--事件声音播放资源，当前没用到 使用EffectSound替代了此类资源
        string.Empty,                                     //音频资源--物件特效音播放资源，当前没用到 使用EffectSound替代了此类资源
        string.Empty,                                     //音频资源--背景音乐使用的播放器资源，当前没用到 使用BackGroundVideo替代了此类资源
        string.Empty,                                     //音频资源--NPC通用音频资源，当前没用到 使用EffectSound替代了此类资源
        string.Empty,                                     //音频资源--玩家通用音频资源，当前没用到 使用EffectSound替代了此类资源
        string.Empty,                                     //音频资源--场景通用音频资源，当前没用到 使用EffectSound替代了此类资源
        string.Empty,                                     //音频资源--UI通用音频资源，当前没用到 使用EffectSound替代了此类资源
        string.Empty,                                     //音频资源--UI通用音频资源，当前没用到 使用EffectSound替代了此类资源
        "ShaderLib/",                                     //Shader相关定义打包的目录
        "CharacterController/",                           //角色行为控制器的目录
        "GameLogic/Skill/SkillPrimaryController/",        //技能主逻辑控制目录
        "Skill/SkillAttackObject/",                       //技能攻击体主逻辑控制目录
        "GameLogic/Skill/BuffController/",                //Buff主逻辑控制目录
        "AI/AIController/",                               //人工智能控制逻辑主控制器目录
        "GameLogic/Skill/SkillShowController/",           //技能攻击表现控制器
        "GameLogic/MovieController/",                     //影片主逻辑控制目录
        "GameLogic/LevelMainLogicController/",            //关卡主逻辑控制目录
        "AI/MainDispatcher/",                             //场景影响人工智能行为的主控制器目录
        "Assets/ResourcesWorkspace/GameObjectRes/Scene/", //场景的相关资源定义路径
        "VIB/",                                           //VIB资源的相关定义路径
        "PrefabObject/Character/ShowModel/",			  //角色展示模型
        "PrefabObject/Character/SkinTexture/",			  //角色皮肤纹理
        "PrefabObject/Character/JewelryItem/",			  //角色饰品
        "PrefabObject/Character/MainController/",		  //角色主逻辑控制器
        "PrefabObject/Character/MovieModel/",			  //剧情模型
        "PrefabObject/Character/Mount/",				  //角色坐骑
        "PrefabObject/Character/Rider/",				  //角色静态坐骑控制器
        "PrefabObject/Character/CityEntity/",             //城市中的角色
        "PrefabObject/Character/UIShowModel/",            //Ui界面里展示的角色
        "PrefabObject/UI/UIAtlasTex/",                    //UI Atlas Tex
        "LuaEncryCode/",                                  //Lua Repository
        "PrefabObject/UI/UIEffectPrefab/",                // UI特效资源目录
        "PrefabObject/Character/BattleEntity/",           // 战场公用战斗实体
        "PrefabObject/Character/HeroCityGuardian/",       // 英雄城市防守者
    };

    /// <summary>
    /// 资源包文件名中使用的关键字,和 InnerResourcePathInPackage 中的定义一一对应
    /// </summary>
    public static readonly String[] AssetBundleFileNameCommonKeyWord =
    {
        "ConfigData_",                //配置数据资源包
        "NPC_",                       //NPC及怪物资源
        "Player_",                    //玩家相关资源
        "DynamicScenePrefab_",        //动态场景物体组合资源
        "SkillEffect_",               //特效资源
        "EventSoundAgent",            //特效资源
        "PlayerWeapon_",              //玩家武器资源
        "DynamicUIPrefabBundle",      //动态UI组合
        "UIDynamicTexture_",          //动态UI纹理组合
        "SkillAttackObject_",         //技能攻击体资源
        "SkillLogicObject",           //技能逻辑体资源
        "Movie",                      //电影表现物体组合资源
        "DropItemBundle" ,            //掉落物品
        "UIWnd_",                     //UI窗口资源
        "TriggerBundle",			  //触发器资源
        "Music_",                     //音频资源--背景音乐
        "EffectSound_",               //音频资源--音效
        "UISoundBundle",              //音频资源--UI声音资源
        "SceneSoundBundle",           //音频资源--场景音效资源
        "CharacterBasic",             //音频资源--事件声音播放资源，当前没用到 使用EffectSound替代了此类资源
        "EventSound",                 //音频资源--物件特效音播放资源，当前没用到 使用EffectSound替代了此类资源
        "ObjectEffectSound",          //音频资源--背景音乐使用的播放器资源，当前没用到 使用BackGroundVideo替代了此类资源
        "MusicSource",                //音频资源--NPC通用音频资源，当前没用到 使用EffectSound替代了此类资源
        "NPCCommonRes",               //音频资源--玩家通用音频资源，当前没用到 使用EffectSound替代了此类资源
        "PlayerCommonRes",            //音频资源--场景通用音频资源，当前没用到 使用EffectSound替代了此类资源
        "SceneCommonRes",             //音频资源--UI通用音频资源，当前没用到 使用EffectSound替代了此类资源
        "UICommonRes",                //音频资源--UI通用音频资源，当前没用到 使用EffectSound替代了此类资源
        "ShaderLibBundle",            //Shader相关定义打包的目录
        string.Empty,                 //角色行为控制器的目录
        "SC_",                        //技能主逻辑控制目录
        string.Empty,                 //技能攻击体主逻辑控制目录
        "BC_",                        //Buff主逻辑控制目录
        string.Empty,                 //人工智能控制逻辑主控制器目录
        "SSC_",                       //技能表现控制器的目录
        "MC_",                        //影片主逻辑控制目录
        "LLMC_",                      //关卡主逻辑控制器的目录
        string.Empty,                 //场景影响人工智能行为的主控制器目录
        "Scene_",                     //场景的相关资源定义路径
        "VIB_",                       //VIB资源的相关定义路径
        "ShowModel_",			      //角色展示模型
        "SkinTexture_",				  //角色皮肤纹理
        "JewelryItem_",				  //角色饰品
        "RoleMainController",		  //角色主逻辑控制器
        "MovieModel_",				  //剧情模型
        "MounT_",					  //角色坐骑
        "Rider_",					  //角色静态坐骑控制器
        "CityEntity_",                // 城市中的角色
        "UIShowModel_",               // UI界面里展示的角色     
        "UIAtlasTex_",                // UI AtlasTex
        "LuaEncryCode",               // Lua 加密代码
        "UIEffect_",                 // UI特效
        "BattleEntity_",             // 战斗实体
        "HeroCityGuardian_",         // 英雄城市防守者  
    };

    /// <summary>
    /// 场景附属Prefab的节点类型,和 SceneAffixPrefabKeyWord 一一对应
    /// </summary>
    public enum SceneAffixPrefabKey
    {
        /// <summary>
        /// With no explicit values, the members run from 0 for Affix_BaseNode0 to 39 for
        /// Affix_HighNode19, matching positions in SceneAffixPrefabKeyWord. For example,
        /// (int)Affix_HighNode3 is 20 + 3 = 23, and SceneAffixPrefabKeyWord[23] is "_HighNode3". A
        /// new node must be inserted at the same position in both lists.
        /// </summary>
        Affix_BaseNode0,
        Affix_BaseNode1,
        Affix_BaseNode2,
        Affix_BaseNode3,
        Affix_BaseNode4,
        Affix_BaseNode5,
        Affix_BaseNode6,
        Affix_BaseNode7,
        Affix_BaseNode8,
        Affix_BaseNode9,
        Affix_BaseNode10,
        Affix_BaseNode11,
        Affix_BaseNode12,
        Affix_BaseNode13,
        Affix_BaseNode14,
        Affix_BaseNode15,
        Affix_BaseNode16,
        Affix_BaseNode17,
        Affix_BaseNode18,
        Affix_BaseNode19,
        Affix_HighNode0,
        Affix_HighNode1,
        Affix_HighNode2,
        Affix_HighNode3,
        Affix_HighNode4,
        Affix_HighNode5,
        Affix_HighNode6,
        Affix_HighNode7,
        Affix_HighNode8,
        Affix_HighNode9,
        Affix_HighNode10,
        Affix_HighNode11,
        Affix_HighNode12,
        Affix_HighNode13,
        Affix_HighNode14,
        Affix_HighNode15,
        Affix_HighNode16,
        Affix_HighNode17,
        Affix_HighNode18,
        Affix_HighNode19,
        /// <summary>
        /// Affix_MAX evaluates to 40, which is the length of SceneAffixPrefabKeyWord, so it can
        /// bound a loop over the keywords. It must stay the last member for that to hold.
        /// </summary>
        Affix_MAX,
    }

    /// <summary>
    /// Indexed by (int)SceneAffixPrefabKey. The twenty base names come first and the twenty high
    /// names follow, in enum order, and there is no entry for Affix_MAX.
    /// </summary>
    public static readonly String[] SceneAffixPrefabKeyWord =
    {
        "_BaseNode0",
        "_BaseNode1",
        "_BaseNode2",
        "_BaseNode3",
        "_BaseNode4",
        "_BaseNode5",
        "_BaseNode6",
        "_BaseNode7",
        "_BaseNode8",
        "_BaseNode9",
        "_BaseNode10",
        "_BaseNode11",
        "_BaseNode12",
        "_BaseNode13",
        "_BaseNode14",
        "_BaseNode15",
        "_BaseNode16",
        "_BaseNode17",
        "_BaseNode18",
        "_BaseNode19",
        "_HighNode0",
        "_HighNode1",
        "_HighNode2",
        "_HighNode3",
        "_HighNode4",
        "_HighNode5",
        "_HighNode6",
        "_HighNode7",
        "_HighNode8",
        "_HighNode9",
        "_HighNode10",
        "_HighNode11",
        "_HighNode12",
        "_HighNode13",
        "_HighNode14",
        "_HighNode15",
        "_HighNode16",
        "_HighNode17",
        "_HighNode18",
        "_HighNode19"
    };

    /// <summary>
    /// 扩展包内置资源包所包含的资源类型分组
    /// </summary>
    public static readonly ResType[][] InnerPackageAssetBundleIncludeType =
    {
        new ResType[]
        {  
            ResType.T_Inner_SkillPrimaryController,       //技能主逻辑控制目录
            ResType.T_Inner_SkillShowController,          //技能特效显示的主控制目录
            ResType.T_Inner_BuffController,               //Buff主逻辑控制目录
            ResType.T_Inner_LevelMainLogicController,     //关卡主逻辑控制目录
            ResType.T_Inner_MovieController,              //剧情相关的显示的主控制目录
        },

        new ResType[]
        {
            ResType.T_NPC,                                  //NPC及怪物资源
            ResType.T_MovieModel,                           //剧情模型
            ResType.T_RiderModel,                           //角色坐骑
            ResType.T_CityEntity,                           //城市中的角色
            ResType.T_JewelryItem,                          //玩家饰品
            ResType.T_MountModel,                           //角色坐骑
            ResType.T_ShowModel,                            //展示模型
            ResType.T_UIShowModel,                          //UI界面中展示的角色
            ResType.T_BattleEntity,
            ResType.T_HeroCityGuardian,
        },

        new ResType[] 
        {
            ResType.T_SkillEffect,                          //特效
            ResType.T_Skill_AttackObject,                   //技能攻击物体
            ResType.T_UIEffect,                             // UI特效
        },

        new ResType[] 
        {
            ResType.T_UIAtlasTex,                           //UI纹理图集
            ResType.T_UIDynamicTexture,                     //动态纹理
        },

        new ResType[]
        {
            ResType.T_DynamicScenePrefab                    //动态场景物体组合资源
        }
    };

    /// <summary>
    /// IsPackageInternalAssetBundleType fills this on first use with every type from all groups of
    /// InnerPackageAssetBundleIncludeType, each mapped to itself, so the group a type came from is
    /// not kept. The field is public and writable, and once it is non-null that method skips its
    /// build and answers from whatever it holds.
    /// </summary>
    public static Dictionary<ResType, ResType> PackageInnerAssetBundleTypeDict = null;

    /// <summary>
    /// PlayMaker控制器资源类型,和 PlayMakerControllerStartEvent 一一对应
    /// </summary>
    public static readonly ResType[] PlayMakerControllerRes =
    {
        ResType.T_Inner_SkillPrimaryController,     
        ResType.T_Inner_BuffController,
        ResType.T_Inner_LevelMainLogicController,
        ResType.T_Inner_MovieController,
        ResType.T_Inner_SkillShowController
    };

    /// <summary>
    /// Paired by position with PlayMakerControllerRes, so "SkillEvent_Skill_Fired" belongs to
    /// T_Inner_SkillPrimaryController and the empty string at the end belongs to
    /// T_Inner_SkillShowController. Reordering one array without the other mismatches every pair
    /// after the change.
    /// </summary>
    public static readonly string[] PlayMakerControllerStartEvent =
    {
        "SkillEvent_Skill_Fired",
        "BuffEvent_Buff_Start",
        "LevelEvent_LevelStart",
        "MovieEvent_MovieStart",
        string.Empty
    };

    /// <summary>
    /// These types make IsNeedVerifyLocalResourcesType return true. Each type may appear only once,
    /// because that lookup is built with Dictionary.Add, which throws on a repeated key.
    /// </summary>
    public static readonly ResType[] NeedVerifyLocalResourcesTypes =
    {
        ResType.T_NPC,
        ResType.T_JewelryItem,
        ResType.T_SkillEffect,
        ResType.T_Skill_AttackObject,
        ResType.T_DropItem,
        ResType.T_Inner_SkillPrimaryController,     
        ResType.T_Inner_BuffController,
        ResType.T_Inner_LevelMainLogicController,
        ResType.T_Inner_MovieController,
        ResType.T_Inner_SkillShowController,
        ResType.T_EffectSound,
        ResType.T_DynamicScenePrefab,
        ResType.T_MovieModel,
        ResType.T_RiderModel,
        ResType.T_CityEntity,
        ResType.T_UIShowModel,
        ResType.T_UIEffect,
        ResType.T_BattleEntity,
        ResType.T_HeroCityGuardian,
    };

    /// <summary>
    /// IsNeedVerifyLocalResourcesType builds this from NeedVerifyLocalResourcesTypes on its first
    /// call and reuses it afterwards. It serves only as a set, with every key mapped to itself.
    /// </summary>
    private static Dictionary<ResType, ResType> NeedVerifyLocalResourcesTypeDict = null;

    /// <summary>
    /// 各资源类型的打包方式,和ResType一一对应
    /// </summary>
    public static readonly AssetBundlePackageMode[] PackageMode =
    {
        AssetBundlePackageMode.STANDALONE,                   //配置数据资源包
        AssetBundlePackageMode.STANDALONE,                   //NPC及怪物资源
        AssetBundlePackageMode.STANDALONE,                   //玩家相关资源
        AssetBundlePackageMode.STANDALONE,                   //动态场景物体组合资源
        AssetBundlePackageMode.STANDALONE,                   //特效资源
        AssetBundlePackageMode.ALLINONEPACKAGE,              //特效资源
        AssetBundlePackageMode.STANDALONE,                   //玩家武器资源
        AssetBundlePackageMode.ALLINONEPACKAGE,              //动态UI组合
        AssetBundlePackageMode.STANDALONE,                   //动态UI纹理组合
        AssetBundlePackageMode.STANDALONE,                   //技能攻击体资源
        AssetBundlePackageMode.STANDALONE,                   //技能逻辑体资源
        AssetBundlePackageMode.ALLINONEPACKAGE,              //电影表现物体组合资源
        AssetBundlePackageMode.ALLINONEPACKAGE,              //掉落物品
        AssetBundlePackageMode.STANDALONE,                   //UI窗口资源
        AssetBundlePackageMode.ALLINONEPACKAGE,              //触发器资源
        AssetBundlePackageMode.STANDALONE,                   //音频资源--背景音乐
        AssetBundlePackageMode.STANDALONE,                   //音频资源--音效
        AssetBundlePackageMode.ALLINONEPACKAGE,              //音频资源--UI声音资源
        AssetBundlePackageMode.ALLINONEPACKAGE,              //音频资源--场景音效资源
        AssetBundlePackageMode.EXCLUDED,                     //音频资源--事件声音播放资源，当前没用到 使用EffectSound替代了此类资源
        AssetBundlePackageMode.EXCLUDED,                     //音频资源--物件特效音播放资源，当前没用到 使用EffectSound替代了此类资源
        AssetBundlePackageMode.EXCLUDED,                     //音频资源--背景音乐使用的播放器资源，当前没用到 使用BackGroundVideo替代了此类资源
        AssetBundlePackageMode.EXCLUDED,                     //音频资源--NPC通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetBundlePackageMode.EXCLUDED,                     //音频资源--玩家通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetBundlePackageMode.EXCLUDED,                     //音频资源--场景通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetBundlePackageMode.EXCLUDED,                     //音频资源--UI通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetBundlePackageMode.EXCLUDED,                     //音频资源--UI通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetBundlePackageMode.ALLINONEPACKAGE,              //Shader相关定义打包的目录
        AssetBundlePackageMode.EXCLUDED,                     //角色行为控制器的目录
        AssetBundlePackageMode.STANDALONE,                   //技能主逻辑控制目录
        AssetBundlePackageMode.EXCLUDED,                     //技能攻击体主逻辑控制目录
        AssetBundlePackageMode.STANDALONE,                   //Buff主逻辑控制目录
        AssetBundlePackageMode.EXCLUDED,                     //人工智能控制逻辑主控制器目录
        AssetBundlePackageMode.STANDALONE,                   //技能攻击表现控制器
        AssetBundlePackageMode.STANDALONE,                   //影片主逻辑控制目录
        AssetBundlePackageMode.STANDALONE,                   //关卡主逻辑控制目录
        AssetBundlePackageMode.EXCLUDED,                     //场景影响人工智能行为的主控制器目录
        AssetBundlePackageMode.STANDALONE,                   //场景的相关资源定义路径
        AssetBundlePackageMode.STANDALONE,                   //VIB资源的相关定义路径
        AssetBundlePackageMode.STANDALONE,                   //角色展示模型
        AssetBundlePackageMode.STANDALONE,                   //角色皮肤纹理
        AssetBundlePackageMode.STANDALONE,                   //角色饰品
        AssetBundlePackageMode.ALLINONEPACKAGE,              //角色主逻辑控制器
        AssetBundlePackageMode.STANDALONE,                   //剧情模型
        AssetBundlePackageMode.STANDALONE,                   //角色坐骑
        AssetBundlePackageMode.STANDALONE,                   //角色静态坐骑控制器
        AssetBundlePackageMode.STANDALONE,                   // 城市中的角色
        AssetBundlePackageMode.STANDALONE,                   // UI界面里展示的角色
        AssetBundlePackageMode.STANDALONE,                   // UI Atlas Tex
        AssetBundlePackageMode.STANDALONE,                   // Lua 加密代码
        AssetBundlePackageMode.STANDALONE,                   // UI特效
        AssetBundlePackageMode.STANDALONE,                   // 战斗实体
        AssetBundlePackageMode.STANDALONE,                   // 英雄城市防守者
    };

    /// <summary>
    /// 注意这个数据需要和ResType一一对应，以0号位置开始
    /// </summary>
    public static readonly AssetObjectType[] AssetTypes =
    {
        AssetObjectType.TYPE_GameObject,                  // 配置数据资源包
        AssetObjectType.TYPE_GameObject,                  // NPC及怪物资源
        AssetObjectType.TYPE_GameObject,                  // 玩家相关资源
        AssetObjectType.TYPE_GameObject,                  // 动态场景物体组合资源
        AssetObjectType.TYPE_GameObject,                  // 特效资源
        AssetObjectType.TYPE_GameObject,                  // 特效资源
        AssetObjectType.TYPE_GameObject,                  // 玩家武器资源
        AssetObjectType.TYPE_GameObject,                  // 动态UI组合
        AssetObjectType.TYPE_Texture,                     // 动态UI纹理组合
        AssetObjectType.TYPE_GameObject,                  // 技能攻击体资源
        AssetObjectType.TYPE_GameObject,                  // 技能逻辑体资源
        AssetObjectType.TYPE_GameObject,                  // 电影表现物体组合资源
        AssetObjectType.TYPE_GameObject,                  // 掉落物品
        AssetObjectType.TYPE_GameObject,                  // UI窗口资源
        AssetObjectType.TYPE_GameObject,                  // 触发器资源
        AssetObjectType.TYPE_AudioClip,                   // 音频资源--背景音乐
        AssetObjectType.TYPE_AudioClip,                   // 音频资源--音效
        AssetObjectType.TYPE_AudioClip,                   // 音频资源--UI声音资源
        AssetObjectType.TYPE_AudioClip,                   // 音频资源--场景音效资源
        AssetObjectType.TYPE_None,                        // 音频资源--事件声音播放资源，当前没用到 使用EffectSound替代了此类资源
        AssetObjectType.TYPE_None,                        // 音频资源--物件特效音播放资源，当前没用到 使用EffectSound替代了此类资源
        AssetObjectType.TYPE_None,                        // 音频资源--背景音乐使用的播放器资源，当前没用到 使用BackGroundVideo替代了此类资源
        AssetObjectType.TYPE_None,                        // 音频资源--NPC通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetObjectType.TYPE_None,                        // 音频资源--玩家通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetObjectType.TYPE_None,                        // 音频资源--场景通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetObjectType.TYPE_None,                        // 音频资源--UI通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetObjectType.TYPE_None,                        // 音频资源--UI通用音频资源，当前没用到 使用EffectSound替代了此类资源
        AssetObjectType.TYPE_Shader,                      // Shader相关定义打包的目录
        AssetObjectType.TYPE_None,                        // 角色行为控制器的目录
        AssetObjectType.TYPE_GameObject,                  // 技能主逻辑控制目录
        AssetObjectType.TYPE_None,                        // 技能攻击体主逻辑控制目录
        AssetObjectType.TYPE_GameObject,                  // Buff主逻辑控制目录
        AssetObjectType.TYPE_None,                        // 人工智能控制逻辑主控制器目录
        AssetObjectType.TYPE_GameObject,                  // 技能攻击表现控制器
        AssetObjectType.TYPE_GameObject,                  // 影片主逻辑控制目录
        AssetObjectType.TYPE_GameObject,                  // 关卡主逻辑控制目录
        AssetObjectType.TYPE_None,                        // 场景影响人工智能行为的主控制器目录
        AssetObjectType.TYPE_None,                        // 场景的相关资源定义路径
        AssetObjectType.TYPE_BlobStream,                  // VIB资源的相关定义路径
        AssetObjectType.TYPE_GameObject,                  // 角色展示模型
        AssetObjectType.TYPE_Texture,                     // 角色皮肤纹理
        AssetObjectType.TYPE_GameObject,                  // 角色饰品
        AssetObjectType.TYPE_GameObject,                  // 角色主逻辑控制器
        AssetObjectType.TYPE_GameObject,                  // 剧情模型
        AssetObjectType.TYPE_GameObject,                  // 角色坐骑
        AssetObjectType.TYPE_GameObject,                  // 角色静态坐骑控制器
        AssetObjectType.TYPE_GameObject,                  // 城市中的角色
        AssetObjectType.TYPE_GameObject,                  // UI界面里展示的角色
        AssetObjectType.TYPE_Texture,                     // UI界面纹理
        AssetObjectType.TYPE_LuaRepository,               // lua 库资源
        AssetObjectType.TYPE_GameObject,                  // UI特效资源目录
        AssetObjectType.TYPE_GameObject,                  // 战斗实体
        AssetObjectType.TYPE_GameObject,                  // 英雄城市防守者
    };

    /// <summary>
    /// 游戏内置包的名字
    /// </summary>
    public static readonly String InnerShaderLibAssetBundlePackageMainName = "[TheMaster][InnerNormalAssetBundle][SHADERLIB]";

    /// <summary>
    /// Set form of AsynLoadTypes, built on the first IsAsynLoadType call. Edits made to
    /// AsynLoadTypes after that call are not seen.
    /// </summary>
    private static Dictionary<ResType, ResType> AsynLoadTypesDict = null;

    /// <summary>
    /// These types make IsAsynLoadType return true. Listing a type twice makes the lazy build
    /// throw, since it uses Add.
    /// </summary>
    public static readonly ResType[] AsynLoadTypes =
    {
        ResType.T_NPC,
        ResType.T_Player,
        ResType.T_DynamicScenePrefab,
        ResType.T_UIWnd,
        ResType.T_DynamicUIPrefab,
        ResType.T_RiderModel,
        ResType.T_CityEntity,
        ResType.T_UIShowModel,
        ResType.T_HeroCityGuardian,
    };

    /// <summary>
    /// Set form of NeedPreRenderResTypes, built on the first IsNeedPreRenderResType call and never
    /// rebuilt.
    /// </summary>
    private static Dictionary<ResType, ResType> NeedPreRenderResTypesDict = null;

    /// <summary>
    /// These types make IsNeedPreRenderResType return true. As with the other lists built through
    /// Add, each type may appear only once.
    /// </summary>
    public static readonly ResType[] NeedPreRenderResTypes =
    {
        ResType.T_NPC,
        ResType.T_SkillEffect,
        ResType.T_Skill_AttackObject,
    };

    /// <summary>
    /// Types that VerifyMemoryCacheResType accepts and that QueryMemoryCacheResTypeMax caps. Row i
    /// of MemoryCacheResTypeMax belongs to entry i here, so both arrays must keep the same order
    /// and length. For example, T_Inner_SkillPrimaryController reads the row {60, 120, 160}.
    /// </summary>
    public static readonly ResType[] MemoryCacheResTypes =
    {
        ResType.T_Inner_SkillPrimaryController,
        ResType.T_Inner_BuffController,
    };

    /// <summary>
    /// 和 MemoryCacheResTypes 一一对应,依次为 LOW , MIDDLE , HIGH 内存等级下的缓存上限
    /// </summary>
    public static readonly int[][] MemoryCacheResTypeMax =
    {
        new int[] { 60, 120, 160 },
        new int[] { 40, 60, 80 },
    };

    /// <summary>
    /// Maps each type in MemoryCacheResTypes to its three caps, keyed by memory level.
    /// QueryMemoryCacheResTypeMax builds it once, so later edits to either cap array are not seen.
    /// </summary>
    private static Dictionary<ResType, Dictionary<RenderQualityManager.MemeoryLevel, int>> MemoryCacheResTypeMaxDict = null;

    /// <summary>
    /// Set form of MemoryCacheResTypes used by VerifyMemoryCacheResType. It is kept apart from the
    /// cap dictionary and is filled through the indexer, so a repeated entry does not throw here.
    /// </summary>
    private static Dictionary<ResType, ResType> MemoryCacheResTypeDict = null;

    #region 工程资源加载方式
    /// <summary>
    /// Returns true when the type is listed in AsynLoadTypes. The first call fills
    /// AsynLoadTypesDict, and each later call is a single hash lookup.
    /// </summary>
    static public bool IsAsynLoadType(ResType _ResType)
    {
        // T_UnkownType returns false before any dictionary work, so asking about it never triggers
        // the build.
        if ( _ResType == ResType.T_UnkownType)
        {
        
            return false;
        }

        if (AsynLoadTypes == null)
        {
            return false;
        }

        if (AsynLoadTypes.Length == 0)
        {
            return false;
        }

        // The field is assigned before it is filled. If Add throws on a repeated type, later calls
        // find it non-null and answer only from the entries added before the throw.
        if (AsynLoadTypesDict == null)
        {
            AsynLoadTypesDict = new Dictionary<ResType, ResType>();

            // Each entry maps to itself; only the key matters to the ContainsKey check below.
            foreach ( var value in AsynLoadTypes)
            {
                AsynLoadTypesDict.Add(value, value);
            }
        }

        return AsynLoadTypesDict.ContainsKey(_ResType);
    }

    /// <summary>
    /// Follows the same pattern as IsAsynLoadType, over NeedPreRenderResTypes. For example,
    /// T_SkillEffect returns true and T_Player returns false.
    /// </summary>
    static public bool IsNeedPreRenderResType(ResType _ResType)
    {
        if (_ResType == ResType.T_UnkownType)
        {
            return false;
        }

        if (NeedPreRenderResTypes == null)
        {
            return false;
        }

        if (NeedPreRenderResTypes.Length == 0)
        {
            return false;
        }

        // Built once on the first call that is not for T_UnkownType, then reused for every later
        // call.
        if (NeedPreRenderResTypesDict == null)
        {
            NeedPreRenderResTypesDict = new Dictionary<ResType, ResType>();

            foreach (var value in NeedPreRenderResTypes)
            {
                NeedPreRenderResTypesDict.Add(value, value);
            }
        }

        return NeedPreRenderResTypesDict.ContainsKey(_ResType);
    }

    /// <summary>
    /// Returns the cache cap for a type at the current memory level. It returns 0 both for
    /// T_UnkownType and for any type not in MemoryCacheResTypes, so a caller cannot tell those two
    /// cases apart by the value.
    /// </summary>
    static public int QueryMemoryCacheResTypeMax(ResType _type)
    {
        if (_type == ResType.T_UnkownType)
        {
            return 0;
        }

        if (MemoryCacheResTypes== null)
        {
            return 0;
        }

        if (MemoryCacheResTypes.Length == 0)
        {
            return 0;
        }

        if (MemoryCacheResTypeMaxDict == null)
        {
            MemoryCacheResTypeMaxDict = new Dictionary<ResType, Dictionary<RenderQualityManager.MemeoryLevel, int>>();

            // Row loop of MemoryCacheResTypeMax is read at the same index as MemoryCacheResTypes.
            // A shorter cap table makes this throw IndexOutOfRangeException, and each row needs at
            // least three values.
            for (int loop = 0; loop < MemoryCacheResTypes.Length; loop++)
            {
                var levels = MemoryCacheResTypeMax[loop];

                var dictLevel = new Dictionary<RenderQualityManager.MemeoryLevel, int>();

                // Row positions 0, 1 and 2 become LOW, MIDDLE and HIGH. For example,
                // T_Inner_BuffController's row {40, 60, 80} gives 60 at MIDDLE.
                dictLevel.Add(RenderQualityManager.MemeoryLevel.LOW, levels[0]);
                dictLevel.Add(RenderQualityManager.MemeoryLevel.MIDDLE, levels[1]);
                dictLevel.Add(RenderQualityManager.MemeoryLevel.HIGH, levels[2]);

                MemoryCacheResTypeMaxDict.Add(MemoryCacheResTypes[loop], dictLevel);
            }
        }

        Dictionary<RenderQualityManager.MemeoryLevel, int> result = null ;

        // Only the per-type caps are built once; RenderQualityManager.Memory is read on every
        // call, so a change of level shows up at once. A level other than LOW, MIDDLE or HIGH
        // makes the indexer throw KeyNotFoundException.
        if ( MemoryCacheResTypeMaxDict.TryGetValue(_type, out result ) )
        {
            return result[RenderQualityManager.Memory];
        }

        return 0;
    }

    /// <summary>
    /// Answers membership only and never consults the caps. With the list as it stands, it returns
    /// true just for T_Inner_SkillPrimaryController and T_Inner_BuffController.
    /// </summary>
    static public bool VerifyMemoryCacheResType(ResType _type)
    {
        if (_type == ResType.T_UnkownType)
        {
            return false;
        }

        if (MemoryCacheResTypes == null)
        {
            return false;
        }

        if (MemoryCacheResTypes.Length == 0)
        {
            return false;
        }

        if (MemoryCacheResTypeDict == null)
        {
            MemoryCacheResTypeDict = new Dictionary<ResType, ResType>();

            foreach (var value in MemoryCacheResTypes)
            {
                // Uses indexer assignment rather than Add, so a repeated type overwrites its own
                // entry instead of throwing.
                MemoryCacheResTypeDict[value] = value; 
            }
        }

        return MemoryCacheResTypeDict.ContainsKey(_type);
    }
    #endregion
 
    #region 内置包的配置信息
    /// <summary>
    /// 检测当前类型是否属于内置资源包所包含的类型
    /// </summary>
    static public bool IsPackageInternalAssetBundleType(ResType _type)
    {
        // T_UnkownType returns false before the group table is flattened.
        if (_type == ResType.T_UnkownType)
        {
            return false;
        }

        if (InnerPackageAssetBundleIncludeType == null)
        {
            return false;
        }

        if (InnerPackageAssetBundleIncludeType.Length == 0)
        {
            return false;
        }

        // The first call flattens all groups into one set. A null group, an empty group and
        // T_UnkownType entries are skipped, so they can sit in the table without effect, but a
        // type placed in two groups makes Add throw.
        if ( PackageInnerAssetBundleTypeDict == null )
        {
            PackageInnerAssetBundleTypeDict = new Dictionary<ResType, ResType>();

            for ( int loop = 0; loop  < InnerPackageAssetBundleIncludeType.Length; loop ++ )
            {
                var value = InnerPackageAssetBundleIncludeType[loop];

                // Skipping here lets a group be left null without breaking the flattening of the
                // groups after it.
                if ( value == null )
                {
                    continue;
                }

                if (value.Length == 0)
                {
                    continue;
                }

                for (int Ic = 0; Ic < value.Length; Ic++)
                {
                    var keyType = value[Ic];

                    if (keyType == ResType.T_UnkownType)
                    {
                        continue;
                    }

                    PackageInnerAssetBundleTypeDict.Add(keyType, keyType);
                }
            }
        }

        // For example, T_UIEffect, in the third group, returns true, while T_Player, which is in
        // no group, returns false.
        return PackageInnerAssetBundleTypeDict.ContainsKey(_type);
    }
    #endregion

    /// <summary>
    /// Membership test against NeedVerifyLocalResourcesTypes. Unlike the checks above, it goes
    /// straight from the unknown-type test to the lazy build, so it relies on the array being
    /// initialized. For example, T_DropItem returns true and T_UIWnd returns false.
    /// </summary>
    static public bool IsNeedVerifyLocalResourcesType(ResType _type)
    {
        if ( _type == ResType.T_UnkownType)
        {
            return false;
        }

        if (NeedVerifyLocalResourcesTypeDict == null)
        {
            NeedVerifyLocalResourcesTypeDict = new Dictionary<ResType, ResType>();

            // A repeated type in the source list makes Add throw, leaving the dictionary non-null
            // but only partly filled.
            foreach (var value in NeedVerifyLocalResourcesTypes)
            {
                NeedVerifyLocalResourcesTypeDict.Add(value, value);
            }
        }

        return NeedVerifyLocalResourcesTypeDict.ContainsKey(_type);
    }
    /// <summary>
    /// 返回扩展包名字中按当前运行平台区分的关键字
    /// </summary>
    static public String ExtensionPackageAffixWord()
    {
        // Passes Application.platform, the platform the game is running on. Inside the Unity
        // editor that is an editor platform, so this overload returns the "#[Unkown]" default
        // there.
        return ExtensionPackageAffixWord(Application.platform);
    }

    /// <summary>
    /// Maps a platform to the affix written into extension package names. Only Android and
    /// IPhonePlayer get their own affix; every other value, including standalone and editor
    /// platforms, gets the same default, so those platforms cannot be told apart by this word.
    /// </summary>
    static public String ExtensionPackageAffixWord(RuntimePlatform _platform)
    {
        switch (_platform)
        {
            // Each matched case returns directly, so there is no fall-through between cases.
            case RuntimePlatform.Android:
            {
                return "#[Android]";
            }

            case RuntimePlatform.IPhonePlayer:
            {
                return "#[iOS]";
            }
        }

        // Default for every platform not matched above. The spelling is part of the returned text,
        // so any name compared against it must use exactly the same characters.
        return "#[Unkown]";
    }
}
