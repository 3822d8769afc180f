/*
 * Declares shared xLua bridge types: generation and optimize flags, lazy member kinds, delegates
 * that convert or check the value at a Lua stack index, and the native callback signature.
 */
using System;
using UnityEngine;
namespace XLua
{
	public enum GenFlag
	{
		No = 0,
		[Obsolete("use GCOptimizeAttribute instead")]
		GCOptimize = 1,
	}
}
namespace XLua
{
	public enum LazyMemberTypes
	{
		Method = 0,
		FieldGet = 1,
		FieldSet = 2,
		PropertyGet = 3,
		PropertySet = 4,
		Event = 5,
	}
}
namespace XLua
{
	public delegate object ObjectCast(IntPtr L, int idx, object target);

	public delegate bool ObjectCheck(IntPtr L, int idx);
}
namespace XLua
{
	[Flags]
	public enum OptimizeFlag
	{
		Default = 0,
		PackAsTable = 1,
	}
}
namespace XLua
{
	public interface RawObject
	{
		object Target { get; }
	}
}
namespace XLua.LuaDLL
{
    /// <summary>
    /// Cdecl matches the Lua C library, which calls back with its state and reads the returned int
    /// as the count of results pushed.
    /// </summary>
    [System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);
}
namespace XLua.TemplateEngine
{
	public enum TokenType
	{
		Code = 0,
		Eval = 1,
		Text = 2,
	}
}
