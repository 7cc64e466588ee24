/*
 * Maps a dotted require name to a .lua file under StreamingAssets/Lua and returns its text, or
 * null when the file is missing.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Lua源码：require名(以点分隔，如Base.ViSealedDB)对应StreamingAssets/Lua/Base/ViSealedDB.lua。找不到时返回null
/// </summary>
public static class LuaSourceCodeModule
{
    public static string GetLuaSourceCode(string luaScriptPath)
    {
        string resolvedPath = string.Empty;
        return GetLuaSourceCode(luaScriptPath, ref resolvedPath);
    }

    public static string GetLuaSourceCode(string luaScriptPath, ref string resolvedPath)
    {
        // Every dot becomes a folder separator, so a name cannot point at a file whose own name
        // contains dots.
        string path = Application.streamingAssetsPath + "/Lua/" + luaScriptPath.Replace('.', '/') + ".lua";
        if (!File.Exists(path))
        {
            return null;
        }
        // resolvedPath keeps its old value when the file is not found.
        resolvedPath = path;
        return File.ReadAllText(path);
    }
}
