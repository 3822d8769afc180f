/*
 * Fills the end-of-room settlement screen for a friend table from the end-score record.
 * Prog_InitView swaps the base `main` panel for the "Main-tdh" node and rebinds the room-number
 * and date labels to it, so InitSettlement must run after it, because InitSettlement writes into
 * `main`. InitSettlement closes the screen when there is nothing to settle. Otherwise it sets a
 * description line from the award target. For each seat that has a player it fills the name, ID,
 * binding or agent code, owner and ranking badges, avatar, room-fee and award rows and the
 * coloured score. It finishes with the room, date, game-count and base-score labels.
 */
using System;
using System.Linq;
using ElteNo.CBase;
using UnityEngine;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
    public class RALREVANTuiDaoHuFriendTableVController : RALREVANFriendTableBaseVController
    {
        public RALREVANTuiDaoHuFriendTableVController(SSWYUIAsset asset)
            : base(asset)
        {
        }
        #region 初始化
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // The base panel is hidden before the reference is replaced; otherwise both layouts
            // would stay visible.
            main.gameObject.SetActive(false);

            // The lookup is relative to `settlement`. If the node is missing, `main` becomes null
            // and the next line throws.
            main = settlement.transform.Find("Main-tdh");
            main.gameObject.SetActive(true);
            roomNumberLabel = main.Find("info/room/number").GetComponent<UILabel>();
            dateLabel = main.Find("info/date").GetComponent<UILabel>();                       
        }
        /// <summary>
        /// 初始化结算界面
        /// </summary>
        public override void InitSettlement()
        {
            var endScore = FriendTable.GetFriendEndScore();

            // A game state up to FINISH, or no end score, means there is nothing to settle, so
            // the screen closes instead of showing stale data.
            if (endScore == null || FriendTable.GetFriendGameState() <= (int)PririRex.FriendTable_Step_Type.FINISH)
            {
                Hide();
                return;
            }

            var award_type = endScore.award_type;          //奖励类型    
            var award_obj = endScore.award_obj;            //得分对象    
            var cost_way = endScore.cost_way;              //计费方式    
            // `mark` is the literal "钻石" when award_type is 0 and text 260009 otherwise. It is
            // passed as the format argument of the description text chosen below.
            var mark = (award_type == 0 ? "钻石" : RALREVANTextManager.Instance.GetByID("260009"));
            var descriptLbl = settlement.transform.Find("lbDescript").gameObject;
            // The label starts hidden, so an award_obj value with no case here (for example 3)
            // leaves it hidden.
            descriptLbl.SetActive(false);
            switch (award_obj)
            {
                case 0:
                    descriptLbl.SetActive(false);
                    break;
                case 1:
                    descriptLbl.SetActive(true);
                    descriptLbl.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330011", mark);
                    break;
                case 2:
                    descriptLbl.SetActive(true);
                    descriptLbl.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330010", mark);
                    break;
                case 4:
                    descriptLbl.SetActive(true);
                    descriptLbl.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330012", mark);
                    break;
            }

            // This is an `as` cast, so Model is null if the proxy is another type. InitPlayersInfo
            // runs before the loop, which reads Model.Players and GetPlayerSite.
            var Model = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            Model.InitPlayersInfo();

            // site is the end-score index; Players is keyed by GetPlayerSite(site), so the
            // two may differ.
            for (int site = 0; site < gameProxy.SeatCount; site++)
            {
                // A seat with no player is skipped, and its UI nodes are left untouched.
                if (!Model.Players.ContainsKey(Model.GetPlayerSite(site)))
                    continue;
                var score = endScore.score[site];               
                // Per-seat nodes are found by the seat index as a path prefix, for example "2/Top"
                // and "2/lose".
                var topTransform = main.Find(site + "/Top");
                Transform scoreBg = null;                
                var lose = main.Find(site + "/lose").gameObject;
                lose.SetActive(false);
                var win = main.Find(site + "/win").gameObject;
                win.SetActive(false);
                // A score of exactly 0 counts as a win and uses the win panel.
                if (score >= 0)
                {
                    scoreBg = win.transform;                    
                }
                else
                {
                    scoreBg = lose.transform;                    
                }
                scoreBg.gameObject.SetActive(true);
                topTransform.Find("AvatarBack").gameObject.SetActive(true);
                // All spaces are stripped from the name, so "A B" shows as "AB".
                scoreBg.Find("Name").GetComponent<UILabel>().text = endScore.user_name[site].Replace(" ", string.Empty);
                scoreBg.Find("ID").GetComponent<UILabel>().text = "ID:" + Model.Players[Model.GetPlayerSite(site)].iUserID.ToString();
                //绑定代理                
                if (endScore.proxy_code == null || (endScore.proxy_code != null && endScore.proxy_code.Length == 0))
                {
                    // A null or empty proxy_code array hides BindCode on every seat. When the
                    // array is present it is indexed by site, so it needs an entry for every seat
                    // index reached.
                    topTransform.transform.Find("BindCode").gameObject.SetActive(false);
                }
                else
                {
                    if (endScore.proxy_code[site] != null && endScore.proxy_code[site] != string.Empty)
                    {
                        topTransform.transform.Find("BindCode").gameObject.SetActive(true);
                    }
                    else
                    {
                        topTransform.transform.Find("BindCode").gameObject.SetActive(false);
                    }
                    if (endScore.proxy_code[site] != null)
                    {
                        // Any code containing "S" shows the agent panel with its first character
                        // dropped, so "S123" shows "123".
                        if (endScore.proxy_code[site].Contains("S"))//代理S号
                        {
                            topTransform.transform.Find("BindCode").gameObject.SetActive(false);
                            topTransform.transform.Find("AgentCode").gameObject.SetActive(true);
                            topTransform.transform.Find("AgentCode/title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350085");
                            topTransform.transform.Find("AgentCode/val").GetComponent<UILabel>().text = endScore.proxy_code[site].Substring(1);
                        }
                        else//普通绑码
                        {
                            // Any other non-null code is shown in full under BindCode, with the
                            // agent panel hidden.
                            topTransform.transform.Find("BindCode").gameObject.SetActive(true);
                            topTransform.transform.Find("AgentCode").gameObject.SetActive(false);
                            topTransform.transform.Find("BindCode/title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350053");
                            topTransform.transform.Find("BindCode/val").GetComponent<UILabel>().text = endScore.proxy_code[site];
                        }
                    }
                }

                // The owner badge compares the room owner's site with the end-score index, not
                // with GetPlayerSite(site).
                if (site == FriendTable.GetRoomOwnerSite())
                {
                    topTransform.Find("Master").gameObject.SetActive(true);
                }
                else
                {
                    topTransform.Find("Master").gameObject.SetActive(false);
                }

                var avatar = topTransform.Find("Avatar").GetComponent<UITexture>();
                // The default icon is set first. Only a non-empty image value other than "-" is
                // handed to the web loader, with the avatar object as its target.
                avatar.mainTexture = defaulticon.mainTexture;
                var userImg = endScore.user_image[site];
                if (!string.IsNullOrEmpty(userImg) && !userImg.Equals("-"))
                {
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(avatar.gameObject, endScore.user_image[site], -1, null, null);
                }

                var buttomTransform = main.Find(site + "/Buttom");
                //财神
                if (endScore.last_ranking[site] == 1)
                {
                    // A last_ranking of 1 shows this badge. Every other value hides it.
                    topTransform.Find("Billionaire").gameObject.SetActive(true);
                }
                else
                {
                    topTransform.Find("Billionaire").gameObject.SetActive(false);
                }
                var value = 0;
                //房费 
                var redDiamond = endScore.cost_reddiamond[site];
                var costDiamond = endScore.cost_diamond[site];
                var value2 = endScore.award_value[site];
                buttomTransform.Find("table").gameObject.SetActive(true);
                var table = buttomTransform.Find("table").GetComponent<UITable>();
                var diamonds = buttomTransform.Find("table/diamonds").gameObject;
                var diamonds0 = diamonds.transform.Find("Label0").gameObject;
                var diamonds1 = diamonds.transform.Find("Label1").gameObject;
                diamonds0.SetActive(true);
                diamonds1.SetActive(false);
                diamonds.SetActive(false);
                // The room-fee row shows under these rules: cost_way 0 shows it on the owner's
                // seat only, 1 on the seat ranked 1 only, and 2 on every seat. Any other cost_way
                // leaves it hidden.
                if (cost_way == 0 && site == FriendTable.GetRoomOwnerSite())
                {
                    diamonds.SetActive(true);
                }
                else if (cost_way == 1 && endScore.last_ranking[site] == 1)
                {
                    diamonds.SetActive(true);
                }
                else if (cost_way == 2)
                {
                    diamonds.SetActive(true);
                }

                value = costDiamond;
                var strMark = "钻石";
                // When only red diamonds were spent, the icon is "红钻" and the value is redDiamond.
                // Otherwise the icon is "钻石" and the value is the sum. For example, cost 0 and red
                // 3 gives the red icon with "-3", while cost 2 and red 3 gives "-5".
                if (costDiamond == 0 && redDiamond != 0)
                {
                    strMark = "红钻";
                    value = redDiamond;
                }
                else
                {
                    value = costDiamond + redDiamond;
                }

                diamonds.transform.Find("icon").GetComponent<UISprite>().spriteName = strMark;
                diamonds.transform.Find("icon").GetComponent<UISprite>().MakePixelPerfect();
                // Zero is written as "0" so that it never shows as "-0".
                if (value == 0)
                {
                    diamonds0.GetComponent<UILabel>().text = "0";
                }
                else
                {
                    diamonds0.GetComponent<UILabel>().text = "-" + value;
                }

                // The award rows start hidden and only open for a positive award value.
                var diamonds3 = buttomTransform.Find("table/diamonds0").gameObject;
                diamonds3.SetActive(false);
                var award = buttomTransform.Find("table/award").gameObject;
                award.SetActive(false);

                // award_type 1 uses the award row with the common_09 texture, and award_type 0
                // uses the diamonds0 row. In both rows Label1 carries "+value" and Label0 is
                // hidden, and GetTextureIcon then sets the icon from award_obj.
                if (award_type == 1)
                {
                    if (value2 > 0)
                    {
                        award.transform.Find("icon").GetComponent<UITexture>().mainTexture = BririBex.RALREVANTextureResManager.Instance.GetCurTextureByName("common_09");
                        var award0 = award.transform.Find("Label0").gameObject;
                        var award1 = award.transform.Find("Label1").gameObject;
                        award0.SetActive(false);
                        award1.SetActive(true);
                        award.SetActive(true);
                        award1.GetComponent<UILabel>().text = "+" + value2;
                        GetTextureIcon(award, award_obj);
                    }
                    else
                    {
                        award.SetActive(false);
                    }
                }
                else if (award_type == 0)
                {
                    if (value2 > 0)
                    {
                        diamonds3.SetActive(true);
                        var diamond30 = diamonds3.transform.Find("Label0").gameObject;
                        var diamond31 = diamonds3.transform.Find("Label1").gameObject;
                        diamond30.SetActive(false);
                        diamond31.SetActive(true);
                        diamond31.GetComponent<UILabel>().text = "+" + value2;
                        GetTextureIcon(diamonds3, award_obj);
                    }
                }
                // After the rows are toggled, the NGUI table is asked to re-lay out its visible
                // children.
                table.repositionNow = true;
                // A negative score goes in the Red label. Zero and positive scores go in the Green
                // label: a positive score gets "+" and the float format, while zero is printed
                // plainly as "0".
                if (endScore.score[site] < 0)
                {
                    buttomTransform.Find("Red").gameObject.SetActive(true);
                    buttomTransform.Find("Red").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(endScore.score[site]);
                    buttomTransform.Find("Green").gameObject.SetActive(false);
                }
                else
                {
                    buttomTransform.Find("Green").gameObject.SetActive(true);
                    buttomTransform.Find("Green").GetComponent<UILabel>().text = endScore.score[site] > 0 ? "+" + SSWYUnitConvert.GetFloatString(endScore.score[site]) : endScore.score[site].ToString();
                    buttomTransform.Find("Red").gameObject.SetActive(false);
                }

            }
            roomNumberLabel.text = FriendTable.GetCurFriendTableId();
            // Convert.ToDateTime parses with the current culture and throws on a string it cannot
            // parse.
            var date = Convert.ToDateTime(endScore.room_ex_time);
            dateLabel.text = date.ToString("yyyy-MM-dd HH:mm");
            // Shown as "played / max", for example "3 / 8".
            gamecountLabel.text = FriendTable.GetGameCount() + " / " + FriendTable.GetMaxGameCount();
            baseCountLabel.text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen());
        }
        #endregion
    }
}
