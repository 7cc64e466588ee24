/*
 * Lets a Lua table act as a ViReceiveDataNode. The constructor caches StartChannel,
 * StartChannelMask, End, Clear and RegisterTo from the table, and each override forwards to the
 * cached function with the table as self. End and Clear then also run the base class. Unlike the
 * array, dictionary and set adapters, it forwards RegisterTo instead of OnUpdate.
 */
using XLua;

[LuaCallCSharp(XLua.GenFlag.No)]
public class LuaReceiveDataNode : ViReceiveDataNode
{
    [CSharpCallLua]
    public delegate void DelegateStartChannel(LuaTable self, byte channel, ViIStream IS, ViEntity entity);
    [CSharpCallLua]
    public delegate void DelegateStartChannelMask(LuaTable self, ushort channelMask, ViIStream IS, ViEntity entity);


    [CSharpCallLua]
    public delegate void DelegateEnd(LuaTable self, ViEntity entity);

    [CSharpCallLua]
    public delegate void DelegateClear(LuaTable self);

    [CSharpCallLua]
    public delegate void DelegateRegisterTo(LuaTable self, ushort channelMask, ViReceiveProperty property);

    private DelegateStartChannel lua_StartChannel = null;
    private DelegateStartChannelMask lua_StartChannelMask = null;
    private DelegateEnd lua_End = null;
    private DelegateClear lua_Clear = null;
    private DelegateRegisterTo lua_RegisterTo = null;
    public LuaTable data;

    public LuaReceiveDataNode(LuaTable _data)
    {
        data = _data;
        // Functions are taken from the table once, here.
        data.Get("StartChannel", out lua_StartChannel);
        data.Get("StartChannelMask", out lua_StartChannelMask);
        data.Get("End", out lua_End);
        data.Get("Clear", out lua_Clear);
        data.Get("RegisterTo", out lua_RegisterTo);
    }

    public override void Start(byte channel, ViIStream IS, ViEntity entity)
    {
        lua_StartChannel(data, channel, IS, entity);
    }
    public override void Start(ushort channelMask, ViIStream IS, ViEntity entity)
    {
        lua_StartChannelMask(data, channelMask, IS, entity);
    }
    public override void End(ViEntity entity)
    {
        lua_End(data, entity);
        base.End(entity);
    }
    public override void Clear()
    {
        lua_Clear(data);
        base.Clear();
    }

    /// <summary>
    /// The Lua side decides what gets registered for the given mask and property.
    /// </summary>
    public override void RegisterTo(ushort channelMask, ViReceiveProperty property)
    {
        lua_RegisterTo(data, channelMask, property);
    }

    /// <summary>
    /// Registers the node with itself as the property, using ViConstValueDefine.MAX_UINT16 as the
    /// mask, so the call reaches the Lua RegisterTo.
    /// </summary>
    public override void StartByArray()
    {
        RegisterTo(ViConstValueDefine.MAX_UINT16, this);
    }
}
