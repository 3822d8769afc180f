/*
 * Lets C# code call one referenced Lua function through typed methods of the partial
 * DelegateBridge class, with one method for each combination of parameter and return types. Each
 * method takes the environment lock and uses pcall_prepare to put the error handler and the target
 * function on the raw Lua stack. It then pushes its arguments left to right, using the pusher that
 * matches each C# type, and runs PCall with the argument and result counts. A method that returns
 * a value reads the single result at errFunc + 1 and converts it. Every method then sets the stack
 * top to errFunc - 1, so the stack is back to the height it had before the call. The state they
 * share is the Lua state behind luaEnv.rawL, plus luaEnv.translator for object conversion;
 * luaReference and errorFuncRef come from the base class.
 */
namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the referenced Lua function with p0 and returns its result typed as
        /// RALREVANAbstractDownloader.
        /// </summary>
        public BririBex.RALREVANAbstractDownloader __Gen_Delegate_Imp533(object p0)
        {
            // All stack work happens inside luaEnvLock because the Lua state behind rawL is
            // shared. If two threads pushed at once, their values would interleave and break the
            // index arithmetic built on errFunc below.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // pcall_prepare pushes the handler named by errorFuncRef and then the function
                // named by luaReference, and returns the handler's index. Example: with 3 values
                // already on the stack, the handler lands at 4 (errFunc = 4), the function at 5,
                // and p0 at 6.
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The counts here must match the code above: one value was pushed and one result
                // is asked for. Lua adjusts the results to exactly one, so a function that returns
                // nothing leaves nil in the slot and any extra return values are dropped.
                PCall(L, 1, 1, errFunc);
                // After the call, the function and its arguments are replaced by the results, so
                // with errFunc = 4 the result sits at 5. It must be read before the top is lowered
                // on the next line.
                BririBex.RALREVANAbstractDownloader __gen_ret = (BririBex.RALREVANAbstractDownloader)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANAbstractDownloader));
                // Setting the top to errFunc - 1 removes the handler and the result together and
                // restores the height from before pcall_prepare; in the example this is settop(3).
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends seven values in parameter order, and Lua sees them as its first through seventh
        /// parameters. The count 7 given to PCall must equal the number of push calls.
        /// </summary>
        public void __Gen_Delegate_Imp534(object p0, int p1, object p2, object p3, int p4, bool p5, int p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The ints go through xlua_pushinteger and p5 goes through lua_pushboolean, so Lua
                // receives plain numbers and a boolean. The object parameters go through PushAny,
                // which picks a conversion from each value's runtime type.
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                LuaDLL.Lua.xlua_pushinteger(L, p4);
                LuaDLL.Lua.lua_pushboolean(L, p5);
                LuaDLL.Lua.xlua_pushinteger(L, p6);
                // Zero results are asked for, so anything the function returns is discarded and
                // only the handler is left above the original stack. The settop on the next line
                // removes it.
                PCall(L, 7, 0, errFunc);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns the Lua result as converted by the translator into a Dictionary keyed by uint.
        /// Which Lua values can be converted is decided inside GetObject, not here.
        /// </summary>
        public System.Collections.Generic.Dictionary<uint, BririBex.RALREVANAssetsManager.Asset> __Gen_Delegate_Imp535(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                // Dictionary is a reference type, so the cast lets a null through unchanged. An
                // object that is not this Dictionary type, or a subclass of it, makes the cast
                // throw InvalidCastException.
                System.Collections.Generic.Dictionary<uint, BririBex.RALREVANAssetsManager.Asset> __gen_ret = (System.Collections.Generic.Dictionary<uint, BririBex.RALREVANAssetsManager.Asset>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<uint, BririBex.RALREVANAssetsManager.Asset>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments: only the handler and the function are pushed, and PCall is told 0.
        /// </summary>
        public BririBex.RALREVANAssetsManager __Gen_Delegate_Imp536()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // With no arguments, the function sits directly above the handler, and the single
                // result replaces it at errFunc + 1.
                PCall(L, 0, 1, errFunc);
                BririBex.RALREVANAssetsManager __gen_ret = (BririBex.RALREVANAssetsManager)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANAssetsManager));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Mixes the two ways of pushing values: p0 uses PushAny, which dispatches on the runtime
        /// type, while p1 uses the Push overload that C# picks at compile time from its static type
        /// SSWYUILib.
        /// </summary>
        public BririBex.SSWYUIAsset __Gen_Delegate_Imp537(object p0, BririBex.SSWYUILib p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                // PCall is told 2 arguments, covering p0 and p1, and 1 result.
                PCall(L, 2, 1, errFunc);
                BririBex.SSWYUIAsset __gen_ret = (BririBex.SSWYUIAsset)translator.GetObject(L, errFunc + 1, typeof(BririBex.SSWYUIAsset));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends p0 and an unsigned value and returns the result as a List of RALREVANUpdateAsset,
        /// or null for nil.
        /// </summary>
        public System.Collections.Generic.List<BririBex.RALREVANUpdateAsset> __Gen_Delegate_Imp538(object p0, uint p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // C# has no implicit conversion from uint to int, so p1 needs its own pusher,
                // xlua_pushuint. This lets values above 2147483647 reach Lua without a cast.
                LuaDLL.Lua.xlua_pushuint(L, p1);
                PCall(L, 2, 1, errFunc);
                // The cast to List accepts null, since List is a reference type. Any conversion
                // from a Lua value happens inside GetObject.
                System.Collections.Generic.List<BririBex.RALREVANUpdateAsset> __gen_ret = (System.Collections.Generic.List<BririBex.RALREVANUpdateAsset>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<BririBex.RALREVANUpdateAsset>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends two objects and an int and reads a bool back.
        /// </summary>
        public bool __Gen_Delegate_Imp539(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                PCall(L, 3, 1, errFunc);
                // lua_toboolean follows Lua's truth rules: only nil and false read as false. A
                // returned 0 or empty string gives true, and a function that returns nothing gives
                // false because of the nil padding.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends five values in parameter order: p2 is pushed as an integer, p4 as a boolean, and
        /// the rest through PushAny. No result is kept.
        /// </summary>
        public void __Gen_Delegate_Imp540(object p0, object p1, int p2, object p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                // Five pushes match the count 5, and 0 results means the stack holds only the
                // handler after the call.
                PCall(L, 5, 0, errFunc);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Sends an object and a uint and reads the result as a string.
        /// </summary>
        public string __Gen_Delegate_Imp541(object p0, uint p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushuint(L, p1);
                PCall(L, 2, 1, errFunc);
                // lua_tostring reads the result as text, and a numeric result comes back in Lua's
                // string form. Lua converts a number in place in its slot, which has no effect
                // here because the slot is removed on the next line.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same pushes as the string variant above, but the single result is read as an int.
        /// </summary>
        public int __Gen_Delegate_Imp542(object p0, uint p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushuint(L, p1);
                PCall(L, 2, 1, errFunc);
                // xlua_tointeger reads the result slot as a C# int, while p1 was sent through the
                // uint pusher. The argument and the result go through different conversions.
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments, with the result cast to RALREVANLoadWebFiles.
        /// </summary>
        public RALREVANLoadWebFiles __Gen_Delegate_Imp543()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                // RALREVANLoadWebFiles has no namespace prefix, unlike the BririBex and TordaTia
                // types in this class. With no using directives in this file, C# resolves it
                // through namespace XLua and then the global namespace.
                RALREVANLoadWebFiles __gen_ret = (RALREVANLoadWebFiles)translator.GetObject(L, errFunc + 1, typeof(RALREVANLoadWebFiles));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends five values and returns the result cast to the non-generic IEnumerator, which the
        /// caller can step through with MoveNext.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp544(object p0, object p1, int p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                // p2 is the only value pushed as an integer; the other four go through PushAny.
                // The count 5 must stay in step with these pushes if a parameter changes.
                PCall(L, 5, 1, errFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments, with the result cast to RALREVANConfigManager.
        /// </summary>
        public BririBex.RALREVANConfigManager __Gen_Delegate_Imp545()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                // The result's index depends only on errFunc, not on how many values were on the
                // stack before the call, so the same errFunc + 1 read works at any stack depth.
                BririBex.RALREVANConfigManager __gen_ret = (BririBex.RALREVANConfigManager)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANConfigManager));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a ConfigLib value and reads a string back.
        /// </summary>
        public string __Gen_Delegate_Imp546(object p0, BririBex.RALREVANConfigManager.ConfigLib p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // ConfigLib uses the typed Push overload, chosen from its static type rather than
                // through PushAny.
                translator.Push(L, p1);
                PCall(L, 2, 1, errFunc);
                // The string is copied into a C# value before settop runs, because the Lua value
                // at errFunc + 1 stops being valid once the top drops.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same two arguments as the methods on either side of it, with the result converted to a
        /// List of strings.
        /// </summary>
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp547(object p0, BririBex.RALREVANConfigManager.ConfigLib p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                PCall(L, 2, 1, errFunc);
                System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same two arguments, asking for no results; whatever the function returns is dropped by
        /// PCall.
        /// </summary>
        public void __Gen_Delegate_Imp548(object p0, BririBex.RALREVANConfigManager.ConfigLib p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                PCall(L, 2, 0, errFunc);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same two arguments, with the single result read by Lua truth rules, where only nil and
        /// false give false.
        /// </summary>
        public bool __Gen_Delegate_Imp549(object p0, BririBex.RALREVANConfigManager.ConfigLib p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                PCall(L, 2, 1, errFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a uint, using the uint pusher for p1, and converts the result to a
        /// List of strings.
        /// </summary>
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp550(object p0, uint p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushuint(L, p1);
                PCall(L, 2, 1, errFunc);
                System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a ulong and reads a bool back.
        /// </summary>
        public bool __Gen_Delegate_Imp551(object p0, ulong p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // p1 is a ulong, so it goes through lua_pushuint64, which lets values up to
                // 18446744073709551615 reach Lua. The 32-bit pushers used elsewhere in this class
                // would not accept it without a narrowing cast.
                LuaDLL.Lua.lua_pushuint64(L, p1);
                PCall(L, 2, 1, errFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends five values in which objects and ints alternate: p1 and p3 go as integers, and p0,
        /// p2 and p4 go through PushAny. No result is kept.
        /// </summary>
        public void __Gen_Delegate_Imp552(object p0, int p1, object p2, int p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                translator.PushAny(L, p4);
                PCall(L, 5, 0, errFunc);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same pattern as the five-argument method above, with one more int, p5, at the end; the
        /// count passed to PCall rises to 6 to match.
        /// </summary>
        public void __Gen_Delegate_Imp553(object p0, int p1, object p2, int p3, object p4, int p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                translator.PushAny(L, p4);
                LuaDLL.Lua.xlua_pushinteger(L, p5);
                PCall(L, 6, 0, errFunc);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// No arguments, with the result cast to RALREVANGameFont.
        /// </summary>
        public BririBex.RALREVANGameFont __Gen_Delegate_Imp554()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // No arguments and one result; the handler and the function are the only values
                // pushed before PCall.
                PCall(L, 0, 1, errFunc);
                BririBex.RALREVANGameFont __gen_ret = (BririBex.RALREVANGameFont)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANGameFont));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments, with the result cast to RALREVANGameCamera.
        /// </summary>
        public BririBex.RALREVANGameCamera __Gen_Delegate_Imp555()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // Same no-argument pattern, with the result converted to RALREVANGameCamera before
                // the top is lowered.
                PCall(L, 0, 1, errFunc);
                BririBex.RALREVANGameCamera __gen_ret = (BririBex.RALREVANGameCamera)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANGameCamera));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments, with the result cast to RALREVANGameManage.
        /// </summary>
        public BririBex.RALREVANGameManage __Gen_Delegate_Imp556()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // PCall with counts 0 and 1; the result at errFunc + 1 is cast to
                // RALREVANGameManage.
                PCall(L, 0, 1, errFunc);
                BririBex.RALREVANGameManage __gen_ret = (BririBex.RALREVANGameManage)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANGameManage));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends one object and converts the result to a Dictionary from string to
        /// UnityEngine.Material. A null passes the cast, since Dictionary is a reference type.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, UnityEngine.Material> __Gen_Delegate_Imp557(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                System.Collections.Generic.Dictionary<string, UnityEngine.Material> __gen_ret = (System.Collections.Generic.Dictionary<string, UnityEngine.Material>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, UnityEngine.Material>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends two objects through PushAny and converts the single result to
        /// UnityEngine.Material.
        /// </summary>
        public UnityEngine.Material __Gen_Delegate_Imp558(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, errFunc);
                UnityEngine.Material __gen_ret = (UnityEngine.Material)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Material));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a UnityEngine.Color32 and reads a bool back.
        /// </summary>
        public bool __Gen_Delegate_Imp559(object p0, UnityEngine.Color32 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // Color32 goes through the typed Push overload picked from its static type, not
                // through PushAny.
                translator.Push(L, p1);
                PCall(L, 2, 1, errFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One argument, with the result cast to RALREVANGameBase.
        /// </summary>
        public TordaTia.RALREVANGameBase __Gen_Delegate_Imp560(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                // RALREVANGameBase is taken from the TordaTia namespace, not BririBex; GetObject
                // is asked for exactly that type.
                TordaTia.RALREVANGameBase __gen_ret = (TordaTia.RALREVANGameBase)translator.GetObject(L, errFunc + 1, typeof(TordaTia.RALREVANGameBase));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends one object and reads the result as a uint.
        /// </summary>
        public uint __Gen_Delegate_Imp561(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                // xlua_touint reads the result slot as a uint, the counterpart of the
                // xlua_pushuint used for arguments elsewhere in this class.
                uint __gen_ret = LuaDLL.Lua.xlua_touint(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments, with the result cast to RALREVANGametimeSystem.
        /// </summary>
        public BririBex.RALREVANGametimeSystem __Gen_Delegate_Imp562()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // No arguments; only the handler and the function sit on the stack when PCall
                // runs.
                PCall(L, 0, 1, errFunc);
                BririBex.RALREVANGametimeSystem __gen_ret = (BririBex.RALREVANGametimeSystem)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANGametimeSystem));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments, with the single result converted to SSWYUILoading.
        /// </summary>
        public BririBex.SSWYUILoading __Gen_Delegate_Imp563()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                BririBex.SSWYUILoading __gen_ret = (BririBex.SSWYUILoading)translator.GetObject(L, errFunc + 1, typeof(BririBex.SSWYUILoading));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends seven values: p1 and p5 as integers, and the other five through PushAny. No result
        /// is kept.
        /// </summary>
        public void __Gen_Delegate_Imp564(object p0, int p1, object p2, object p3, object p4, int p5, object p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                LuaDLL.Lua.xlua_pushinteger(L, p5);
                translator.PushAny(L, p6);
                // The count 7 equals the seven pushes above; changing a parameter means changing
                // this count as well.
                PCall(L, 7, 0, errFunc);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// No arguments, with the result cast to RALREVANLuaResManager.
        /// </summary>
        public BririBex.RALREVANLuaResManager __Gen_Delegate_Imp565()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // Same no-argument pattern; PCall with counts 0 and 1, and the result read at
                // errFunc + 1.
                PCall(L, 0, 1, errFunc);
                BririBex.RALREVANLuaResManager __gen_ret = (BririBex.RALREVANLuaResManager)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANLuaResManager));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends two objects and converts the single result to UnityEngine.TextAsset.
        /// </summary>
        public UnityEngine.TextAsset __Gen_Delegate_Imp566(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, errFunc);
                UnityEngine.TextAsset __gen_ret = (UnityEngine.TextAsset)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.TextAsset));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two runtime-typed arguments, with the result cast to RALREVANLuaRes.
        /// </summary>
        public BririBex.RALREVANLuaRes __Gen_Delegate_Imp567(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // Two pushes match the count 2; the result is read before settop removes it
                // together with the handler.
                PCall(L, 2, 1, errFunc);
                BririBex.RALREVANLuaRes __gen_ret = (BririBex.RALREVANLuaRes)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANLuaRes));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments, with the single result converted to SSWYUIMask.
        /// </summary>
        public BririBex.SSWYUIMask __Gen_Delegate_Imp568()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                BririBex.SSWYUIMask __gen_ret = (BririBex.SSWYUIMask)translator.GetObject(L, errFunc + 1, typeof(BririBex.SSWYUIMask));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a byte, and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp569(object p0, byte p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The byte widens implicitly to int in C#, so xlua_pushinteger takes it, and Lua
                // receives a number from 0 to 255.
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                PCall(L, 2, 0, errFunc);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// No arguments, with the single result converted to SSWYUIMaskTransparent.
        /// </summary>
        public BririBex.SSWYUIMaskTransparent __Gen_Delegate_Imp570()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                BririBex.SSWYUIMaskTransparent __gen_ret = (BririBex.SSWYUIMaskTransparent)translator.GetObject(L, errFunc + 1, typeof(BririBex.SSWYUIMaskTransparent));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends one object and converts the result to RALREVANDownloadFile from the TordaTia
        /// namespace.
        /// </summary>
        public TordaTia.RALREVANDownloadFile __Gen_Delegate_Imp571(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                TordaTia.RALREVANDownloadFile __gen_ret = (TordaTia.RALREVANDownloadFile)translator.GetObject(L, errFunc + 1, typeof(TordaTia.RALREVANDownloadFile));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends two objects, an int and a bool, and reads an int back.
        /// </summary>
        public int __Gen_Delegate_Imp572(object p0, object p1, int p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                // Four pushes match the count 4; the int result is read from errFunc + 1 on the
                // next line.
                PCall(L, 4, 1, errFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same as the method above without the bool: two objects and an int go in, and an int
        /// comes back.
        /// </summary>
        public int __Gen_Delegate_Imp573(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                PCall(L, 3, 1, errFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments, with the result cast to RALREVANModelManager.
        /// </summary>
        public BririBex.RALREVANModelManager __Gen_Delegate_Imp574()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // No arguments; PCall with counts 0 and 1, and the result cast to
                // RALREVANModelManager.
                PCall(L, 0, 1, errFunc);
                BririBex.RALREVANModelManager __gen_ret = (BririBex.RALREVANModelManager)translator.GetObject(L, errFunc + 1, typeof(BririBex.RALREVANModelManager));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two runtime-typed arguments, with the result cast to List of RALREVANUpdateAsset.
        /// </summary>
        public System.Collections.Generic.List<BririBex.RALREVANUpdateAsset> __Gen_Delegate_Imp575(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // Both arguments go through PushAny; the count 2 and the single result match the
                // shape used by the other two-object methods.
                PCall(L, 2, 1, errFunc);
                System.Collections.Generic.List<BririBex.RALREVANUpdateAsset> __gen_ret = (System.Collections.Generic.List<BririBex.RALREVANUpdateAsset>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<BririBex.RALREVANUpdateAsset>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object, a RALREVANModelType value and another object, and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp576(object p0, BririBex.RALREVANModelType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The RALREVANModelType value uses the typed Push overload. It sits second,
                // between the two runtime-typed arguments.
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                // The count 3 covers p0, p1 and p2. With 0 results, only the handler is left for
                // settop to remove.
                PCall(L, 3, 0, errFunc);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
    }
}
