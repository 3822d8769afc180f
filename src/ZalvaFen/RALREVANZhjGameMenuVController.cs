/*
 * Menu view for this variant. SetFriendTableInfo fills the friend-table header from the current
 * friend table with the room id, base score and maximum game count. It hides the rules label,
 * attaches a click handler to it, and rebuilds its underline as a run of spaces whose length
 * scales with the rules text.
 */
using UnityEngine;
using TordaTia;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANZhjGameMenuVController : RALREVANGameMenuBaseVController
    {
        public RALREVANZhjGameMenuVController(Transform root) : base(root)
        {

        }

        public override void	SetFriendTableInfo()
		{
			ZalvaFenGamePController game = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;    	
				_fTableInfoTop.SetActive(true);
				string diFen = RALREVANGamePController.GetCurDiFenByFriend();
				int costWay = ElteNo.CBase.FriendTable.GetCurCostWay();
				string tableId = ElteNo.CBase.FriendTable.GetCurFriendTableId();
				int cost = ElteNo.CBase.FriendTable.GetCurRoomCost();
				bool canUseDaoJu = ElteNo.CBase.FriendTable.CanUseDaoJu();
				var jushu = _panelFriend.Find ("topleft/bg_jushu");
				jushu.gameObject.SetActive (true);
				// Only the plain Label is shown, so the count appears as one number instead of
				// separate current and total labels.
				jushu.Find ("Label_all").gameObject.SetActive (false);
				jushu.Find ("Label_cur").gameObject.SetActive (false);
				jushu.Find ("Label").gameObject.SetActive (true);
				UILabel info = jushu.Find ("Label").GetComponent<UILabel> ();
				int curT = ElteNo.CBase.FriendTable.GetMaxGameCount();
				info.text = curT.ToString ();
				_fRoomNumber.text = tableId;
				_fDiFen.text = diFen.ToString ();
				_fInfo.gameObject.SetActive (false);
				_fInfo.text = string.Empty;
				_fWanFa.gameObject.SetActive (false);
				UILabel info1 = _fWanFa.transform.Find ("lbline").GetComponent<UILabel> ();
				UIEventListener.Get (_fWanFa.gameObject).onClick = ShowWanFaFanXing;
				//获取玩法字符数
				int len1 = _fWanFa.text.Length*4;
				//根据玩法字符数，增加下划线的长度
				string info2 = "[u]";
				// Worked example: a rules text of 3 characters gives len1 = 12, and the loop from
				// 1 to 11 appends 11 spaces between the [u] tags.
				for(int i = 1;i < len1;i++)
				{
					info2 += " ";
				}
				info1.text = info2 + "[/u]";
				InitRuler ();
		}
    }
}
