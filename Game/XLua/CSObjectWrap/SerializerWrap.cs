/*
 * Exposes the static Int32Serializer and Int64Serializer APIs to Lua through xLua, one wrapper
 * class per serializer with the same layout. Each __Register call builds the type's Lua tables on
 * a given Lua state, and Lua calls into the static callbacks below. Each callback reads its
 * arguments from the Lua stack and picks an overload by testing the count and types in a fixed
 * order. It then forwards to the serializer, pushes results back, and returns how many values Lua
 * receives. C# exceptions and argument mismatches are turned into Lua errors rather than returned
 * as values.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using System;
using System.Collections.Generic;
using XLua;
using XLua.LuaDLL;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for Int32Serializer; it holds no state, and every member is static apart from
    /// the empty constructor.
    /// </summary>
    public class Int32SerializerWrap
    {
        public Int32SerializerWrap()
        {
        }
        
        /// <summary>
        /// Must run once per Lua state before Lua code can reach Int32Serializer, since it is what
        /// creates the class table the callbacks are stored in. It looks up the translator tied to
        /// L, builds an object metatable with no members, then fills the class table.
        /// </summary>
        public static void __Register(IntPtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // All counts are zero, and the matching end call below passes null for every handler,
            // so Lua gets no per-instance methods, getters or setters for this type.
            Utils.BeginObjectRegister(typeof(Int32Serializer), L, translator, 0, 0, 0, 0, -1);
            
            Utils.EndObjectRegister(typeof(Int32Serializer), L, translator, null, null, null, null, null);

		    // __CreateInstance is given as the constructor hook, so calling the class table from
		    // Lua reaches a callback that only raises an error.
		    Utils.BeginClassRegister(typeof(Int32Serializer), L, __CreateInstance, 8, 0, 0);
			// Each name is bound to one static callback in the class table, so Lua calls read as
			// Int32Serializer.Append(stream, value) with no self argument.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadInt32", _m_ReadInt32_xlua_st_);
			// "Read" is one Lua name for several C# overloads; its callback chooses among them by
			// checking the arguments at run time.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncInt32", _m_ReadEncInt32_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListInt32", _m_ReadListInt32_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncInt32", _m_ReadListEncInt32_xlua_st_);
			
			
			// Lets Lua code get the System.Type of Int32Serializer from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Int32Serializer));
			
            // Closes the registration begun by BeginClassRegister; the function and object entries
            // above are added between the two calls.
            Utils.EndClassRegister(typeof(Int32Serializer), L, translator);
        }
        
        
        /// <summary>
        /// The attribute marks the static method as a native Lua callback, which Mono and IL2CPP
        /// ahead-of-time builds need before a managed method can be handed to native code.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            // Any attempt to construct the type from Lua ends here, so Lua only ever uses the
            // static functions.
            return LuaAPI.luaL_error(L, "Int32Serializer does not have a constructor!");
        }
        
		
        
		
        
        
        
        
        
        
        /// <summary>
        /// Dispatches Lua's Append(stream, x) to one of four Int32Serializer.Append overloads,
        /// chosen by the type of the second argument. Every branch needs exactly two arguments with
        /// a ViOStream first, and each returns 0 because nothing is pushed back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Append_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The number of values Lua passed; every branch compares against it, so calls with
            // extra or missing arguments reach the error at the end.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                // A plain Lua number is tested first, so Append(stream, 5) takes this branch and
                // never reaches the EncInt32 or list checks.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // Converts the Lua number to a C# int; for example, 5 passes through as 5
                    // before it is appended.
                    int _dat = LuaAPI.xlua_tointeger(L, 2);
                    
                    Int32Serializer.Append( _stream, _dat );
                    
                    
                    
                    return 0;
                }
                // Reached only when the second argument is not a Lua number but the translator can
                // convert it to EncInt32.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<EncInt32>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // Get fills the EncInt32 out variable from stack slot 2 using the translator's
                    // conversion for that type.
                    EncInt32 _dat;translator.Get(L, 2, out _dat);
                    
                    Int32Serializer.Append( _stream, _dat );
                    
                    
                    
                    return 0;
                }
                // The List<int> test comes before List<EncInt32>, so a value that passes both is
                // sent to the int-list overload.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<List<int>>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<int> _list = (List<int>)translator.GetObject(L, 2, typeof(List<int>));
                    
                    Int32Serializer.Append( _stream, _list );
                    
                    
                    
                    return 0;
                }
                // The last candidate; if this test also fails, control leaves the try block and
                // reaches the invalid-arguments error.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<List<EncInt32>>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<EncInt32> _list = (List<EncInt32>)translator.GetObject(L, 2, typeof(List<EncInt32>));
                    
                    Int32Serializer.Append( _stream, _list );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                // An exception from the conversions or from the serializer becomes a Lua error
                // carrying the exception text, rather than crossing into the native Lua caller.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, for example Append(stream) with one argument or a
            // string as the second argument.
            return LuaAPI.luaL_error(L, "invalid arguments to Int32Serializer.Append!");
        }
        
        /// <summary>
        /// Forwards AppendList(stream, list) straight to Int32Serializer.AppendList. Unlike the
        /// other callbacks it checks neither the argument count nor the types, so slots 1 and 2 are
        /// read as given.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
                    // GetObject converts slot 1 as a ViOStream; if the cast to ViOStream fails,
                    // the exception is caught below and reported as a Lua error.
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<int> _list = (List<int>)translator.GetObject(L, 2, typeof(List<int>));
                    
                    // Nothing is pushed, so the 0 returned below gives Lua no results.
                    Int32Serializer.AppendList( _stream, _list );
                    
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Reads one int from a stream. How many values Lua gets depends on the stream type: one
        /// for ViIStream, two for ViStringIStream.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadInt32_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                // The ViIStream test runs first, so an argument that passes both stream tests
                // takes the one-result path.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    int _dat;
                    
                    // Any value this overload returns is dropped; Lua sees only the int that was
                    // read.
                    Int32Serializer.ReadInt32( _stream, out _dat );
                    
                    
                    // The int read from the stream becomes a Lua integer, the single result
                    // counted by the return below.
                    LuaAPI.xlua_pushinteger(L, _dat);
                    
                    
                    return 1;
                }
                // With a ViStringIStream the overload returns a bool, and Lua receives it along
                // with the value.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    int _dat;
                    
                        var gen_ret = Int32Serializer.ReadInt32( _stream, out _dat );
                        // The bool is pushed before the value, so Lua receives them in that order:
                        // local ok, v = Int32Serializer.ReadInt32(s).
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    // The value is pushed even when the bool is false, so Lua always gets two
                    // results and must check the first to know whether the second came from the
                    // stream.
                    LuaAPI.xlua_pushinteger(L, _dat);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int32Serializer.ReadInt32!");
        }
        
        /// <summary>
        /// Dispatches Lua's Read(stream) to the Int32Serializer.Read overloads. Only the stream
        /// argument is on the stack, so the branches are told apart only by stream type and are
        /// tried in order, with the first passing test deciding which overload runs.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Read_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                // Any ViIStream argument passes this first test, so Read(stream) on such a stream
                // returns one plain Lua integer.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    int _dat;
                    
                    Int32Serializer.Read( _stream, out _dat );
                    
                    
                    LuaAPI.xlua_pushinteger(L, _dat);
                    
                    
                    return 1;
                }
                // Has the same test as the branch above; because tests run top to bottom, which
                // overload runs follows from this order.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncInt32 _dat = new EncInt32();
                    Int32Serializer.Read( _stream, out _dat );
                    
                    translator.Push(L, _dat);
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    // An out list is filled by the serializer and then pushed to Lua as a C#
                    // object through the translator.
                    List<int> _list;
                    Int32Serializer.Read( _stream, out _list );
                    
                    translator.Push(L, _list);
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncInt32> _list;
                    Int32Serializer.Read( _stream, out _list );
                    
                    translator.Push(L, _list);
                    
                    
                    return 1;
                }
                // String streams take the branches from here on; as with ViIStream, the first
                // passing test here decides the overload, and it returns the int result.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    int _dat;
                    
                        // For string streams the returned bool is pushed first, giving Lua a pair
                        // (ok, value) instead of one value.
                        var gen_ret = Int32Serializer.Read( _stream, out _dat );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    LuaAPI.xlua_pushinteger(L, _dat);
                    
                    
                    return 2;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    // The EncInt32 variant pushes its value through the translator rather than as
                    // a Lua integer, since it is not a plain number.
                    EncInt32 _dat = new EncInt32();
                    
                        var gen_ret = Int32Serializer.Read( _stream, out _dat );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _dat);
                    
                    
                    return 2;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<int> _list;
                    
                        var gen_ret = Int32Serializer.Read( _stream, out _list );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _list);
                    
                    
                    return 2;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncInt32> _list;
                    
                        var gen_ret = Int32Serializer.Read( _stream, out _list );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _list);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when Read is called with no arguments, with more than one, or with something
            // that is neither stream type.
            return LuaAPI.luaL_error(L, "invalid arguments to Int32Serializer.Read!");
        }
        
        /// <summary>
        /// Reads one EncInt32 and pushes it through the translator; a ViIStream gives one result,
        /// while a ViStringIStream gives the overload's bool followed by the value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadEncInt32_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                // The ViIStream path ignores any return value and returns only the EncInt32.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncInt32 _dat = new EncInt32();
                    Int32Serializer.ReadEncInt32( _stream, out _dat );
                    
                    translator.Push(L, _dat);
                    
                    
                    return 1;
                }
                // Here the bool from ReadEncInt32 comes first, so Lua should test it before using
                // the pushed EncInt32.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncInt32 _dat = new EncInt32();
                    
                        var gen_ret = Int32Serializer.ReadEncInt32( _stream, out _dat );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _dat);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int32Serializer.ReadEncInt32!");
        }
        
        /// <summary>
        /// Reads a list of ints and returns it to Lua as a C# List&lt;int&gt; through the
        /// translator, not as a Lua table.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadListInt32_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    // Assigned only by the serializer's out parameter; whatever it holds
                    // afterwards is what Lua receives, null included.
                    List<int> _list;
                    
                    Int32Serializer.ReadListInt32( _stream, out _list );
                    
                    translator.Push(L, _list);
                    
                    
                    return 1;
                }
                // The string-stream form adds the overload's bool ahead of the list, giving two
                // results.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<int> _list;
                    
                        var gen_ret = Int32Serializer.ReadListInt32( _stream, out _list );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _list);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int32Serializer.ReadListInt32!");
        }
        
        /// <summary>
        /// Same pattern as the int-list reader, but with EncInt32 elements; the list reaches Lua as
        /// a C# object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadListEncInt32_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncInt32> _list;
                    
                    Int32Serializer.ReadListEncInt32( _stream, out _list );
                    
                    translator.Push(L, _list);
                    
                    
                    return 1;
                }
                // As in the other readers, the string-stream branch returns the bool first and the
                // list second.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncInt32> _list;
                    
                        var gen_ret = Int32Serializer.ReadListEncInt32( _stream, out _list );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _list);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the single argument is neither stream type or the argument count is not
            // one.
            return LuaAPI.luaL_error(L, "invalid arguments to Int32Serializer.ReadListEncInt32!");
        }
        
        
        
		
		
    }
    /// <summary>
    /// Lua binding for Int64Serializer, laid out like the Int32 binding; its input checks and its
    /// pushes of 64-bit values keep the full long range.
    /// </summary>
    public class Int64SerializerWrap
    {
        public Int64SerializerWrap()
        {
        }
        
        /// <summary>
        /// Run once per Lua state to create the Int64Serializer class table; until then Lua has no
        /// access to these callbacks.
        /// </summary>
        public static void __Register(IntPtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(Int64Serializer), L, translator, 0, 0, 0, 0, -1);
            
            Utils.EndObjectRegister(typeof(Int64Serializer), L, translator, null, null, null, null, null);

		    // Passes the constructor hook that only raises an error, so the class cannot be built
		    // from Lua and serves only its static functions.
		    Utils.BeginClassRegister(typeof(Int64Serializer), L, __CreateInstance, 8, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadInt64", _m_ReadInt64_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncInt64", _m_ReadEncInt64_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListInt64", _m_ReadListInt64_xlua_st_);
			// The list readers are registered under their own names, so they are callable without
			// going through the overloaded "Read" dispatch.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncInt64", _m_ReadListEncInt64_xlua_st_);
			
			
			// Exposes the System.Type of Int64Serializer in the class table for Lua code that
			// needs it.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Int64Serializer));
			
            Utils.EndClassRegister(typeof(Int64Serializer), L, translator);
        }
        
        
        /// <summary>
        /// Attribute needed for ahead-of-time builds so native Lua can call this static method; the
        /// body only reports that there is no constructor.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "Int64Serializer does not have a constructor!");
        }
        
		
        
		
        
        
        
        
        
        
        /// <summary>
        /// Dispatches Lua's Append(stream, x) across four Int64Serializer.Append overloads: long,
        /// EncInt64, List&lt;long&gt; and List&lt;EncInt64&gt;, tested in that order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Append_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                // Accepts either an ordinary Lua number or xLua's own int64 value, so 64-bit
                // values that Lua holds in that boxed form still reach the long overload.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) || LuaAPI.lua_isint64(L, 2)))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // lua_toint64 reads both forms as a long; for example, a Lua number 7 arrives
                    // as 7L.
                    long _dat = LuaAPI.lua_toint64(L, 2);
                    
                    Int64Serializer.Append( _stream, _dat );
                    
                    
                    
                    return 0;
                }
                // Tried only when the second argument is neither a number nor an int64, so numeric
                // values never reach the EncInt64 overload.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<EncInt64>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    EncInt64 _dat;translator.Get(L, 2, out _dat);
                    
                    Int64Serializer.Append( _stream, _dat );
                    
                    
                    
                    return 0;
                }
                // Lists are tested after the scalar forms; List<long> is tested before
                // List<EncInt64>, so the long list wins when both would pass.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<List<long>>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<long> _list = (List<long>)translator.GetObject(L, 2, typeof(List<long>));
                    
                    Int64Serializer.Append( _stream, _list );
                    
                    
                    
                    return 0;
                }
                // Last candidate before the invalid-arguments error at the end of the method.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<List<EncInt64>>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<EncInt64> _list = (List<EncInt64>)translator.GetObject(L, 2, typeof(List<EncInt64>));
                    
                    Int64Serializer.Append( _stream, _list );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                // Any exception in conversion or serialization is reported as a Lua error with the
                // exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int64Serializer.Append!");
        }
        
        /// <summary>
        /// Calls Int64Serializer.AppendList with slots 1 and 2 taken as a stream and a
        /// List&lt;long&gt;, without a count or type check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
                    // A wrong type in slot 1 or 2 makes a cast throw, which the catch turns into a
                    // Lua error.
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<long> _list = (List<long>)translator.GetObject(L, 2, typeof(List<long>));
                    
                    Int64Serializer.AppendList( _stream, _list );
                    
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Reads one long. A ViIStream yields just the value, while a ViStringIStream yields the
        /// overload's bool followed by the value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadInt64_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    long _dat;
                    
                    Int64Serializer.ReadInt64( _stream, out _dat );
                    
                    
                    // lua_pushint64 keeps all 64 bits, rather than reducing the value to a plain
                    // Lua number that might not hold every long exactly.
                    LuaAPI.lua_pushint64(L, _dat);
                    
                    
                    return 1;
                }
                // Used only when the argument fails the ViIStream test above; results come in the
                // order bool, value.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    long _dat;
                    
                        var gen_ret = Int64Serializer.ReadInt64( _stream, out _dat );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    LuaAPI.lua_pushint64(L, _dat);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int64Serializer.ReadInt64!");
        }
        
        /// <summary>
        /// Dispatches Read(stream) to the Int64Serializer.Read overloads. Only the stream type is
        /// tested, so the first branch whose test passes runs.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Read_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                // A ViIStream argument stops at this first branch and gets back one long pushed as
                // a 64-bit value.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    long _dat;
                    
                    Int64Serializer.Read( _stream, out _dat );
                    
                    
                    LuaAPI.lua_pushint64(L, _dat);
                    
                    
                    return 1;
                }
                // Has the same test as the branch above, so which overload runs follows from the
                // top-to-bottom order.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncInt64 _dat = new EncInt64();
                    Int64Serializer.Read( _stream, out _dat );
                    
                    translator.Push(L, _dat);
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<long> _list;
                    Int64Serializer.Read( _stream, out _list );
                    
                    translator.Push(L, _list);
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncInt64> _list;
                    Int64Serializer.Read( _stream, out _list );
                    
                    translator.Push(L, _list);
                    
                    
                    return 1;
                }
                // First of the string-stream branches; it returns the bool from the overload
                // followed by the long.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    long _dat;
                    
                        var gen_ret = Int64Serializer.Read( _stream, out _dat );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    LuaAPI.lua_pushint64(L, _dat);
                    
                    
                    return 2;
                }
                // The EncInt64 result goes through the translator, since it is a C# value and not
                // a Lua number.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncInt64 _dat = new EncInt64();
                    
                        var gen_ret = Int64Serializer.Read( _stream, out _dat );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _dat);
                    
                    
                    return 2;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<long> _list;
                    
                        var gen_ret = Int64Serializer.Read( _stream, out _list );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _list);
                    
                    
                    return 2;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncInt64> _list;
                    
                        var gen_ret = Int64Serializer.Read( _stream, out _list );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _list);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the argument count is not one or the argument is neither stream type.
            return LuaAPI.luaL_error(L, "invalid arguments to Int64Serializer.Read!");
        }
        
        /// <summary>
        /// Reads one EncInt64 and pushes it through the translator, with the overload's bool added
        /// first for string streams.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadEncInt64_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncInt64 _dat = new EncInt64();
                    Int64Serializer.ReadEncInt64( _stream, out _dat );
                    
                    translator.Push(L, _dat);
                    
                    
                    return 1;
                }
                // Two results here: Lua should check the first before trusting the EncInt64 that
                // follows.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncInt64 _dat = new EncInt64();
                    
                        var gen_ret = Int64Serializer.ReadEncInt64( _stream, out _dat );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _dat);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int64Serializer.ReadEncInt64!");
        }
        
        /// <summary>
        /// Reads a List&lt;long&gt; and returns it to Lua as a C# object through the translator,
        /// not as a Lua table.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadListInt64_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<long> _list;
                    
                    Int64Serializer.ReadListInt64( _stream, out _list );
                    
                    translator.Push(L, _list);
                    
                    
                    return 1;
                }
                // The string-stream form returns the overload's bool ahead of the list.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<long> _list;
                    
                        var gen_ret = Int64Serializer.ReadListInt64( _stream, out _list );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _list);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int64Serializer.ReadListInt64!");
        }
        
        /// <summary>
        /// The EncInt64 list reader, in the same layout as the long-list reader above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadListEncInt64_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncInt64> _list;
                    
                    Int64Serializer.ReadListEncInt64( _stream, out _list );
                    
                    translator.Push(L, _list);
                    
                    
                    return 1;
                }
                // As in every reader, with a string stream Lua gets ok, list; the list is pushed
                // even when ok is false.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncInt64> _list;
                    
                        var gen_ret = Int64Serializer.ReadListEncInt64( _stream, out _list );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, _list);
                    
                    
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the single argument is neither stream type or the argument count is not
            // one.
            return LuaAPI.luaL_error(L, "invalid arguments to Int64Serializer.ReadListEncInt64!");
        }
        
        
        
		
		
    }
}
