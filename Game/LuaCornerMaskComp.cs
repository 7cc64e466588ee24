/*
 * Sets the base component's targetType in Awake by resolving the luaTarget string through
 * CornerMaskManager.
 */
using UnityEngine;
using XLua;

public class LuaCornerMaskComp : CornerMaskComp
{
    [Header("从LuaSourceCode.Logic.CornerMark中取值")]
    public string luaTarget = string.Empty;

    void Awake()
    {
        targetType = CornerMaskManager.GetLuaCornerMarkEnum(luaTarget);
    }
}
