/*
 * Exposes a group of SkillControllerContext instance methods to Lua as static callbacks that the
 * Lua runtime calls with a raw state pointer. Each callback finds the ObjectTranslator for that
 * state and takes the target instance from stack slot 1. It then converts the remaining slots into
 * C# arguments by position, calls the method, and pushes the return value followed by any ref or
 * out values back onto the Lua stack. The integer each callback returns is how many values it
 * pushed, which is how many results the Lua caller receives. A C# exception raised inside the try
 * is reported to Lua as a Lua error carrying the exception text. Apart from the constructor,
 * AnimationLenght is the only callback that checks argument count and types; the others read fixed
 * slots with no checks.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using LuaAPI = XLua.LuaDLL.Lua;


    public partial class SkillControllerContextWrap
    {
        /// <summary>
        /// The attribute lets an ahead-of-time compiled Unity runtime hand this static method to
        /// Lua as a native function pointer. As the constructor entry point, a stack depth of
        /// exactly one means Lua supplied nothing beyond the value the call was made on, which is
        /// the only shape accepted here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            // The callbacks are static and keep no state of their own, so each one looks up the
            // translator for this Lua state on every call.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Any depth other than one skips construction and falls to the invalid-arguments
                // error below. For example, passing one constructor argument gives a depth of two.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    var gen_ret = new SkillControllerContext();
                    // The new object goes through the translator so Lua receives a reference it
                    // can call methods on; returning 1 reports that single pushed value.
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch (System.Exception gen_e)
            {
                // The exception is concatenated into the message, so its type, text and stack
                // trace reach the Lua side; the return only satisfies the C# signature.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the depth test failed, not when construction threw, since the
            // throwing case already returned from the catch.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext constructor!");
        }


        /// <summary>
        /// Takes no arguments beyond the instance and returns nothing, so Lua gets zero results;
        /// extra values Lua passes after the instance are never read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillerDisableSyncBossCameraPositionAction(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 is the receiver of a colon call such as ctx:Method(). FastGetCSObj fetches
            // the C# object behind it, and the cast expects a SkillControllerContext. This lookup
            // runs before the try block begins.
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.SkillerDisableSyncBossCameraPositionAction();



                // Zero tells Lua that nothing was pushed for it to collect.
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same zero-argument, zero-result shape as the disable callback above; only the instance
        /// method called differs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillerEnableSyncBossCameraPositionAction(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.SkillerEnableSyncBossCameraPositionAction();



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Passes the method's boolean straight back as one Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillerIsLocalRemoteSlave(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                bool gen_ret = gen_to_be_invoked.SkillerIsLocalRemoteSlave(  );
                LuaAPI.lua_pushboolean(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Reads six positional arguments: slots 2 to 5 as booleans and slots 6 and 7 as strings.
        /// lua_toboolean treats only nil and false as false, so an omitted flag reads as false
        /// while the number 0 reads as true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GenerateShareDataKey(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                bool gen_param0 = LuaAPI.lua_toboolean(L, 2);
                bool gen_param1 = LuaAPI.lua_toboolean(L, 3);
                bool gen_param2 = LuaAPI.lua_toboolean(L, 4);
                bool gen_param3 = LuaAPI.lua_toboolean(L, 5);
                string gen_param4 = LuaAPI.lua_tostring(L, 6);
                string gen_param5 = LuaAPI.lua_tostring(L, 7);

                // The returned string is the single result; Lua receives it as a Lua string.
                var gen_ret = gen_to_be_invoked.GenerateShareDataKey( gen_param0, gen_param1, gen_param2, gen_param3, gen_param4, gen_param5 );
                LuaAPI.lua_pushstring(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Both arguments are read with xlua_tointeger from slots 2 and 3. No type or count check
        /// happens here, so an omitted argument is converted the same way as any other non-integer
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillSetTimeProgress(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                int gen_param0 = LuaAPI.xlua_tointeger(L, 2);
                int gen_param1 = LuaAPI.xlua_tointeger(L, 3);

                gen_to_be_invoked.SkillSetTimeProgress( gen_param0, gen_param1 );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// No arguments and no results; pairs with the set-progress callback above only by name,
        /// and nothing here enforces any call order between them.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillStopTimeProgress(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.SkillStopTimeProgress(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// The float in slot 2 is passed by ref, so Lua gets two results: the uint64 the method
        /// returns, then the float as the method left it. For example, local id, v =
        /// ctx:QueryLastHurter(0) puts the return value in id and the updated ref argument in v.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_QueryLastHurter(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // Lua hands over a double through lua_tonumber; the cast narrows it to float
                // before the call, and it is widened back when pushed. A value that is not a
                // number reads as 0.
                float gen_param0 = (float)LuaAPI.lua_tonumber(L, 2);

                var gen_ret = gen_to_be_invoked.QueryLastHurter( ref gen_param0 );
                // lua_pushuint64 keeps the full unsigned 64-bit value rather than squeezing it
                // into a Lua double.
                LuaAPI.lua_pushuint64(L, gen_ret);
                        
                LuaAPI.lua_pushnumber(L, gen_param0);


                return 2;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Returns the method's boolean as the only result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsManualControlMode(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                bool gen_ret = gen_to_be_invoked.IsManualControlMode(  );
                LuaAPI.lua_pushboolean(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// The int count is pushed with xlua_pushinteger as a single Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_QueryOwnedSummonCount(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                int gen_ret = gen_to_be_invoked.QueryOwnedSummonCount(  );
                LuaAPI.xlua_pushinteger(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Slot 2 is an int and slot 3 a string passed by ref. The method itself returns nothing,
        /// so the one Lua result is the string after the call. If Lua omits slot 3, the ref string
        /// starts out null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_QueryOwnedSummonID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                int gen_param0 = LuaAPI.xlua_tointeger(L, 2);
                string gen_param1 = LuaAPI.lua_tostring(L, 3);

                gen_to_be_invoked.QueryOwnedSummonID( gen_param0, ref gen_param1 );
                // Only the ref value is pushed, and Lua's own argument is not changed, so the
                // caller must use the returned value.
                LuaAPI.lua_pushstring(L, gen_param1);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// This callback and the next three share one shape: no arguments, a void call on the
        /// instance, and no results. They differ only in the camp and enable or disable method
        /// invoked.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DisableMasterAvailableToEnemyCamp(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.DisableMasterAvailableToEnemyCamp(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Enabling counterpart for the enemy camp; zero results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableMasterAvailableToEnemyCamp(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.EnableMasterAvailableToEnemyCamp(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Disables for the owner camp; same zero-argument shape.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DisableMasterAvailableToOwnerCamp(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.DisableMasterAvailableToOwnerCamp(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Enabling counterpart for the owner camp; zero results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableMasterAvailableToOwnerCamp(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.EnableMasterAvailableToOwnerCamp(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Void, argument-free call on the camera culling mask; Lua gets no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetToDefaultWithoutGroundCameraCullingMask(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.SetToDefaultWithoutGroundCameraCullingMask(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Counterpart reset call with the same zero-argument, zero-result shape.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResetToDefaultCameraCullingMask(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.ResetToDefaultCameraCullingMask(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Slot 2 is a string passed by ref and slot 3 a boolean. Lua receives the boolean return
        /// first and the possibly changed string second, as in local ok, id =
        /// ctx:SkillGetFriendByHPMinValue(nil, true), where nil starts the ref string as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillGetFriendByHPMinValue(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                string gen_param0 = LuaAPI.lua_tostring(L, 2);
                bool gen_param1 = LuaAPI.lua_toboolean(L, 3);

                // The ref string must be taken from the second result, since the value Lua passed
                // in stays as it was.
                var gen_ret = gen_to_be_invoked.SkillGetFriendByHPMinValue( ref gen_param0, gen_param1 );
                LuaAPI.lua_pushboolean(L, gen_ret);
                        
                LuaAPI.lua_pushstring(L, gen_param0);


                return 2;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same two-in, two-out shape as SkillGetFriendByHPMinValue: a ref string and a boolean
        /// flag in, then a boolean and the updated string out.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillGetFriendByLostHPPercent(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                string gen_param0 = LuaAPI.lua_tostring(L, 2);
                bool gen_param1 = LuaAPI.lua_toboolean(L, 3);

                var gen_ret = gen_to_be_invoked.SkillGetFriendByLostHPPercent( ref gen_param0, gen_param1 );
                LuaAPI.lua_pushboolean(L, gen_ret);
                        
                LuaAPI.lua_pushstring(L, gen_param0);


                return 2;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Third callback with the ref-string and boolean pattern; results come back in the order
        /// boolean, then string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillGetFriendByLostHP(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                string gen_param0 = LuaAPI.lua_tostring(L, 2);
                bool gen_param1 = LuaAPI.lua_toboolean(L, 3);

                var gen_ret = gen_to_be_invoked.SkillGetFriendByLostHP( ref gen_param0, gen_param1 );
                LuaAPI.lua_pushboolean(L, gen_ret);
                        
                LuaAPI.lua_pushstring(L, gen_param0);


                return 2;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// No arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillMuteBGMusic(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.SkillMuteBGMusic(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// No arguments and no results; nothing here tracks whether the mute call ran first.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillUnMuteBGMusic(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.SkillUnMuteBGMusic(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// translator.Get fills a Vector3 from slot 2 using xLua's value-type conversion. Slot 3 is
        /// narrowed from double to float. Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BornSummonMonster(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // The out-parameter form fills the struct in place, declared on the same line as
                // the read.
                UnityEngine.Vector3 gen_param0;translator.Get(L, 2, out gen_param0);
                float gen_param1 = (float)LuaAPI.lua_tonumber(L, 3);

                gen_to_be_invoked.BornSummonMonster( gen_param0, gen_param1 );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Slot 2 is read as an int, and the method's boolean is the one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HasBuffGroup(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                int gen_param0 = LuaAPI.xlua_tointeger(L, 2);

                bool gen_ret = gen_to_be_invoked.HasBuffGroup( gen_param0 );
                LuaAPI.lua_pushboolean(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same int-in, boolean-out shape as HasBuffGroup, calling the template-group method
        /// instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HasBuffTemplateGroup(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                int gen_param0 = LuaAPI.xlua_tointeger(L, 2);

                bool gen_ret = gen_to_be_invoked.HasBuffTemplateGroup( gen_param0 );
                LuaAPI.lua_pushboolean(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Int in, boolean out; the method name is used exactly as the instance method spells it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_VerifyPassiveSkillAvtived(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                int gen_param0 = LuaAPI.xlua_tointeger(L, 2);

                bool gen_ret = gen_to_be_invoked.VerifyPassiveSkillAvtived( gen_param0 );
                LuaAPI.lua_pushboolean(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// The one string from slot 2 is passed through unchanged; a non-string value that
        /// lua_tostring cannot convert arrives as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SendSkillEventToAll(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                string gen_param0 = LuaAPI.lua_tostring(L, 2);

                gen_to_be_invoked.SendSkillEventToAll( gen_param0 );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// GetObject converts slot 2 with the translator's conversion for MonoBehaviour and then
        /// casts; slot 3 supplies the event string. Both are positional, so the object must come
        /// before the string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SendSkillEventToOther(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                UnityEngine.MonoBehaviour gen_param0 = (UnityEngine.MonoBehaviour)translator.GetObject(L, 2, typeof(UnityEngine.MonoBehaviour));
                string gen_param1 = LuaAPI.lua_tostring(L, 3);

                gen_to_be_invoked.SendSkillEventToOther( gen_param0, gen_param1 );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Argument-free registration call with no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RegisterHPNotifiy(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.RegisterHPNotifiy(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Matching unregistration call with the same zero-argument, zero-result shape.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UnRegisterHPNotifiy(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.UnRegisterHPNotifiy(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Slot 2 is a boolean flag, read with the nil-and-false-only rule, and the int result is
        /// pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSkillHP(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                bool gen_param0 = LuaAPI.lua_toboolean(L, 2);

                int gen_ret = gen_to_be_invoked.GetSkillHP( gen_param0 );
                LuaAPI.xlua_pushinteger(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Takes one string from slot 2; no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillActiveOtherCharacter(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                string gen_param0 = LuaAPI.lua_tostring(L, 2);

                gen_to_be_invoked.SkillActiveOtherCharacter( gen_param0 );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same single-string shape as the activate callback above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillDeActiveOtherCharacter(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                string gen_param0 = LuaAPI.lua_tostring(L, 2);

                gen_to_be_invoked.SkillDeActiveOtherCharacter( gen_param0 );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Takes no Lua arguments beyond the instance; both out values are declared inline in the
        /// call. Lua receives three results in order: the boolean return, the id string and the
        /// position as a Vector3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetMinAngelTargetByEnemy(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {


                var gen_ret = gen_to_be_invoked.GetMinAngelTargetByEnemy( out string pOutID, out UnityEngine.Vector3 pOutPosition );
                LuaAPI.lua_pushboolean(L, gen_ret);
                        
                LuaAPI.lua_pushstring(L, pOutID);
                
                // The position uses the translator's dedicated Vector3 push rather than the
                // general Push used for objects.
                translator.PushUnityEngineVector3(L, pOutPosition);
        


                // Three matches the three pushes above; changing the push list without changing
                // this count would give Lua the wrong number of results.
                return 3;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same three-result shape as GetMinAngelTargetByEnemy: boolean, id string, then Vector3
        /// position.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetFarMinAngelTargetByEnemy(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {


                var gen_ret = gen_to_be_invoked.GetFarMinAngelTargetByEnemy( out string pOutID, out UnityEngine.Vector3 pOutPosition );
                LuaAPI.lua_pushboolean(L, gen_ret);
                        
                LuaAPI.lua_pushstring(L, pOutID);
                
                translator.PushUnityEngineVector3(L, pOutPosition);
        


                return 3;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Boolean result only; no arguments are read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillerIsHeavyKnock(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                bool gen_ret = gen_to_be_invoked.SkillerIsHeavyKnock(  );
                LuaAPI.lua_pushboolean(L, gen_ret);


                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Chooses between two call shapes. The three-slot form needs slot 2 to be nil or a string
        /// and slot 3 to be a real boolean. The two-slot form needs only slot 2 to be nil or a
        /// string and passes false for the second parameter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AnimationLenght(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            // The count includes the instance in slot 1, so ctx:AnimationLenght("Run") gives 2 and
            // ctx:AnimationLenght("Run", true) gives 3.
            int gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                // For example, ctx:AnimationLenght("Run", 1) has count 3, but slot 3 is a number
                // and not a boolean, so this branch is skipped. The next branch needs count 2, so
                // that call ends at the invalid-arguments error.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3))
                {
                    string _AnimationName = LuaAPI.lua_tostring(L, 2);
                    bool _RateScale = LuaAPI.lua_toboolean(L, 3);
                    
                        var gen_ret = gen_to_be_invoked.AnimationLenght( _AnimationName, _RateScale );
                        // The length comes back as a Lua number, one result.
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    return 1;
                }
                // One-argument form, so nil or a string in slot 2 alone; the flag is fixed to
                // false as if Lua had passed false explicitly.
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string _AnimationName = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.AnimationLenght( _AnimationName, false );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    return 1;
                }
            }
            catch (System.Exception gen_e) 
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached whenever neither shape matched, including calls with no argument or more
            // than two arguments after the instance.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.AnimationLenght!");
        }

        /// <summary>
        /// All three arguments are ref. They are read from slots 2 to 4 and pushed back in the same
        /// order after the call, so Lua gets three results. For example, local b, n, t =
        /// ctx:PreSkill(false, 0, 0) returns the values as the method left them.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PreSkill(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                bool gen_param0 = LuaAPI.lua_toboolean(L, 2);
                int gen_param1 = LuaAPI.xlua_tointeger(L, 3);
                float gen_param2 = (float)LuaAPI.lua_tonumber(L, 4);

                // The method returns nothing itself; every result Lua sees comes from these ref
                // locals, which are copies and never the Lua values.
                gen_to_be_invoked.PreSkill( ref gen_param0, ref gen_param1, ref gen_param2 );
                LuaAPI.lua_pushboolean(L, gen_param0);
                        
                LuaAPI.xlua_pushinteger(L, gen_param1);
                        
                LuaAPI.lua_pushnumber(L, gen_param2);


                return 3;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Argument-free void call with no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableManualSkillCommand(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.EnableManualSkillCommand(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Disabling counterpart with the same zero-argument, zero-result shape.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DisableManualSkillCommand(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {

                gen_to_be_invoked.DisableManualSkillCommand(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// A Color comes from slot 2 through translator.Get. Then come a float, a string and two
        /// floats at fixed slots 3 to 6. Nothing checks types, so a missing number reads as 0 and
        /// the Lua argument order must match exactly.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayGhostEffectOnce(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                UnityEngine.Color gen_param0;translator.Get(L, 2, out gen_param0);
                float gen_param1 = (float)LuaAPI.lua_tonumber(L, 3);
                string gen_param2 = LuaAPI.lua_tostring(L, 4);
                float gen_param3 = (float)LuaAPI.lua_tonumber(L, 5);
                float gen_param4 = (float)LuaAPI.lua_tonumber(L, 6);

                gen_to_be_invoked.PlayGhostEffectOnce( gen_param0, gen_param1, gen_param2, gen_param3, gen_param4 );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Like PlayGhostEffectOnce but with two more floats before the string. Slots 3 to 5 are
        /// floats, slot 6 is the string, and slots 7 and 8 are floats. The string therefore sits at
        /// slot 6 here against slot 4 in the once variant.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayGhostEffect(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                UnityEngine.Color gen_param0;translator.Get(L, 2, out gen_param0);
                float gen_param1 = (float)LuaAPI.lua_tonumber(L, 3);
                float gen_param2 = (float)LuaAPI.lua_tonumber(L, 4);
                float gen_param3 = (float)LuaAPI.lua_tonumber(L, 5);
                string gen_param4 = LuaAPI.lua_tostring(L, 6);
                float gen_param5 = (float)LuaAPI.lua_tonumber(L, 7);
                float gen_param6 = (float)LuaAPI.lua_tonumber(L, 8);

                // Seven converted arguments go to the instance method, and nothing is pushed back,
                // so Lua gets zero results.
                gen_to_be_invoked.PlayGhostEffect( gen_param0, gen_param1, gen_param2, gen_param3, gen_param4, gen_param5, gen_param6 );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
