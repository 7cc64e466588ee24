/*
 * Lets C# code call Lua functions through ordinary delegates. Each DelegateBridge wraps one Lua
 * function, held by the registry reference passed to its constructor. GetDelegateByType hands out
 * a delegate of the requested type, bound to one of the numbered invoke methods. Every invoke
 * method runs the same steps under the environment's lock: push the error handler, push the
 * function, push the arguments as Lua values, call lua_pcall, turn a Lua error into a C#
 * exception, read any result, then cut the stack back to its height on entry. Delegate types whose
 * parameter lists match share one invoke method.
 */
namespace XLua
{
    /// <summary>
    /// The class declares no fields of its own for the Lua function. luaEnv, luaReference and
    /// errorFuncRef, used by every invoke method, come from the base class chain, since the class
    /// is not partial.
    /// </summary>
    public class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// reference is the registry handle that lua_getref fetches on every call, and luaenv
        /// supplies the state, the lock and the translator. Both are passed to the base class
        /// unchanged.
        /// </summary>
        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public static object DelegateBridgeLock = new object();
        /// <summary>
        /// Starts false from its initializer, then the static constructor sets it to true. C# runs
        /// static field initializers before the static constructor body, and it runs that
        /// constructor before any static field is first read. Any outside read of this field
        /// therefore sees true.
        /// </summary>
        internal static bool Gen_Flag = false;

	static DelegateBridge()
        {
            Gen_Flag = true;
        }

	/// <summary>
	/// Backs every zero-argument, no-result delegate type in GetDelegateByType. The same Lua
	/// function runs whether it is reached through EventDelegate.Callback, UIDelegate.Dele,
	/// System.Action or UnityAction.
	/// </summary>
	public void __Gen_Delegate_Imp0() 
	{
		// Every call into the shared Lua state goes through luaEnvLock. Two threads firing
		// delegates from the same LuaEnv take turns instead of interleaving pushes on one stack.
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			// errFunc is the stack slot of the error handler, and errFunc - 1 is the stack height
			// on entry; every offset below is measured from it. Example: with 3 slots already in
			// use, errFunc is 4 and the function goes to 5. After the call, the first result sits
			// at 5, which is errFunc + 1.
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			// Pushes the Lua function this bridge wraps, directly above the handler, where
			// lua_pcall expects to find it beneath its arguments.
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			
			
			// Zero arguments and zero results. A non-zero status means the Lua function raised an
			// error, and the handler at errFunc has already run on that error before control
			// returns here.
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 0, errFunc);
			// On failure, ThrowExceptionFromError receives errFunc - 1, the stack height from
			// before this call began, together with the error state.
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			// Drops the handler and anything the call left, returning the stack to its entry
			// height. Without this, each call would leave at least the handler slot behind and the
			// stack would keep growing.
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Calls the Lua function with a corner mark and its current data, and returns the
	/// CornorMaskData the function gives back.
	/// </summary>
	public CornorMaskData __Gen_Delegate_Imp1(ECornerMark eCornerMark, CornorMaskData data) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			// Only methods that push or read non-primitive values fetch the translator. Those
			// dealing purely in integers, numbers, strings or booleans skip it.
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			// The enum goes through the dedicated PushECornerMark instead of the general Push. The
			// push order here is the order in which the Lua function receives its parameters.
			translator.PushECornerMark(L, eCornerMark);
            translator.Push(L, data);
			
			// Two arguments, one result. Lua pads a missing return with nil and drops extra
			// returns, so exactly one value sits at errFunc + 1 afterwards.
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			// Must be read before the settop below, which removes this slot. GetObject is asked
			// for typeof(CornorMaskData) and its result is cast to that type.
			CornorMaskData __gen_ret = (CornorMaskData)translator.GetObject(L, errFunc + 1, typeof(CornorMaskData));
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Same round trip as the previous method, but with only the data argument: one value in, one
	/// CornorMaskData out.
	/// </summary>
	public CornorMaskData __Gen_Delegate_Imp2(CornorMaskData data) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, data);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			CornorMaskData __gen_ret = (CornorMaskData)translator.GetObject(L, errFunc + 1, typeof(CornorMaskData));
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Hands the Lua function four values in order: the panel, the index, the GameObject and the
	/// data element.
	/// </summary>
	public void __Gen_Delegate_Imp3(UIDragPanelOptimise dragPanel, int index, UnityEngine.GameObject go, object dataElement) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, dragPanel);
			// The int index goes straight onto the stack as a Lua integer; index 3 arrives in Lua
			// as 3.
			LuaDLL.Lua.xlua_pushinteger(L, index);
			translator.Push(L, go);
			// dataElement is typed only as object, so PushAny chooses the conversion from the
			// value it is given rather than from the declared type.
			translator.PushAny(L, dataElement);
			
			// 4 arguments, 0 results. Any values the Lua function returns are discarded by
			// lua_pcall.
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Serves the delegate type that takes only the drag panel, which becomes the single Lua
	/// argument.
	/// </summary>
	public void __Gen_Delegate_Imp4(UIDragPanelOptimise dragPanel) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, dragPanel);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Returns the Lua function's single result as a C# bool.
	/// </summary>
	public bool __Gen_Delegate_Imp5() 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			// lua_toboolean follows Lua truth rules. nil and false give false, and any other
			// value, including the number 0, gives true.
			bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Shared by the DelegateStartChannel types of the four receive-data classes. The self table is
	/// pushed first, so it fills the first parameter of the Lua function.
	/// </summary>
	public void __Gen_Delegate_Imp6(LuaTable self, byte channel, ViIStream IS, ViEntity entity) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, self);
			// The byte is pushed as a Lua integer; channel 3 arrives in Lua as the integer 3.
			LuaDLL.Lua.xlua_pushinteger(L, channel);
			translator.Push(L, IS);
			translator.Push(L, entity);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Differs from the previous method only in taking a ushort channel mask instead of a byte
	/// channel; it serves the DelegateStartChannelMask types.
	/// </summary>
	public void __Gen_Delegate_Imp7(LuaTable self, ushort channelMask, ViIStream IS, ViEntity entity) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, self);
			// A mask such as 0x0005 reaches Lua as the plain integer 5, with its bits unchanged.
			LuaDLL.Lua.xlua_pushinteger(L, channelMask);
			translator.Push(L, IS);
			translator.Push(L, entity);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Used by the DelegateEnd types: the owning table and the entity go in, and nothing comes
	/// back.
	/// </summary>
	public void __Gen_Delegate_Imp8(LuaTable self, ViEntity entity) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, self);
			translator.Push(L, entity);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Used by the DelegateClear types and by System.Action&lt;LuaTable&gt;, since all of them take
	/// a single LuaTable and return nothing.
	/// </summary>
	public void __Gen_Delegate_Imp9(LuaTable self) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, self);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Same four arguments as the DelegateStartChannel method, but one result is read back as bool;
	/// it serves the DelegateOnUpdate types.
	/// </summary>
	public bool __Gen_Delegate_Imp10(LuaTable self, byte channel, ViIStream IS, ViEntity entity) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, self);
			LuaDLL.Lua.xlua_pushinteger(L, channel);
			translator.Push(L, IS);
			translator.Push(L, entity);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			// One result was requested, so a Lua function that returns nothing still leaves nil
			// here. That nil makes this method return false.
			bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Serves DelegateRegisterTo: the table, then the ushort mask pushed as an integer, then the
	/// property object.
	/// </summary>
	public void __Gen_Delegate_Imp11(LuaTable self, ushort channelMask, ViReceiveProperty property) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, self);
			LuaDLL.Lua.xlua_pushinteger(L, channelMask);
			translator.Push(L, property);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Window activation callback: the parent window, the open mode and the module value are passed
	/// to Lua in that order.
	/// </summary>
	public void __Gen_Delegate_Imp12(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, _ParentWnd);
			translator.Push(L, _OpenMode);
			// The module enum has its own push method, while the open-mode enum on the previous
			// line goes through the general Push.
			translator.PushWndModuleDefineWNDMODULE(L, wndModule);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Same as the activation method minus the parent window argument, so Lua receives the open
	/// mode first and the module second.
	/// </summary>
	public void __Gen_Delegate_Imp13(cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, _OpenMode);
			translator.PushWndModuleDefineWNDMODULE(L, wndModule);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs System.Action&lt;int&gt;. The int is pushed as a Lua integer, so no translator is
	/// needed.
	/// </summary>
	public void __Gen_Delegate_Imp14(int obj) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			LuaDLL.Lua.xlua_pushinteger(L, obj);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Func&lt;double, double, double&gt;: both operands go to Lua as numbers and the single
	/// result comes back as a double.
	/// </summary>
	public double __Gen_Delegate_Imp15(double arg1, double arg2) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			LuaDLL.Lua.lua_pushnumber(L, arg1);
			LuaDLL.Lua.lua_pushnumber(L, arg2);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			// lua_tonumber yields 0 when the value is neither a number nor a numeric string. A Lua
			// function that returns nothing therefore makes this delegate return 0.0.
			double __gen_ret = LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Backs Action&lt;string&gt;. The string is pushed with lua_pushstring, so no translator is
	/// involved.
	/// </summary>
	public void __Gen_Delegate_Imp16(string obj) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			LuaDLL.Lua.lua_pushstring(L, obj);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Action&lt;double&gt;. The value goes to Lua with lua_pushnumber.
	/// </summary>
	public void __Gen_Delegate_Imp17(double obj) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			LuaDLL.Lua.lua_pushnumber(L, obj);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Action&lt;string, LuaTable&gt;: the string is pushed first, then the table through the
	/// translator.
	/// </summary>
	public void __Gen_Delegate_Imp18(string arg1, LuaTable arg2) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			LuaDLL.Lua.lua_pushstring(L, arg1);
			translator.Push(L, arg2);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Action&lt;WndModuleDefine.WNDMODULE&gt;, using the same dedicated module push as the
	/// two window callbacks.
	/// </summary>
	public void __Gen_Delegate_Imp19(WndModuleDefine.WNDMODULE obj) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.PushWndModuleDefineWNDMODULE(L, obj);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Func&lt;ViewController&gt;: no arguments, and one result converted with GetObject and
	/// cast.
	/// </summary>
	public ViewController __Gen_Delegate_Imp20() 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			// A null passes this cast. A non-null object of another type would throw
			// InvalidCastException here.
			ViewController __gen_ret = (ViewController)translator.GetObject(L, errFunc + 1, typeof(ViewController));
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Backs Action&lt;ViewController&gt;, with the controller as the only Lua argument.
	/// </summary>
	public void __Gen_Delegate_Imp21(ViewController obj) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, obj);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Action&lt;Player, ushort, ViIStream&gt;. The ushort in the middle is the only value
	/// pushed directly as an integer.
	/// </summary>
	public void __Gen_Delegate_Imp22(Player arg1, ushort arg2, ViIStream arg3) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, arg1);
			LuaDLL.Lua.xlua_pushinteger(L, arg2);
			translator.Push(L, arg3);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Func&lt;ushort, bool&gt;. Example: if the Lua function returns nil for 12, this
	/// returns false for 12.
	/// </summary>
	public bool __Gen_Delegate_Imp23(ushort arg1) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			LuaDLL.Lua.xlua_pushinteger(L, arg1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Backs Func&lt;string, LuaTable&gt;: the string goes in, and the single result comes back
	/// through GetObject as a LuaTable.
	/// </summary>
	public LuaTable __Gen_Delegate_Imp24(string arg1) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			LuaDLL.Lua.lua_pushstring(L, arg1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaTable __gen_ret = (LuaTable)translator.GetObject(L, errFunc + 1, typeof(LuaTable));
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Zero-argument form of the string-to-table method, backing Func&lt;LuaTable&gt;.
	/// </summary>
	public LuaTable __Gen_Delegate_Imp25() 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaTable __gen_ret = (LuaTable)translator.GetObject(L, errFunc + 1, typeof(LuaTable));
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Backs Action&lt;PlayerReceiveProperty&gt;, with the property object as the only Lua
	/// argument.
	/// </summary>
	public void __Gen_Delegate_Imp26(PlayerReceiveProperty obj) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, obj);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Action&lt;PlayerReceiveProperty, ushort, ViIStream, ViEntity&gt;. The Lua side
	/// receives the values in the generic parameter order.
	/// </summary>
	public void __Gen_Delegate_Imp27(PlayerReceiveProperty arg1, ushort arg2, ViIStream arg3, ViEntity arg4) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, arg1);
			LuaDLL.Lua.xlua_pushinteger(L, arg2);
			translator.Push(L, arg3);
			translator.Push(L, arg4);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Action&lt;ViEntity&gt;, with the entity as the only Lua argument.
	/// </summary>
	public void __Gen_Delegate_Imp28(ViEntity obj) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, obj);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Both leading numbers, the ushort and then the byte, are pushed as integers. Lua sees them as
	/// two plain integers in that order, followed by the stream and the entity.
	/// </summary>
	public void __Gen_Delegate_Imp29(ushort arg1, byte arg2, ViIStream arg3, ViEntity arg4) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			LuaDLL.Lua.xlua_pushinteger(L, arg1);
			LuaDLL.Lua.xlua_pushinteger(L, arg2);
			translator.Push(L, arg3);
			translator.Push(L, arg4);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs Func&lt;int, SpaceBattleProgress&gt;: an integer goes in and one converted object
	/// comes out.
	/// </summary>
	public SpaceBattleProgress __Gen_Delegate_Imp30(int arg1) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			LuaDLL.Lua.xlua_pushinteger(L, arg1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			SpaceBattleProgress __gen_ret = (SpaceBattleProgress)translator.GetObject(L, errFunc + 1, typeof(SpaceBattleProgress));
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Backs Action&lt;HeroProperty&gt;, with the value as the only Lua argument.
	/// </summary>
	public void __Gen_Delegate_Imp31(HeroProperty obj) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, obj);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// The int goes through xlua_pushinteger, while the monster and the two mode enums use the
	/// general translator Push.
	/// </summary>
	public void __Gen_Delegate_Imp32(BattleMonster arg1, int arg2, LocalEntityControlMode arg3, LocalEntityCommandSyncMode arg4) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, arg1);
			LuaDLL.Lua.xlua_pushinteger(L, arg2);
			translator.Push(L, arg3);
			translator.Push(L, arg4);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Takes a ulong and returns a HeroProperty, read through an out-parameter Get instead of
	/// GetObject and a cast.
	/// </summary>
	public HeroProperty __Gen_Delegate_Imp33(ulong arg1) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			// The full 64-bit unsigned value goes through lua_pushuint64 rather than the integer
			// push used for smaller numbers.
			LuaDLL.Lua.lua_pushuint64(L, arg1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			// Unlike the other result readers, this one fills an out variable through a Get
			// overload.
			HeroProperty __gen_ret; translator.Get(L, errFunc + 1, out __gen_ret);
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Backs a Func returning List&lt;ActivityDataStruct&gt;. The list comes back through GetObject
	/// and a cast to the list type.
	/// </summary>
	public System.Collections.Generic.List<ActivityDataStruct> __Gen_Delegate_Imp34() 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			System.Collections.Generic.List<ActivityDataStruct> __gen_ret = (System.Collections.Generic.List<ActivityDataStruct>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<ActivityDataStruct>));
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Backs UIEventListener.VoidDelegate, with the GameObject as the only argument.
	/// </summary>
	public void __Gen_Delegate_Imp35(UnityEngine.GameObject go) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, go);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs the BoolDelegate listener. state is pushed as a real Lua boolean, not as a number.
	/// </summary>
	public void __Gen_Delegate_Imp36(UnityEngine.GameObject go, bool state) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, go);
			LuaDLL.Lua.lua_pushboolean(L, state);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs the FloatDelegate listener.
	/// </summary>
	public void __Gen_Delegate_Imp37(UnityEngine.GameObject go, float delta) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, go);
			// The float delta widens to double for lua_pushnumber, so 0.5f arrives in Lua as 0.5.
			LuaDLL.Lua.lua_pushnumber(L, delta);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs the VectorDelegate listener. The Vector2 goes through PushUnityEngineVector2 instead
	/// of the general Push.
	/// </summary>
	public void __Gen_Delegate_Imp38(UnityEngine.GameObject go, UnityEngine.Vector2 delta) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, go);
			translator.PushUnityEngineVector2(L, delta);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs the ObjectDelegate listener: go is pushed first, then obj.
	/// </summary>
	public void __Gen_Delegate_Imp39(UnityEngine.GameObject go, UnityEngine.GameObject obj) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, go);
			translator.Push(L, obj);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs the KeyCodeDelegate listener. The KeyCode enum value goes through the general Push.
	/// </summary>
	public void __Gen_Delegate_Imp40(UnityEngine.GameObject go, UnityEngine.KeyCode key) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, go);
			translator.Push(L, key);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

	/// <summary>
	/// Backs ViLua.DelegateNewLuaActionNode. The action and its environment table go in, and the
	/// LuaTable the Lua function returns comes back.
	/// </summary>
	public LuaTable __Gen_Delegate_Imp41(HutongGames.PlayMaker.Actions.LuaAction luaAction, LuaTable actionEnv) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			translator.Push(L, luaAction);
			translator.Push(L, actionEnv);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaTable __gen_ret = (LuaTable)translator.GetObject(L, errFunc + 1, typeof(LuaTable));
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}

	/// <summary>
	/// Shared by two callback types of the same shape.
	/// </summary>
	public void __Gen_Delegate_Imp42(uint eventId, ViReceiveDataNode param0, object param1) 
	{
		lock (luaEnv.luaEnvLock)
		{
			System.IntPtr L = luaEnv.rawL;
			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			// eventId is unsigned and uses xlua_pushuint.
			LuaDLL.Lua.xlua_pushuint(L, eventId);
			translator.Push(L, param0);
			// param1 is typed object and goes through PushAny.
			translator.PushAny(L, param1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
			if(__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LuaDLL.Lua.lua_settop(L, errFunc - 1);
		}
	}

        /// <summary>
        /// Compares the requested type against a fixed list by exact Type equality, from top to
        /// bottom. On a match it returns a new delegate of that type bound to this bridge's
        /// matching invoke method, so each call creates a fresh delegate instance. A different
        /// delegate type with an identical signature matches only if it is listed.
        /// </summary>
        public override System.Delegate GetDelegateByType(System.Type type)
        {
			// Four zero-argument, no-result types all bind to the same method. Because matching is
			// by exact type, each still needs its own entry.
			if (type == typeof(EventDelegate.Callback))
			{
				return new EventDelegate.Callback(__Gen_Delegate_Imp0);
			}
			
			if (type == typeof(UIDelegate.Dele))
			{
				return new UIDelegate.Dele(__Gen_Delegate_Imp0);
			}
			
			if (type == typeof(System.Action))
			{
				return new System.Action(__Gen_Delegate_Imp0);
			}
			
			if (type == typeof(UnityEngine.Events.UnityAction))
			{
				return new UnityEngine.Events.UnityAction(__Gen_Delegate_Imp0);
			}
			
			// The two corner-mark delegates bind to different methods, because one takes the mark
			// plus the data and the other only the data.
			if (type == typeof(CornerMaskManager.DelegateGetCornerMarkState))
			{
				return new CornerMaskManager.DelegateGetCornerMarkState(__Gen_Delegate_Imp1);
			}
			
			if (type == typeof(CornerMaskManager.DelegateCornerMarkHook))
			{
				return new CornerMaskManager.DelegateCornerMarkHook(__Gen_Delegate_Imp2);
			}
			
			// OnRefresh and OnPosIndexChange share one method, so both hand Lua the panel, index,
			// object and data element.
			if (type == typeof(UIDragPanelOptimise.OnRefresh))
			{
				return new UIDragPanelOptimise.OnRefresh(__Gen_Delegate_Imp3);
			}
			
			if (type == typeof(UIDragPanelOptimise.OnPosIndexChange))
			{
				return new UIDragPanelOptimise.OnPosIndexChange(__Gen_Delegate_Imp3);
			}
			
			// OnPosChangeChange binds to the single-argument panel method.
			if (type == typeof(UIDragPanelOptimise.OnPosChangeChange))
			{
				return new UIDragPanelOptimise.OnPosChangeChange(__Gen_Delegate_Imp4);
			}
			
			// UIDelegate.BoolDele and Func<bool> share the zero-argument bool method.
			if (type == typeof(UIDelegate.BoolDele))
			{
				return new UIDelegate.BoolDele(__Gen_Delegate_Imp5);
			}
			
			if (type == typeof(System.Func<bool>))
			{
				return new System.Func<bool>(__Gen_Delegate_Imp5);
			}
			
			// Four receive-data classes each declare their own delegate types. The entries are
			// grouped by signature, so the matching types of all four classes share one invoke
			// method.
			if (type == typeof(LuaReceiveDataArray.DelegateStartChannel))
			{
				return new LuaReceiveDataArray.DelegateStartChannel(__Gen_Delegate_Imp6);
			}
			
			if (type == typeof(LuaReceiveDataDictionary.DelegateStartChannel))
			{
				return new LuaReceiveDataDictionary.DelegateStartChannel(__Gen_Delegate_Imp6);
			}
			
			if (type == typeof(LuaReceiveDataNode.DelegateStartChannel))
			{
				return new LuaReceiveDataNode.DelegateStartChannel(__Gen_Delegate_Imp6);
			}
			
			if (type == typeof(LuaReceiveDataSet.DelegateStartChannel))
			{
				return new LuaReceiveDataSet.DelegateStartChannel(__Gen_Delegate_Imp6);
			}
			
			if (type == typeof(LuaReceiveDataArray.DelegateStartChannelMask))
			{
				return new LuaReceiveDataArray.DelegateStartChannelMask(__Gen_Delegate_Imp7);
			}
			
			if (type == typeof(LuaReceiveDataDictionary.DelegateStartChannelMask))
			{
				return new LuaReceiveDataDictionary.DelegateStartChannelMask(__Gen_Delegate_Imp7);
			}
			
			if (type == typeof(LuaReceiveDataNode.DelegateStartChannelMask))
			{
				return new LuaReceiveDataNode.DelegateStartChannelMask(__Gen_Delegate_Imp7);
			}
			
			if (type == typeof(LuaReceiveDataSet.DelegateStartChannelMask))
			{
				return new LuaReceiveDataSet.DelegateStartChannelMask(__Gen_Delegate_Imp7);
			}
			
			if (type == typeof(LuaReceiveDataArray.DelegateEnd))
			{
				return new LuaReceiveDataArray.DelegateEnd(__Gen_Delegate_Imp8);
			}
			
			if (type == typeof(LuaReceiveDataDictionary.DelegateEnd))
			{
				return new LuaReceiveDataDictionary.DelegateEnd(__Gen_Delegate_Imp8);
			}
			
			if (type == typeof(LuaReceiveDataNode.DelegateEnd))
			{
				return new LuaReceiveDataNode.DelegateEnd(__Gen_Delegate_Imp8);
			}
			
			if (type == typeof(LuaReceiveDataSet.DelegateEnd))
			{
				return new LuaReceiveDataSet.DelegateEnd(__Gen_Delegate_Imp8);
			}
			
			if (type == typeof(LuaReceiveDataArray.DelegateClear))
			{
				return new LuaReceiveDataArray.DelegateClear(__Gen_Delegate_Imp9);
			}
			
			if (type == typeof(LuaReceiveDataDictionary.DelegateClear))
			{
				return new LuaReceiveDataDictionary.DelegateClear(__Gen_Delegate_Imp9);
			}
			
			if (type == typeof(LuaReceiveDataNode.DelegateClear))
			{
				return new LuaReceiveDataNode.DelegateClear(__Gen_Delegate_Imp9);
			}
			
			if (type == typeof(LuaReceiveDataSet.DelegateClear))
			{
				return new LuaReceiveDataSet.DelegateClear(__Gen_Delegate_Imp9);
			}
			
			// Action<LuaTable> reuses the DelegateClear method, because its only parameter is a
			// LuaTable as well.
			if (type == typeof(System.Action<LuaTable>))
			{
				return new System.Action<LuaTable>(__Gen_Delegate_Imp9);
			}
			
			// Three OnUpdate types are listed, all bound to the method that returns a bool.
			if (type == typeof(LuaReceiveDataArray.DelegateOnUpdate))
			{
				return new LuaReceiveDataArray.DelegateOnUpdate(__Gen_Delegate_Imp10);
			}
			
			if (type == typeof(LuaReceiveDataDictionary.DelegateOnUpdate))
			{
				return new LuaReceiveDataDictionary.DelegateOnUpdate(__Gen_Delegate_Imp10);
			}
			
			if (type == typeof(LuaReceiveDataSet.DelegateOnUpdate))
			{
				return new LuaReceiveDataSet.DelegateOnUpdate(__Gen_Delegate_Imp10);
			}
			
			if (type == typeof(LuaReceiveDataNode.DelegateRegisterTo))
			{
				return new LuaReceiveDataNode.DelegateRegisterTo(__Gen_Delegate_Imp11);
			}
			
			if (type == typeof(LuaViewController.CallbackActiveWndDelegate))
			{
				return new LuaViewController.CallbackActiveWndDelegate(__Gen_Delegate_Imp12);
			}
			
			if (type == typeof(LuaViewController.CallbackDeactiveWndDelegate))
			{
				return new LuaViewController.CallbackDeactiveWndDelegate(__Gen_Delegate_Imp13);
			}
			
			// From here the entries are System.Action and System.Func forms, each tied to one
			// invoke method whose parameters match in order.
			if (type == typeof(System.Action<int>))
			{
				return new System.Action<int>(__Gen_Delegate_Imp14);
			}
			
			if (type == typeof(System.Func<double, double, double>))
			{
				return new System.Func<double, double, double>(__Gen_Delegate_Imp15);
			}
			
			if (type == typeof(System.Action<string>))
			{
				return new System.Action<string>(__Gen_Delegate_Imp16);
			}
			
			if (type == typeof(System.Action<double>))
			{
				return new System.Action<double>(__Gen_Delegate_Imp17);
			}
			
			if (type == typeof(System.Action<string, LuaTable>))
			{
				return new System.Action<string, LuaTable>(__Gen_Delegate_Imp18);
			}
			
			if (type == typeof(System.Action<WndModuleDefine.WNDMODULE>))
			{
				return new System.Action<WndModuleDefine.WNDMODULE>(__Gen_Delegate_Imp19);
			}
			
			if (type == typeof(System.Func<ViewController>))
			{
				return new System.Func<ViewController>(__Gen_Delegate_Imp20);
			}
			
			if (type == typeof(System.Action<ViewController>))
			{
				return new System.Action<ViewController>(__Gen_Delegate_Imp21);
			}
			
			if (type == typeof(System.Action<Player, ushort, ViIStream>))
			{
				return new System.Action<Player, ushort, ViIStream>(__Gen_Delegate_Imp22);
			}
			
			if (type == typeof(System.Func<ushort, bool>))
			{
				return new System.Func<ushort, bool>(__Gen_Delegate_Imp23);
			}
			
			if (type == typeof(System.Func<string, LuaTable>))
			{
				return new System.Func<string, LuaTable>(__Gen_Delegate_Imp24);
			}
			
			if (type == typeof(System.Func<LuaTable>))
			{
				return new System.Func<LuaTable>(__Gen_Delegate_Imp25);
			}
			
			if (type == typeof(System.Action<PlayerReceiveProperty>))
			{
				return new System.Action<PlayerReceiveProperty>(__Gen_Delegate_Imp26);
			}
			
			if (type == typeof(System.Action<PlayerReceiveProperty, ushort, ViIStream, ViEntity>))
			{
				return new System.Action<PlayerReceiveProperty, ushort, ViIStream, ViEntity>(__Gen_Delegate_Imp27);
			}
			
			if (type == typeof(System.Action<ViEntity>))
			{
				return new System.Action<ViEntity>(__Gen_Delegate_Imp28);
			}
			
			if (type == typeof(System.Action<ushort, byte, ViIStream, ViEntity>))
			{
				return new System.Action<ushort, byte, ViIStream, ViEntity>(__Gen_Delegate_Imp29);
			}
			
			if (type == typeof(System.Func<int, SpaceBattleProgress>))
			{
				return new System.Func<int, SpaceBattleProgress>(__Gen_Delegate_Imp30);
			}
			
			if (type == typeof(System.Action<HeroProperty>))
			{
				return new System.Action<HeroProperty>(__Gen_Delegate_Imp31);
			}
			
			if (type == typeof(System.Action<BattleMonster, int, LocalEntityControlMode, LocalEntityCommandSyncMode>))
			{
				return new System.Action<BattleMonster, int, LocalEntityControlMode, LocalEntityCommandSyncMode>(__Gen_Delegate_Imp32);
			}
			
			if (type == typeof(System.Func<ulong, HeroProperty>))
			{
				return new System.Func<ulong, HeroProperty>(__Gen_Delegate_Imp33);
			}
			
			if (type == typeof(System.Func<System.Collections.Generic.List<ActivityDataStruct>>))
			{
				return new System.Func<System.Collections.Generic.List<ActivityDataStruct>>(__Gen_Delegate_Imp34);
			}
			
			// The UIEventListener delegate types differ in their second parameter, so each gets
			// its own invoke method.
			if (type == typeof(UIEventListener.VoidDelegate))
			{
				return new UIEventListener.VoidDelegate(__Gen_Delegate_Imp35);
			}
			
			if (type == typeof(UIEventListener.BoolDelegate))
			{
				return new UIEventListener.BoolDelegate(__Gen_Delegate_Imp36);
			}
			
			if (type == typeof(UIEventListener.FloatDelegate))
			{
				return new UIEventListener.FloatDelegate(__Gen_Delegate_Imp37);
			}
			
			if (type == typeof(UIEventListener.VectorDelegate))
			{
				return new UIEventListener.VectorDelegate(__Gen_Delegate_Imp38);
			}
			
			if (type == typeof(UIEventListener.ObjectDelegate))
			{
				return new UIEventListener.ObjectDelegate(__Gen_Delegate_Imp39);
			}
			
			if (type == typeof(UIEventListener.KeyCodeDelegate))
			{
				return new UIEventListener.KeyCodeDelegate(__Gen_Delegate_Imp40);
			}
			
			if (type == typeof(ViLua.DelegateNewLuaActionNode))
			{
				return new ViLua.DelegateNewLuaActionNode(__Gen_Delegate_Imp41);
			}
			
			// Two generic callback types, closed over the same type arguments, share one method.
			if (type == typeof(ViAsynCallback<ViReceiveDataNode, object>.Callback))
			{
				return new ViAsynCallback<ViReceiveDataNode, object>.Callback(__Gen_Delegate_Imp42);
			}
			
			if (type == typeof(ViCallback<ViReceiveDataNode, object>.Callback))
			{
				return new ViCallback<ViReceiveDataNode, object>.Callback(__Gen_Delegate_Imp42);
			}
			
			// Reached only when no entry matched. The message includes the requested type.
			throw new System.InvalidCastException("This delegate must add to CSharpCallLua: " + type);
        }
    }
}
