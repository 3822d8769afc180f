/*
 * Two-player friend table view. After base initialisation it sets the title from the current game
 * ID, hides the default main panel, and makes the settlement's "Main-2" child the main panel. The
 * room number and date labels are then rebound to that child.
 */
using ElteNo.CBase;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANFriendTableTwoPeopleVController : RALREVANFriendTableBaseVController
	{
		public RALREVANFriendTableTwoPeopleVController(SSWYUIAsset asset) : base(asset)
		{
		}

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			GameId_Type gameIdType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
			// A game ID that matches no case leaves the title empty.
			string text = string.Empty;
			switch (gameIdType)
			{
			case GameId_Type.HUANGHUAMJ:
				text = "黄骅麻将";
				break;
			case GameId_Type.MENGCUNMJ:
				text = "孟村麻将";
				break;
			case GameId_Type.YANSHANMJ:
				text = "盐山麻将";
				break;
			}
			this.titleSprite.text = text;
			this.titleSprite.MakePixelPerfect();

            this.main.gameObject.SetActive(false);

            // From here on, main, roomNumberLabel and dateLabel all point into Main-2 rather than
            // the default panel.
            this.main = this.settlement.transform.Find("Main-2");
            this.main.gameObject.SetActive(true);
            this.roomNumberLabel = this.main.Find("info/room/number").GetComponent<UILabel>();
            this.dateLabel = this.main.Find("info/date").GetComponent<UILabel>();
		}
	}
}
