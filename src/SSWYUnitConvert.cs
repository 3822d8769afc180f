/*
 * Formats integer scores for display. Friend rooms store scores in tenths, so the GetFloatString
 * overloads divide by ten there and leave scores from other rooms unchanged, while the playback
 * variant always divides. The Transform methods shorten large numbers with the Chinese units 千, 万
 * and 亿. They choose the unit by digit count and cut the fraction to two places through
 * DecimalToString.
 */
using System;
using ElteNo.CBase;

public class SSWYUnitConvert
{
    public static string GetFloatString(int score)
    {
        var room = GameClient.GetCurGameRoom();
        if (room != null)
        {
            if (room.room_Type == (int)room_type.Friend)
            {
                // Whole tenths print without a decimal: 30 gives "3" and 25 gives "2.5"; the "0.0"
                // format uses the current culture's separator.
                if (score % 10 == 0)
                {
                    return (score / 10).ToString();
                }
                else
                {
                    return (score * 1f / 10f).ToString("0.0");
                }
            }
        }

        return score.ToString();
    }

    public static float GetIntByFloatString(int score)
    {
        // Parses the display string back using the current culture, so a friend-room score of 25
        // yields 2.5f.
        return Convert.ToSingle(GetFloatString(score));
    }
    public static string GetFloatString(string score)
    {
        var room = GameClient.GetCurGameRoom();
        if (room != null)
        {
            if (room.room_Type == (int)room_type.Friend)
            {
                int fen = 0;
                bool flag = Int32.TryParse(score, out fen);
                if (!flag)
                {
                    // Text that is not an integer is shown unchanged.
                    return score;
                }
                if (fen % 10 == 0)
                {
                    return (fen / 10).ToString();
                }
                else
                {
                    return (fen * 1f / 10f).ToString("0.0");
                }
            }
        }

        return score.ToString();
    }
    public static string GetPlayBackFloatString(int fen)
    {
        // Same tenths rule as GetFloatString, but without checking the room type.
        if (fen % 10 == 0)
        {
            return (fen / 10).ToString();
        }
        else
        {
            return (fen * 1f / 10f).ToString("0.0");
        }
    }

    /// <summary>
    /// 将分数转化 千，万，亿
    /// </summary>
    public static string TransformTextUnitThousand(int var)
    {
        // The length counts the minus sign, so -1500 has length 5 and takes the 万 branch, giving
        // "-0.15万".
        int varLength = var.ToString().Length;

        if (varLength <= 3)
        {
            return var.ToString();
        }
        else if (varLength > 3 && varLength < 5)
        {
            if (var % 1000f == 0)
            {
                return (var / 1000f).ToString() + "千";
            }
            // Example: 1234 gives 1.234, which is truncated to "1.23千"; an exact 2000 gives "2千".
            return DecimalToString(Convert.ToDecimal(var / 1000f), 2) + "千";
        }
        else if (varLength >= 5 && varLength < 9)
        {

            if (var % 10000f == 0)
            {
                return (var / 10000f).ToString() + "万";
            }
            return DecimalToString(Convert.ToDecimal(var / 10000f), 2) + "万";

        }

        else
        {
            if (var % 100000000f == 0)
            {
                return (var / 100000000f).ToString() + "亿";
            }
            // Float division keeps about seven significant digits before the decimal conversion,
            // so 123456789 becomes about 1.234568 and prints "1.23亿".
            return DecimalToString(Convert.ToDecimal(var / 100000000f), 2) + "亿";
        }
    }
    /// <summary>
    /// 将分数转化 万，亿
    /// </summary>
    public static string TransformTextUnit(int var)
    {
        int varLength = var.ToString().Length;

        // Values shorter than five characters, from -999 through 9999, are returned as they are.
        if (varLength < 5)
        {
            return var.ToString();
        }
        else if (varLength >= 5 && varLength < 9)
        {
            if (var % 10000f == 0)
            {
                return (var / 10000f).ToString() + "万";
            }
            return DecimalToString(Convert.ToDecimal(var / 10000f), 2) + "万";
        }
        else
        {
            if (var % 100000000f == 0)
            {
                return (var / 100000000f).ToString() + "亿";
            }
            return DecimalToString(Convert.ToDecimal(var / 100000000f), 2) + "亿";
        }
    }

    /// <summary>
    /// 将decimal类型转成指定小数位数且不进行四舍五入的字符串
    /// </summary>
    public static string DecimalToString(decimal num, int scale)
    {
        // Cuts the digits after "." without rounding: 1.239 with scale 2 gives "1.23", and 1.5
        // keeps "1.5" because Math.Min limits the take to the digits present; a string without "."
        // is returned whole.
        string str = num.ToString();
        int index = str.IndexOf(".");
        int count = str.Length;
        if (index != -1)
        {

            return string.Format("{0}.{1}", str.Substring(0, index), str.Substring(index + 1, Math.Min(count - index - 1, scale)));
        }
        else
        {
            return num.ToString();
        }
    }

}
