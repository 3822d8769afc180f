/*
 * Collects stack-trace text from an exception's chain of inner exceptions, joining each with a
 * ------ separator.
 */
using System;
using System.Text;

/// <summary>
/// 获取异常信息工具类
/// </summary>
public class RALREVANExceptionStackTrace
{
        public RALREVANExceptionStackTrace()
        {
           
        }

    public static string GetStackTrace(Exception exp)
        {
        Exception InnerExp = exp.InnerException;
        StringBuilder sbTrace = new StringBuilder();
        while (InnerExp != null)
        {
            sbTrace.Append(string.IsNullOrEmpty(InnerExp.StackTrace) ? string.Empty : InnerExp.StackTrace);
            sbTrace.Append("------");
            InnerExp = InnerExp.InnerException;
        }
        // The outer exception's own trace is returned only when there are no inner exceptions,
        // since any inner one adds a separator.
        if (string.IsNullOrEmpty(sbTrace.ToString()))
            return exp.StackTrace;
        return sbTrace.ToString();
    }
}
