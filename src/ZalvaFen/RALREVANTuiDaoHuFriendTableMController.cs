/*
 * Drives two parts of the desk player panel for this variant. UpdateFriendEventScore shows, for
 * each visible seat, that seat's current money plus its score from the server: green with a plus
 * sign when positive, red when negative. UpdateBankerInfo does nothing in friend rooms; elsewhere
 * it fills only the player's own dealer bar and hides the other three.
 */
using ElteNo.CBase;
using System;
using BririBex;
using UnityEngine;
using PureMVC.Interfaces;

namespace ZalvaFen
{
    public class RALREVANTuiDaoHuFriendTableMController : RALREVANDeskPlayerInfoBaseVController
    {
        public RALREVANTuiDaoHuFriendTableMController(Transform root) : base(root) { }

        /// <summary>
        /// 设置显示分数
        /// </summary>
        /// <param name="data"></param>
        public void UpdateFriendEventScore(int[] data)
        {
            ElteNo.CBase.GameTable gameTable;
            gameTable = ElteNo.GameHall.TableMessageEvent.m_gameTable;
            // Walks every seat value. Each one maps through gproxy.GetSeat to a server seat index
            // that is used both to look up the table site and to index data, so data needs an
            // entry for every such index.
            foreach (RALREVANPlayerSite visiblesite in (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                //继续设置显示用于赢得分数
                Transform childTrans = _friend.Find((int)visiblesite + "");
                UILabel score = childTrans.Find("Label_green").GetComponent<UILabel>();
                score.gameObject.SetActive(false);
                UILabel scorel0 = childTrans.Find("Label_red").GetComponent<UILabel>();
                scorel0.gameObject.SetActive(false);
                //赢的分
                int desiteindex = gproxy.GetSeat(visiblesite);
                TableSite siteinfo = gameTable.GetTableSiteByDSite(desiteindex);
                // An empty site counts as zero money, so only the server score is shown for it.
                int currentCoin = siteinfo != null ? siteinfo.m_player.getCurMoney() : 0;
                int allcoin = data[desiteindex]+currentCoin;
                // Example: money 500 and score -700 give -200, so only the red label shows; a
                // total of 0 goes on the green label without a plus sign.
                if (allcoin>=0)
                {
                    score.gameObject.SetActive(true);
                    score.text = allcoin > 0 ? "+" + SSWYUnitConvert.GetFloatString(allcoin) : SSWYUnitConvert.GetFloatString(allcoin);
                }
                else
                {
                    scorel0.gameObject.SetActive(true);
                    scorel0.text = SSWYUnitConvert.GetFloatString(allcoin);
                }
            }
        }

        public override void UpdateBankerInfo()
        {
            GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom();
            // A friend room leaves the dealer bars untouched.
            if (room != null && room.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                return;
            }
            RALREVANBankerPController bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            RALREVANPlayerPController pproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

            //自己的庄家条
            Transform myTrans = _bankInfo.Find("0");
            UILabel score = myTrans.Find("Label_gold").GetComponent<UILabel>();
            // Label_gold shows the raw GetMyCurMoney value through ToString, unlike the score
            // labels, which go through SSWYUnitConvert.
            score.text = ElteNo.CBase.GameClient.GetMyCurMoney().ToString();
            UILabel score0 = myTrans.Find("Label_pangxie").GetComponent<UILabel>();
            score0.text = pproxy.MyInfo.PangXie.ToString();
            //隐藏其它的庄家条
            Transform rightTrans = _bankInfo.Find("1");
            rightTrans.gameObject.SetActive(false);
            Transform forwardTrans = _bankInfo.Find("2");
            forwardTrans.gameObject.SetActive(false);
            Transform leftTrans = _bankInfo.Find("3");
            leftTrans.gameObject.SetActive(false);
        }
    }
}
