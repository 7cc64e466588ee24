using System;
using System.Collections.Generic;

namespace XLua
{
    /// <summary>
    /// Every property is read-only. BlackList entries are themselves lists of strings.
    /// </summary>
    public interface GenConfig
    {
        // generate c# to lua interface, delegate, enum and struct
        List<Type> LuaCallCSharp { get; }

        // generate c# to lua interface, delegate, enum and struct
        List<Type> CSharpCallLua { get; }

        // the c# type and member you want to filter out
        List<List<string>> BlackList { get; }
    }

    public interface ReflectionConfig
    {
        List<Type> ReflectionUse { get; }
    }
}
