/*
 * Turns DateTime values and second counts into short Chinese display text: relative day names,
 * "time ago" labels and two-unit spans such as days plus hours. GetTimeDifference relies on the
 * tick-difference helpers below, and ConvertDateToString uses GetWeekStart to find the Monday that
 * opens the current week. Each span helper takes the absolute difference, so swapping its two
 * arguments gives the same result.
 */
using System.Text;
using System;

/**
* 日期转换类
* */
public class RALREVANDateConvert
{
    public RALREVANDateConvert()
    {
    }


  public static DateTime GetYesterday()
    {
        return DateTime.Now.AddDays(-1);
    }
    
       public static DateTime GetTomorrow()
        {
        return DateTime.Now.AddDays(1);
    }

     public static string ConvertDateToString(DateTime dt)
        {

        DateTime now = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 00:00:00");

        // Days are matched by their short date string in the current culture, so the time part is
        // ignored; today and tomorrow are checked before any week range.
        if (dt.ToShortDateString() == DateTime.Now.ToShortDateString()) { return "今天"; }
        if (dt.ToShortDateString() == DateTime.Now.AddDays(1).ToShortDateString()) { return "明天"; }
        string[] WeekDays ={"日","一","二","三","四","五","六"};
        // Formatting DayOfWeek with "d" gives its number, 0 for Sunday through 6 for Saturday,
        // which indexes WeekDays.
        string weekday = WeekDays[Convert.ToInt32(dt.DayOfWeek.ToString("d"))].ToString();
        DateTime firstDayWeek2 = GetWeekStart(DateTime.Now);
        DateTime firstDayWeek = Convert.ToDateTime(firstDayWeek2.ToShortDateString() + " 00:00:00");
        DateTime endDayWeek = firstDayWeek.AddDays(6);
        // The week runs from Monday 00:00:00 to Sunday 23:59:59, so an earlier day of this week
        // also gets the 本周 label, not only a later one.
        DateTime endDayWeekT = Convert.ToDateTime(endDayWeek.ToShortDateString() + " 23:59:59");
        if (dt >= firstDayWeek && dt <= endDayWeekT) { return "本周" + weekday; }
        DateTime nextdayweek2 = endDayWeekT.AddDays(1);
        // Next week starts one second after this week ends; e.g. on a Wednesday, a date on next
        // Tuesday returns 下周二.
        DateTime nextFirstDayWeek = Convert.ToDateTime(nextdayweek2.ToShortDateString() + " 00:00:00");
        DateTime nextendDayWeek2 = nextFirstDayWeek.AddDays(6);
        DateTime nextendDayWeek = Convert.ToDateTime(nextendDayWeek2.ToShortDateString() + " 23:59:59");
        if (dt >= nextFirstDayWeek && dt <= nextendDayWeek) { return "下周" + weekday; }
        // Anything outside these two weeks falls back to month and day, with no year.
        return dt.ToString("MM月dd日");

    }

    //日期啊之间距离的格式化转换
     public static string ConvertDateToDayString(DateTime dt)
        {
        DateTime now = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 00:00:00");

        // Only yesterday and today get names; every other date uses the month/day form.
        if (dt.ToShortDateString() == DateTime.Now.AddDays(-1).ToShortDateString()) { return "昨天"; }

        if (dt.ToShortDateString() == DateTime.Now.ToShortDateString()) { return "今天"; }

        return dt.ToString("MM月dd日");

    }

    //计算时间差
     public static string GetTimeDifference(string time)
        {
        if (!string.IsNullOrEmpty(time))
        {
            DateTime currentTime = DateTime.Now;
            DateTime cmpTime = Convert.ToDateTime(time);//传入格式为 2013/11/26 13:11:39

            // A future time returns empty, since the absolute difference below would otherwise
            // read it as past.
            if (currentTime < cmpTime)
            {
                //否则的话会是负天数显示
                return string.Empty;
            }

            long nDiff = DateLongDiffReturnSecond(currentTime, cmpTime);

            long nSecondOfYear = 31536000;//1年
            // A month is counted as 30 days and a year as 365.
            long nSecondOfMonth = 2592000;//1个月
            long nSecondOfDay = 86400;//1天
            long nSecondOfHour = 3600;//1小时
            long nSecondOfTreeMinute = 300;
            long nSecondOfMinute = 60;//1分钟

            UnityEngine.Debug.Log("nDiff:" + nDiff);

            // Each bucket divides by its unit and truncates, and a boundary belongs to the lower
            // bucket: up to 300 seconds is 刚刚, 1000 seconds is 1000/60 = 16 → 16分钟前, and exactly
            // 3600 seconds reads 60分钟前.
            if (nDiff >= 0 && nDiff <= nSecondOfTreeMinute) return "刚刚";
            else if (nDiff > nSecondOfTreeMinute && nDiff <= nSecondOfHour) return nDiff / nSecondOfMinute + "分钟前";
            else if (nDiff > nSecondOfHour && nDiff <= nSecondOfDay) return nDiff / nSecondOfHour + "小时前";
            else if (nDiff > nSecondOfDay && nDiff <= nSecondOfMonth) return nDiff / nSecondOfDay + "天前";
            else if (nDiff > nSecondOfMonth && nDiff <= nSecondOfYear) return nDiff / nSecondOfMonth + "个月前";
            else if (nDiff > nSecondOfYear) return nDiff / nSecondOfYear + "年前";
        }
        return string.Empty;
    }
    
    
    /// <summary>
    /// Returns midnight of the Monday on or before datePoint; a Sunday steps back six days.
    /// </summary>
    private static DateTime GetWeekStart(DateTime datePoint)
        {
        DateTime weekStart = new DateTime();

        switch (datePoint.DayOfWeek.ToString())
        {
            case "Monday":
                weekStart = datePoint.Date;
                break;
            case "Tuesday":
                weekStart = datePoint.Date.AddDays(-1);
                break;
            case "Wednesday":
                weekStart = datePoint.Date.AddDays(-2);
                break;
            case "Thursday":
                weekStart = datePoint.Date.AddDays(-3);
                break;
            case "Friday":
                weekStart = datePoint.Date.AddDays(-4);
                break;
            case "Saturday":
                weekStart = datePoint.Date.AddDays(-5);
                break;
            case "Sunday":
                weekStart = datePoint.Date.AddDays(-6);
                break;
        }
        return weekStart;
    }

    //计算两个日期的差，返回天时分秒
    public static string DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
        TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
        TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        // Only the two largest units are shown; e.g. 1 day 5 hours 30 minutes gives 1天5小时. A span
        // under one second returns an empty string.
        if (ts.Days > 0)
        {
            return ts.Days.ToString() + "天" + ts.Hours.ToString() + "小时";
        }
        else if (ts.Hours > 0)
        {

            return ts.Hours.ToString() + "小时" + ts.Minutes.ToString() + "分钟";
        }
        else if (ts.Minutes > 0)
        {

            return ts.Minutes.ToString() + "分钟" + ts.Seconds.ToString() + "秒";
        }
        else if (ts.Seconds > 0)
        {
            return ts.Seconds.ToString() + "秒";
        }
        return string.Empty;

    }

    /// <summary>
    /// Like DateDiff above, but it never shows seconds: whole minutes alone once the span is under
    /// an hour, and 1分钟 for anything under a minute.
    /// </summary>
    public static string DateDiffMiniute(DateTime DateTime1, DateTime DateTime2)
        {
        TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
        TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        if (ts.Days > 0)
        {
            return ts.Days.ToString() + "天" + ts.Hours.ToString() + "小时";
        }
        else if (ts.Hours > 0)
        {

            return ts.Hours.ToString() + "小时" + ts.Minutes.ToString() + "分钟";
        }
        else if (ts.Minutes > 0)
        {

            return ts.Minutes.ToString() + "分钟";
        }

        return "1分钟";

    }
    
    
    /// <summary>
    /// Whole days only; 47 hours gives 1.
    /// </summary>
    public static int DateDiffReturnDay(DateTime DateTime1, DateTime DateTime2)
        {
        TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
        TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        return ts.Days;

    }

    public static int DateDiffReturnMinute(DateTime DateTime1, DateTime DateTime2)
        {
        TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
        TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        return (int)ts.TotalMinutes;

    }


    public static int DateDiffReturnSecond(DateTime DateTime1, DateTime DateTime2)
        {
        TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
        TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        return (int)ts.TotalSeconds;

    }



    public static long DateLongDiffReturnSecond(DateTime DateTime1, DateTime DateTime2)
        {
        TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
        TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        return (long)ts.TotalSeconds;

    }




    /// <summary>
    /// Same two-unit rule as DateDiff(DateTime, DateTime), computed with integer division on a raw
    /// second count.
    /// </summary>
    public static string DateDiff(int second)
        {
        const int perday = 86400;
        const int perhour = 3600;
        const int perminute = 60;

        int daystotal = second / perday;
        int hourtotal = 0;

        StringBuilder sb = new StringBuilder();
        if (daystotal > 0)
        {

            // e.g. 90061 seconds: 1 day, then 3661/3600 = 1 hour → 1天1小时.
            hourtotal = (second - daystotal * perday) / perhour;
            sb.Append(daystotal);
            sb.Append("天");
            sb.Append(hourtotal);
            sb.Append("小时");




            return sb.ToString();
        }

        hourtotal = second / perhour;
        int minutetotal = 0;

        if (hourtotal > 0)
        {
            minutetotal = (second - hourtotal * perhour) / perminute;
            sb.Append(hourtotal);
            sb.Append("小时");
            sb.Append(minutetotal);
            sb.Append("分钟");
            return sb.ToString();
        }

        minutetotal = second / perminute;
        int secondtotal = 0;
        if (minutetotal > 0)
        {

            secondtotal = second - minutetotal * perminute;
            sb.Append(minutetotal);
            sb.Append("分钟");

            sb.Append(secondtotal);
            sb.Append("秒");




            return sb.ToString();
        }

        // Zero gives 0秒. A negative count fails every check above, because integer division
        // truncates toward zero, and it returns an empty string.
        if (second >= 0)
        {
            sb.Append(second);
            sb.Append("秒");
            return sb.ToString();
        }
        return sb.ToString();





    }

}
