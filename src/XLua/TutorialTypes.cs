/*
 * Sample types for the Lua bridge; ICalc and TestEnum carry the attribute that exposes a type to
 * Lua.
 */
namespace Tutorial
{
	[XLua.LuaCallCSharp(XLua.GenFlag.No)]
	public interface ICalc
	{
		int add(int a, int b);
	}

	public struct Param1
	{
		public int x;
		public string y;
	}

	[XLua.LuaCallCSharp(XLua.GenFlag.No)]
	public enum TestEnum
	{
		E1 = 0,
		E2 = 1,
	}

	public class DrivenClass
	{
	}
}
public class CSCallLua
{
	public class DClass
	{
	}
}
