/*
 * Fills the friend-room info bar of the menu view with the room number, base score, total game
 * count and the first play-way name, and opens a three-row rules popup when that name is clicked.
 * SetFriendTableInfo must run first for the click handler to be attached. InitRuler runs only when
 * at least one play way exists.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using BririBex;
using UnityEngine;
using TordaTia;

namespace ZalvaFen
{
    public class RALREVANYanShanGameMenuVController : RALREVANGameMenuBaseVController
    {
        public RALREVANYanShanGameMenuVController(Transform root)
            : base(root)
        {

        }

        public override void SetFriendTableInfo()
        {
            ZalvaFenGamePController _proxy = BririBex.GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;

            List<int> playWays = FriendTable.GetSpePlayWays();
            _fTableInfoTop.SetActive(true);

            //底分(付)
            string diFenFu = TordaTia.RALREVANGamePController.GetCurDiFenByFriend();
            //消耗方式
            int costType = FriendTable.GetCurCostWay();
            //房间号
            string roomNumber = FriendTable.GetCurFriendTableId();
            //房费
            int cost = FriendTable.GetCurRoomCost();
            //是否可以使用道具
            bool canUseDaoJu = FriendTable.CanUseDaoJu();

            //局数
            Transform t_jushu = _panelFriend.Find("topleft/bg_jushu");
            // Only the plain total-count label is shown and the current and all labels are hidden,
            // so an eight-game room shows just "8".
            t_jushu.gameObject.SetActive(true);
            t_jushu.Find("Label_all").gameObject.SetActive(false);
            t_jushu.Find("Label_cur").gameObject.SetActive(false);
            t_jushu.Find("Label").gameObject.SetActive(true);
            int curTotalJu = FriendTable.GetMaxGameCount();
            string gameId = RALREVANConstant.GAMEID_YSMJ;
            t_jushu.Find("Label").GetComponent<UILabel>().text = curTotalJu.ToString();


            _fRoomNumber.text = roomNumber;
            _fDiFen.text = diFenFu.ToString();

            _fInfo.gameObject.SetActive(false);
            _fInfo.text = string.Empty;

            // With no play ways the method stops here, so the play-way label, its click handler,
            // the underline and InitRuler are all skipped.
            if (playWays == null || playWays.Count == 0) return;

            //玩法
            _fWanFa.text = _createRoomProxy.GetPlayWayName(gameId, playWays[0].ToString());
            _fWanFa.gameObject.SetActive(true);
            UILabel lbline = _fWanFa.transform.Find("lbline").GetComponent<UILabel>();
            UIEventListener.Get(_fWanFa.gameObject).onClick = ShowWanFaFanXing;

            // The underline is a run of spaces inside NGUI [u] tags, sized at four per character.
            // The loop starts at 1, so a 3-character name gives 12 and then 11 spaces, and an
            // empty name gives "[u][/u]".
            int lenWanFa = _fWanFa.text.Length * 4;
            string str = "[u]";
            for (int i = 1; i < lenWanFa; i++)
            {
                str += " ";
            }
            lbline.text = str + "[/u]";
            InitRuler();

        }



        public override void ShowWanFaFanXing(GameObject go)
        {
            _fAlert.SetActive(true);
            // The close button is registered both with the input manager and through
            // EffectButtonEvent, and a click on the mask also closes the popup.
            RALREVANInputMng.instance.Add(_fAlert.transform.Find("btnClose").gameObject, CloseWanFaFanXing);
            UIEventListener.Get(_fAlert.transform.Find("mask").gameObject).onClick = CloseWanFaFanXing;
            GameObject clickGo = _fAlert.transform.Find("btnClose").gameObject;
            EffectButtonEvent.SetButtonCallBack(clickGo, false, CloseWanFaFanXing);
            // Rows tiao0 to tiao2 each get a heading and a detail text, looked up by id from the
            // text manager.
            _fAlert.transform.Find("tiao0/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("382000");
            _fAlert.transform.Find("tiao0/lbDetail").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("382001");

            _fAlert.transform.Find("tiao1/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("280119");
            _fAlert.transform.Find("tiao1/lbDetail").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("280120");

            _fAlert.transform.Find("tiao2/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("382002");
            _fAlert.transform.Find("tiao2/lbDetail").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("382003");

        }
    }
}
