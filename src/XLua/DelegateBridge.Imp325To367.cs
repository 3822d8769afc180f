/*
 * Each method below calls the Lua function behind one DelegateBridge with a fixed C# signature and
 * converts the reply back into C# values. All of them follow the same sequence under
 * luaEnv.luaEnvLock. LuaAPI.pcall_prepare returns a stack index, errFunc. The arguments are pushed
 * left to right, and PCall runs the call with exact argument and result counts. Results are then
 * read upward from errFunc + 1, and the stack is cut back to errFunc - 1. Object-typed values go
 * through luaEnv.translator, and primitives use the direct LuaAPI push and read calls.
 */
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
		/// <summary>
		/// Takes an arbitrary object and a bool and returns a UIPanel from a single Lua result.
		/// </summary>
		public UIPanel __Gen_Delegate_Imp325(object p0, bool p1)
		{
		    // The lock is held for the whole push, call and read sequence on the shared rawL
		    // stack, so other code taking luaEnvLock cannot push or pop between these steps.
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                // errFunc is the anchor for every later index in this method: results are read
                // from errFunc + 1 upward and the stack is cut back to errFunc - 1. Both depend on
                // nothing else being pushed between this call and the arguments.
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				// PushAny is used because p0 is typed object, so the translator picks the Lua
				// representation from the runtime value.
				translator.PushAny(LuaState, p0);
				LuaAPI.lua_pushboolean(LuaState, p1);
                
                // The counts must match what was pushed and what is read below: 2 arguments (p0,
                // p1) and 1 result. Lua replaces the called function and its arguments with the
                // results, which is why the first result lands at errFunc + 1.
                PCall(LuaState, 2, 1, errFunc);
                
                
				// GetObject returns object, and the cast to UIPanel fails with
				// InvalidCastException if the value it yields is some other non-null type.
				UIPanel __gen_ret = (UIPanel)translator.GetObject(LuaState, errFunc + 1, typeof(UIPanel));
				// The result is converted before this line because settop to errFunc - 1 removes
				// the slot at errFunc and everything above it, including the result just read.
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Returns the nested type UIRoot.Constraint, which is read through the translator rather
		/// than by a cast.
		/// </summary>
		public UIRoot.Constraint __Gen_Delegate_Imp326(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                // One argument in and one result out.
                PCall(LuaState, 1, 1, errFunc);
                
                UIRoot.Constraint __gen_ret;
				// This uses the out-parameter Get overload chosen for UIRoot.Constraint instead of
				// GetObject plus a cast, so the translator converts the Lua value straight into
				// the value type.
				translator.Get(LuaState, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Same shape as __Gen_Delegate_Imp326, but the single result is converted to
		/// UIRoot.Scaling.
		/// </summary>
		public UIRoot.Scaling __Gen_Delegate_Imp327(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                PCall(LuaState, 1, 1, errFunc);
                
                UIRoot.Scaling __gen_ret;
				// The typed Get overload fills __gen_ret in place from slot errFunc + 1.
				translator.Get(LuaState, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Takes no arguments and returns a List of Type from the Lua function.
		/// </summary>
		public System.Collections.Generic.List<System.Type> __Gen_Delegate_Imp328()
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
                
                // Nothing is pushed after pcall_prepare, so the argument count is 0 and the
                // function sits directly above errFunc.
                PCall(LuaState, 0, 1, errFunc);
                
                // The Lua result is turned into a List of Type by GetObject and then cast.
                System.Collections.Generic.List<System.Type> __gen_ret = (System.Collections.Generic.List<System.Type>)translator.GetObject(LuaState, errFunc + 1, typeof(System.Collections.Generic.List<System.Type>));
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Mixes ref and out parameters. Only inputs are pushed: p0, p1, p2 and p4, while the out
		/// parameters p3 and p5 get no argument slot. The Lua function must return four values: the
		/// double return value, then the new p2, p3 and p5, in that order.
		/// </summary>
		public double __Gen_Delegate_Imp329(object p0, Tutorial.Param1 p1, ref int p2, out string p3, object p4, out System.Action p5)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				// p1 is pushed with the typed Push overload for Tutorial.Param1, not PushAny,
				// because its static type is known.
				translator.Push(LuaState, p1);
				// Because p2 is ref, its current value is sent in as the third argument, and its
				// updated value comes back as the second result.
				LuaAPI.xlua_pushinteger(LuaState, p2);
				translator.PushAny(LuaState, p4);
                
                // 4 arguments and 4 results. With errFunc = 5, for example, the results sit at 6
                // (return), 7 (p2), 8 (p3) and 9 (p5).
                PCall(LuaState, 4, 4, errFunc);
                
				// The out and ref values are assigned before the return value is read. No pops
				// happen in between, so each index still addresses the same slot whatever the
				// reading order.
				p2 = (int)LuaAPI.xlua_tointeger(LuaState, errFunc + 2);
				p3 = LuaAPI.lua_tostring(LuaState, errFunc + 3);
				
				
				// The fourth result is wrapped as a System.Action by GetDelegate, so p5 becomes a
				// C# delegate for whatever Lua value sits in that slot.
				p5 = translator.GetDelegate<System.Action>(LuaState, errFunc + 4);
				
				
                // The primary return value always sits in the first result slot, even though it is
                // read last here.
                double __gen_ret = LuaAPI.lua_tonumber(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Takes two objects and returns a Tutorial.DrivenClass obtained by casting the
		/// translator's result.
		/// </summary>
		public Tutorial.DrivenClass __Gen_Delegate_Imp330(object p0, object p1)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
                
                // 2 arguments and 1 result, matching the two PushAny calls.
                PCall(LuaState, 2, 1, errFunc);
                
                
				Tutorial.DrivenClass __gen_ret = (Tutorial.DrivenClass)translator.GetObject(LuaState, errFunc + 1, typeof(Tutorial.DrivenClass));
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// A void call: its four arguments are pushed in declaration order and no results are
		/// requested.
		/// </summary>
		public void __Gen_Delegate_Imp331(object p0, int p1, object p2, object p3)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				// The int argument goes through xlua_pushinteger, while the object arguments
				// around it use PushAny.
				LuaAPI.xlua_pushinteger(LuaState, p1);
				translator.PushAny(LuaState, p2);
				translator.PushAny(LuaState, p3);
                
                // The result count is 0 because the method returns nothing and has no ref or out
                // parameters, so no value is read back before the stack is cut.
                PCall(LuaState, 4, 0, errFunc);
                
				// The stack is still cut back to errFunc - 1 even with no results, to remove the
				// slot at errFunc left by pcall_prepare.
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// p2 is a string array whose elements become separate trailing Lua arguments, not one
		/// table.
		/// </summary>
		public void __Gen_Delegate_Imp332(object p0, int p1, string[] p2)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				// For a null array nothing extra is pushed. An empty array also pushes nothing, so
				// the call gets only p0 and p1.
				if (p2 != null) {
					// Each element is pushed as its own string value, in array order.
					for (int __gen_i = 0; __gen_i < p2.Length; ++__gen_i)
						LuaAPI.lua_pushstring(LuaState, p2[__gen_i]);
				}
                
                // The argument count follows the expansion: 2 fixed arguments plus one per
                // element. For example, p2 = { "x", "y", "z" } gives 5 arguments, and p2 = null
                // gives 2.
                PCall(LuaState, 2 + (p2==null?0:p2.Length), 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Takes an object and a Tutorial.TestEnum and returns a Tutorial.TestEnum read through the
		/// typed Get overload.
		/// </summary>
		public Tutorial.TestEnum __Gen_Delegate_Imp333(object p0, Tutorial.TestEnum p1)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				// The enum is pushed with a translator method specific to Tutorial.TestEnum
				// instead of PushAny, so it is not treated as a plain object.
				translator.PushTutorialTestEnum(LuaState, p1);
                
                PCall(LuaState, 2, 1, errFunc);
                
                Tutorial.TestEnum __gen_ret;
				// The result is read back with the matching out-parameter Get for the same enum
				// type.
				translator.Get(LuaState, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Keeps 64-bit precision in both directions: a long goes in and a ulong comes out.
		/// </summary>
		public ulong __Gen_Delegate_Imp334(object p0, long p1)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				// lua_pushint64 is used instead of xlua_pushinteger so the full long range reaches
				// Lua without narrowing to int.
				LuaAPI.lua_pushint64(LuaState, p1);
                
                PCall(LuaState, 2, 1, errFunc);
                
                // lua_touint64 reads the first result as an unsigned 64-bit value.
                ulong __gen_ret = LuaAPI.lua_touint64(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Returns an interface type, Tutorial.ICalc. The cast succeeds only if GetObject yields an
		/// object implementing it, or null.
		/// </summary>
		public Tutorial.ICalc __Gen_Delegate_Imp335(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                PCall(LuaState, 1, 1, errFunc);
                
                
				Tutorial.ICalc __gen_ret = (Tutorial.ICalc)translator.GetObject(LuaState, errFunc + 1, typeof(Tutorial.ICalc));
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Two ints in and one int out, besides the object p0.
		/// </summary>
		public int __Gen_Delegate_Imp336(object p0, int p1, int p2)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
                
                // 3 arguments (p0, p1, p2) and 1 result.
                PCall(LuaState, 3, 1, errFunc);
                
				// The integer is read from the first result slot and cast to int before the stack
				// is cut.
				int __gen_ret = (int)LuaAPI.xlua_tointeger(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Passes a uint through the dedicated unsigned push, with no result.
		/// </summary>
		public void __Gen_Delegate_Imp337(object p0, uint p1)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				// xlua_pushuint keeps the value unsigned, so values above int.MaxValue are not
				// sent as negative ints.
				LuaAPI.xlua_pushuint(LuaState, p1);
                
                PCall(LuaState, 2, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Returns a List of string converted by the translator from the first result.
		/// </summary>
		public System.Collections.Generic.List<string> __Gen_Delegate_Imp338(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                PCall(LuaState, 1, 1, errFunc);
                
                
				// The cast to List of string requires GetObject to yield exactly that list type,
				// or null.
				System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(LuaState, errFunc + 1, typeof(System.Collections.Generic.List<string>));
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// A void call with an object, two ints and another object. It pushes 4 values and reads
		/// nothing back.
		/// </summary>
		public void __Gen_Delegate_Imp339(object p0, int p1, int p2, object p3)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
				translator.PushAny(LuaState, p3);
                
                PCall(LuaState, 4, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Same as __Gen_Delegate_Imp338, but the target type given to GetObject and the cast is
		/// the IList of string interface.
		/// </summary>
		public System.Collections.Generic.IList<string> __Gen_Delegate_Imp340(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                PCall(LuaState, 1, 1, errFunc);
                
                
				// Because the target is an interface, the cast accepts any object GetObject
				// returns that implements IList of string.
				System.Collections.Generic.IList<string> __gen_ret = (System.Collections.Generic.IList<string>)translator.GetObject(LuaState, errFunc + 1, typeof(System.Collections.Generic.IList<string>));
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Returns a DaltaTia.DaltaTiaVController instance taken from the single Lua result.
		/// </summary>
		public DaltaTia.DaltaTiaVController __Gen_Delegate_Imp341(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                PCall(LuaState, 1, 1, errFunc);
                
                
				// The type passed to GetObject and the cast type are the same, so the translator
				// is asked for exactly what the method returns.
				DaltaTia.DaltaTiaVController __gen_ret = (DaltaTia.DaltaTiaVController)translator.GetObject(LuaState, errFunc + 1, typeof(DaltaTia.DaltaTiaVController));
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// A void call taking five values, where the int p2 sits in the middle of object arguments.
		/// </summary>
		public void __Gen_Delegate_Imp342(object p0, object p1, int p2, object p3, object p4)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
				translator.PushAny(LuaState, p3);
				translator.PushAny(LuaState, p4);
                
                // The argument count 5 equals the number of push calls above, one per parameter.
                PCall(LuaState, 5, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Returns a BririBex.RALREVANChampinShipRankingVController from the single Lua result.
		/// </summary>
		public BririBex.RALREVANChampinShipRankingVController __Gen_Delegate_Imp343(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                PCall(LuaState, 1, 1, errFunc);
                
                
				// The translator's result is cast to the declared return type.
				BririBex.RALREVANChampinShipRankingVController __gen_ret = (BririBex.RALREVANChampinShipRankingVController)translator.GetObject(LuaState, errFunc + 1, typeof(BririBex.RALREVANChampinShipRankingVController));
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// A void call where short p1 is sent as a Lua integer.
		/// </summary>
		public void __Gen_Delegate_Imp344(object p0, short p1, int p2)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				// The short widens implicitly to the integer push, so its value is unchanged; -5
				// arrives in Lua as -5.
				LuaAPI.xlua_pushinteger(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
                
                PCall(LuaState, 3, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Same as __Gen_Delegate_Imp344 without the trailing int: 2 arguments and no result.
		/// </summary>
		public void __Gen_Delegate_Imp345(object p0, short p1)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				// The short is widened and pushed as an integer.
				LuaAPI.xlua_pushinteger(LuaState, p1);
                
                PCall(LuaState, 2, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Sends a char to Lua as a number, not as a string.
		/// </summary>
		public void __Gen_Delegate_Imp346(object p0, char p1)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				// The char converts implicitly to its UTF-16 code unit value, so 'A' arrives in
				// Lua as 65.
				LuaAPI.xlua_pushinteger(LuaState, p1);
                
                PCall(LuaState, 2, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Returns a short narrowed from the integer the Lua function gives back.
		/// </summary>
		public short __Gen_Delegate_Imp347(object p0, object p1)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
                
                PCall(LuaState, 2, 1, errFunc);
                
				// The explicit (short) cast keeps only the low 16 bits in C#'s default unchecked
				// context. A Lua result of 40000 would come back as -25536.
				short __gen_ret = (short)LuaAPI.xlua_tointeger(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Returns the first Lua result as a byte array.
		/// </summary>
		public byte[] __Gen_Delegate_Imp348(object p0, int p1)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
                
                PCall(LuaState, 2, 1, errFunc);
                
                // lua_tobytes converts the result slot into a C# byte array before the stack is
                // cut.
                byte[] __gen_ret = LuaAPI.lua_tobytes(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Like __Gen_Delegate_Imp347 but with one argument. The integer result is narrowed to
		/// short the same way.
		/// </summary>
		public short __Gen_Delegate_Imp349(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                PCall(LuaState, 1, 1, errFunc);
                
				short __gen_ret = (short)LuaAPI.xlua_tointeger(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Returns a 64-bit integer without passing through int.
		/// </summary>
		public long __Gen_Delegate_Imp350(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                PCall(LuaState, 1, 1, errFunc);
                
                // lua_toint64 keeps the full long range of the first result.
                long __gen_ret = LuaAPI.lua_toint64(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Returns a List of byte, which is an object conversion through the translator, unlike the
		/// raw byte[] read used elsewhere in this class.
		/// </summary>
		public System.Collections.Generic.List<byte> __Gen_Delegate_Imp351(object p0)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
                
                PCall(LuaState, 1, 1, errFunc);
                
                
				// GetObject is given typeof(List<byte>), and its result is cast to the same type.
				System.Collections.Generic.List<byte> __gen_ret = (System.Collections.Generic.List<byte>)translator.GetObject(LuaState, errFunc + 1, typeof(System.Collections.Generic.List<byte>));
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// A void method that still expects one Lua result, because p2 is ref: the Lua function's
		/// first return value becomes the new p2.
		/// </summary>
		public void __Gen_Delegate_Imp352(object p0, int p1, ref byte[] p2, int p3)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				// The byte array is pushed as a Lua string, the same form lua_tobytes reads back
				// below.
				LuaAPI.lua_pushstring(LuaState, p2);
				LuaAPI.xlua_pushinteger(LuaState, p3);
                
                // 4 arguments, and 1 result that holds the updated p2 rather than a return value.
                PCall(LuaState, 4, 1, errFunc);
                
				// p2 is overwritten with the converted bytes from the first result slot.
				p2 = LuaAPI.lua_tobytes(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Returns an int and updates ref int p2. The Lua function must return the return value
		/// first and the new p2 second.
		/// </summary>
		public int __Gen_Delegate_Imp353(object p0, object p1, ref int p2)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
                
                // 3 arguments and 2 results. With errFunc = 3, for example, the return value is at
                // 4 and the new p2 at 5.
                PCall(LuaState, 3, 2, errFunc);
                
				// The ref value comes from the second result slot, errFunc + 2.
				p2 = (int)LuaAPI.xlua_tointeger(LuaState, errFunc + 2);
				// The return value comes from the first result slot, errFunc + 1.
				int __gen_ret = (int)LuaAPI.xlua_tointeger(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Returns an int and updates ref byte[] p1. The bytes go in as a Lua string and come back
		/// as the second result.
		/// </summary>
		public int __Gen_Delegate_Imp354(object p0, ref byte[] p1, int p2)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.lua_pushstring(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
                
                // 3 arguments and 2 results: slot errFunc + 1 holds the return value and errFunc +
                // 2 holds the new p1.
                PCall(LuaState, 3, 2, errFunc);
                
				// p1 is replaced by the bytes in the second result slot.
				p1 = LuaAPI.lua_tobytes(LuaState, errFunc + 2);
				int __gen_ret = (int)LuaAPI.xlua_tointeger(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Sends an object, three ints, a bool and another int, and returns one int.
		/// </summary>
		public int __Gen_Delegate_Imp355(object p0, int p1, int p2, int p3, bool p4, int p5)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
				LuaAPI.xlua_pushinteger(LuaState, p3);
				// The bool is pushed as a Lua boolean, between the integer arguments in
				// declaration order.
				LuaAPI.lua_pushboolean(LuaState, p4);
				LuaAPI.xlua_pushinteger(LuaState, p5);
                
                // 6 arguments, matching the six push calls, and 1 result.
                PCall(LuaState, 6, 1, errFunc);
                
				int __gen_ret = (int)LuaAPI.xlua_tointeger(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// Every parameter is a primitive, so no translator is fetched and every push is a direct
		/// LuaAPI call.
		/// </summary>
		public byte[] __Gen_Delegate_Imp356(int p0, int p1, int p2, bool p3, int p4)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
				LuaAPI.xlua_pushinteger(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
				LuaAPI.lua_pushboolean(LuaState, p3);
				LuaAPI.xlua_pushinteger(LuaState, p4);
                
                // 5 arguments and 1 result, which is read as bytes.
                PCall(LuaState, 5, 1, errFunc);
                
                // The first result is converted to byte[] before settop removes it.
                byte[] __gen_ret = LuaAPI.lua_tobytes(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// A void call with two objects followed by two ints.
		/// </summary>
		public void __Gen_Delegate_Imp357(object p0, object p1, int p2, int p3)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
				LuaAPI.xlua_pushinteger(LuaState, p3);
                
                // 4 arguments and no results.
                PCall(LuaState, 4, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Same arguments as __Gen_Delegate_Imp357, but one int result is read back.
		/// </summary>
		public int __Gen_Delegate_Imp358(object p0, object p1, int p2, int p3)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
				LuaAPI.xlua_pushinteger(LuaState, p3);
                
                // Requesting 1 result makes slot errFunc + 1 hold it, even if the Lua function
                // returns nothing or several values.
                PCall(LuaState, 4, 1, errFunc);
                
				int __gen_ret = (int)LuaAPI.xlua_tointeger(LuaState, errFunc + 1);
				LuaAPI.lua_settop(LuaState, errFunc - 1);
				return __gen_ret;
            }
        }
        
		/// <summary>
		/// The first argument is a float, pushed as a Lua number.
		/// </summary>
		public void __Gen_Delegate_Imp359(float p0, object p1, object p2, int p3)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				// lua_pushnumber receives the float widened to double, so the value Lua sees is
				// the float's exact value.
				LuaAPI.lua_pushnumber(LuaState, p0);
				translator.PushAny(LuaState, p1);
				translator.PushAny(LuaState, p2);
				LuaAPI.xlua_pushinteger(LuaState, p3);
                
                // 4 arguments in declaration order, and no results.
                PCall(LuaState, 4, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// A void call with eight arguments that alternate between object and int pushes.
		/// </summary>
		public void __Gen_Delegate_Imp360(object p0, int p1, object p2, object p3, int p4, int p5, object p6, int p7)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				translator.PushAny(LuaState, p2);
				translator.PushAny(LuaState, p3);
				LuaAPI.xlua_pushinteger(LuaState, p4);
				LuaAPI.xlua_pushinteger(LuaState, p5);
				translator.PushAny(LuaState, p6);
				LuaAPI.xlua_pushinteger(LuaState, p7);
                
                // The count 8 must stay equal to the number of push calls above. Adding or
                // removing a parameter without changing it would shift which stack slots Lua
                // treats as arguments.
                PCall(LuaState, 8, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// The longest argument list here: ten values and no result.
		/// </summary>
		public void __Gen_Delegate_Imp361(object p0, int p1, object p2, object p3, object p4, int p5, int p6, int p7, object p8, int p9)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				translator.PushAny(LuaState, p2);
				translator.PushAny(LuaState, p3);
				translator.PushAny(LuaState, p4);
				LuaAPI.xlua_pushinteger(LuaState, p5);
				LuaAPI.xlua_pushinteger(LuaState, p6);
				LuaAPI.xlua_pushinteger(LuaState, p7);
				translator.PushAny(LuaState, p8);
				LuaAPI.xlua_pushinteger(LuaState, p9);
                
                // 10 arguments, one per push above, and 0 results.
                PCall(LuaState, 10, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// A void call with eight arguments: an object, an int, two objects, three ints and a final
		/// object.
		/// </summary>
		public void __Gen_Delegate_Imp362(object p0, int p1, object p2, object p3, int p4, int p5, int p6, object p7)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				translator.PushAny(LuaState, p2);
				translator.PushAny(LuaState, p3);
				LuaAPI.xlua_pushinteger(LuaState, p4);
				LuaAPI.xlua_pushinteger(LuaState, p5);
				LuaAPI.xlua_pushinteger(LuaState, p6);
				translator.PushAny(LuaState, p7);
                
                // 8 arguments and no results.
                PCall(LuaState, 8, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Eight arguments, with four consecutive object values between the leading int and the
		/// trailing two ints.
		/// </summary>
		public void __Gen_Delegate_Imp363(object p0, int p1, object p2, object p3, object p4, object p5, int p6, int p7)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				LuaAPI.xlua_pushinteger(LuaState, p1);
				translator.PushAny(LuaState, p2);
				translator.PushAny(LuaState, p3);
				translator.PushAny(LuaState, p4);
				translator.PushAny(LuaState, p5);
				LuaAPI.xlua_pushinteger(LuaState, p6);
				LuaAPI.xlua_pushinteger(LuaState, p7);
                
                // 8 arguments and no results. The stack is still cut back afterward.
                PCall(LuaState, 8, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Seven arguments: four objects, two ints, then one object.
		/// </summary>
		public void __Gen_Delegate_Imp364(object p0, object p1, object p2, object p3, int p4, int p5, object p6)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
				translator.PushAny(LuaState, p2);
				translator.PushAny(LuaState, p3);
				LuaAPI.xlua_pushinteger(LuaState, p4);
				LuaAPI.xlua_pushinteger(LuaState, p5);
				translator.PushAny(LuaState, p6);
                
                // 7 arguments, matching the seven pushes, and 0 results.
                PCall(LuaState, 7, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Nine arguments, ending with a float pushed as a Lua number.
		/// </summary>
		public void __Gen_Delegate_Imp365(object p0, object p1, int p2, object p3, int p4, int p5, int p6, object p7, float p8)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
				translator.PushAny(LuaState, p3);
				LuaAPI.xlua_pushinteger(LuaState, p4);
				LuaAPI.xlua_pushinteger(LuaState, p5);
				LuaAPI.xlua_pushinteger(LuaState, p6);
				translator.PushAny(LuaState, p7);
				LuaAPI.lua_pushnumber(LuaState, p8);
                
                // 9 arguments and no results.
                PCall(LuaState, 9, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Five arguments: three objects, an int, then an object.
		/// </summary>
		public void __Gen_Delegate_Imp366(object p0, object p1, object p2, int p3, object p4)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
				translator.PushAny(LuaState, p2);
				LuaAPI.xlua_pushinteger(LuaState, p3);
				translator.PushAny(LuaState, p4);
                
                // 5 arguments and 0 results.
                PCall(LuaState, 5, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
		/// <summary>
		/// Four arguments: two objects, an int, then an object.
		/// </summary>
		public void __Gen_Delegate_Imp367(object p0, object p1, int p2, object p3)
		{
		    lock (luaEnv.luaEnvLock)
            {
                var LuaState = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(LuaState, errorFuncRef, luaReference);
			    ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(LuaState, p0);
				translator.PushAny(LuaState, p1);
				LuaAPI.xlua_pushinteger(LuaState, p2);
				translator.PushAny(LuaState, p3);
                
                // 4 arguments and 0 results. Only the settop cleanup remains after the call.
                PCall(LuaState, 4, 0, errFunc);
                
				LuaAPI.lua_settop(LuaState, errFunc - 1);
            }
        }
        
	}
	
	
}
