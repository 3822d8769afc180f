using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace ElteNo.GameHall
{
	public class ZXBase
	{

		/// <summary>
		/// 数组截取
		/// </summary>
		/// <param name="Source">Source.</param>
		/// <param name="StartIndex">Start index.</param>
		/// <param name="EndIndex">End index.</param>
		public static string[] SplitArray(string[] Source, int StartIndex, int EndIndex)
		{
			// Both indices are inclusive, so StartIndex 2 and EndIndex 4 give three elements.
			// EndIndex below StartIndex - 1 makes a negative size and throws.
			string[] Result = new string[EndIndex - StartIndex + 1];
			for (int i = 0; i <= EndIndex - StartIndex; i++)
			{
				Result[i] = Source[i + StartIndex];
			}
			return Result;
		}

		public static string getMD5String(string inputString)
		{
			//create new instance of md5 
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

			//convert the input text to array of bytes 
			byte[] hashBytes = md5.ComputeHash(Encoding.ASCII.GetBytes(inputString));

			//create new instance of StringBuilder to save hashed bytes 
			StringBuilder sb = new StringBuilder(60);

			//loop on hashBytes and append hashed values to sb 
			for (int i = 0; i < hashBytes.Length; i++)
			{
				// Each byte becomes two lowercase hex digits, so the 16-byte MD5 gives a
				// 32-character string.
				sb.AppendFormat("{0:x2}", hashBytes[i]);
			}

			//return hashed string 
			return sb.ToString();
		}
		public static bool CheckKey(string key, string input, int length_min, int length_max)
		{
			if (length_min < 0)
				return false;
			if (key == "")
				return false;
			// Both length bounds are inclusive; a null input throws here.
			if (input.Length < length_min || input.Length > length_max)
				return false;
			// The pattern is unanchored, so it succeeds if any substring matches unless key itself
			// uses ^ and $.
			Match m = Regex.Match(input, key);
			return m.Success;
		}
	}
}
