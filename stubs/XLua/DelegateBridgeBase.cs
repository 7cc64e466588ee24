// Stand-in for the XLua bridge: DelegateBridgeBase, one Lua function held for C# delegates. The
// generated DelegateBridge answers the delegate types it was made for; any other delegate type
// is built here, calling the function with the arguments pushed as Lua values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace XLua
{
    public class DelegateBridgeBase : LuaBase
    {
        protected readonly int errorFuncRef;
        readonly Dictionary<Type, Delegate> delegates = new Dictionary<Type, Delegate>();

        public DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        public virtual Delegate GetDelegateByType(Type type)
        {
            throw new InvalidCastException("no generated bridge for " + type);
        }

        internal Delegate DelegateOf(Type type)
        {
            Delegate d;
            if (!delegates.TryGetValue(type, out d))
            {
                try
                {
                    d = GetDelegateByType(type);
                }
                catch (InvalidCastException)
                {
                    d = Build(type);
                }
                delegates[type] = d;
            }
            return d;
        }

        /// <summary>
        /// The delegate built here takes back only one Lua result, as its return value. Its out and
        /// ref parameters are never filled from Lua's further results, unlike XLua's generated
        /// bridges, which assign them from the extra return values.
        /// </summary>
        Delegate Build(Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression[] parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression call = Expression.Call(Expression.Constant(this), typeof(DelegateBridgeBase).GetMethod(nameof(InvokeLua), BindingFlags.NonPublic | BindingFlags.Instance),
                Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))),
                Expression.Constant(invoke.ReturnType, typeof(Type)));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(type, body, parameters).Compile();
        }

        object InvokeLua(object[] args, Type returnType)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                ObjectTranslator translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                LuaDLL.Lua.EnsureStack(L, args.Length + 1);
                LuaDLL.Lua.lua_getref(L, luaReference);
                foreach (object arg in args)
                    translator.PushAny(L, arg);
                bool hasResult = returnType != typeof(void);
                if (LuaDLL.Lua.lua_pcall(L, args.Length, hasResult ? 1 : 0, errFunc) != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                object result = hasResult ? translator.GetObject(L, errFunc + 1, returnType) : null;
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
    }
}
