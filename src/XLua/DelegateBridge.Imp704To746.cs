/*
 * Lets C# code call a Lua function held by this bridge and get a typed C# value back. Every method
 * runs the same steps under the environment lock. It prepares a protected call with the error
 * handler and the referenced function, then pushes the C# arguments in parameter order. It runs
 * PCall with the argument and result counts, converts the single result if there is one, and trims
 * the stack back to its height before the call. The methods share the environment's raw state, its
 * translator and the bridge's two stored references, and differ only in argument types, argument
 * count and return type.
 */
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with four arguments and returns its one result as a GameObject.
        /// The int p1 goes through xlua_pushinteger, so Lua gets a plain integer in the second
        /// position while the other three go through the translator.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp704(object p0,int p1,object p2,object p3)
        {
            // The Lua state and its stack are shared by every caller of this environment, so
            // everything from preparing the call to trimming the stack happens under one lock. The
            // language releases the lock even if a call inside throws, so a failing call cannot
            // leave it held.
            lock (luaEnv.luaEnvLock)
            {
                // All stack calls below work on this one state handle; it is read inside the lock
                // so the whole sequence uses the same state.
                var L = luaEnv.rawL;
                // The returned index anchors this call's frame: the result is read from the slot
                // just above it and the stack is trimmed to the slot just below it. For example,
                // if it returns 5, the function sits at 6 and the four arguments go to 7 through
                // 10. After the call the result lands at 6, and lua_settop(L, 4) removes both
                // handler and result.
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // The translator is fetched once and used both to push object arguments and to
                // convert the result back into a C# object.
                var translator = luaEnv.translator;
                // Lua receives arguments by position, so the push order must follow the parameter
                // order; swapping two pushes would swap the values the Lua function sees.
                translator.PushAny(L, p0);
                // Pushing the int natively keeps it a Lua integer instead of passing it as a boxed
                // object through PushAny.
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                
                // The first count must equal the number of values pushed after preparation, four
                // here. The second asks for exactly one result, which is what makes errFunc + 1 a
                // valid slot to read afterwards.
                PCall(L, 4, 1, errFunc);
                
                // Conversion must happen before the stack is trimmed, because the next line
                // discards the slot it reads. If a non-null object of another type comes back, the
                // cast throws.
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                // Setting the top to one below the handler's index removes the handler and the
                // result together. This returns the shared stack to its height before
                // pcall_prepare, so repeated calls do not grow it.
                LuaAPI.lua_settop(L, errFunc - 1);
                // The returned value is already a C# reference, so it stays valid after the Lua
                // slot that held it is gone.
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns its result as a
        /// DalroRiaChangeHeroScript. The frame still holds the handler and the function, so the
        /// prepare, call and trim steps stay the same and only the argument count drops to zero.
        /// </summary>
        public BririBex.DalroRiaChangeHeroScript __Gen_Delegate_Imp705()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                
                // With nothing pushed, zero is the only argument count that keeps the function's
                // position correct for the call.
                PCall(L, 0, 1, errFunc);
                
                // The single result still lands directly above the handler, at errFunc + 1,
                // exactly as in the methods that take arguments.
                BririBex.DalroRiaChangeHeroScript __gen_ret = (BririBex.DalroRiaChangeHeroScript)translator.GetObject(L, errFunc + 1, typeof(BririBex.DalroRiaChangeHeroScript));
                // Trimming to errFunc - 1 drops the handler and the result in one step.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object argument and returns the result as a DalroRiaDeskVController. The next
        /// several methods repeat this one-in, one-out shape with only the result type changing.
        /// </summary>
        public DalroRia.DalroRiaDeskVController __Gen_Delegate_Imp706(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                // The parameter is declared as object, so PushAny has to pick the Lua
                // representation from p0's runtime type.
                translator.PushAny(L, p0);
                
                // One argument is pushed and one result is expected, so the counts passed here
                // match the single push above.
                PCall(L, 1, 1, errFunc);
                
                // The target type passed to GetObject and the cast name the same type, so the
                // conversion and the cast agree on what the caller receives.
                DalroRia.DalroRiaDeskVController __gen_ret = (DalroRia.DalroRiaDeskVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaDeskVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same one-argument, one-result call as the previous method, returning a
        /// DalroRiaHandPokerVController.
        /// </summary>
        public DalroRia.DalroRiaHandPokerVController __Gen_Delegate_Imp707(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                // As the only argument, p0 occupies the slot directly after the function.
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // The result is read before trimming because that slot is removed on the next
                // line.
                DalroRia.DalroRiaHandPokerVController __gen_ret = (DalroRia.DalroRiaHandPokerVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaHandPokerVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaMenuVController out, built from the same prepare, push, call,
        /// convert and trim sequence.
        /// </summary>
        public DalroRia.DalroRiaMenuVController __Gen_Delegate_Imp708(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                // If the push count and this argument count disagreed, Lua would see a shifted or
                // missing argument.
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaMenuVController __gen_ret = (DalroRia.DalroRiaMenuVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaMenuVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaPokerVController out.
        /// </summary>
        public DalroRia.DalroRiaPokerVController __Gen_Delegate_Imp709(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaPokerVController __gen_ret = (DalroRia.DalroRiaPokerVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaPokerVController));
                // Restoring the stack height keeps the shared state balanced for the next call
                // made under the same lock.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with seven arguments and expects no result. The ints at positions
        /// three and seven are pushed natively, and the other five go through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp710(object p0,object p1,int p2,object p3,object p4,object p5,int p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // The third argument is an int, so it is pushed as a Lua integer between two
                // object pushes; Lua sees it at the third position.
                LuaAPI.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                // Last of seven pushes; it must stay last so it matches the seventh parameter of
                // the Lua function.
                LuaAPI.xlua_pushinteger(L, p6);
                
                // Zero results are requested, so after the call only the handler remains at
                // errFunc from this frame.
                PCall(L, 7, 0, errFunc);
                
                // Even without a result the handler still sits at errFunc, so trimming to errFunc
                // - 1 is needed to pop it. Without this, each call would leave one extra value on
                // the shared stack.
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaSettlementVController out.
        /// </summary>
        public DalroRia.DalroRiaSettlementVController __Gen_Delegate_Imp711(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaSettlementVController __gen_ret = (DalroRia.DalroRiaSettlementVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaSettlementVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns a DalroRiaSettmentScript, following the same
        /// zero-argument pattern as the earlier parameterless method.
        /// </summary>
        public BririBex.DalroRiaSettmentScript __Gen_Delegate_Imp712()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                
                // Zero arguments, one result.
                PCall(L, 0, 1, errFunc);
                
                BririBex.DalroRiaSettmentScript __gen_ret = (BririBex.DalroRiaSettmentScript)translator.GetObject(L, errFunc + 1, typeof(BririBex.DalroRiaSettmentScript));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaChampDeskVController out.
        /// </summary>
        public DalroRia.DalroRiaChampDeskVController __Gen_Delegate_Imp713(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaChampDeskVController __gen_ret = (DalroRia.DalroRiaChampDeskVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaChampDeskVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaChampMenuVController out.
        /// </summary>
        public DalroRia.DalroRiaChampMenuVController __Gen_Delegate_Imp714(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaChampMenuVController __gen_ret = (DalroRia.DalroRiaChampMenuVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaChampMenuVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaChampSettmentVController out.
        /// </summary>
        public DalroRia.DalroRiaChampSettmentVController __Gen_Delegate_Imp715(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaChampSettmentVController __gen_ret = (DalroRia.DalroRiaChampSettmentVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaChampSettmentVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaFriendTableDeskVController out.
        /// </summary>
        public DalroRia.DalroRiaFriendTableDeskVController __Gen_Delegate_Imp716(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaFriendTableDeskVController __gen_ret = (DalroRia.DalroRiaFriendTableDeskVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaFriendTableDeskVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaFriendTableBaseVController out.
        /// </summary>
        public DalroRia.DalroRiaFriendTableBaseVController __Gen_Delegate_Imp717(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaFriendTableBaseVController __gen_ret = (DalroRia.DalroRiaFriendTableBaseVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaFriendTableBaseVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaFriendTableMenuVController out.
        /// </summary>
        public DalroRia.DalroRiaFriendTableMenuVController __Gen_Delegate_Imp718(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaFriendTableMenuVController __gen_ret = (DalroRia.DalroRiaFriendTableMenuVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaFriendTableMenuVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a DalroRiaFriendTableSettlementVController out.
        /// </summary>
        public DalroRia.DalroRiaFriendTableSettlementVController __Gen_Delegate_Imp719(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                DalroRia.DalroRiaFriendTableSettlementVController __gen_ret = (DalroRia.DalroRiaFriendTableSettlementVController)translator.GetObject(L, errFunc + 1, typeof(DalroRia.DalroRiaFriendTableSettlementVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a RALREVANUpdateVController out; only the namespace and result type
        /// differ from the methods above.
        /// </summary>
        public ZalvaFen.RALREVANUpdateVController __Gen_Delegate_Imp720(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                ZalvaFen.RALREVANUpdateVController __gen_ret = (ZalvaFen.RALREVANUpdateVController)translator.GetObject(L, errFunc + 1, typeof(ZalvaFen.RALREVANUpdateVController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with three object arguments and returns the result as an
        /// AnimationEventListener.
        /// </summary>
        public AnimationEventListener __Gen_Delegate_Imp721(object p0,object p1,object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                // Three pushes above, so three arguments, with one result to read at errFunc + 1.
                PCall(L, 3, 1, errFunc);
                
                AnimationEventListener __gen_ret = (AnimationEventListener)translator.GetObject(L, errFunc + 1, typeof(AnimationEventListener));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and two RALREVANPlayerSite values and expects no result. The enum
        /// arguments go through the translator's Push overload for their declared type rather than
        /// through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp722(object p0,BririBex.RALREVANPlayerSite p1,BririBex.RALREVANPlayerSite p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The enum parameters are statically typed, so the matching Push overload is
                // chosen at compile time instead of from a boxed runtime value.
                translator.Push(L, p1);
                translator.Push(L, p2);
                
                // Three arguments and no result, so only the handler is left for trimming
                // afterwards.
                PCall(L, 3, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Object plus one RALREVANPlayerSite argument, no result.
        /// </summary>
        public void __Gen_Delegate_Imp723(object p0,BririBex.RALREVANPlayerSite p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // Two pushes, two arguments, zero results.
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes an object and an int and returns a List&lt;int&gt;. The list is whatever the
        /// translator builds from the Lua result for that type.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp724(object p0,int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The int parameter is pushed natively as the second argument.
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                // The translator is asked for List<int> directly, so the cast only confirms the
                // type it already produced.
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object, a bool and an object and expects no result. The bool is pushed with
        /// lua_pushboolean, so Lua receives a boolean value in the middle position, not a number.
        /// </summary>
        public void __Gen_Delegate_Imp725(object p0,bool p1,object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // This must sit between the two object pushes to keep the Lua side's second
                // parameter a boolean.
                LuaAPI.lua_pushboolean(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Two object arguments in, a TweenPosition out.
        /// </summary>
        public TweenPosition __Gen_Delegate_Imp726(object p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                // Two arguments and one result.
                PCall(L, 2, 1, errFunc);
                
                TweenPosition __gen_ret = (TweenPosition)translator.GetObject(L, errFunc + 1, typeof(TweenPosition));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in, a TweenAlpha out; identical in shape to the method above apart
        /// from the result type.
        /// </summary>
        public TweenAlpha __Gen_Delegate_Imp727(object p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                TweenAlpha __gen_ret = (TweenAlpha)translator.GetObject(L, errFunc + 1, typeof(TweenAlpha));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three object arguments in, a GameObject out. This differs from the first method only in
        /// having no integer argument and one fewer parameter.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp728(object p0,object p1,object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a string array out, converted by the translator to the array type
        /// requested.
        /// </summary>
        public string[] __Gen_Delegate_Imp729(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // The array is obtained before the stack is trimmed; once trimmed, the Lua value
                // it came from is no longer on the stack.
                string[] __gen_ret = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Six arguments, the second an int pushed natively, and no result.
        /// </summary>
        public void __Gen_Delegate_Imp730(object p0,int p1,object p2,object p3,object p4,object p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                
                // The count of six must match the six pushes above.
                PCall(L, 6, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Four object arguments in, a GameObject out. Unlike the first method, every argument here
        /// goes through PushAny.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp731(object p0,object p1,object p2,object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                
                PCall(L, 4, 1, errFunc);
                
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an int and returns a RALREVANPlayActionType. The enum result is read with
        /// translator.Get into an out variable instead of GetObject plus a cast.
        /// </summary>
        public ZalvaFen.RALREVANPlayActionType __Gen_Delegate_Imp732(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                // The only argument is a plain integer, so no translator call is needed for the
                // push.
                LuaAPI.xlua_pushinteger(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get writes the converted value straight into the typed out variable, which
                // avoids boxing the enum through object.
                translator.Get(L, errFunc + 1, out ZalvaFen.RALREVANPlayActionType __gen_ret );
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes a RALREVANSendPlayActionType and returns an int, the reverse direction of the
        /// method that follows.
        /// </summary>
        public int __Gen_Delegate_Imp733(ZalvaFen.RALREVANSendPlayActionType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                // The enum argument is pushed with its typed Push overload.
                translator.Push(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // The result slot is read directly as an integer with no translator involved, and
                // it is read before the trim removes it.
                int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an int and returns a RALREVANSendPlayActionType, read through translator.Get in
        /// the same way as the other enum results.
        /// </summary>
        public ZalvaFen.RALREVANSendPlayActionType __Gen_Delegate_Imp734(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                LuaAPI.xlua_pushinteger(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                translator.Get(L, errFunc + 1, out ZalvaFen.RALREVANSendPlayActionType __gen_ret );
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an int and returns a RALREVANShowCardType through translator.Get.
        /// </summary>
        public ZalvaFen.RALREVANShowCardType __Gen_Delegate_Imp735(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                LuaAPI.xlua_pushinteger(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                translator.Get(L, errFunc + 1, out ZalvaFen.RALREVANShowCardType __gen_ret );
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object, a RALREVANPlayerSite and an int, with no result. The three push kinds here
        /// are PushAny, typed Push and native integer.
        /// </summary>
        public void __Gen_Delegate_Imp736(object p0,BririBex.RALREVANPlayerSite p1,int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three arguments, zero results; trimming afterwards only has to remove the
                // handler.
                PCall(L, 3, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Two object arguments in, a List&lt;string&gt; out.
        /// </summary>
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp737(object p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments; returns a RALREVANLastCardEffectManager.
        /// </summary>
        public ZalvaFen.RALREVANLastCardEffectManager __Gen_Delegate_Imp738()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                
                // Zero arguments, one result.
                PCall(L, 0, 1, errFunc);
                
                ZalvaFen.RALREVANLastCardEffectManager __gen_ret = (ZalvaFen.RALREVANLastCardEffectManager)translator.GetObject(L, errFunc + 1, typeof(ZalvaFen.RALREVANLastCardEffectManager));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a dictionary from string to lists of RALREVANActionScript out. The nested
        /// generic type is passed whole to GetObject, so the translator is asked for the full shape
        /// in one conversion.
        /// </summary>
        public System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<ZalvaFen.RALREVANActionScript>> __Gen_Delegate_Imp739(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // If a non-null object of a different dictionary type came back, this cast would
                // throw.
                System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<ZalvaFen.RALREVANActionScript>> __gen_ret = (System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<ZalvaFen.RALREVANActionScript>>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<ZalvaFen.RALREVANActionScript>>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Six arguments with a RALREVANPlayerSite in second position and no result.
        /// </summary>
        public void __Gen_Delegate_Imp740(object p0,BririBex.RALREVANPlayerSite p1,object p2,object p3,object p4,object p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The enum is the only typed push among the six; its position must stay second.
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                
                // Six pushes, six arguments, no result.
                PCall(L, 6, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// One object in, a dictionary keyed by RALREVANPlayerSite with RALREVANBankerInfo values
        /// out.
        /// </summary>
        public System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite,ZalvaFen.RALREVANBankerInfo> __Gen_Delegate_Imp741(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // The result is converted to the exact dictionary type before trimming.
                System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite,ZalvaFen.RALREVANBankerInfo> __gen_ret = (System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite,ZalvaFen.RALREVANBankerInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite,ZalvaFen.RALREVANBankerInfo>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a dictionary from RALREVANPlayerSite to string out.
        /// </summary>
        public System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite,string> __Gen_Delegate_Imp742(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite,string> __gen_ret = (System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite,string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<BririBex.RALREVANPlayerSite,string>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a List&lt;int&gt; out. It returns the same type as the earlier method
        /// that also takes an int, but here only one argument is passed.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp743(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object, a RALREVANPlayerSite and a bool and returns a string. It mixes all
        /// three push styles and reads the result without the translator.
        /// </summary>
        public string __Gen_Delegate_Imp744(object p0,BririBex.RALREVANPlayerSite p1,bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                // The bool goes last, so Lua sees it as the third parameter.
                LuaAPI.lua_pushboolean(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                // The string is read from the result slot into a managed string before trimming,
                // because once the stack is trimmed the slot no longer holds the value.
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a RALREVANGameType out, read through translator.Get into the typed out
        /// variable.
        /// </summary>
        public ZalvaFen.RALREVANGameType __Gen_Delegate_Imp745(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Conversion happens at errFunc + 1 before the trim on the next line.
                translator.Get(L, errFunc + 1, out ZalvaFen.RALREVANGameType __gen_ret );
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and a RALREVANGameType, the same enum type the previous method returns,
        /// and expects no result.
        /// </summary>
        public void __Gen_Delegate_Imp746(object p0,ZalvaFen.RALREVANGameType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The enum argument is pushed with its typed Push overload as the second argument.
                translator.Push(L, p1);
                
                // Two arguments and zero results, followed by the usual trim that pops the
                // handler.
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
    }
}
