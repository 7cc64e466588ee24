/*
 * A Lua-callable form that can activate its GameObject, increment m_nRefCount and hold a public
 * DelayTime.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp()]
public class LuaBaseWindow : BaseForm
{
    public void Show()
    {
        this.gameObject.SetActive(true);
    }


    /// <summary>
    ///  添加引用
    /// </summary>
    public void AddReference()
    {
        ++this.m_nRefCount;
    }

    public float DelayTime;
}
