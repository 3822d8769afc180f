/*
 * A PureMVC proxy registered as "LuckBoxProxy" that stores two ints, FinalAward and AwardType,
 * through plain getters and setters.
 */
using PureMVC.Patterns;

namespace BririBex
{
	public class RALREVANLuckBoxPController : Proxy
	{
		public const string NAME = "LuckBoxProxy";
		public RALREVANLuckBoxPController() : base(NAME)
		{
		}

		private int finalAward;
		public int FinalAward
		{
			get
			{
				return finalAward;
			}

			set
			{
				finalAward = value;
			}
		}

		private int _awardType;//奖券类型;

		public int AwardType 
		{
			get {
				return _awardType;
			}
			set {
				_awardType = value;
			}
		}
	}
}
