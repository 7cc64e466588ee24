/// <summary>
/// 打包时生成的表: 随安装包(Resources目录)发布的资源的标准路径.
/// 生成的内容不在仓库里: 这里列出启动到登录窗口所用的、随包发布的窗口预置.
/// </summary>
public static class InResourcesFolderAsset
{
    public static readonly string[] StandardAssetPath =
    {
        "PrefabObject/UI/UIWnd/P_LogoWnd",
        "PrefabObject/UI/UIWnd/P_LoginWnd",
        "PrefabObject/UI/UIWnd/P_RolesHeadBarManager",
        "PrefabObject/UI/UIWnd/P_RoleHeadBar",
        "PrefabObject/UI/UIWnd/P_Cover",
        // 登录到主城所用的窗口
        "PrefabObject/UI/UIWnd/P_CallBorard_DaZhuZai",
        "PrefabObject/UI/UIWnd/P_WaitingWnd",
        "PrefabObject/UI/UIWnd/P_TouchNoticeWnd",
        "PrefabObject/UI/UIWnd/P_ReconnectConfirmWnd",
        "PrefabObject/UI/UIWnd/P_CreateCharacterWnd",
        "PrefabObject/UI/UIWnd/P_ResourceLoadWnd",
        "PrefabObject/UI/UIWnd/P_UIMain",
        // 主城里主界面同时打开的窗口(AllWndManagerDAL.ActiveMainUI)
        "PrefabObject/UI/UIWnd/P_PosTipWnd",
        "PrefabObject/UI/UIWnd/P_UIGuide",
        "PrefabObject/UI/UIWnd/P_SmallDialogGuideWnd",
        "PrefabObject/UI/UIWnd/P_BattleDialogGuideWnd",
        "PrefabObject/UI/UIWnd/P_SmallChatWnd",
        // PlayMaker 控制器(状态机在同名的 .fsm.txt 里): 技能、角色主控制器、Buff、关卡、剧情, 及战斗角色模型
        "GameLogic/Skill/SkillPrimaryController/Skill_Strike",
        "PrefabObject/Character/MainController/Manual_MainController",
        "PrefabObject/Character/MainController/Hero_MainController",
        "PrefabObject/Character/MainController/AI_MainController",
        "PrefabObject/Character/MainController/RemoteSlave_MainController",
        "PrefabObject/Character/NPC/H_Swordsman",
        "PrefabObject/Character/NPC/M_Bandit",
        "GameLogic/Skill/BuffController/Buff_Mark",
        "GameLogic/LevelMainLogicController/LevelController_1001",
        "GameLogic/MovieController/10001",
        // 各窗口共用的标题栏与角标, 主城之后的窗口
        "PrefabObject/UI/UIWnd/P_UITopTitleWnd",
        "PrefabObject/UI/UIWnd/UICornerMark",
        "PrefabObject/UI/UIWnd/P_UIBagWnd",
        // 随包发布的动态UI预置(特效等), 与 InnerPackageAssetBundleInfos 所列相同
        "PrefabObject/UI/DynamicUIPrefab/BuffTextProfab",
        "PrefabObject/UI/DynamicUIPrefab/CriticalGreenDamage",
        "PrefabObject/UI/DynamicUIPrefab/CriticalRedDamage",
        "PrefabObject/UI/DynamicUIPrefab/CriticalYellowDamage",
        "PrefabObject/UI/DynamicUIPrefab/EffectDamage",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_16517",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_DaXuMiMoZhu",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_Expedition_AllWin",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_LongFengJinJia",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_ShiLongMoQiang",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_WanShouZhen",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_Wing_Activate",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_Wing_StarUp",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_Wing_StarUp2",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_Wing_StarUp3",
        "PrefabObject/UI/DynamicUIPrefab/Effect_UI_XuanGuiYin",
        "PrefabObject/UI/DynamicUIPrefab/Effect_Ui_P_ReHeroList_DaZhuZai_kuang1_xiugai",
        "PrefabObject/UI/DynamicUIPrefab/Effect_ui_Expedition_RewardUp",
        "PrefabObject/UI/DynamicUIPrefab/Effect_ui_P_ReHeroList_DaZhuZai_anniu",
        "PrefabObject/UI/DynamicUIPrefab/Effect_ui_barichest",
        "PrefabObject/UI/DynamicUIPrefab/Effect_ui_barichest_clip",
        "PrefabObject/UI/DynamicUIPrefab/GreenDamage",
        "PrefabObject/UI/DynamicUIPrefab/NormalDamage",
        "PrefabObject/UI/DynamicUIPrefab/P_RoleHeadBar",
        "PrefabObject/UI/DynamicUIPrefab/RedDamage",
        "PrefabObject/UI/DynamicUIPrefab/SerialHit",
        "PrefabObject/UI/DynamicUIPrefab/SkillTipsProfab",
        "PrefabObject/UI/DynamicUIPrefab/SpecialDamage",
        "PrefabObject/UI/DynamicUIPrefab/TextProfab",
        "PrefabObject/UI/DynamicUIPrefab/TextProfabParent",
        "PrefabObject/UI/DynamicUIPrefab/WarningTextProfab",
        "PrefabObject/UI/DynamicUIPrefab/WhiteDamage",
        // 玩家信息与改名(主界面头像)
        "PrefabObject/UI/UIWnd/P_UIPlayerInfoWnd",
        "PrefabObject/UI/UIWnd/P_UIChangePlayerName_DaZhuZai",
        // 玩法: 活动玩法窗口(竞技场/天梯/远征/试炼/狩猎/群英赛/元素/灵藏, 幸运转盘/八日/主宰争霸/幻兽骑乘)
        "PrefabObject/UI/UIWnd/P_UILuckyWheelWnd",
        "PrefabObject/UI/UIWnd/P_UIEightDay",
        "PrefabObject/UI/UIWnd/P_UIMasterSupremacyWnd",
        "PrefabObject/UI/UIWnd/P_UIMonsterRide",
    };
}
