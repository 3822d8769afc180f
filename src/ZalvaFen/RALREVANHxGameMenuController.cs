/*
 * Fills the friend-room info panel of the in-game menu and the pop-up explaining the play way.
 * SetFriendTableInfo reads the room settings from FriendTable and RALREVANGamePController, then
 * writes the round count, room code and base score. Only when a special play way exists does it
 * show that play way's name with a click handler that opens ShowWanFaFanXing, and only then does
 * it call InitRuler.
 */
using BririBex;
using TordaTia;
using System.Collections.Generic;
using ElteNo.CBase;
using PureMVC.Interfaces;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANHxGameMenuController : RALREVANGameMenuBaseVController
    {
        public RALREVANHxGameMenuController(Transform root)
             : base(root)
        {
        }

        public override void SetFriendTableInfo()
        {
            ZalvaFenGamePController _mahjongGameProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            List<int> _PlayWay = ElteNo.CBase.FriendTable.GetSpePlayWays();


            _fTableInfoTop.SetActive(true);

            string _difen = RALREVANGamePController.GetCurDiFenByFriend(); ;//当前底分显示
            int _costType = ElteNo.CBase.FriendTable.GetCurCostWay();//支付方式
            string _roomCode = ElteNo.CBase.FriendTable.GetCurFriendTableId();//房间号
            int _cost = ElteNo.CBase.FriendTable.GetCurRoomCost();//钻石
            bool _addItem = ElteNo.CBase.FriendTable.CanUseDaoJu();//是否具有道具


            // The round node shows only the plain Label, set to the maximum game count, and the
            // current and total labels are hidden.
            var curNumOfPanelNode = _panelFriend.Find("topleft/bg_jushu");
            curNumOfPanelNode.gameObject.SetActive(true);
            curNumOfPanelNode.Find("Label_all").gameObject.SetActive(false);
            curNumOfPanelNode.Find("Label_cur").gameObject.SetActive(false);
            curNumOfPanelNode.Find("Label").gameObject.SetActive(true);
            var nodeLabel = curNumOfPanelNode.Find("Label").GetComponent<UILabel>();
            nodeLabel.text = ElteNo.CBase.FriendTable.GetMaxGameCount().ToString();

            _fRoomNumber.text = _roomCode;
            _fDiFen.text = _difen.ToString();
            _fInfo.gameObject.SetActive(false);
            _fInfo.text = string.Empty;

            //玩法部分
            string _gameID = RALREVANConstant.GAMEID_HXMJ;


            // Returning here when there are no play ways leaves _fWanFa as it was and skips
            // InitRuler. Only the first play way is ever shown.
            if (_PlayWay == null || _PlayWay.Count == 0)
                return;
            _fWanFa.text = _createRoomProxy.GetPlayWayName(_gameID, _PlayWay[0].ToString());

            _fWanFa.gameObject.SetActive(true);
            var _wanfaLine = _fWanFa.transform.Find("lbline").GetComponent<UILabel>();
            UIEventListener.Get(_fWanFa.gameObject).onClick = ShowWanFaFanXing;
            // The underline is built from spaces, four per character minus one because the loop
            // starts at 1. A 4-character name gives 16, so 15 spaces sit between [u] and [/u] on
            // the lbline label.
            var _wanfaNo = _fWanFa.text.Length * 4;
            var _wanfaString = "[u]";
            for (int i = 1; i < _wanfaNo; i++)
            {
                _wanfaString += " ";
            }

            _wanfaLine.text = _wanfaString + "[/u]";
            InitRuler();
        }

        public override void ShowWanFaFanXing(GameObject go)
        {
            _fAlert.SetActive(true);
            // The close button is wired twice, through RALREVANInputMng and through
            // EffectButtonEvent, and a click on the mask also closes the pop-up. The titles and
            // details of the two rows come from text ids.
            RALREVANInputMng.instance.Add(_fAlert.transform.Find("btnClose").gameObject, CloseWanFaFanXing);
            UIEventListener.Get(_fAlert.transform.Find("mask").gameObject).onClick = CloseWanFaFanXing;
            var _obj = _fAlert.transform.Find("btnClose").gameObject;
            EffectButtonEvent.SetButtonCallBack(_obj, false, CloseWanFaFanXing);

            _fAlert.transform.Find("tiao0/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("382004");
            _fAlert.transform.Find("tiao0/lbDetail").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("382005");
            _fAlert.transform.Find("tiao2/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("382006");
            _fAlert.transform.Find("tiao2/lbDetail").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("382007");
        }
    }
}
