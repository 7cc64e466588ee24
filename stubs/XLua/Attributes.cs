// Stand-in for the XLua bridge: the attributes that mark what the code generator exports
// (LuaCallCSharp, CSharpCallLua, ReflectionUse, BlackList) and the AOT callback mark the
// generated wrappers put on each C# function that Lua calls.
using System;

namespace XLua
{
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No)
        {
        }
    }

    public class CSharpCallLuaAttribute : Attribute
    {
    }

    public class ReflectionUseAttribute : Attribute
    {
    }

    public class BlackListAttribute : Attribute
    {
    }

    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
