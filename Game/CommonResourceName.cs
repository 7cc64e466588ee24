/*
 * Sound names are built once, at type initialisation, from the indicator enum by reflection. The
 * smaller enums alias single indicator values, so their int casts index the same name array. The
 * two string arrays list prefab names for drop items and dynamic damage-text widgets.
 */
using System;

/// <summary>
/// 公共资源名表: 界面音效(按编号或枚举取名), 预读的掉落物和动态界面预制
/// </summary>
public static class CommonResourceName
{
    /// <summary>
    /// 界面音效编号; 音效文件名是去掉"UISound_"前缀的枚举名, 见UISoundNames
    /// </summary>
    public enum UISoundNameIndicator
    {
        UISound_UI_Click = 0,
        UISound_UI_Open = 1,
        UISound_UI_Close = 2,
        UISound_scroll_open = 3,
        UISound_UI_Tip = 4,
        UISound_scroll_close = 5,
        UISound_a_button = 6,
        UISound_UI_Drop = 7,
        UISound_UI_Map_Star = 8,
        UISound_UI_Exp_Add = 9,
        UISound_Pickup_Coins_01 = 10,
        UISound_UI_TuPo_Success = 11,
        UISound_UI_UpStar_Success = 12,
        UISound_UI_Nameplate_Strength = 13,
        UISound_UI_Bank_LevelUp = 14,
        UISound_UI_Upgrade = 15,
        UISound_UI_Summon = 16,
        UISound_Pickup_Coins_06 = 17,
        UISound_Pickup_Coins_07 = 18,
        UISound_PLAYER_CharLevelup = 19,
        UISound_Pickup_Coins_08 = 20,
        UISound_UI_Gem_Inlay = 21,
        UISound_e_zhanghaoshengji = 22,
        UISound_UI_Task_Reward = 23,
        UISound_UI_Slot_Select = 24,
        UISound_UI_Beast_LevelUp = 25,
        UISound_e_zhaohuan = 26,
        UISound_e_youjianjieshou = 27,
        UISound_e_choukezhaohuan = 28,
        UISound_e_choukezhaohuan1 = 29,
        UISound_zhanlitisheng = 30,
        UISound_z_shengli = 31,
        UISound_UI_Beast_StarUp = 32,
        UISound_UI_Wnd_Close = 33,
        UISound_UI_Tab_Switch = 34,
        UISound_victory = 35,
        UISound_level_up = 36,
        UISound_UI_Result_Win = 37,
        UISound_UI_Result_NoWin = 38,
        UISound_UI_Quest_Finish = 39,
        UISound_UI_Reward_Get = 40,
        UISound_Common_Hero_Magic_Fire_Hit = 41,
        UISound_UI_JinBaoXiangZi = 42,
        UISound_UI_HuoBanXinZi = 43,
        UISound_UI_WorldMap_Hero_LevelUp = 44,
        /// <summary>
        /// The numbering has gaps after 44 (49, 65, 71), and unused indices in the name array stay
        /// empty.
        /// </summary>
        UISound_UI_Function_Open = 49,
        UISound_UI_Equip_Broken = 65,
        UISound_UI_Battle_Victory = 71,
    }

    public enum EmUISound
    {
        /// <summary>
        /// Each alias holds the same integer as its indicator member. For example,
        /// (int)EmUISound.UISound_PLAYER_CharLevelup is 19 and indexes "PLAYER_CharLevelup".
        /// </summary>
        UISound_PLAYER_CharLevelup = (int)UISoundNameIndicator.UISound_PLAYER_CharLevelup,
    }

    public enum EnumClearUISound
    {
        HuoBanXinZi = (int)UISoundNameIndicator.UISound_UI_HuoBanXinZi,
    }

    /// <summary>
    /// 界面音效名, 下标即UISoundNameIndicator的值; 没有用到的编号为空串(PlayUISound遇空串不播)
    /// </summary>
    public static readonly string[] UISoundNames = _BuildUISoundNames();

    static string[] _BuildUISoundNames()
    {
        // The highest enum value sizes the array: with 71 the largest, the array has 72 slots. A
        // negative member would make the later indexing throw.
        Array values = Enum.GetValues(typeof(UISoundNameIndicator));
        int max = 0;
        foreach (UISoundNameIndicator value in values)
        {
            max = Math.Max(max, (int)value);
        }
        string[] names = new string[max + 1];
        for (int i = 0; i < names.Length; i++)
        {
            // Slots are filled with empty strings so that gaps never hold null.
            names[i] = string.Empty;
        }
        foreach (UISoundNameIndicator value in values)
        {
            // The prefix is stripped from the member name, so UISound_UI_Click at index 0 becomes
            // "UI_Click". A new member must keep the "UISound_" prefix, or Substring cuts the
            // wrong characters.
            names[(int)value] = value.ToString().Substring("UISound_".Length);
        }
        return names;
    }

    /// <summary>
    /// 所有场景都可能掉落的物品预制(见DropItemObjectManager的血包)
    /// </summary>
    public static readonly string[] DropItemNames = { "BloodBox" };

    /// <summary>
    /// 战斗中动态创建的界面预制(飘字), 见DamageTextWnd
    /// </summary>
    public static readonly string[] UIDynamicPrefabNames =
    {
        "WhiteDamage",
        "SpecialDamage",
        "GreenDamage",
        "RedDamage",
        "EffectDamage",
        "CriticalRedDamage",
        "CriticalGreenDamage",
        "TextProfabParent",
        "BuffTextProfab",
    };
}

/// <summary>
/// These aliases live outside the class but cast back to indicator values. For example,
/// CommonSound.RewardGet is 40, which maps to "UI_Reward_Get".
/// </summary>
public enum CommonResourceName_UI
{
    UI_WorldMap_Hero_LevelUp = (int)CommonResourceName.UISoundNameIndicator.UISound_UI_WorldMap_Hero_LevelUp,
}

public enum CommonSound
{
    RewardGet = (int)CommonResourceName.UISoundNameIndicator.UISound_UI_Reward_Get,
}

public enum SoundDefine
{
    SOUND_LEVEL_UP = (int)CommonResourceName.UISoundNameIndicator.UISound_level_up,
    SOUND_FUNCITON = (int)CommonResourceName.UISoundNameIndicator.UISound_UI_Function_Open,
    SOUND_JINBAOXIANGZI = (int)CommonResourceName.UISoundNameIndicator.UISound_UI_JinBaoXiangZi,
}
