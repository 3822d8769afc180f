/*
 * Shows the championship ranking panel in one of two layouts: a personal promotion view or the
 * standings of the current table. ShowRanking reads the current match object, locks the UI mask
 * under the mediator's NAME, then picks a layout from the match state and the first entry of the
 * matching rule_set row. Prog_InitView caches three child panels and hides them. The two Show
 * methods choose which panel is active, and CloseRanking hides all three. Exceptions thrown while
 * either layout is being filled are caught and ignored, so filling stops at the first failing
 * step.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using UnityEngine;

namespace BririBex {
    public class RALREVANChampinShipRankingVController : RALREVANViewBase {
        private Transform _myRanking;
        private Transform _curTableRanking;
        //总决赛最后一轮排行榜
        private Transform final;

        public RALREVANChampinShipRankingVController(SSWYUIAsset asset) 
            : base(asset) {
            
        }
        
        /// <summary>
        /// The three child names must exist under the view, because the SetActive calls below use
        /// each result directly and nothing here catches an exception.
        /// </summary>
        protected override void Prog_InitView() {
            base.Prog_InitView();
            _myRanking = _view.transform.Find("MyRanking");
            _curTableRanking = _view.transform.Find("CurTableRanking");
            final = _view.transform.Find("CurTableRankingfinal");
            _myRanking.gameObject.SetActive(false);
            _curTableRanking.gameObject.SetActive(false);
            final.gameObject.SetActive(false);
        }
        //显示比赛队伍排行
        public void ShowRanking() {
            ChampMatchObj matchObj = XDataMessage.m_GameClient.curMatchRoom.GetCurChampMatchObj();
            if (matchObj == null) { return; }
            // The lock is taken only after a match object is found, so an early return leaves
            // nothing locked. It is released by the mediator on HIDE, DESTROY or CLOSERANKING, or
            // by ShowCurTableRanking when there is no table. A state other than the four checked
            // below leaves the lock held with no layout shown.
            SSWYUIMask.Instance.Lock(RALREVANChampinShipRankingMController.NAME, 10);
            ChampMatch_State state = matchObj.match_state;
            // Rounds LsitR, LsitR_1, LsitR_2 and LsitR_3 read rule_set rows 0 to 3. A first
            // element of 0 picks the personal view, and any other value picks the table view. For
            // example, state LsitR_2 with rule_set[2][0] == 5 calls ShowCurTableRanking.
            if (state == ChampMatch_State.LsitR)
            {
                if (matchObj.rule_set[0][0] == 0) {
                    ShowMyRanking(matchObj);
                } else {
                    ShowCurTableRanking(matchObj);
                }
            } else if (state == ChampMatch_State.LsitR_1) {
                if (matchObj.rule_set[1][0] == 0) {
                    ShowMyRanking(matchObj);
                } else {
                    ShowCurTableRanking(matchObj);
                }
            } else if (state == ChampMatch_State.LsitR_2) {
                if (matchObj.rule_set[2][0] == 0) {
                    ShowMyRanking(matchObj);
                } else {
                    ShowCurTableRanking(matchObj);
                }
            } else if (state == ChampMatch_State.LsitR_3) {
                 if (matchObj.rule_set[3][0] == 0) {
                    ShowMyRanking(matchObj);
                } else {
                    ShowCurTableRanking(matchObj);
                }
            }
        }

        public void ShowMyRanking(ChampMatchObj matchObj) {
            // Activates the root view and leaves only the personal panel visible.
            _view.SetActive(true);
            _curTableRanking.gameObject.SetActive(false);
            final.gameObject.SetActive(false);
            _myRanking.gameObject.SetActive(true);
            try {
                ChampMatch_State state = matchObj.match_state;
                ChampMatch_Ranking ranking = matchObj.champmatch_Ranking;

                // For LsitR_3 or any other state, round stays empty, so text 250084 is formatted
                // with an empty round argument.
                string round = string.Empty;
                if (state == ChampMatch_State.LsitR) {
                    round = RALREVANTextManager.Instance.GetByID("250081");
                } else if (state == ChampMatch_State.LsitR_1) {
                    round = RALREVANTextManager.Instance.GetByID("250082");
                } else if (state == ChampMatch_State.LsitR_2) {
                    round = RALREVANTextManager.Instance.GetByID("250083");
                } 

                _myRanking.Find("Promotion").GetComponent<UILabel>().text= 
                        RALREVANTextManager.Instance.GetByID("250084", 
                            ranking.rise_ranking.ToString(),
                            round);
                _myRanking.Find("myScore/scoreinfo/number").GetComponent<UILabel>().text = ranking.my_ranking.ToString();
                _myRanking.Find("myScore/scoreinfo/scorenum").GetComponent<UILabel>().text =  ranking.my_score.ToString();
                _myRanking.Find("lifeline/infoLife/number").GetComponent<UILabel>().text =ranking.rise_ranking.ToString();
                _myRanking.Find("lifeline/infoLife/scorenumber").GetComponent<UILabel>().text =ranking.rise_score.ToString();

                // Compares the player's rank with the promotion cutoff. With my_ranking 3 and
                // rise_ranking 8, the score block is placed at y = 15. With my_ranking 12 it is
                // placed at y = -170.
                if (ranking.my_ranking <= ranking.rise_ranking) {
                    _myRanking.Find("myScore").transform.localPosition = new Vector3(0, 15, 0);
                } else {
                    _myRanking.Find("myScore").transform.localPosition = new Vector3(0, -170, 0);
                }
                
            } catch {}
        }
        
        public void ShowCurTableRanking(ChampMatchObj matchObj) {
            try {
                GameTable table = TableMessageEvent.m_gameTable;
                // No table to show, so the lock taken by ShowRanking is released here
                // instead.
                if (table == null) { 
                    SSWYUIMask.Instance.UnLock(RALREVANChampinShipRankingMController.NAME);
                    return; 
                } 
                // All three panels are hidden first, and only the chosen one is switched on
                // further down.
                _view.SetActive(true);
                Transform panel = _curTableRanking;
                _curTableRanking.gameObject.SetActive(false);
                _myRanking.gameObject.SetActive(false);
                final.gameObject.SetActive(false);
                ChampMatch_State state = matchObj.match_state;
                ChampMatch_Ranking ranking = matchObj.champmatch_Ranking;
                
                // The final round always uses the final panel with ddztips hidden. In other
                // rounds, DDZ and DDZ_GLX also use the final panel but show ddztips. The listed
                // mahjong ids keep _curTableRanking with its ddztips hidden. Any other game id
                // keeps _curTableRanking and leaves its ddztips as they were.
                if (state == ChampMatch_State.LsitR_3) {
                    panel = final;
                    panel.Find("Items/ddztips").gameObject.SetActive(false);
                } else {
                    GameId_Type gametype = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
                    switch (gametype) {
                        case GameId_Type.DDZ:
                        case GameId_Type.DDZ_GLX: {
                            panel = final;
                            panel.Find("Items/ddztips").gameObject.SetActive(true);
                            break;
                        }
                        case GameId_Type.DFHMJ:
                        case GameId_Type.HNQHMJ:
                        case GameId_Type.HXMJ:
                        case GameId_Type.LYGMJ:
                        case GameId_Type.MJWS:
                        case GameId_Type.NDGMJ:
                        case GameId_Type.XDYMJ:
                        case GameId_Type.ZJMJ:
                        case GameId_Type.ZMMJ:
                        {
                            panel.Find("Items/ddztips").gameObject.SetActive(false);
                            break;
                        }
                    }
                }
                panel.gameObject.SetActive(true);
                // Position i in table_ranking is rank i + 1 and fills item(i + 1), so the array
                // needs at least site_count entries. If it is shorter, the index throws, the catch
                // stops the loop, and item4 visibility is not updated.
                int[] tableranking = ranking.table_ranking;
                for (int i = 0; i < table.site_count; i++) {
                    TableSite site = table.GetTableSiteByDSite(tableranking[i]);
                    // A seat with no site keeps whatever its item showed before.
                    if (site == null) { continue; }
                    GameMember member = site.m_player;
                    string item = "Items/item" + (i + 1);
                    Transform hide = panel.Find(item);
                    hide.Find("Score").GetComponent<UILabel>().text = 
                        RALREVANTextManager.Instance.GetByID("250085", member.getCurMoney().ToString());

                    string str = member.head_img.ToString();
                    // An 8-character id gets a leading zero, so head_img 12345678 becomes
                    // "012345678". Ids of any other length pass through unchanged.
                    str = str.Length == 8 ? "0"+str : str;
                    hide.Find("info/Texture").GetComponent<UITexture>().mainTexture =
                        RALREVANHeadPortraitVController.FindHeadIconToID(str);

                    hide.Find("info/Label").GetComponent<UILabel>().text = member.username;

                    // The direct and mybg markers are shown only on the row whose seat value is 0,
                    // and are switched off on every other filled row.
                    hide.Find("direct").gameObject.SetActive(tableranking[i] == 0);
                    hide.Find("mybg").gameObject.SetActive(tableranking[i] == 0);
                }
                // The item4 row is shown only for tables with more than three seats, so a
                // three-seat table hides it.
                panel.Find("Items/item4").gameObject.SetActive(table.site_count > 3);
            } catch {}
        }
        
        public void CloseRanking() {
            // Only the three panels are hidden; the root view stays active, and the mediator
            // releases the mask lock.
            _curTableRanking.gameObject.SetActive(false);
            _myRanking.gameObject.SetActive(false);
            final.gameObject.SetActive(false);
        }
    }
}
