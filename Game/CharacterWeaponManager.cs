using UnityEngine;

/// <summary>
/// Player weapons: a weapon ID names its prefab (iCharacterControllerBaseInterface.mWeaponNamePrefix
/// + ID), and weapon objects come from and return to the game-object pool as T_PlayerWeapon.
/// </summary>
public class CharacterWeaponManager
{
    public static readonly ResType WeaponResType = ResType.T_PlayerWeapon;

    private static CharacterWeaponManager _mInstance = null;

    public static CharacterWeaponManager Instance
    {
        get
        {
            if (null == _mInstance)
            {
                _mInstance = new CharacterWeaponManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {

    }

    public string WeaponName(int weaponID)
    {
        return iCharacterControllerBaseInterface.mWeaponNamePrefix + weaponID.ToString();
    }

    public GameObject GetObject(string weaponName)
    {
        if (string.IsNullOrEmpty(weaponName))
        {
            return null;
        }
        return GameObjectPoolManager.Instance.GetObject(weaponName, WeaponResType);
    }

    public void Discard(GameObject weapon)
    {
        if (null == weapon)
        {
            return;
        }
        GameObjectPoolManager.Instance.Discard(weapon);
    }
}
