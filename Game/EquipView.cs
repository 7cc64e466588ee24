/*
 * Groups display data for four roles: fighter, enchanter, melee fighter and bowman. Each role has
 * an icon name, a display name, a note text, a PlayerConfigStruct key and a ResourceStruct weapon
 * key, and m_Character holds a role value alongside them.
 */
using UnityEngine;
/// <summary>
/// 设置角色装备
/// </summary>
public class EquipView
{
    public string m_kFighterIcon;
    public string m_kEnchanterIcon;
    public string m_kMeleeFighterIcon;
    public string m_kBowmanIcon;
    public string m_kFighterName;
    public string m_kEnchanterName;
    public string m_kMeleeFighterName;
    public string m_kBowmanName;
    public string m_kFighterNote;
    public string m_kEnchanterNote;
    public string m_kMeleeFighterNote;
    public string m_kBowmanNote;



    public int m_Character;//职业
    /// <summary>
    /// Every foreign key is created with the object, so a new EquipView never holds a null key. The
    /// bowman and melee config keys end in View, while the fighter and enchanter ones end in
    /// EquipView.
    /// </summary>
    public ViForeignKey32<PlayerConfigStruct> m_kFighterEquipView   = new ViForeignKey32<PlayerConfigStruct>();
    public ViForeignKey32<PlayerConfigStruct> m_kEnchanterEquipView = new ViForeignKey32<PlayerConfigStruct>();
    public ViForeignKey32<PlayerConfigStruct> m_kMeleeFighterView   = new ViForeignKey32<PlayerConfigStruct>();
    public ViForeignKey32<PlayerConfigStruct> m_kBowmanView         = new ViForeignKey32<PlayerConfigStruct>(); //弓箭手
    public ViForeignKey32<ResourceStruct> m_kFighterEquipWeaponView = new ViForeignKey32<ResourceStruct>();
    public ViForeignKey32<ResourceStruct> m_kEnchanterEquipWeaponView = new ViForeignKey32<ResourceStruct>();
    public ViForeignKey32<ResourceStruct> m_kMeleeFighterWeaponView = new ViForeignKey32<ResourceStruct>();
    public ViForeignKey32<ResourceStruct> m_kBowmanWeaponView = new ViForeignKey32<ResourceStruct>(); 
}
