/*
 * Exposes SkillControllerContext to Lua as a set of raw C-function entry points. Each instance
 * wrapper resolves the C# object in Lua stack slot 1 through the per-state ObjectTranslator. It
 * then reads the remaining arguments from slot 2 onward, calls the matching C# method, pushes any
 * results and returns how many it pushed. The wrappers whose names end in _xlua_st_ call static
 * members, so their arguments start at slot 1 and they need no target object. Every call runs
 * inside a try block that turns a C# exception into a Lua error carrying the exception text. The
 * three blur wrappers emulate optional parameters by matching the argument count and Lua types,
 * trying the longest form first and filling omitted trailing values with fixed literals.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;

    public partial class SkillControllerContextWrap
    {
        /// <summary>
        /// Called from Lua with method syntax (ctx:StopGhostEffect()), so slot 1 holds the context.
        /// Returning 0 tells Lua that nothing was pushed as a result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_StopGhostEffect(IntPtr L)
        {
            // The translator is looked up per call from L, because each Lua state owns its own
            // translator and object table.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // FastGetCSObj maps the Lua value in slot 1 back to the C# object it represents. The
            // cast then fixes the target type for the call below.
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                gen_to_be_invoked.StopGhostEffect();
                return 0;
            }
            catch (Exception gen_e)
            {
                // luaL_error raises a Lua error whose message is the exception's full ToString
                // text, stack trace included. In the standard Lua API luaL_error does not return
                // normally, so the int here only satisfies the delegate signature.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ResetHerosPosition(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // No type check is done on slot 2. Under the standard Lua conversion rules, a
                // missing or non-numeric argument becomes 0 instead of raising an argument error.
                int _posIndex = LuaAPI.xlua_tointeger(L, 2);

                gen_to_be_invoked.ResetHerosPosition(_posIndex);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Neither this wrapper nor EnableManualCommand keeps any state, so any pairing of disable
        /// and enable calls is left to the Lua caller and to SkillControllerContext.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DisableManualCommand(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                gen_to_be_invoked.DisableManualCommand();
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_EnableManualCommand(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                gen_to_be_invoked.EnableManualCommand();
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Takes one direction argument in slot 2 and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SkillManualMoveCommand(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                UnityEngine.Vector3 _vecDir;
                // The translator converts the Lua value in slot 2 into a UnityEngine.Vector3
                // struct, which is then passed by value to the C# method.
                translator.Get(L, 2, out _vecDir);

                gen_to_be_invoked.SkillManualMoveCommand(_vecDir);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Emulates a C# method with optional trailing parameters. Lua may pass from zero to four
        /// arguments after self, and each omitted argument takes the literal default shown in its
        /// branch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SkillPlayMotionBlurEffect(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            // The count includes self in slot 1. For example, ctx:SkillPlayMotionBlurEffect(2,
            // true) gives a count of 3.
            int gen_param_count = LuaAPI.lua_gettop(L);

            try
            {
                // Branches are tried from the longest argument list down, and each needs an exact
                // count and exact Lua types. A nil or a numeric string in an optional slot fails
                // lua_type, so that call matches no branch and ends at the invalid-arguments
                // error.
                if (gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN)
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    bool _tweenIn = LuaAPI.lua_toboolean(L, 3);
                    float _easeOutTime = (float)LuaAPI.lua_tonumber(L, 4);
                    bool _isEaseOut = LuaAPI.lua_toboolean(L, 5);

                    gen_to_be_invoked.SkillPlayMotionBlurEffect(_iterations, _tweenIn, _easeOutTime, _isEaseOut);

                    return 0;
                }
                // Four slots: iterations, tweenIn and easeOutTime are given, and isEaseOut
                // defaults to false.
                if (gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    bool _tweenIn = LuaAPI.lua_toboolean(L, 3);
                    float _easeOutTime = (float)LuaAPI.lua_tonumber(L, 4);

                    gen_to_be_invoked.SkillPlayMotionBlurEffect(_iterations, _tweenIn, _easeOutTime, false);

                    return 0;
                }
                // Trace: ctx:SkillPlayMotionBlurEffect(2, true) gives a count of 3, lands here and
                // calls SkillPlayMotionBlurEffect(2f, true, 0.6f, false).
                if (gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    bool _tweenIn = LuaAPI.lua_toboolean(L, 3);

                    // The 0.6f easeOutTime default is repeated in every shorter branch, so
                    // changing it means editing the 3-, 2- and 1-slot branches alike.
                    gen_to_be_invoked.SkillPlayMotionBlurEffect(_iterations, _tweenIn, 0.6f, false);

                    return 0;
                }
                // Only iterations is given, so tweenIn and isEaseOut default to false and
                // easeOutTime to 0.6f.
                if (gen_param_count == 2
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);

                    gen_to_be_invoked.SkillPlayMotionBlurEffect(_iterations, false, 0.6f, false);

                    return 0;
                }
                // Only self is on the stack. The iterations default of 0.8f appears only in this
                // branch.
                if (gen_param_count == 1)
                {
                    gen_to_be_invoked.SkillPlayMotionBlurEffect(0.8f, false, 0.6f, false);

                    return 0;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is above 5 or no branch's types match. It sits outside the
            // try block and names the method in the Lua error message.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.SkillPlayMotionBlurEffect!");
        }

        /// <summary>
        /// Same optional-argument scheme as the motion blur wrapper, with up to five arguments
        /// after self: four numbers followed by an optional boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SkillPlayRadialBlurEffect(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            // The count includes self, so the full form ctx:SkillPlayRadialBlurEffect(i, r, e, d,
            // true) gives 6.
            int gen_param_count = LuaAPI.lua_gettop(L);

            try
            {
                // Only the full form checks for a boolean in slot 6. A non-boolean there fails
                // this test, and no later branch accepts a count of 6.
                if (gen_param_count == 6
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                    float _easeInTime = (float)LuaAPI.lua_tonumber(L, 4);
                    float _destroyTime = (float)LuaAPI.lua_tonumber(L, 5);
                    bool _destroyable = LuaAPI.lua_toboolean(L, 6);

                    gen_to_be_invoked.SkillPlayRadialBlurEffect(_iterations, _radius, _easeInTime, _destroyTime, _destroyable);

                    return 0;
                }
                // destroyable is omitted here and defaults to false.
                if (gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                    float _easeInTime = (float)LuaAPI.lua_tonumber(L, 4);
                    float _destroyTime = (float)LuaAPI.lua_tonumber(L, 5);

                    gen_to_be_invoked.SkillPlayRadialBlurEffect(_iterations, _radius, _easeInTime, _destroyTime, false);

                    return 0;
                }
                // destroyTime defaults to 0.8f, which is also the value every shorter branch uses.
                if (gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                    float _easeInTime = (float)LuaAPI.lua_tonumber(L, 4);

                    gen_to_be_invoked.SkillPlayRadialBlurEffect(_iterations, _radius, _easeInTime, 0.8f, false);

                    return 0;
                }
                // Trace: ctx:SkillPlayRadialBlurEffect(2, 0.5) gives a count of 3 and calls
                // SkillPlayRadialBlurEffect(2f, 0.5f, 0, 0.8f, false). The integer literal 0
                // converts implicitly to float.
                if (gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    float _radius = (float)LuaAPI.lua_tonumber(L, 3);

                    gen_to_be_invoked.SkillPlayRadialBlurEffect(_iterations, _radius, 0, 0.8f, false);

                    return 0;
                }
                // radius defaults to 1 and easeInTime to 0. Both defaults are written out again in
                // the branch below, so they must be changed in both places.
                if (gen_param_count == 2
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);

                    gen_to_be_invoked.SkillPlayRadialBlurEffect(_iterations, 1, 0, 0.8f, false);

                    return 0;
                }
                // Only self is present, so every argument is a default: iterations 3.0f, radius 1,
                // easeInTime 0, destroyTime 0.8f and destroyable false.
                if (gen_param_count == 1)
                {
                    gen_to_be_invoked.SkillPlayRadialBlurEffect(3.0f, 1, 0, 0.8f, false);

                    return 0;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for counts above 6, for a count of 0, or for type mismatches.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.SkillPlayRadialBlurEffect!");
        }

        /// <summary>
        /// Matches the radial blur wrapper's defaults but has no destroyable flag, so the longest
        /// form is four numbers after self, a count of 5.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SkillPlayMasterBindCameraRadialBlurEffect(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            int gen_param_count = LuaAPI.lua_gettop(L);

            try
            {
                // Unlike the radial 5-slot branch, this 5-slot form is the full call, so no
                // default is appended.
                if (gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    )
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                    float _easeInTime = (float)LuaAPI.lua_tonumber(L, 4);
                    float _destroyTime = (float)LuaAPI.lua_tonumber(L, 5);

                    gen_to_be_invoked.SkillPlayMasterBindCameraRadialBlurEffect(_iterations, _radius, _easeInTime, _destroyTime);

                    return 0;
                }
                // destroyTime defaults to 0.8f.
                if (gen_param_count == 4
                        && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                        && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
                        && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER
                    )
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                    float _easeInTime = (float)LuaAPI.lua_tonumber(L, 4);

                    gen_to_be_invoked.SkillPlayMasterBindCameraRadialBlurEffect(_iterations, _radius, _easeInTime, 0.8f);

                    return 0;
                }
                // easeInTime defaults to 0f and destroyTime to 0.8f.
                if (gen_param_count == 3
                        && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                        && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
                    )
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);
                    float _radius = (float)LuaAPI.lua_tonumber(L, 3);

                    gen_to_be_invoked.SkillPlayMasterBindCameraRadialBlurEffect(_iterations, _radius, 0f, 0.8f);

                    return 0;
                }
                // radius defaults to 1f.
                if (gen_param_count == 2
                        && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    )
                {
                    float _iterations = (float)LuaAPI.lua_tonumber(L, 2);

                    gen_to_be_invoked.SkillPlayMasterBindCameraRadialBlurEffect(_iterations, 1f, 0f, 0.8f);

                    return 0;
                }
                // The all-default call uses iterations 3.0f, matching the radial blur wrapper's
                // zero-argument case.
                if (gen_param_count == 1)
                {
                    gen_to_be_invoked.SkillPlayMasterBindCameraRadialBlurEffect(3.0f, 1f, 0f, 0.8f);

                    return 0;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A call with more than four arguments after self, or with any non-number among them,
            // ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.SkillPlayMasterBindCameraRadialBlurEffect!");
        }

        /// <summary>
        /// Unlike the blur wrappers, this one checks neither the count nor the types. All six
        /// arguments are read unconditionally, so omitted ones arrive as the Lua API's conversion
        /// of a missing value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SkillShakeCamera(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // Both direction and speed are read as integers, so a fractional Lua number does
                // not reach SkillShakeCamera as passed.
                int direction = LuaAPI.xlua_tointeger(L, 2);
                int speed = LuaAPI.xlua_tointeger(L, 3);

                // lua_toboolean follows Lua truthiness: only nil and false give false. An omitted
                // flag therefore becomes false, while a value such as 0 becomes true.
                bool resetCamera = LuaAPI.lua_toboolean(L, 4);

                // A Lua number in slot 5 is converted to its string form by the Lua API, and no
                // argument is rejected here.
                string animation_name = LuaAPI.lua_tostring(L, 5);

                bool direct_play = LuaAPI.lua_toboolean(L, 6);

                bool _useMainCharacterPos = LuaAPI.lua_toboolean(L, 7);

                gen_to_be_invoked.SkillShakeCamera(direction, speed, resetCamera, animation_name, direct_play, _useMainCharacterPos);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Uses in/out parameters: seven numbers come in from Lua, GetSkillUserConfigData may
        /// overwrite them through ref, and all seven go back as multiple return values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillUserConfigData(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);

            try
            {
                // Slots 2 to 8 supply the starting values of the ref parameters. An omitted slot
                // starts at 0 under the standard number conversion.
                float _sWalkRunAcclerate = (float)LuaAPI.lua_tonumber(L, 2);
                float _sWalkRunMaxSpeed = (float)LuaAPI.lua_tonumber(L, 3);
                float _sWalkRunDeadZone = (float)LuaAPI.lua_tonumber(L, 4);
                float _sDivisionAngle = (float)LuaAPI.lua_tonumber(L, 5);
                float _sMultipleAngle = (float)LuaAPI.lua_tonumber(L, 6);
                float _sSpeed = (float)LuaAPI.lua_tonumber(L, 7);
                float _sAcceleration = (float)LuaAPI.lua_tonumber(L, 8);

                // Passing by ref lets the C# method replace each starting value. Any value it
                // leaves alone is returned to Lua unchanged.
                gen_to_be_invoked.GetSkillUserConfigData(
                            ref _sWalkRunAcclerate,
                            ref _sWalkRunMaxSpeed,
                            ref _sWalkRunDeadZone,
                            ref _sDivisionAngle,
                            ref _sMultipleAngle,
                            ref _sSpeed,
                            ref _sAcceleration
                        );

                // Values are pushed in parameter order, so a Lua caller can write local a, b, c,
                // d, e, f, g = ctx:GetSkillUserConfigData(0, 0, 0, 0, 0, 0, 0).
                LuaAPI.lua_pushnumber(L, _sWalkRunAcclerate);
                LuaAPI.lua_pushnumber(L, _sWalkRunMaxSpeed);
                LuaAPI.lua_pushnumber(L, _sWalkRunDeadZone);
                LuaAPI.lua_pushnumber(L, _sDivisionAngle);
                LuaAPI.lua_pushnumber(L, _sMultipleAngle);
                LuaAPI.lua_pushnumber(L, _sSpeed);
                LuaAPI.lua_pushnumber(L, _sAcceleration);

                // The count must equal the number of pushes above. Adding or removing a ref
                // parameter means updating the reads, the pushes and this number together.
                return 7;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetNpcConfigDataVector3(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // The translator's Vector3-specific push hands the struct to Lua. Returning 1
                // exposes exactly that one value.
                UnityEngine.Vector3 gen_ret = gen_to_be_invoked.GetNpcConfigDataVector3();
                translator.PushUnityEngineVector3(L, gen_ret);
                return 1;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetEnemyTargetDependAngleAndSkillDistanceCondition(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // Takes no arguments and, like the previous wrapper, returns one Vector3 to Lua.
                UnityEngine.Vector3 gen_ret = gen_to_be_invoked.GetEnemyTargetDependAngleAndSkillDistanceCondition();
                translator.PushUnityEngineVector3(L, gen_ret);
                return 1;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SkillPlayCameraMovie(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // The movie name in slot 2 is the only argument. A number there is accepted and
                // converted to a string.
                string _movieName = LuaAPI.lua_tostring(L, 2);

                gen_to_be_invoked.SkillPlayCameraMovie(_movieName);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SkillPlayCameraMovieWithoutGround(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // Four positional arguments with no type or count checks. The two flags follow Lua
                // truthiness and the distance follows number conversion.
                string _movieName = LuaAPI.lua_tostring(L, 2);
                bool _isFixAngle = LuaAPI.lua_toboolean(L, 3);
                float _fDistance = (float)LuaAPI.lua_tonumber(L, 4);
                bool _isChangeRotation = LuaAPI.lua_toboolean(L, 5);

                gen_to_be_invoked.SkillPlayCameraMovieWithoutGround(_movieName, _isFixAngle, _fDistance, _isChangeRotation);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SkillStopCameraMovie(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                gen_to_be_invoked.SkillStopCameraMovie();
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SkillActivedSkinMesh(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // Both names are read as strings from slots 2 and 3, in the order
                // SkillActivedSkinMesh takes them.
                string _actionName = LuaAPI.lua_tostring(L, 2);
                string _skinmeshName = LuaAPI.lua_tostring(L, 3);

                gen_to_be_invoked.SkillActivedSkinMesh(_actionName, _skinmeshName);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_PlayCameraAction(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // No arguments beyond self. StopCameraAction below has the same shape, and neither
                // wrapper tracks whether an action is playing.
                gen_to_be_invoked.PlayCameraAction();
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_StopCameraAction(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                gen_to_be_invoked.StopCameraAction();
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_HiddenCharacter(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // No arguments beyond self. ShowCharacter below is the matching call with the same
                // shape.
                gen_to_be_invoked.HiddenCharacter();
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ShowCharacter(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                gen_to_be_invoked.ShowCharacter();
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetCurrentActionSequenceActionName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);

            try
            {
                // The C# string result is pushed as one Lua value, so the wrapper returns 1.
                string gen_ret = gen_to_be_invoked.GetCurrentActionSequenceActionName();
                LuaAPI.lua_pushstring(L, gen_ret);

                return 1;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_EnableBeAutoLocked(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // No arguments beyond self. DisableBeAutoLocked below has the same shape.
                gen_to_be_invoked.EnableBeAutoLocked();
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DisableBeAutoLocked(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                gen_to_be_invoked.DisableBeAutoLocked();
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LookToPlayer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // No arguments beyond self and nothing is returned.
                gen_to_be_invoked.LookToPlayer();

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_OwnedBuffHasControl(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try
            {
                // The buff id in slot 2 is read as an integer without a type check.
                int _buffID = LuaAPI.xlua_tointeger(L, 2);

                gen_to_be_invoked.OwnedBuffHasControl(_buffID);

                // Only 0 is returned, so a Lua caller gets no values back from this wrapper.
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Static wrapper called as SkillControllerContext.CleanSkillShareData() from Lua. With no
        /// self and no arguments, it skips the translator lookup entirely.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_CleanSkillShareData_xlua_st_(IntPtr L)
        {
            try
            {
                {

                    SkillControllerContext.CleanSkillShareData();


                    return 0;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Static setter: the key is in slot 1 and the value in slot 2, because no self occupies
        /// the first slot.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetSkillShareDataVector3_xlua_st_(IntPtr L)
        {
            // The translator is fetched only because converting a Vector3 from Lua goes through
            // it. The int and string setters do not need it.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                string _key = LuaAPI.lua_tostring(L, 1);
                UnityEngine.Vector3 _value;
                // Converts slot 2 to a Vector3 before the store call, so a conversion failure
                // throws inside the try block and becomes a Lua error.
                translator.Get(L, 2, out _value);

                SkillControllerContext.SetSkillShareDataVector3(_key, _value);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same layout as the Vector3 setter, with a UnityEngine.Vector2 value read through the
        /// translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetSkillShareDataVector2_xlua_st_(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                string _key = LuaAPI.lua_tostring(L, 1);
                UnityEngine.Vector2 _value;
                translator.Get(L, 2, out _value);

                SkillControllerContext.SetSkillShareDataVector2(_key, _value);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Only primitive reads are needed here, so no translator is looked up. The value in slot 2
        /// is read as an integer without a type check.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetSkillShareDataInt_xlua_st_(IntPtr L)
        {
            try
            {
                string _key = LuaAPI.lua_tostring(L, 1);
                int _value = LuaAPI.xlua_tointeger(L, 2);

                SkillControllerContext.SetSkillShareDataInt(_key, _value);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Both the key and the value are read with lua_tostring, so a numeric value is stored in
        /// its string form.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetSkillShareDataString_xlua_st_(IntPtr L)
        {
            try
            {
                string _key = LuaAPI.lua_tostring(L, 1);
                string _value = LuaAPI.lua_tostring(L, 2);

                SkillControllerContext.SetSkillShareDataString(_key, _value);

                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Static getter: the caller passes the key in slot 1 and a fallback Vector3 in slot 2.
        /// Both are forwarded to GetSkillShareDataVector3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillShareDataVector3_xlua_st_(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                {
                    string _key = LuaAPI.lua_tostring(L, 1);
                    UnityEngine.Vector3 _valueIfMissing;
                    // The fallback is converted on every call, even when the key is present, so
                    // the caller must always supply a value convertible to Vector3.
                    translator.Get(L, 2, out _valueIfMissing);

                    UnityEngine.Vector3 gen_ret = SkillControllerContext.GetSkillShareDataVector3(_key, _valueIfMissing);
                    // The resulting Vector3 is pushed through the same struct-specific path as the
                    // other Vector3 getters, and one value is returned.
                    translator.PushUnityEngineVector3(L, gen_ret);

                    return 1;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Vector2 counterpart of the getter above: key in slot 1, fallback in slot 2, one Vector2
        /// pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillShareDataVector2_xlua_st_(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                {
                    string _key = LuaAPI.lua_tostring(L, 1);
                    UnityEngine.Vector2 _valueIfMissing;
                    translator.Get(L, 2, out _valueIfMissing);

                    UnityEngine.Vector2 gen_ret = SkillControllerContext.GetSkillShareDataVector2(_key, _valueIfMissing);
                    translator.PushUnityEngineVector2(L, gen_ret);

                    return 1;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Integer getter. It needs no translator, since both the fallback read and the result push
        /// use primitive Lua API calls.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillShareDataInt_xlua_st_(IntPtr L)
        {
            try
            {
                {
                    string _key = LuaAPI.lua_tostring(L, 1);
                    // The fallback comes from slot 2 as an integer. An omitted fallback is read
                    // under the standard conversion, which gives 0.
                    int _valueIfMissing = LuaAPI.xlua_tointeger(L, 2);

                    int gen_ret = SkillControllerContext.GetSkillShareDataInt(_key, _valueIfMissing);
                    // Pushes the result as a Lua integer, and the wrapper returns 1 for that
                    // single value.
                    LuaAPI.xlua_pushinteger(L, gen_ret);

                    return 1;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
