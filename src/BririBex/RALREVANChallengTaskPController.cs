/*
 * Proxy that serves challenge task data from GameClient: the current task, the ticket count,
 * whether the begin panel is showing, and the click and reset calls. It keeps the selected task
 * index, which starts at -1 and is read by the mediator when a challenge starts or its cost is
 * priced. Two helpers format seconds as a short countdown string and large numbers in units of ten
 * thousand with a localized suffix.
 */
using System;
using System.Text;
using ElteNo.CBase;
using PureMVC.Patterns;
using XLua;

namespace BririBex
{
    [Hotfix]
	public class RALREVANChallengTaskPController : Proxy
	{
		public const string NAME = "ChallengTaskProxy";

		public int Selectitem_index;

		public RALREVANChallengTaskPController() : base("ChallengTaskProxy")
		{
			this.Selectitem_index = -1;
			this.Selectitem_index = -1;
		}

		public LpRenWu LpChallengReWu
		{
			get
			{
				return GameClient.GetLpRenWu();
			}
		}

		/// <summary>
		/// Every action goes to GameClient, and only act 2 is also answered here with a success
		/// result, which the mediator handles in its action 2 branch.
		/// </summary>
		public void ClickRenWu(int act, int select_item)
		{
			GameClient.ClickLpRenWu(act, select_item);
			if (act == 2)
			{
				base.SendNotification("ChallengTaskMediatoronlprenwuclick", new ChallengCallBackInfo(act, 0, "ok"));
			}
		}

		public void ReSetLpRenWu()
		{
			GameClient.ReSetLpRenWu();
		}

		public int GetTitckA
		{
			get
			{
				return GameClient.GetMyLpTicketA();
			}
		}

		/// <summary>
		/// Uses the largest nonzero unit. The day and hour forms end with a colon and have no
		/// padding, while the minute and second forms are zero padded. For example, 90061 gives
		/// "1:1:", 3725 gives "1:2:", 125 gives "02:05" and 7 gives "00:07". A negative input gives
		/// an empty string, because integer division truncates toward zero.
		/// </summary>
		public string DateDiff(int second)
		{
			int secondsPerDay = 86400;
			int secondsPerHour = 3600;
			int secondsPerMinute = 60;
			int days = second / secondsPerDay;
			int hours = 0;
			StringBuilder stringBuilder = new StringBuilder();
			if (days > 0)
			{
				hours = (second - days * secondsPerDay) / secondsPerHour;
				stringBuilder.Append(days);
				stringBuilder.Append(":");
				stringBuilder.Append(hours);
				stringBuilder.Append(":");
				return stringBuilder.ToString();
			}
			hours = second / secondsPerHour;
			int minutes = 0;
			if (hours > 0)
			{
				minutes = (second - hours * secondsPerHour) / secondsPerMinute;
				stringBuilder.Append(hours);
				stringBuilder.Append(":");
				stringBuilder.Append(minutes);
				stringBuilder.Append(":");
				return stringBuilder.ToString();
			}
			minutes = second / secondsPerMinute;
			int seconds = 0;
			if (minutes > 0)
			{
				if (minutes < 10)
				{
					stringBuilder.Append(0);
				}
				seconds = second - minutes * secondsPerMinute;
				stringBuilder.Append(minutes);
				stringBuilder.Append(":");
				if (seconds < 10)
				{
					stringBuilder.Append(0);
				}
				stringBuilder.Append(seconds);
				return stringBuilder.ToString();
			}
			if (second >= 0)
			{
				stringBuilder.Append(0);
				stringBuilder.Append(0);
				stringBuilder.Append(":");
				if (second < 10)
				{
					stringBuilder.Append(0);
				}
				stringBuilder.Append(second);
				return stringBuilder.ToString();
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// True only when the task mediator's isNull is false, it has a view, the begin panel is
		/// active, and GameClient reports the task showing.
		/// </summary>
		public bool IsGetChallenTaskIng
		{
			get
			{
				RALREVANChallengTaskMController taskMediator = GameFacade.Instance.RetrieveMediator("ChallengTaskMediator") as RALREVANChallengTaskMController;
				return !taskMediator.isNull && taskMediator.ViewComponent != null && (taskMediator.ViewComponent.IsChallTaskBeginActive() && GameClient.IsLpRenWuShowing());
			}
		}

		/// <summary>
		/// Branches on the length of var.ToString(). Under 5 characters the text is returned
		/// unchanged, 5 to 8 characters use suffix 260003, and longer texts use 260004, with both
		/// dividing by 10000. Exact multiples print the plain quotient, so 20000 gives "2". Other
		/// values keep two decimals with one trailing zero trimmed, so 15000 gives "1.5" and 12345
		/// gives "1.23".
		/// </summary>
		public string TarnsFormNum(double var)
		{
			double remainder = var % 10000.0;
			double tenThousands = var / 10000.0;
			string text = tenThousands.ToString("0.00");
			if (var.ToString().Length < 5)
			{
				return var.ToString();
			}
			int length = var.ToString().Length;
			if (length >= 5 && length < 9)
			{
				if (remainder == 0.0)
				{
					return tenThousands.ToString() + RALREVANTextManager.Instance.GetByID("260003");
				}
				if (text.EndsWith("0"))
				{
					text = text.Substring(0, text.Length - 1);
				}
				return text + RALREVANTextManager.Instance.GetByID("260003");
			}
			else
			{
				if (remainder == 0.0)
				{
					return tenThousands.ToString() + RALREVANTextManager.Instance.GetByID("260004");
				}
				if (text.EndsWith("0"))
				{
					text = text.Substring(0, text.Length - 1);
				}
				return text + RALREVANTextManager.Instance.GetByID("260004");
			}
		}
	}
}
