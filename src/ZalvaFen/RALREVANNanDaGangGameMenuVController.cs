/*
 * Menu view for this variant. It overrides how the friend-table header is filled.
 */
using UnityEngine;
using BririBex;
using TordaTia;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace ZalvaFen
{
    public class RALREVANNanDaGangGameMenuVController : RALREVANGameMenuBaseVController
    {
        public RALREVANNanDaGangGameMenuVController(Transform root)
            :base(root)
        {
            
        }
        

		/// <summary>
		/// Shows the top info block, the room number, the base score and the total round count. It
		/// hides the free-text info and play-rule labels, then calls InitRuler.
		/// </summary>
		public override void SetFriendTableInfo()
		{
			ZalvaFenGamePController gameProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
			_fTableInfoTop.SetActive(true);
			var diFen = RALREVANGamePController.GetCurDiFenByFriend();
			int iFriendCostWay = FriendTable.GetCurCostWay();
			string sRoomNumber = FriendTable.GetCurFriendTableId();
			int roomcost = FriendTable.GetCurRoomCost();
			bool bUseProp = FriendTable.CanUseDaoJu();
			Transform jushuTran = _panelFriend.Find("topleft/bg_jushu");
			jushuTran.gameObject.SetActive(true);
			jushuTran.Find("Label_all").gameObject.SetActive(false);
			jushuTran.Find("Label_cur").gameObject.SetActive(false);
			// Of the round labels only Label is shown, and it gets the maximum game count rather
			// than a current and total pair.
			jushuTran.Find("Label").gameObject.SetActive(true);
			UILabel closeButtonLabel = jushuTran.Find("Label").GetComponent<UILabel>();
			int maxGamecount = FriendTable.GetMaxGameCount();
			closeButtonLabel.text = maxGamecount.ToString();
			_fRoomNumber.text = sRoomNumber;
			_fDiFen.text = diFen.ToString();

			// _fInfo is cleared and hidden and _fWanFa is hidden, so this variant shows neither.
			_fInfo.gameObject.SetActive(false);
			_fInfo.text = string.Empty;
			
			_fWanFa.gameObject.SetActive(false);

			InitRuler();
        }
    }
}
