// Stand-in for xLua's DelegateBridgeBase: the base of the project's generated DelegateBridge, which holds one Lua
// function (by registry reference) and calls it through the raw C API.
using System;
using KeraState = global::KeraLua.Lua;
using KeraStatus = global::KeraLua.LuaStatus;

namespace XLua
{
    public abstract class DelegateBridgeBase : LuaBase
    {
        protected int errorFuncRef;

        public DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        /// <summary>Calls the function below the nArgs arguments; on a Lua error cuts the stack back to before
        /// errFunc and throws the message.</summary>
        protected void PCall(IntPtr L, int nArgs, int nResults, int errFunc)
        {
            KeraState s = KeraState.FromIntPtr(L);
            if (s.PCall(nArgs, nResults, errFunc) != KeraStatus.OK)
            {
                string message = s.ToString(-1, false);
                s.SetTop(errFunc - 1);
                throw new LuaException(message);
            }
        }
    }
}
