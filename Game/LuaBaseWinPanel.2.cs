/*
 * A Lua-callable window panel whose only added member increments m_nRefCount.
 */
using UnityEngine;
using XLua;


[LuaCallCSharp]
public class LuaBaseWinPanel : WinPanel
{


    /// <summary>
    ///  添加引用
    /// </summary>
    public void AddReference()
    {
        ++this.m_nRefCount;
    }
}
