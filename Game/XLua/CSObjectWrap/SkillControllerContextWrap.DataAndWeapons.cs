/*
 * Exposes members of SkillControllerContext to Lua as C functions that share one pattern: read
 * arguments from the Lua stack, call the C# member, push any result, and return how many values
 * were pushed. Instance wrappers look up the ObjectTranslator bound to the calling Lua state and
 * take the target object from stack slot 1, so Lua calls them with colon syntax. The one static
 * wrapper reads its arguments from slot 1 onward. The members cover per-skill and global share
 * data, skill actions, weapons, effects, character animation and owned buffs. Exceptions thrown
 * inside each try block become Lua errors carrying the exception text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    
    
    /// <summary>
    /// 技能行为包装器
    /// </summary>
    public partial class SkillControllerContextWrap
    {
        /// <summary>
        /// Wrapper for the static GetSkillShareDataString. The attribute marks the method as a
        /// callback that native Lua code may invoke, which ahead-of-time builds require for static
        /// methods handed over as function pointers. No translator is fetched because only strings
        /// cross the boundary here.
        /// </summary>
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillShareDataString_xlua_st_(System.IntPtr L)
        {
            try
            {
                // Being static, there is no self object, so the skill id sits in slot 1 and the id
                // in slot 2; a colon-syntax call would shift both by one. Standard Lua converts a
                // number in either slot to its string form, so passing 1001 yields "1001".
                string _skillid = XLua.LuaDLL.Lua.lua_tostring(L, 1);
                string _id = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                string __cl_gen_ret = SkillControllerContext.GetSkillShareDataString(_skillid, _id);
                // Pushes the returned string as the only result, which is why the method returns 1
                // below.
                XLua.LuaDLL.Lua.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                // Catches anything raised while reading arguments or running the call and reports
                // it to Lua as an error whose message is "c# exception:" followed by the
                // exception's text. Lua code can then trap it with pcall instead of the exception
                // crossing the native boundary.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// First instance wrapper; all later ones repeat its shape. Lua calls it as
        /// ctx:SetSkillDataVector3(key, v), which places the context in slot 1, the key in slot 2
        /// and the vector in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetSkillDataVector3(System.IntPtr L)
        {
            // Translators are kept per Lua state, so looking up by L finds the one that holds this
            // state's object references and value conversions.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 must hold a SkillControllerContext, or the cast throws. This lookup sits
            // before the try block, so a failure here does not go through the catch below.
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                // The translator converts the Lua value in slot 3 into a Vector3 struct; the
                // declaration and the read share one line.
                UnityEngine.Vector3 _value;translator.Get(L, 3, out _value);
                __cl_gen_to_be_invoked.SetSkillDataVector3( _key, _value );
                
                
                
                // Returns zero because the setter produces nothing, so the Lua call yields no
                // values.
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same as the Vector3 setter, except that slot 3 is converted to a Vector2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetSkillDataVector2(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                UnityEngine.Vector2 _value;translator.Get(L, 3, out _value);
                __cl_gen_to_be_invoked.SetSkillDataVector2( _key, _value );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Integer counterpart of the vector setters: the key is still in slot 2 and the value in
        /// slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetSkillDataInt(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                // xlua_tointeger reads slot 3 as a C# int.
                int _value = XLua.LuaDLL.Lua.xlua_tointeger(L, 3);
                __cl_gen_to_be_invoked.SetSkillDataInt( _key, _value );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Getter pattern: the caller supplies a default in slot 3, which is passed with the key
        /// straight to GetSkillDataVector3. Whatever that method returns is pushed back, so
        /// ctx:GetSkillDataVector3("k", v) yields exactly one Vector3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillDataVector3(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                UnityEngine.Vector3 _defaultValue;translator.Get(L, 3, out _defaultValue);
                
                    UnityEngine.Vector3 __cl_gen_ret = __cl_gen_to_be_invoked.GetSkillDataVector3( _key, _defaultValue );
                    // Pushes the Vector3 through the translator's dedicated Vector3 push. The
                    // return of 1 below matches this single push.
                    translator.PushUnityEngineVector3(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Vector2 form of the getter; slot 3 carries the Vector2 passed as the default argument.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillDataVector2(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                UnityEngine.Vector2 _defaultValue;translator.Get(L, 3, out _defaultValue);
                
                    UnityEngine.Vector2 __cl_gen_ret = __cl_gen_to_be_invoked.GetSkillDataVector2( _key, _defaultValue );
                    translator.PushUnityEngineVector2(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Integer form of the getter. Both the default read from slot 3 and the pushed result use
        /// xLua's integer conversions.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillDataInt(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                int _defaultValue = XLua.LuaDLL.Lua.xlua_tointeger(L, 3);
                
                    int __cl_gen_ret = __cl_gen_to_be_invoked.GetSkillDataInt( _key, _defaultValue );
                    // Pushes the int with xlua_pushinteger, so Lua receives an integer value
                    // rather than a boxed object.
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Global share data setters take a fourth slot: after the key and value, slot 4 is passed
        /// on as sendToClient.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetGlobalShareDataBool(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                // lua_toboolean follows Lua truth rules: only nil and false read as false. So
                // passing 0 in slot 3 stores true, not false.
                bool _value = XLua.LuaDLL.Lua.lua_toboolean(L, 3);
                // If the fourth argument is omitted, slot 4 is empty and lua_toboolean reads it as
                // false, so the flag defaults to false.
                bool _sendToClient = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                __cl_gen_to_be_invoked.SetGlobalShareDataBool( _key, _value, _sendToClient );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Delete wrappers read only the key from slot 2. No argument count is checked, so extra
        /// Lua arguments are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DelGlobalShareDataBool(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                __cl_gen_to_be_invoked.DelGlobalShareDataBool( _key );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Query wrappers mirror the skill-data getters: key in slot 2, default in slot 3, one
        /// pushed result. As in the setter, the bool default follows Lua truth rules, so a default
        /// of 0 arrives as true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QueryGlobalShareDataBool(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                bool _defaultValue = XLua.LuaDLL.Lua.lua_toboolean(L, 3);
                
                    bool __cl_gen_ret = __cl_gen_to_be_invoked.QueryGlobalShareDataBool( _key, _defaultValue );
                    // Pushes the bool as a Lua boolean, so the script receives true or false
                    // rather than a number.
                    XLua.LuaDLL.Lua.lua_pushboolean(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same four-slot layout as the bool setter, with the value converted to int.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetGlobalShareDataInt(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                int _value = XLua.LuaDLL.Lua.xlua_tointeger(L, 3);
                // As with every sendToClient read in this file, nil or a missing slot 4 gives
                // false.
                bool _sendToClient = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                __cl_gen_to_be_invoked.SetGlobalShareDataInt( _key, _value, _sendToClient );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Each value type has its own delete wrapper. This one calls only DelGlobalShareDataInt,
        /// with the key from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DelGlobalShareDataInt(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                __cl_gen_to_be_invoked.DelGlobalShareDataInt( _key );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Integer query: the default comes from slot 3 and the result is pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QueryGlobalShareDataInt(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                int _defaultValue = XLua.LuaDLL.Lua.xlua_tointeger(L, 3);
                
                    int __cl_gen_ret = __cl_gen_to_be_invoked.QueryGlobalShareDataInt( _key, _defaultValue );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Vector2 setter for global share data: slot 3 is converted by the translator, and slot 4
        /// is the sendToClient flag.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetGlobalShareDataVector2(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                UnityEngine.Vector2 _value;translator.Get(L, 3, out _value);
                bool _sendToClient = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                __cl_gen_to_be_invoked.SetGlobalShareDataVector2( _key, _value, _sendToClient );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Calls DelGlobalShareDataVector2 with the key from slot 2 and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DelGlobalShareDataVector2(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                __cl_gen_to_be_invoked.DelGlobalShareDataVector2( _key );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Vector2 query. The default in slot 3 goes through the translator, and the result comes
        /// back through its Vector2 push.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QueryGlobalShareDataVector2(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                UnityEngine.Vector2 _defaultValue;translator.Get(L, 3, out _defaultValue);
                
                    UnityEngine.Vector2 __cl_gen_ret = __cl_gen_to_be_invoked.QueryGlobalShareDataVector2( _key, _defaultValue );
                    translator.PushUnityEngineVector2(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Vector3 setter, laid out like the Vector2 one: key, vector, flag in slots 2 to 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetGlobalShareDataVector3(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                UnityEngine.Vector3 _value;translator.Get(L, 3, out _value);
                bool _sendToClient = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                __cl_gen_to_be_invoked.SetGlobalShareDataVector3( _key, _value, _sendToClient );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Calls DelGlobalShareDataVector3 with the key from slot 2 and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DelGlobalShareDataVector3(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                __cl_gen_to_be_invoked.DelGlobalShareDataVector3( _key );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Vector3 query; it pushes one Vector3 as the result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QueryGlobalShareDataVector3(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                UnityEngine.Vector3 _defaultValue;translator.Get(L, 3, out _defaultValue);
                
                    UnityEngine.Vector3 __cl_gen_ret = __cl_gen_to_be_invoked.QueryGlobalShareDataVector3( _key, _defaultValue );
                    translator.PushUnityEngineVector3(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// String setter: key, value and flag sit in slots 2, 3 and 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetGlobalShareDataString(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                // Under standard Lua conversion a number in slot 3 is stored as its string form,
                // so passing 5 stores "5".
                string _value = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                bool _sendToClient = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                __cl_gen_to_be_invoked.SetGlobalShareDataString( _key, _value, _sendToClient );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Calls DelGlobalShareDataString with the key from slot 2 and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DelGlobalShareDataString(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                __cl_gen_to_be_invoked.DelGlobalShareDataString( _key );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// String query: the key comes from slot 2 and a string default from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QueryGlobalShareDataString(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                string _defaultValue = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                
                    string __cl_gen_ret = __cl_gen_to_be_invoked.QueryGlobalShareDataString( _key, _defaultValue );
                    // The returned string is pushed as the one result.
                    XLua.LuaDLL.Lua.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no arguments beyond the context and forwards the call to PlayNextSkillAction,
        /// returning no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlayNextSkillAction(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                __cl_gen_to_be_invoked.PlayNextSkillAction(  );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads eight positional arguments from slots 2 through 9 in the order AddSkillAction
        /// declares them. A Lua call must therefore pass name, delayTime, onlyLocalPlayer,
        /// lifeTime, keepSceneTimeScale, animationIndependent, damageTime and screenCameraPauseTime
        /// in exactly that order. Nothing checks their count or types.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_AddSkillAction(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _name = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                // lua_tonumber yields a double, which is narrowed here to float. Under standard
                // Lua, a slot that holds neither a number nor a numeric string reads as 0, so an
                // omitted trailing time argument becomes 0.
                float _delayTime = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 3);
                // Boolean slots follow Lua truth rules: an omitted or nil argument is false, while
                // any number, including 0, is true.
                bool _onlyLocalPlayer = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                float _lifeTime = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 5);
                bool _keepSceneTimeScale = XLua.LuaDLL.Lua.lua_toboolean(L, 6);
                bool _animationIndependent = XLua.LuaDLL.Lua.lua_toboolean(L, 7);
                float _damageTime = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 8);
                float _screenCameraPauseTime = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 9);
                // All eight values are forwarded unchanged apart from the float narrowing above.
                __cl_gen_to_be_invoked.AddSkillAction( _name, _delayTime, _onlyLocalPlayer, _lifeTime, _keepSceneTimeScale, _animationIndependent, _damageTime, _screenCameraPauseTime );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Unlike the data setters there is no key, so the Vector3 comes from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetAttackerPosition(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                UnityEngine.Vector3 _val;translator.Get(L, 2, out _val);
                __cl_gen_to_be_invoked.SetAttackerPosition( _val );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Needs no arguments and returns one Vector3, the result of GetWeaponShootPosition.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetWeaponShootPosition(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.Vector3 __cl_gen_ret = __cl_gen_to_be_invoked.GetWeaponShootPosition(  );
                    translator.PushUnityEngineVector3(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes the weapon name from slot 2 to ChangeWeapon; a number there arrives as its string
        /// form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ChangeWeapon(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                string _weaponName = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                __cl_gen_to_be_invoked.ChangeWeapon( _weaponName );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to RestoreDefaultWeapon with no arguments and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RestoreDefaultWeapon(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                __cl_gen_to_be_invoked.RestoreDefaultWeapon(  );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The four Actived and Deactived hand-weapon wrappers all take this argument-free form and
        /// differ only in the member they call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ActivedRightHandWeapon(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                __cl_gen_to_be_invoked.ActivedRightHandWeapon(  );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ActivedLeftHandWeapon(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                __cl_gen_to_be_invoked.ActivedLeftHandWeapon(  );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DeactivedRightHandWeapon(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                __cl_gen_to_be_invoked.DeactivedRightHandWeapon(  );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Slot 2 is the isLeftHandedWeapon flag, so omitting it passes false. The GameObject
        /// result is pushed through the translator as a single object reference.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetHandWeaponDummyObject(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                bool _isLeftHandedWeapon = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
                
                    UnityEngine.GameObject __cl_gen_ret = __cl_gen_to_be_invoked.GetHandWeaponDummyObject( _isLeftHandedWeapon );
                    translator.Push(L, __cl_gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DeactivedLeftHandWeapon(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                __cl_gen_to_be_invoked.DeactivedLeftHandWeapon(  );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Picks one of two PauseEffect overloads from the argument count and types, trying the
        /// one-argument form first. ctx:PauseEffect(fx) gives a stack top of 2 and takes the first
        /// branch. ctx:PauseEffect(fx, 3) gives a top of 3 and takes the second, with pauseTime 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PauseEffect(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            // lua_gettop also counts the context in slot 1, so each count checked below is one
            // more than the C# parameter count.
            int __gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
            try {
                // Assignable checks that slot 2 can be converted to a GameObject before GetObject
                // performs that conversion.
                if(__gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 2)) 
                {
                    UnityEngine.GameObject _effect = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.PauseEffect( _effect );
                    
                    
                    
                    return 0;
                }
                // lua_type must report an actual number. A numeric string such as "3" fails this
                // test even though it could be converted, so that call falls through to the
                // invalid-arguments error.
                if(__gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& XLua.LuaDLL.Lua.lua_type(L, 3) == XLua.LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.GameObject _effect = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    int _pauseTime = XLua.LuaDLL.Lua.xlua_tointeger(L, 3);
                    __cl_gen_to_be_invoked.PauseEffect( _effect, _pauseTime );
                    
                    
                    
                    return 0;
                }
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when no branch matched, for example when slot 2 is not a GameObject or an
            // extra argument was passed. It reports a Lua error that names the method.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to SkillControllerContext.PauseEffect!");
        }
        
        /// <summary>
        /// Single-overload effect wrappers read slot 2 with GetObject and skip the Assignable test,
        /// so whatever GetObject yields for that slot is passed straight to StopEffect.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StopEffect(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                UnityEngine.GameObject _effect = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                __cl_gen_to_be_invoked.StopEffect( _effect );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as StopEffect, forwarding the GameObject from slot 2 to StopEmission.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StopEmission(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                UnityEngine.GameObject _effect = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                __cl_gen_to_be_invoked.StopEmission( _effect );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same shape again, forwarding the GameObject from slot 2 to ResumeEffect.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ResumeEffect(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                UnityEngine.GameObject _effect = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                __cl_gen_to_be_invoked.ResumeEffect( _effect );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Chooses between the parameterless and the integer overload of PauseCharacterAnimation
        /// from the stack top. ctx:PauseCharacterAnimation() has a top of 1, while
        /// ctx:PauseCharacterAnimation(2) has a top of 2 with a number in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PauseCharacterAnimation(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            int __gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
            try {
                if(__gen_param_count == 1) 
                {
                    __cl_gen_to_be_invoked.PauseCharacterAnimation(  );
                    
                    
                    
                    return 0;
                }
                // As in PauseEffect, a string in slot 2 fails the LUA_TNUMBER test, so
                // ctx:PauseCharacterAnimation("2") ends in the invalid-arguments error.
                if(__gen_param_count == 2&& XLua.LuaDLL.Lua.lua_type(L, 2) == XLua.LuaTypes.LUA_TNUMBER) 
                {
                    int _pauseTime = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    __cl_gen_to_be_invoked.PauseCharacterAnimation( _pauseTime );
                    
                    
                    
                    return 0;
                }
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Raised for any other shape, such as two or more extra arguments or a non-number in
            // slot 2.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to SkillControllerContext.PauseCharacterAnimation!");
        }
        
        /// <summary>
        /// Parameterless; forwards to ResumeCharacterAnimation and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ResumeCharacterAnimation(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                __cl_gen_to_be_invoked.ResumeCharacterAnimation(  );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads the buff id from slot 2 as an int and passes it to AddOwnedBuff.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_AddOwnedBuff(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                int _buffID = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                __cl_gen_to_be_invoked.AddOwnedBuff( _buffID );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes two integers, the buff id from slot 2 and the clone skill id from slot 3, and
        /// passes them to OwnedBuffFinished in that order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OwnedBuffFinished(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                int _buffID = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                int _cloneSkillId = XLua.LuaDLL.Lua.xlua_tointeger(L, 3);
                __cl_gen_to_be_invoked.OwnedBuffFinished( _buffID, _cloneSkillId );
                
                
                
                return 0;
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Argument-free wrapper that calls StartWeaponTrail and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StartWeaponTrail(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext __cl_gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                __cl_gen_to_be_invoked.StartWeaponTrail();
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        

        
    }
}
