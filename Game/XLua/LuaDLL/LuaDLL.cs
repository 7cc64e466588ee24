using System;
using System.Security;


#if !UNITY_EDITOR && (UNITY_IPHONE || UNITY_WEBGL)
using AOT;
#endif

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(System.IntPtr L);
}
