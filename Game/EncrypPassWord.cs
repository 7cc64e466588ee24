/*
 * Declares two public string constants that other code can reference by name.
 */
using UnityEngine;

public class EncrypPassWord
{
    public const string VIBDataEncrypPassWord = "DATA_PASSWORD_PLACEHOLDER";

    public const string LuaCodeDataEncrypPassWord = "LUA_PASSWORD_PLACEHOLDER";
}
