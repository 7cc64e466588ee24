/*
 * Empty Init and Release hooks that platform push components override.
 */
using UnityEngine;

/// <summary>
/// Android推送组建
/// </summary>
public class AndroidPushComp : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual void Release()
    {
    }
}
