using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using XLua;

/// <summary>
/// 公用函数(基本函數)
/// </summary>
[Hotfix]
public class ZXBase{	
	/// <summary>
	/// 取得一个数组 Source原数组,StartIndex从第几位开始取 EndIndex取到几位
	/// </summary>
	/// <param name="Source"></param>
	/// <param name="StartIndex"></param>
	/// <param name="EndIndex"></param>
    /// <returns></returns>
    public static string[] SplitArray(string[] Source, int StartIndex, int EndIndex)
	{
		// Both indexes are inclusive: Source {a,b,c,d} with 1 and 2 gives {b,c}. Out-of-range
		// indexes throw IndexOutOfRangeException.
		string[] A = new string[EndIndex-StartIndex+1];
		for(int i = 0;i<=EndIndex-StartIndex;i++)
			A[i] = Source[i+StartIndex];
		return A;
    }

    /// <summary>
    /// 取字符串的MD5值
    /// </summary>
    /// <param name="inputString"></param>
    /// <returns></returns>
	public static string getMD5String(string inputString){
		
		MD5CryptoServiceProvider MD5Provider = new MD5CryptoServiceProvider();
		// ASCII encoding turns non-ASCII characters into "?" before hashing, so such inputs can
		// share a hash.
		byte[] byteHash = MD5Provider.ComputeHash(Encoding.ASCII.GetBytes(inputString));
		StringBuilder strHash = new StringBuilder(60);
		for(int intIndex=0; intIndex < byteHash.Length; intIndex++)
			strHash.AppendFormat("{0:x2}",byteHash[intIndex]);
		return strHash.ToString();
	}

    /// <summary>
    /// 检查键
    /// *[0～9a-zA-Z]+$;   代表输入任意数字字母
    /// *[0-9]{5}$;    代表输入5位数字
    /// *[0-9]{5,11}$;   代表输入5到11位数字
    /// *[0-9]{5,}$;    代表至少输入5位数字
    /// *([0-9]{3})*$;   代表数字必须是3的倍数
    /// </summary>
    /// <returns><c>true</c>, if key was checked, <c>false</c> otherwise.</returns>
    /// <param name="key">Key.</param>
    /// <param name="input">Input.</param>
    /// <param name="length_min">Length minimum.</param>
    /// <param name="length_max">Length max.</param>
     public static bool CheckKey(string key, string input, int length_min, int length_max)
	 {
		// An empty pattern is rejected; length_min must not be negative. A null input throws.
		if(length_min < 0 || key == string.Empty)
			return false;
        if (input.Length < length_min || input.Length > length_max)
            return false;

        // Regex.Match searches anywhere in input, so the pattern needs its own anchors to match
        // the whole string.
        Match m = Regex.Match(input, key);
		return m.Success;
	}
}
