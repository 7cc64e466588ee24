/*
 * A Lua-callable sub-panel component. AttachLua records a script name on a GameObject's component,
 * and ManualAwake can replace that name before running the base ManualAwake. Show and Hide switch
 * the GameObject on and off. AddEventListener stores the GameObject's hash code as the key that
 * RemoveEventListener later gives to the event dispatcher.
 */
using UnityEngine;
using ProtoBuf;
using XLua;

[LuaCallCSharp]
public class LuaBaseSubPanelComp : SubPanelComp
{
    public LuaTable scriptEnv { get; protected set; }

    public string luaScriptName;

    public ParamPair[] listParamPair;

    /// <summary>
    ///  初始化Lua脚本
    /// </summary>
    /// <param name="go"></param>
    static public LuaBaseSubPanelComp AttachLua(GameObject go, string  luaFile)
    {
        LuaBaseSubPanelComp comp = go.GetOrAddComponent<LuaBaseSubPanelComp>();

        comp.luaScriptName = luaFile;

        return comp;
    }


    public bool ManualAwake(string luaFile = null)
    {
        // A null or empty argument keeps the current luaScriptName, such as the one AttachLua set.
        if (!string.IsNullOrEmpty(luaFile))
            luaScriptName = luaFile;

        return base.ManualAwake();
    }


    /// <summary>
    /// This override is empty, so the base Awake body does not run when Unity calls Awake.
    /// </summary>
    protected override void Awake ()
    {
	}

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    ///  添加引用
    /// </summary>
    public void AddReference()
    {
        ++this.m_nRefCount;

        NSHotfixEntry.OnAddCSObjReference(this.gameObject);
    }


    /// <summary>
    /// 

    /// 添加lua侦听事件。

    /// </summary>
    public void AddEventListener()
    {
        LuaOwnerName = this.gameObject.GetHashCode();

        NSHotfixEntry.OnAddCSObjEventListener(LuaOwnerName);
    }


    /// <summary>
    ///  移除lua侦听事件
    /// </summary>
    public void RemoveEventListener()
    {
        EventDispatcher.GetInstance().RemoveEventListener(LuaOwnerName);
    }
}
