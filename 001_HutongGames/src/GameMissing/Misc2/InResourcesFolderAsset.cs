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
        // PlayMaker 控制器(状态机在同名的 .fsm.txt 里): 技能、Buff、关卡、角色主控制器、剧情
        "GameLogic/Skill/SkillPrimaryController/Skill_Strike",
        "PrefabObject/Character/MainController/Manual_MainController",
        "PrefabObject/Character/MainController/Hero_MainController",
        "PrefabObject/Character/MainController/AI_MainController",
        "PrefabObject/Character/MainController/RemoteSlave_MainController",
        "PrefabObject/Character/NPC/H_Swordsman",
        "PrefabObject/Character/NPC/M_Bandit",
    };
}
