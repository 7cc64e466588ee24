/*
 * Lets a component be awakened on demand with a named Lua script, returning a bool.
 */
using UnityEngine;
public interface ILuaComponent
{
	bool ManualAwake(string _luaScriptName);
}
