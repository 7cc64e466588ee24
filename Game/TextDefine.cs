/// <summary>
/// 界面文字表(UITextStruct)的编号, 用UICommon.GetTextName((int)TextDefine.X)取文字.
/// The numbers are not known: they are numbered in order here. TEXT_ID_Tianshouzhan_NoBuy + 1 and
/// TEXT_ID_Task_SkyMonterSkill + i (one per skill title) are read as the entries that follow.
/// </summary>
public enum TextDefine
{
    TEXT_ID_UI_SKYMONSTER_NORMMAL_TIP,
    TEXT_ID_UI_SKYMONSTER_ELIT_TIP,
    TEXT_ID_UI_SKYMONSTER_MACHING_BLACKLIST,
    TEXT_ID_UI_SKYMONSTER_NETWORK_TIP,
    TEXT_ID_UI_INSUFFICIENT_YUANBAO,
    TEXT_ID_Common_500,
    TEXT_ID_Tianshouzhan_CanBuyTip,
    TEXT_ID_Tianshouzhan_CanNotBuyTip,
    TEXT_ID_Tianshouzhan_CanNotBuyTip1,
    TEXT_ID_BOSSHelp,
    TEXT_ID_Tianshouzhan_NoBuy,
    TEXT_ID_Task_SkyMonterSkill,
}
