// Stand-in for xLua's ObjectTranslator: moves values between C# and the Lua stack. Numbers, strings, booleans
// and the Lua handles are Lua values; every other object goes to Lua as NLua's userdata, so scripts reach its
// fields, properties and methods; a Lua function asked for as a delegate type becomes that delegate.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;
using KeraState = global::KeraLua.Lua;
using KeraRegistry = global::KeraLua.LuaRegistry;
using KeraType = global::KeraLua.LuaType;

namespace XLua
{
    public class ObjectTranslator
    {
        readonly LuaEnv luaEnv;

        public ObjectTranslator(LuaEnv luaenv)
        {
            luaEnv = luaenv;
        }

        public void PushAny(IntPtr L, object o)
        {
            KeraState s = KeraState.FromIntPtr(L);
            if (o == null) s.PushNil();
            else if (o is bool) s.PushBoolean((bool)o);
            else if (o is string) s.PushString((string)o);
            else if (o is byte[]) s.PushBuffer((byte[])o);
            else if (o is int || o is long || o is short || o is sbyte || o is byte || o is uint || o is ushort || o is ulong || o is char)
                s.PushInteger(Convert.ToInt64(o, CultureInfo.InvariantCulture));
            else if (o is double || o is float || o is decimal) s.PushNumber(Convert.ToDouble(o, CultureInfo.InvariantCulture));
            else if (o is LuaBase) ((LuaBase)o).Push(s);
            else luaEnv.PushUserData(o);
        }

        public void Push(IntPtr L, object o)
        {
            PushAny(L, o);
        }

        /// <summary>
        /// This stub turns a decimal into a Lua double through PushAny, so digits beyond double
        /// precision are lost. xLua itself keeps a decimal whole as its own userdata.
        /// </summary>
        public void PushDecimal(IntPtr L, decimal val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineVector2(IntPtr L, Vector2 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineVector3(IntPtr L, Vector3 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineVector4(IntPtr L, Vector4 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineColor(IntPtr L, Color val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineBounds(IntPtr L, Bounds val)
        {
            PushAny(L, val);
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return GetObject(L, index, typeof(T)) as T;
        }

        /// <summary>The value at index as type (object: its natural C# form); null for nil.</summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            KeraState s = KeraState.FromIntPtr(L);
            int idx = s.AbsIndex(index);
            object v;
            switch (s.Type(idx))
            {
                case KeraType.None:
                case KeraType.Nil:
                    return null;
                case KeraType.Boolean:
                    v = s.ToBoolean(idx);
                    break;
                case KeraType.Number:
                    v = s.IsInteger(idx) ? (object)s.ToInteger(idx) : s.ToNumber(idx);
                    break;
                case KeraType.String:
                    if (type == typeof(byte[])) return s.ToBuffer(idx, false);
                    v = s.ToString(idx, false);
                    break;
                case KeraType.Table:
                    s.PushCopy(idx);
                    v = new LuaTable(s.Ref(KeraRegistry.Index), luaEnv);
                    break;
                case KeraType.Function:
                    s.PushCopy(idx);
                    LuaFunction f = new LuaFunction(s.Ref(KeraRegistry.Index), luaEnv);
                    if (typeof(Delegate).IsAssignableFrom(type) && type != typeof(Delegate)) return MakeDelegate(f, type);
                    v = f;
                    break;
                default:
                    s.PushCopy(idx);
                    v = luaEnv.PopUserData();
                    break;
            }
            return ConvertTo(v, type);
        }

        static object ConvertTo(object v, Type type)
        {
            if (v == null || type == typeof(object) || type.IsInstanceOfType(v)) return v;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
            {
                if (v is string) return Enum.Parse(target, (string)v);
                return Enum.ToObject(target, Convert.ToInt64(v, CultureInfo.InvariantCulture));
            }
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return Convert.ChangeType(v, target, CultureInfo.InvariantCulture);
            throw new InvalidCastException("can not convert a " + v.GetType().Name + " from Lua to " + type.Name);
        }

        /// <summary>A delegate of type whose calls run the Lua function and convert its result.</summary>
        Delegate MakeDelegate(LuaFunction f, Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => (Expression)Expression.Convert(p, typeof(object))));
            MethodInfo call = typeof(LuaFunction).GetMethod("Invoke", BindingFlags.NonPublic | BindingFlags.Instance);
            Expression body = Expression.Call(Expression.Constant(f), call, args, Expression.Constant(invoke.ReturnType, typeof(Type)));
            body = invoke.ReturnType == typeof(void) ? (Expression)Expression.Block(typeof(void), body) : Expression.Convert(body, invoke.ReturnType);
            return Expression.Lambda(type, body, ps).Compile();
        }

        /// <summary>Takes every value above oldTop off the stack, in order.</summary>
        internal object[] PopResults(KeraState s, int oldTop)
        {
            int top = s.GetTop();
            List<object> results = new List<object>();
            for (int i = oldTop + 1; i <= top; i++) results.Add(GetObject(s.Handle, i, typeof(object)));
            s.SetTop(oldTop);
            return results.ToArray();
        }
    }
}
