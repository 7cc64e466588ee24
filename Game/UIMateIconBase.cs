/*
 * Supplies a role icon's name, level and icon sprite from the local player's hero-camp battle
 * HeroProperty for the icon's ID. The name and the icon also look up the hero template by
 * TemplateId in the HeroStruct table; each override repeats the property lookup.
 */
using UnityEngine;

public class UIMateIconBase : UIRoleIconBase
{
    protected override string _GetName()
    {
        HeroProperty heroData = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_GetID());
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(heroData.TemplateId);
        return UICommon.GetTextName(heroStruct.NameID);
    }

    protected override int _GetLevel()
    {
        HeroProperty heroData = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_GetID());
        return heroData.Level;
    }

    protected override string _GetIcon()
    {
        HeroProperty heroData = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_GetID());
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(heroData.TemplateId);
        return heroStruct.IconName;
    }
}
