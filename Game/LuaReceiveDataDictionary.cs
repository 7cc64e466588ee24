/*
 * Routes a ViReceiveDataNode's receive calls into Lua functions stored in one table. StartChannel,
 * StartChannelMask, End, Clear and OnUpdate are fetched from the table when the object is built
 * and called later with that table as their first argument. Only End and Clear also run the base
 * class, and they do so after Lua has run.
 */
using XLua;

[LuaCallCSharp(XLua.GenFlag.No)]
public class LuaReceiveDataDictionary : ViReceiveDataNode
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
    public delegate bool DelegateOnUpdate(LuaTable self, byte channel, ViIStream IS, ViEntity entity);

    private DelegateStartChannel lua_StartChannel = null;
    private DelegateStartChannelMask lua_StartChannelMask = null;
    private DelegateEnd lua_End = null;
    private DelegateClear lua_Clear = null;
    private DelegateOnUpdate lua_OnUpdate = null;
    public LuaTable data;

    public LuaReceiveDataDictionary(LuaTable _data)
    {
        data = _data;
        // Lookup happens only at construction, so the table must define its functions before it is
        // passed in.
        data.Get("StartChannel", out lua_StartChannel);
        data.Get("StartChannelMask", out lua_StartChannelMask);
        data.Get("End", out lua_End);
        data.Get("Clear", out lua_Clear);
        data.Get("OnUpdate", out lua_OnUpdate);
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
    public override bool OnUpdate(byte channel, ViIStream IS, ViEntity entity)
    {
        // The bool is returned unchanged from Lua.
        return lua_OnUpdate(data, channel, IS, entity);
    }
}
