/*
 * Unity component storing one friend's ID, stamina-collect flag and property object through plain
 * get/set properties with no validation.
 */
using UnityEngine;


public class FriendData:MonoBehaviour
{
    private ulong _playerId;//玩家的ID
    private bool _canGetTiLi;//是否能获取体力
    private FriendBaseProperty _playerProperty;

    
    public ulong PlayerId
    {
        get { return _playerId; }
        set { _playerId = value; }
    }

    public bool CanGetTiLi
    {
        get { return _canGetTiLi; }
        set { _canGetTiLi = value; }
    }

    /// <summary>
    /// The setter stores the given reference as is, including null.
    /// </summary>
    public FriendBaseProperty PlayerProperty
    {
        get { return _playerProperty; }
        set { _playerProperty = value; }
    }
}
