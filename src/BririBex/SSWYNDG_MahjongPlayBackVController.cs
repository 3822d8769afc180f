/*
 * A replay screen that keeps the base playback flow but builds the _ndg player manager and
 * settlement types. It switches the settlement mode on for play way 6 instead of 13.
 */
using ElteNo.CBase;
using UnityEngine;

namespace BririBex {
	/// <summary>
	/// 南滘麻将回放
	/// </summary>
	public class SSWYNDG_MahjongPlayBackVController : MahjongPlayBackView {
		public SSWYNDG_MahjongPlayBackVController(SSWYUIAsset asset) : base(asset) {
		}

		/// <summary>
		/// Sets up the seats as the base does; only the player manager type differs.
		/// </summary>
		public override void InitPBPlayerManager() {
			playerManager = new SSWYPBPlayerManager_ndg();
			lbPositionWhite = new UILabel[4];
			positionIcon = new GameObject[4];
			Transform position = _view.transform.Find("desk/center/position");
			for (int i = 0; i < 4; i++) {
				positionIcon[i] = position.Find(i + "/icon").gameObject;
				lbPositionWhite[i] = position.Find(i + "/white").GetComponent<UILabel>();
				playerManager.AddPlayer(i, _view.transform.Find("desk/seats/" + i).gameObject);
			}
		}

		public override void InitPBSettlement(FrdGameRecObj gameRecord) {
			settlementManager = new SSWYPBSettlement_ndg(settlement, gameRecord.gameid);
			settlementManager.InitUi();

			CheckModi(gameRecord);
		}

		/// <summary>
		/// 检测mod
		/// </summary>
		/// <param name="gameRecord">回放信息</param>
		private void CheckModi(ElteNo.CBase.FrdGameRecObj gameRecord) {
			var spePlayWaysItemTp = gameRecord.spePlayWaysItem;
			if (spePlayWaysItemTp != null && spePlayWaysItemTp.Count > 0 && lbPlay_mode != null) {
				for (int i = 0; i < spePlayWaysItemTp.Count; i++) {
					if (spePlayWaysItemTp[i] == 6) {
						settlementManager.SetModi(true);
						break;
					}
				}
			}
		}
	}
}
