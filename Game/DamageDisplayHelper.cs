/*
 * Turns combat events into floating numbers or image effects above a character, and builds indexes
 * into a boolean table of display settings. DamageDisplay looks up the character by entity ID and
 * returns silently if none is found. It then dispatches on the display type to a private helper.
 * Each helper picks an anchor point on the character (TOP or RIGHT) and a style, some varying by
 * faction. The index methods pack five indicators into one integer, and VerifyUIEffectDisplay
 * reads DamageUIEffectDisplayConfig at that index, so the table must be assigned before the first
 * call.
 */
using UnityEngine;

public static class DamageDisplayHelper
{
    /// <summary>
    /// Matches the upper bound used to clamp both faction indicators.
    /// </summary>
    public const int FactionIndicatorMaxValue = 1;

    /// <summary>
    /// The indicator weights are 16, 8, 4 and 2 for the four flags, with the display mode added as
    /// the lowest term.
    /// </summary>
    public const int CasterFactionDeltaLenght = 16;

    public const int CasterControlModeDeltaLenght = 8;

    public const int TargeterFactionModeDeltaLenght = 4;

    public const int TargeterControlModeModeDeltaLenght = 2;

    /// <summary>
    /// Null until assigned elsewhere. When every indicator is 0 or 1, indices run from 0 to 31, so
    /// the table needs 32 entries.
    /// </summary>
    public static bool[] DamageUIEffectDisplayConfig = null;

    public static void DamageDisplay(ulong uiEntityID, Faction eFaction, DamageDisplayType eHitType, int iValue = 0)
    {
        iCharacterControllerBaseInterface character = GameWorld.Instance.GetCharacter(uiEntityID);
        if (character == null)
        {
            return;
        }
        // Display types not listed in this switch show nothing.
        switch (eHitType)
        {
            case DamageDisplayType.DAMAGE_DISPLAY_NORMAL:
                DamageDisplayHelper.DisplayDamageNormal(character, eFaction, iValue);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_CIRTICAL:
                DamageDisplayHelper.DisplayDamageCritical(character, eFaction, iValue);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_CURE:
                DamageDisplayHelper.DisplayCureNormal(character, eFaction, iValue);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_CURE_CRITICAL:
                DamageDisplayHelper.DisplayCureCritical(character, eFaction, iValue);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_MISS:
                DamageDisplayHelper.DisplayMiss(character, eFaction);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_ABSORB:
                DamageDisplayHelper.PlayAbSorbText(character, eFaction, iValue);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_IMMUNITY:
                DamageDisplayHelper.PlayImmunityText(character, eFaction);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_RETURNHURT:
                DamageDisplayHelper.DisplayDamageReturnHurt(character, eFaction, iValue);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_ABSORBBLOOD:
                DamageDisplayHelper.DisplayAbsorbBloodText(character, eFaction, iValue);
                break;
        }
    }

    private static void DisplayDamageNormal(iCharacterControllerBaseInterface kController, Faction eFactioin, int iValue)
    {
        Vector3 dummyPoint = kController.GetDummyPoint(FutterTextType.TOP);
        // Damage to the local hero uses red; every other faction gets white.
        if (eFactioin == Faction.LocalHero)
        {
            DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalRed, dummyPoint, iValue);
            return;
        }
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WHITE, dummyPoint, iValue);
    }

    private static void DisplayDamageCritical(iCharacterControllerBaseInterface kController, Faction eFactioin, int iValue)
    {
        Vector3 dummyPoint = kController.GetDummyPoint(FutterTextType.TOP);
        // A critical on the local hero is red; on anyone else it is yellow.
        if (eFactioin == Faction.LocalHero)
        {
            DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalRed, dummyPoint, iValue);
            return;
        }
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.YELLOW, dummyPoint, iValue);
    }

    private static void DisplayCureNormal(iCharacterControllerBaseInterface kController, Faction eFactioin, int iValue)
    {
        // Normal heals anchor to the RIGHT point and use NormalGreen in both branches.
        Vector3 dummyPoint = kController.GetDummyPoint(FutterTextType.RIGHT);
        if (eFactioin == Faction.LocalHero)
        {
            DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalGreen, dummyPoint, iValue);
            return;
        }
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalGreen, dummyPoint, iValue);
    }

    private static void DisplayCureCritical(iCharacterControllerBaseInterface kController, Faction eFactioin, int iValue)
    {
        // Critical heals anchor to TOP, unlike normal heals, and use CriticalGreen for any
        // faction.
        Vector3 dummyPoint = kController.GetDummyPoint(FutterTextType.TOP);
        if (eFactioin == Faction.LocalHero)
        {
            DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalGreen, dummyPoint, iValue);
            return;
        }
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalGreen, dummyPoint, iValue);
    }

    private static void DisplayMiss(iCharacterControllerBaseInterface kController, Faction eFactioin)
    {
        Vector3 dummyPoint = kController.GetDummyPoint(FutterTextType.TOP);
        // LocalEnemy gets the LOST image; every other faction gets MISS.
        if (eFactioin == Faction.LocalEnemy)
        {
            DamageTextWnd.Instance.PlayImageEffect(dummyPoint, DamageTextWnd.EffectStyle.LOST);
            return;
        }
        DamageTextWnd.Instance.PlayImageEffect(dummyPoint, DamageTextWnd.EffectStyle.MISS);
    }

    private static void PlayImmunityText(iCharacterControllerBaseInterface kController, Faction eFactioin)
    {
        Vector3 dummyPoint = kController.GetDummyPoint(FutterTextType.TOP);
        DamageTextWnd.Instance.PlayImageEffect(dummyPoint, DamageTextWnd.EffectStyle.IMMUNITY);
    }

    private static void PlayAbSorbText(iCharacterControllerBaseInterface kController, Faction eFactioin, int num)
    {
        Vector3 dummyPoint = kController.GetDummyPoint(FutterTextType.TOP);
        // Text entry 0xC1 is a format string whose {0} receives the absorbed amount. Faction does
        // not change the output.
        string text = UICommon.GetTextName(0xC1);
        text = string.Format(text, num);
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.BuffText, dummyPoint, text, null);
    }

    private static void DisplayDamageReturnHurt(iCharacterControllerBaseInterface kController, Faction eFactioin, int iValue)
    {
        Vector3 dummyPoint = kController.GetDummyPoint(FutterTextType.TOP);
        // Always NormalRed, whatever the faction.
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalRed, dummyPoint, iValue);
    }

    private static void DisplayAbsorbBloodText(iCharacterControllerBaseInterface kController, Faction eFactioin, int iValue)
    {
        // Anchors RIGHT with NormalGreen, like a normal heal, whatever the faction.
        Vector3 dummyPoint = kController.GetDummyPoint(FutterTextType.RIGHT);
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalGreen, dummyPoint, iValue);
    }

    public static int GetUIEffectDisplayConfigIndicator(int CasterFactionIndicator, int CasterControlModeIndicator, int TargeterFactionIndicator, int TargeterControlModeIndicator, int DamageUIEffectDisplayModeIndicator)
    {
        // Only the two faction values are clamped to 0..1. The control modes and display mode are
        // added as given.
        CasterFactionIndicator = Mathf.Clamp(CasterFactionIndicator, 0, 1);
        TargeterFactionIndicator = Mathf.Clamp(TargeterFactionIndicator, 0, 1);
        // Example: caster faction 3 clamps to 1, giving 16. Caster control 1 adds 8, target
        // faction 0 adds 0, target control 1 adds 2 and mode 0 adds 0, for an index of 26.
        return CasterFactionIndicator * 16 + CasterControlModeIndicator * 8 + TargeterFactionIndicator * 4 + TargeterControlModeIndicator * 2 + DamageUIEffectDisplayModeIndicator;
    }

    public static int GetUIEffectDisplayConfigIndicator(Faction CasterFactionIndicator, LocalEntityControlMode CasterControlModeIndicator, Faction TargeterFactionIndicator, LocalEntityControlMode TargeterControlModeIndicator, DamageUIEffectDisplayMode DamageUIEffectDisplayModeIndicator)
    {
        // Enum values are cast to int, so any faction value above 1 counts as 1 after clamping.
        return DamageDisplayHelper.GetUIEffectDisplayConfigIndicator((int)CasterFactionIndicator, (int)CasterControlModeIndicator, (int)TargeterFactionIndicator, (int)TargeterControlModeIndicator, (int)DamageUIEffectDisplayModeIndicator);
    }

    public static bool VerifyUIEffectDisplay(Faction CasterFactionIndicator, LocalEntityControlMode CasterControlModeIndicator, Faction TargeterFactionIndicator, LocalEntityControlMode TargeterControlModeIndicator, DamageUIEffectDisplayMode DamageUIEffectDisplayModeIndicator)
    {
        // Throws if the table is still null or the index falls outside it.
        return DamageDisplayHelper.DamageUIEffectDisplayConfig[DamageDisplayHelper.GetUIEffectDisplayConfigIndicator(CasterFactionIndicator, CasterControlModeIndicator, TargeterFactionIndicator, TargeterControlModeIndicator, DamageUIEffectDisplayModeIndicator)];
    }
}
