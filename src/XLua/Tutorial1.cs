using System;
using UnityEngine;
namespace XLua
{
	public enum GenFlag
	{
		No = 0,
		/// <summary>
		/// The Obsolete attribute makes any use of GCOptimize give a compile warning with this
		/// message.
		/// </summary>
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
	/// <summary>
	/// Both delegates receive the Lua state pointer and a stack index. ObjectCast also takes a
	/// target object, and ObjectCheck returns whether the value at idx passes.
	/// </summary>
	public delegate object ObjectCast(IntPtr L, int idx, object target);

	public delegate bool ObjectCheck(IntPtr L, int idx);
}
namespace XLua
{
	/// <summary>
	/// Flags enum: Default is 0 and PackAsTable is bit 1, so more options must take further powers
	/// of two.
	/// </summary>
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
    /// The Cdecl calling convention must match the native Lua library, because this delegate is
    /// called from unmanaged code.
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
namespace Tutorial
{
	/// <summary>
	/// GenFlag.No asks xLua for its default binding of this interface without the GC optimisation
	/// flag.
	/// </summary>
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
namespace ZalvaFen{
	/// <summary>
	/// Value 3 is unused because this type has one Gang with no open or concealed split. 100 and up
	/// is a separate block of hold and lock actions.
	/// </summary>
	public enum RALREVANSendPlayActionType{
		/// <summary>
		/// 出牌.
		/// </summary>
		Play = 0,
		/// <summary>
		/// 碰.
		/// </summary>
		Peng = 1,
		/// <summary>
		/// 杠.
		/// </summary>
		Gang = 2,	
		/// <summary>
		/// 钻.
		/// </summary>
		Zuan = 4,
		/// <summary>
		/// 扁.
		/// </summary>
		Bian = 5,
		/// <summary>
		/// 诈.
		/// </summary>
		Za = 6,
		/// <summary>
		/// 杠诈.
		/// </summary>
		GangZa = 7,
		/// <summary>
		/// 胡牌.
		/// </summary>
		Hu = 8,
		/// <summary>
		/// 取消.
		/// </summary>
		Cancel = 9,
		/// <summary>
		/// 听.
		/// </summary>
		Ting = 10,
		/// <summary>
		/// 胡牌取消.
		/// </summary>
		HuCancel = 11,
		/// <summary>
		/// 吃牌.
		/// </summary>
		Chi = 12,

		/// <summary>
		/// ChiLeft and ChiRight follow Chi at 13 and 14; in RALREVANPlayActionType the same names
		/// are 16 and 17. The numbers differ between the two enums, so convert by name, not by
		/// casting the int.
		/// </summary>
		ChiLeft = 13,
		ChiRight = 14,
		
		/// <summary>
		/// 炒菜扣牌.
		/// </summary>
		LiangKou = 100,
		/// <summary>
		/// 锁定.
		/// </summary>
		Confirm = 101,
		/// <summary>
		/// 取消锁定.
		/// </summary>
		ConfirmUneable = 102,
		/// <summary>
		/// 取消扣牌.
		/// </summary>
		CancerKou = 103,
		
		/// <summary>
		/// 摸福.
		/// </summary>
		MoFu = 105,
		
		Baoting = 106,
		
		/// <summary>
		/// 扣钻.
		/// </summary>
		KouZa = 107,
		
		/// <summary>
		/// 扣杠诈.
		/// </summary>
		KouGangZa = 108,
	}

	/// <summary>
	/// The values here differ from RALREVANSendPlayActionType for the same names: Hu is 9 here but
	/// 8 there, and Cancel is 12 here but 9 there.
	/// </summary>
	public enum RALREVANPlayActionType
	{
		/// <summary>
		/// 出牌.
		/// </summary>
		Play = 0,		
		/// <summary>
		/// 碰.
		/// </summary>
		Peng = 1,
		/// <summary>
		/// 明杠.
		/// </summary>
		Minggang = 2,
		/// <summary>
		/// 暗杠.
		/// </summary>
		Angang = 3,
		/// <summary>
		/// 钻.
		/// </summary>
		Zuan = 4,
		/// <summary>
		/// 扁.
		/// </summary>
		Bian = 5,
		/// <summary>
		/// 诈.
		/// </summary>
		Za = 6,
		/// <summary>
		/// 杠诈.
		/// </summary>
		MingGangZa = 7,
		/// <summary>
		/// 暗杠诈.
		/// </summary>
		AnGangZa = 8,
		/// <summary>
		/// 胡牌.
		/// </summary>
		Hu = 9,
		/// <summary>
		/// 自摸.
		/// </summary>
		ZiMo = 10,
		/// <summary>
		/// 听.
		/// </summary>
		Ting = 11,
		/// <summary>
		/// 取消.
		/// </summary>
		Cancel = 12,
		/// <summary>
		/// 抢杠胡.
		/// </summary>
		QiangGangHu = 13,
		/// <summary>
		/// 摸福.
		/// </summary>
		MoFu = 14,
		/// <summary>
		/// 吃牌.
		/// </summary>
		Chi = 15,
		
		ChiLeft = 16,
		ChiRight = 17,
		
		/// <summary>
		/// 扣诈.
		/// </summary>
		KOUZA = 18,
		/// <summary>
		/// 扣杠诈.
		/// </summary>
		KOUGANGZA = 19,
	}
}
namespace ZalvaFen{
	public enum RALREVANGameType
	{
		/// <summary>
		/// 四人麻将.
		/// </summary>
		MJFour = 0,
		/// <summary>
		/// 两人麻将.
		/// </summary>
		MJTwo = 1,
	}
}
namespace ZalvaFen{
	/// <summary>
	/// Members take values by position from PENG as 0. Adding an entry in the middle renumbers all
	/// the entries after it.
	/// </summary>
	public enum RALREVANShowCardType{
		PENG = 0,
		/// <summary>
		/// 诈.
		/// </summary>
		ZA,
		/// <summary>
		/// 明杠.
		/// </summary>
		MINGGANG,
		/// <summary>
		/// 暗杠.
		/// </summary>
		ANGANG,
		/// <summary>
		/// 杠诈
		/// </summary>
		ZAGANG,
		/// <summary>
		/// 暗杠诈.
		/// </summary>
		ZAANGANG,
		/// <summary>
		/// 钻.
		/// </summary>
		ZUAN,
		/// <summary>
		/// 扁.
		/// </summary>
		BIAN,
		/// <summary>
		/// 摸福.
		/// </summary>
		MOFU,
		/// <summary>
		/// 单张.
		/// </summary>
		DANZHANG,
		/// <summary>
		/// 左扣.
		/// </summary>
		KOU_1,
		/// <summary>
		/// 对扣.
		/// </summary>
		KOU_2,
		/// <summary>
		/// 右扣.
		/// </summary>
		KOU_3,
		/// <summary>
		/// 碰扣.
		/// </summary>
		KOU_4,
		/// <summary>
		/// 吃牌
		/// </summary>
		Chi,
		
		ChiLeft,
		ChiRight,
		/// <summary>
		/// 扣诈.
		/// </summary>
		KOUZA,
		/// <summary>
		/// 扣杠诈.
		/// </summary>
		KOUGANGZA,
		
	}
}
