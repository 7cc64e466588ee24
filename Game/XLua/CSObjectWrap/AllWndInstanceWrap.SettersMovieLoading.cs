/*
 * Lua-callable setters that assign a window on an AllWndInstance, reading the target object from
 * Lua stack slot 1 and the new value from slot 2, and turning any C# exception into a Lua error.
 */
using System;
using XLua;


namespace XLua.CSObjectWrap
{
    public partial class AllWndInstanceWrap 
    {
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_MovieWnd(System.IntPtr L)
        {
		    // The translator is looked up for this Lua state, so it maps stack slots to that
		    // state's C# objects.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance obj = (AllWndInstance)translator.FastGetCSObj(L, 1);
                obj.MovieWnd = (MovieWnd)translator.GetObject(L, 2, typeof(MovieWnd));
            } catch(System.Exception e) {
                // The exception text is raised as a Lua error.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            // Returning 0 tells Lua that no values were pushed.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PreLoadingWnd(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance obj = (AllWndInstance)translator.FastGetCSObj(L, 1);
                obj.PreLoadingWnd = (PreLoadingWnd)translator.GetObject(L, 2, typeof(PreLoadingWnd));
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
