#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;


namespace XLua.CSObjectWrap
{
    public partial class SkillControllerContextWrap 
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LinkDummyObjectWithAttackerAndCharacter(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _goRoot = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				string _attackerPosName = LuaAPI.lua_tostring(L, 3);
				string _characterPosName = LuaAPI.lua_tostring(L, 4);
				string _targetPosName = LuaAPI.lua_tostring(L, 5);
				gen_to_be_invoked.LinkDummyObjectWithAttackerAndCharacter( _goRoot, _attackerPosName, _characterPosName, _targetPosName );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayLineEffectOnceWithLinkDummyObjectToCharacter(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				string _effectAssetName = LuaAPI.lua_tostring(L, 2);
				UnityEngine.GameObject _effectParentGameObject = (UnityEngine.GameObject)translator.GetObject(L, 3, typeof(UnityEngine.GameObject));
				string _linkDummyObjectName = LuaAPI.lua_tostring(L, 4);
				string _equipDummyObjectName = LuaAPI.lua_tostring(L, 5);
				float _aliveSeconds = (float)LuaAPI.lua_tonumber(L, 6);
				bool _deleteEffectWhAttackerDead = LuaAPI.lua_toboolean(L, 7);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.PlayLineEffectOnceWithLinkDummyObjectToCharacter( _effectAssetName, _effectParentGameObject, _linkDummyObjectName, _equipDummyObjectName, _aliveSeconds, _deleteEffectWhAttackerDead );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayLineEffectOnceWithLinkAttackerAndCharacter(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				string _effectAssetName = LuaAPI.lua_tostring(L, 2);
				string _attackerPosName = LuaAPI.lua_tostring(L, 3);
				string _characterPosName = LuaAPI.lua_tostring(L, 4);
				string _targetPosName = LuaAPI.lua_tostring(L, 5);
				float _aliveSeconds = (float)LuaAPI.lua_tonumber(L, 6);
				bool _deleteEffectWhAttackerDead = LuaAPI.lua_toboolean(L, 7);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.PlayLineEffectOnceWithLinkAttackerAndCharacter( _effectAssetName, _attackerPosName, _characterPosName, _targetPosName, _aliveSeconds, _deleteEffectWhAttackerDead );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayLineEffectOnceWithLinkOtherCharacters(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				string _effectAssetName = LuaAPI.lua_tostring(L, 2);
				string _attackerName = LuaAPI.lua_tostring(L, 3);
				string _characterName = LuaAPI.lua_tostring(L, 4);
				string _attackerDummyPosName = LuaAPI.lua_tostring(L, 5);
				string _characterDummyPosName = LuaAPI.lua_tostring(L, 6);
				float _aliveSeconds = (float)LuaAPI.lua_tonumber(L, 7);
				bool _deleteEffectWhAttackerDead = LuaAPI.lua_toboolean(L, 8);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.PlayLineEffectOnceWithLinkOtherCharacters( _effectAssetName, _attackerName, _characterName, _attackerDummyPosName, _characterDummyPosName, _aliveSeconds, _deleteEffectWhAttackerDead );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayEffectOnceWithShootPosition(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				string _effectAssetName = LuaAPI.lua_tostring(L, 2);
				float _aliveSeconds = (float)LuaAPI.lua_tonumber(L, 3);
				bool _deleteEffectWhAttackerDead = LuaAPI.lua_toboolean(L, 4);
				float _lineRendererEffectWidth = (float)LuaAPI.lua_tonumber(L, 5);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.PlayEffectOnceWithShootPosition( _effectAssetName, _aliveSeconds, _deleteEffectWhAttackerDead, _lineRendererEffectWidth );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayEffectOnceStickCharacterDummy(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				bool _bRotateSkillEffectPosition = LuaAPI.lua_toboolean(L, 2);
				string _effectAssetName = LuaAPI.lua_tostring(L, 3);
				string _dummyObjectName = LuaAPI.lua_tostring(L, 4);
				UnityEngine.Vector3 _targetOffsetPos;translator.Get(L, 5, out _targetOffsetPos);
				UnityEngine.Vector3 _targetOffsetRotation;translator.Get(L, 6, out _targetOffsetRotation);
				bool _bTargetOffsetRelative2Direction = LuaAPI.lua_toboolean(L, 7);
				bool _bDirectionRightY = LuaAPI.lua_toboolean(L, 8);
				string _useDirectionType = LuaAPI.lua_tostring(L, 9);
				float _aliveSeconds = (float)LuaAPI.lua_tonumber(L, 10);
				bool _deleteEffectWhAttackerDead = LuaAPI.lua_toboolean(L, 11);
				float _lineRendererEffectWidth = (float)LuaAPI.lua_tonumber(L, 12);
				bool _bCreateEffectOnCharacter = LuaAPI.lua_toboolean(L, 13);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.PlayEffectOnceStickCharacterDummy( _bRotateSkillEffectPosition, _effectAssetName, _dummyObjectName, _targetOffsetPos, _targetOffsetRotation, _bTargetOffsetRelative2Direction, _bDirectionRightY, _useDirectionType, _aliveSeconds, _deleteEffectWhAttackerDead, _lineRendererEffectWidth, _bCreateEffectOnCharacter );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayEffectOnceAtPosition(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.Vector3 _targetPos;translator.Get(L, 2, out _targetPos);
				string _effectAssetName = LuaAPI.lua_tostring(L, 3);
				float _aliveSeconds = (float)LuaAPI.lua_tonumber(L, 4);
				bool _deleteEffectWhAttackerDead = LuaAPI.lua_toboolean(L, 5);
				float _lineRendererEffectWidth = (float)LuaAPI.lua_tonumber(L, 6);
				bool _autoCalcPosY = LuaAPI.lua_toboolean(L, 7);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.PlayEffectOnceAtPosition( _targetPos, _effectAssetName, _aliveSeconds, _deleteEffectWhAttackerDead, _lineRendererEffectWidth, _autoCalcPosY );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayEffectOnceWithDirectionBy(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.Vector3 _posStart;translator.Get(L, 2, out _posStart);
				UnityEngine.Vector3 _posEnd;translator.Get(L, 3, out _posEnd);
				UnityEngine.Vector3 _offsetPos;translator.Get(L, 4, out _offsetPos);
				string _effectAssetName = LuaAPI.lua_tostring(L, 5);
				float _aliveSeconds = (float)LuaAPI.lua_tonumber(L, 6);
				bool _deleteEffectWhAttackerDead = LuaAPI.lua_toboolean(L, 7);
				float _lineRendererEffectWidth = (float)LuaAPI.lua_tonumber(L, 8);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.PlayEffectOnceWithDirectionBy( _posStart, _posEnd, _offsetPos, _effectAssetName, _aliveSeconds, _deleteEffectWhAttackerDead, _lineRendererEffectWidth );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Update(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				gen_to_be_invoked.Update(  );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AutoRefreshSkillTargetPositionAction(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				gen_to_be_invoked.AutoRefreshSkillTargetPositionAction(  );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_HitTargetAction(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				iCharacterControllerBaseInterface _target = (iCharacterControllerBaseInterface)translator.GetObject(L, 2, typeof(iCharacterControllerBaseInterface));
				UnityEngine.Vector3 _damageHitDummyPos;translator.Get(L, 3, out _damageHitDummyPos);
				gen_to_be_invoked.HitTargetAction( _target, _damageHitDummyPos );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_HitDownTargetAction(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				iCharacterControllerBaseInterface _target = (iCharacterControllerBaseInterface)translator.GetObject(L, 2, typeof(iCharacterControllerBaseInterface));
				UnityEngine.Vector3 _damageHitDummyPos;translator.Get(L, 3, out _damageHitDummyPos);
				gen_to_be_invoked.HitDownTargetAction( _target, _damageHitDummyPos );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IdleHitTargetAction(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				iCharacterControllerBaseInterface _target = (iCharacterControllerBaseInterface)translator.GetObject(L, 2, typeof(iCharacterControllerBaseInterface));
				UnityEngine.Vector3 _damageHitDummyPos;translator.Get(L, 3, out _damageHitDummyPos);
				gen_to_be_invoked.IdleHitTargetAction( _target, _damageHitDummyPos );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PushTargetAction(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				iCharacterControllerBaseInterface _target = (iCharacterControllerBaseInterface)translator.GetObject(L, 2, typeof(iCharacterControllerBaseInterface));
				int _pushOffsetZ = LuaAPI.xlua_tointeger(L, 3);
				UnityEngine.Vector3 _damageHitDummyPos;translator.Get(L, 4, out _damageHitDummyPos);
				gen_to_be_invoked.PushTargetAction( _target, _pushOffsetZ, _damageHitDummyPos );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CreateEffectObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				string _AssetName = LuaAPI.lua_tostring(L, 2);
				float _AliveSeconds = (float)LuaAPI.lua_tonumber(L, 3);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.CreateEffectObject( _AssetName, _AliveSeconds );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CreateLineEffectObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				string _AssetName = LuaAPI.lua_tostring(L, 2);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.CreateLineEffectObject( _AssetName );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CreateAnimatorEffectObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				string _AssetName = LuaAPI.lua_tostring(L, 2);
				float _AliveSeconds = (float)LuaAPI.lua_tonumber(L, 3);
				UnityEngine.GameObject gen_ret = gen_to_be_invoked.CreateAnimatorEffectObject( _AssetName, _AliveSeconds );
                translator.Push(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetAnimatorEffectSpeed(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            
            
            try {
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.GameObject _animatorGameObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    float _speed = (float)LuaAPI.lua_tonumber(L, 3);
                    
					gen_to_be_invoked.SetAnimatorEffectSpeed( _animatorGameObject, _speed );
                    
                    return 0;
                }
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 2)) 
                {
                    UnityEngine.GameObject _animatorGameObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
					gen_to_be_invoked.SetAnimatorEffectSpeed( _animatorGameObject );
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.SetAnimatorEffectSpeed!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetEffectObjectMaxAliveTime(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _AliveSeconds = (float)LuaAPI.lua_tonumber(L, 3);
				bool _interruptParticleSystem = LuaAPI.lua_toboolean(L, 4);
				gen_to_be_invoked.SetEffectObjectMaxAliveTime( _effectObject, _AliveSeconds, _interruptParticleSystem );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DeleteEffectObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _delayTime = (float)LuaAPI.lua_tonumber(L, 3);
				gen_to_be_invoked.DeleteEffectObject( _effectObject, _delayTime );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StickLineEffectToDummyObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				UnityEngine.GameObject _targetObject = (UnityEngine.GameObject)translator.GetObject(L, 3, typeof(UnityEngine.GameObject));
				UnityEngine.GameObject _sourceObject = (UnityEngine.GameObject)translator.GetObject(L, 4, typeof(UnityEngine.GameObject));
				gen_to_be_invoked.StickLineEffectToDummyObject( _effectObject, _targetObject, _sourceObject );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DirectFlyEffectObjectFromShootDummyObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _flySpeed = (float)LuaAPI.lua_tonumber(L, 3);
				gen_to_be_invoked.DirectFlyEffectObjectFromShootDummyObject( _effectObject, _flySpeed );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DirectFlyEffectObjectTraceToTargetNearestHitDummy(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _flySpeed = (float)LuaAPI.lua_tonumber(L, 3);
				string _targetAttackerPosName = LuaAPI.lua_tostring(L, 4);
				float _traceSpeed = (float)LuaAPI.lua_tonumber(L, 5);
				string gen_ret = gen_to_be_invoked.DirectFlyEffectObjectTraceToTargetNearestHitDummy( _effectObject, _flySpeed, _targetAttackerPosName, _traceSpeed );
                LuaAPI.lua_pushstring(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DirectFlyEffectObjectByBeizerPathAndTraceTargetSpecialDummy(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _speed = (float)LuaAPI.lua_tonumber(L, 3);
				UnityEngine.Vector3 _StartPos;translator.Get(L, 4, out _StartPos);
				UnityEngine.Vector3 _Point1;translator.Get(L, 5, out _Point1);
				UnityEngine.Vector3 _Point2;translator.Get(L, 6, out _Point2);
				UnityEngine.Vector3 _EndPos;translator.Get(L, 7, out _EndPos);
				float _timeLength = (float)LuaAPI.lua_tonumber(L, 8);
				string _BezierPathAttackerPosName = LuaAPI.lua_tostring(L, 9);
				string _BezierPathTargetPosName = LuaAPI.lua_tostring(L, 10);
				float _traceSpeed = (float)LuaAPI.lua_tonumber(L, 11);
				gen_to_be_invoked.DirectFlyEffectObjectByBeizerPathAndTraceTargetSpecialDummy( _effectObject, _speed, _StartPos, _Point1, _Point2, _EndPos, _timeLength, _BezierPathAttackerPosName, _BezierPathTargetPosName, _traceSpeed );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DirectFlyEffectObjectByBeizerPathAndTraceTargetNearestDummy(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _speed = (float)LuaAPI.lua_tonumber(L, 3);
				UnityEngine.Vector3 _StartPos;translator.Get(L, 4, out _StartPos);
				UnityEngine.Vector3 _Point1;translator.Get(L, 5, out _Point1);
				UnityEngine.Vector3 _Point2;translator.Get(L, 6, out _Point2);
				UnityEngine.Vector3 _EndPos;translator.Get(L, 7, out _EndPos);
				float _timeLength = (float)LuaAPI.lua_tonumber(L, 8);
				string _targetAttackerPosName = LuaAPI.lua_tostring(L, 9);
				float _traceSpeed = (float)LuaAPI.lua_tonumber(L, 10);
				string gen_ret = gen_to_be_invoked.DirectFlyEffectObjectByBeizerPathAndTraceTargetNearestDummy( _effectObject, _speed, _StartPos, _Point1, _Point2, _EndPos, _timeLength, _targetAttackerPosName, _traceSpeed );
                LuaAPI.lua_pushstring(L, gen_ret);
				
				
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DirectFlyEffectObjectTraceToTarget(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _flySpeed = (float)LuaAPI.lua_tonumber(L, 3);
				string _targetAttackerPosName = LuaAPI.lua_tostring(L, 4);
				string _targetSpecialAttackerPosName = LuaAPI.lua_tostring(L, 5);
				float _traceSpeed = (float)LuaAPI.lua_tonumber(L, 6);
				gen_to_be_invoked.DirectFlyEffectObjectTraceToTarget( _effectObject, _flySpeed, _targetAttackerPosName, _targetSpecialAttackerPosName, _traceSpeed );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DirectFlyEffectObjectFromShootDummyObjectTraceToTarget(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _flySpeed = (float)LuaAPI.lua_tonumber(L, 3);
				string _targetAttackerPosName = LuaAPI.lua_tostring(L, 4);
				string _targetSpecialAttackerPosName = LuaAPI.lua_tostring(L, 5);
				float _traceSpeed = (float)LuaAPI.lua_tonumber(L, 6);
				gen_to_be_invoked.DirectFlyEffectObjectFromShootDummyObjectTraceToTarget( _effectObject, _flySpeed, _targetAttackerPosName, _targetSpecialAttackerPosName, _traceSpeed );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DirectFlyEffectObjectFromSpecialDummyObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _flySpeed = (float)LuaAPI.lua_tonumber(L, 3);
				string _targetAttackerPosName = LuaAPI.lua_tostring(L, 4);
				UnityEngine.Vector3 _offsetSourcePos;translator.Get(L, 5, out _offsetSourcePos);
				UnityEngine.Vector3 _offsetShootDir;translator.Get(L, 6, out _offsetShootDir);
				bool _bNotRotateSourcePosByAngle = LuaAPI.lua_toboolean(L, 7);
				gen_to_be_invoked.DirectFlyEffectObjectFromSpecialDummyObject( _effectObject, _flySpeed, _targetAttackerPosName, _offsetSourcePos, _offsetShootDir, _bNotRotateSourcePosByAngle );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DirectFlyEffectObjectFromSpecialEntitySpecialDummyObjectTraceToTarget(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
            try {
				UnityEngine.GameObject _effectObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
				float _flySpeed = (float)LuaAPI.lua_tonumber(L, 3);
				string _sourceAttackerPosName = LuaAPI.lua_tostring(L, 4);
				string _targetAttackerPosName = LuaAPI.lua_tostring(L, 5);
				UnityEngine.Vector3 _offsetSourcePos;translator.Get(L, 6, out _offsetSourcePos);
				string _targetSpecialAttackerPosName = LuaAPI.lua_tostring(L, 7);
				string _sourceSpecialAttackerPosName = LuaAPI.lua_tostring(L, 8);
				UnityEngine.Vector3 _offsetSpecialSourcePos;translator.Get(L, 9, out _offsetSpecialSourcePos);
				float _traceSpeed = (float)LuaAPI.lua_tonumber(L, 10);
				gen_to_be_invoked.DirectFlyEffectObjectFromSpecialEntitySpecialDummyObjectTraceToTarget( _effectObject, _flySpeed, _sourceAttackerPosName, _targetAttackerPosName, _offsetSourcePos, _targetSpecialAttackerPosName, _sourceSpecialAttackerPosName, _offsetSpecialSourcePos, _traceSpeed );
				
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		
		
		
		
    }
}
