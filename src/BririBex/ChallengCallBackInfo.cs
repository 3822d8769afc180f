/*
 * Holds one task-click result (an action code, an error code and a message) that is sent as a
 * notification body to the task mediator.
 */
using XLua;

namespace BririBex
{
    [Hotfix]
	public class ChallengCallBackInfo
	{
		public int action;

		public int errcode;

		public string message;

		public ChallengCallBackInfo(int act, int err_code, string msg)
		{
			this.action = -1;
			this.errcode = -1;
			this.message = string.Empty;
			this.action = act;
			this.errcode = err_code;
			this.message = msg;
		}
	}
}
