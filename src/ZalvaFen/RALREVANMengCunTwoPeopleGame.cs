/*
 * Drives a two-player mahjong table on top of the shared base game. It splits the server's
 * semicolon- and comma-separated messages, updates the player models and counters held in _gproxy,
 * and drives the views by sending string notifications. Server seat numbers are mapped to local
 * sites: seat "0" is MySite (0), and the opponent is shown as site 2 (Opposite), with sites 1 and
 * 3 left empty. Some calls depend on state left by earlier ones: CardShape stores losesite and
 * _huHandcards for HuAction and Settlement to read, and CardEvent sets _canUpdateCards, which
 * UpdateCards checks before it refreshes the hand view.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using LitJson;
using TordaTia;
using BririBex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace ZalvaFen
{
    /// <summary>
    /// Each override calls the base handler and then adds only the two-seat work: filling two
    /// sites, remapping seat numbers and writing the score and bankruptcy slots for sites 1 and 3
    /// as "0".
    /// </summary>
    public class RALREVANMengCunTwoPeopleGame : RALREVANMengCunMahjongGameBase
    {
        #region Override Method
        /// <summary>
        /// 初始化加载列表
        /// </summary>
        public override void InitLoadList()
        {
            base.InitLoadList();
            // These two mediators are loaded after whatever the base list holds, and
            // InitLoadCallBack registers their completion callbacks.
            _loadList.Add("LuckBoxMediator");
            _loadList.Add("ChallengTaskMediator");
        }

        /// <summary>
        /// 窗口加载完成回调函数（向loadlist中添加后多余的操作）
        /// </summary>
        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();

            // The callback is registered before the load notification is sent, so the mediator
            // already has LoadFinish to call when it finishes loading.
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadFinish);
            SendNotification("LuckBoxMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("ChallengTaskMediator", LoadFinish);
            SendNotification("ChallengTaskMediatorload");
        }

        /// <summary>
        /// 初始化玩家信息
        /// </summary>
        public override void InitPlayerInfo()
        {
            base.InitPlayerInfo();

            // Only table seats 0 and 1 are read: seat 0 is the local player and seat 1 becomes the
            // Opposite site.
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player);
            // Only the opponent's sound number is set here, and it comes from that player's
            // userSex.
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
            PlayPlayerEffect();
        }

        /// <summary>
        /// 等待人数进入，发牌
        /// </summary>
        public override void WaitPeople()
        {
            base.WaitPeople();

            // The player sits down again when the previous game ended or the pile state reads 0.
            // IsGameFinish is cleared first, so a later WaitPeople call does not sit down a second
            // time for the same finished game.
            if (_gproxy.IsGameFinish || XDataMessage.m_GameClient.GetCurPaiduiState() == 0)
            {
                _gproxy.IsGameFinish = false;

                XDataMessage.click_site_down();
                RALREVANGamePController controller = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
                // The back-to-lobby menu is shown only while the GameProxy controller reports it
                // is still waiting.
                if (controller.IsWaiting) SendNotification("GameMenuMediatorshow back lobby");
            }
        }

        /// <summary>
        /// 初始化庄座
        /// </summary>
        /// <param name="msg"></param>
        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            // The raw message goes to the two-player position setup before it is split here.
            _gproxy.InitPositionTwo(msg);

            // The first character is a prefix and is dropped. For "0a,b,c,d,e,f," the array is
            // a..f plus a trailing empty entry, and array[5] is "f".
            string[] array = msg.Substring(1).Split(',');
            //如果是练习赛 不显示庄的信息
            if (GameClient.GetLpRenWu() == null)
            {
                // In this branch the sixth field goes to ShowBankerInfo, a hook that does nothing
                // in this class.
                ShowBankerInfo(array[5]);
            }
        }

        /// <summary>
        /// 显示庄座的信息
        /// </summary>
        /// <param name="val"></param>
        public virtual void ShowBankerInfo(string val)
        {
        }

        /// <summary>
        /// 初始化庄家
        /// </summary>
        /// <param name="cmd"></param>
        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);

            // After the base banker handling, the same command is handed to the BankerProxy for
            // the two-seat banker setup.
            RALREVANBankerPController bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerProxy.InitBankerTwo(cmd);
        }

        /// <summary>
        /// 更新手牌
        /// </summary>
        /// <param name="msg"></param>
        public override void UpdateCards(string msg)
        {
            // Field 0 names the seat ("0" is self). Field 1 holds the hand: a tile list for self,
            // but only a tile count for the opponent. Fields 2 and later are the exposed melds.
            string[] array = msg.Split(';');
            //自己
            if (array[0].Equals("0"))
            {
                string[] Handcards = array[1].Split(',');
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = Handcards;
                // A hand of 3n+2 tiles includes a freshly drawn tile. For example, 14 % 3 == 2, so
                // when a ting restore is running, the last tile is passed to GetCard as the drawn
                // one.
                if (_isRestitutionTing && Handcards.Length % 3 == 2)
                {
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(Handcards[Handcards.Length - 1]);
                }

                // The exposed melds are cleared before they are rebuilt from fields 2 onward;
                // otherwise each update would add the melds again.
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].ClearDownCards();
                for (int j = 2; j < array.Length; j++)
                {
                    if (array[j] != null)
                    {
                        RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(array[j], RALREVANPlayerSite.MySite);
                        _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Add(cardInfo);
                    }
                }
                // The hand view is redrawn only after CardEvent has run once, so earlier updates
                // change the model without notifying HandCardMediator.
                if (_canUpdateCards)
                {
                    SendNotification("HandCardMediatorupdate card");
                }
            }
            //对家
            else
            {
                // The opponent's tiles are hidden. A count of 13 builds 13 "bg" placeholder
                // strings in place of real tile ids.
                RALREVANPlayerSite index = RALREVANPlayerSite.Opposite;
                //对家手牌
                int count = Convert.ToInt32(array[1]);
                string[] Handcards = new string[count];
                for (int j = 0; j < count; j++)
                {
                    Handcards[j] = "bg";
                }
                _gproxy.PlayerModels[index].HandCards = Handcards;

                _gproxy.PlayerModels[index].ClearDownCards();
                for (int j = 2; j < array.Length; j++)
                {
                    if(array[j] != null)
                    {
                        RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(array[j], index);
                        _gproxy.PlayerModels[index].DownCards.Add(cardInfo);
                    }
                }
                // The opponent model redraws itself directly, while the local hand is refreshed
                // through a HandCardMediator notification.
                _gproxy.PlayerModels[index].UpdateCards();
            }

        }

        /// <summary>
        /// 打牌
        /// </summary>
        /// <param name="msg"></param>
        public override void PlayCard(string msg)
        {
            string[] array = msg.Split(',');
            // Any seat other than "0" maps to site 2, the opponent.
            RALREVANPlayerSite index = (RALREVANPlayerSite)(array[0].Equals("0") ? 0 : 2);

            // Only the first character is replaced, so the seat field must be one character. For
            // example, "1,35" becomes "2,35", and "0,35" is unchanged.
            msg = (int)index + msg.Remove(0, 1);
            base.PlayCard(msg);
        }

        /// <summary>
        /// 拿牌
        /// </summary>
        /// <param name="msg"></param>
        public override void GetCard(string msg)
        {
            //添加声音
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.DrawAcard);

            // Field 1 is the seat, field 2 the number of tiles left in the wall, and field 3 the
            // drawn tile id. The tile id is used only when the local player draws.
            string[] array = msg.Split(',');
            int site = array[1].Equals("0") ? 0 : 2;

            // Action buttons and the red discard marker are hidden whichever side draws.
            SendNotification("HandCardMediatorhide button");
            _gproxy.HideRedEffect();

            if (site == 0)
            {
                //显示头像
                RALREVANPlayerSite showsite = (RALREVANPlayerSite)site;
                //自己
                SendNotification("DeskMediatorupdate index", showsite);
                //刷新头像
                SendNotification("DeskPlayerInfoMediatorupdate index", showsite);
                // The draw effect is turned on for a local draw and turned off in the opponent
                // branch.
                SendNotification("HandCardMediatorshow di effect", true);

                // The local draw goes through the proxy with the real tile id, so the hand gets
                // the actual tile.
                _gproxy.GetCard(array[3]);
            }
            else{
                // The opponent gets an unnamed hidden tile. While the opponent is drawing, the
                // lucky box, exchange button and task bar are enabled again; CardEvent disables
                // them when the local player's turn begins.
                _gproxy.PlayerModels[(RALREVANPlayerSite)site].GetCard();
                SendNotification("HandCardMediatorshow di effect", false);
                SendNotification("LuckBoxMediatorsetbtnboxenable", true);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
                SendNotification("ChallengTaskMediatorsettaskbarenable", true);
            }

            // The wall counter shown on the desk is taken from field 2 on every draw, then the
            // desk number is refreshed.
            _gproxy.Count = Convert.ToInt32(array[2]);
            SendNotification("DeskMediatorupdate num");
        }

        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="msg"></param>
        public override void CardEvent(string msg)
        {
            // Hand updates are allowed from the first action prompt on; see UpdateCards.
            _canUpdateCards = true;
            // The banker selection view is hidden once play prompts start arriving.
            SendNotification("SetBankerMediatorhide");

            // The turn timer receives the whole unsplit message.
            _gproxy.Timer(msg);
            string[] array = msg.Split(',');
            //0为自己，2为对手
            RALREVANPlayerSite activeSite = (RALREVANPlayerSite)(array[0].Equals("0") ? 0 : 2);
            SendNotification("DeskPlayerInfoMediatorshow ting");

            if (activeSite == RALREVANPlayerSite.MySite)
            {
                // Field 3 set to "1" means this prompt lets the local player discard. A prompt of
                // three fields or fewer never allows a discard.
                if (array.Length > 3 && array[3] == "1")
                {
                    _gproxy.IsCanPlayCard = true;
                }
                else
                {
                    _gproxy.IsCanPlayCard = false;
                }
                _gproxy.IsMyTurn = true;

                // These panels are disabled for the whole of the local player's turn and are
                // turned back on when the opponent draws.
                SendNotification("LuckBoxMediatorsetbtnboxenable", false);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
                SendNotification("ChallengTaskMediatorsettaskbarenable", false);
                SendNotification("HelpMediatorHide");

                if (_gproxy.AutoPlayState && array.Length > 8)
                {
                    // In auto-play the chi, peng, ting and pass choices (fields 4, 5, 7 and 8) are
                    // cleared, so ActionList offers none of them and DealAutoPlay handles the
                    // turn. A shorter prompt has no choices to clear.
                    if (array[4].Equals("1") || array[5].Equals("1") || array[7].Equals("1")||array[8].Equals("1"))
                    {
                        array[4] = "0";  //吃
                        array[5] = "0";  //碰 
                        array[7] = "0";  //听
                        array[8] = "0";//过
                    }
                }
            }
            else
            {
                _gproxy.IsCanPlayCard = false;
                _gproxy.IsMyTurn = false;
            }

            // Field 2 is stored as the action index for this prompt.
            _gproxy.ActionIndex = array[2];
            // The list is created once and emptied on each event, so actions from the previous
            // prompt never carry over if no branch below rebuilds it.
            if (actions == null)
            {
                actions = new List<RALREVANSendPlayActionType>();
            }
            else
            {
                actions.Clear();
            }

            // The length check comes first, so a three-field prompt never reads array[3]. Both
            // cases move the turn indicator and avatar highlight to the active site.
            if (array.Length == 3 || array[3].Equals("1"))
            {
                SendNotification("DeskMediatorupdate index", activeSite);
                SendNotification("DeskPlayerInfoMediatorupdate index", activeSite);
            }

            //自己
            if (array.Length == 13)
            {
                //基本页面操作
                string id = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].CurCardID;
                // A 13-field prompt is the local player's own turn: ActionList builds the choices
                // from the fields, including any cleared for auto-play.
                actions = ActionList(array);
                SendNotification("HandCardMediatorupdate my action", actions);

                SendPlayGetCardEffect(array[3], array);
            }
            //除自己以外
            else if (array.Length > 3)
            {
                // Longer prompts carry in field 13 the tile or tiles that the offered actions
                // apply to; both the 15-field branch and the other branch parse it the same way.
                if (array.Length == 15)
                {
                    // More than two characters means several two-character tile ids joined
                    // together. For example, "3335" gives "33" and "35". Integer division drops an
                    // odd trailing character, so length 5 yields two ids.
                    if (array[13].Length > 2)
                    {
                        _gproxy.OtherCurCard.Clear();
                        for (int j = 0; j < array[13].Length / 2; j++)
                        {
                            string card = array[13].Substring(j * 2, 2);
                            _gproxy.OtherCurCard.Add(card);
                        }
                        actions = ActionList(array);
                        SendNotification("HandCardMediatorupdate my action", actions);

                        SendPlayGetCardEffect(array[3], array);
                    }
                    else
                    {
                        // Two characters or fewer are stored as a single tile id.
                        _gproxy.OtherCurCard.Clear();
                        _gproxy.OtherCurCard.Add(array[13]);
                        actions = ActionList(array);
                        SendNotification("HandCardMediatorupdate my action", actions);

                        SendPlayGetCardEffect(array[3], array);
                    }
                }
                else
                {
                    if (array[13].Length > 2)
                    {
                        _gproxy.OtherCurCard.Clear();
                        for (int j = 0; j < array[13].Length / 2; j++)
                        {
                            string card = array[13].Substring(j * 2, 2);
                            _gproxy.OtherCurCard.Add(card);
                        }
                        actions = ActionList(array);
                        SendNotification("HandCardMediatorupdate my action", actions);

                        SendPlayGetCardEffect(array[3], array);
                    }
                    else
                    {
                        _gproxy.OtherCurCard.Clear();
                        _gproxy.OtherCurCard.Add(array[13]);
                        actions = ActionList(array);
                        SendNotification("HandCardMediatorupdate my action", actions);

                        SendPlayGetCardEffect(array[3], array);
                    }
                }
            }

            //展示听的牌型
            if (actions.Contains(RALREVANSendPlayActionType.Hu))
            {
                // The raw prompt is kept whenever Hu is offered.
                _gproxy.JCMD = msg;
                // The hu effect shows only on a prompt that is not a discard turn (field 3 is not
                // "1") and only when the first offered tile equals the last tile played, _lastID.
                if (!array[3].Equals("1") && _gproxy.OtherCurCard[0].Equals(RALREVANMengCunMahjongGameBase._lastID))
                {
                    _gproxy.ShowHuEffect();
                }

                // The sihu alert is hidden every time Hu is offered.
                SendNotification("GameMenuMediatorshow sihu alert", false);
            }

            // Auto-play runs last, after the action list and notifications, and it receives the
            // array with any choices cleared above.
            DealAutoPlay(array);
        }

        /// <summary>
        /// 形状
        /// </summary>
        /// <param name="msg"></param>
        public override void CardShape(string msg)
        {
            // Field 0 is the winner, field 1 the loser, field 2 is passed to RALREVANGameInfo,
            // field 3 is the local hand and field 4 is the opponent's hand.
            string[] array = msg.Split(';');//32,0,599;1,2,33,33,33,34,35,35,35,37,38,38,41,;2,3,3;35,37;
            string[] array1 = array[3].Split(',');

            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = array1;
            // A 3n+2 hand, such as 14 tiles, holds the winning drawn tile, so GetCard marks it
            // before the hand view is refreshed.
            if (array1.Length % 3 == 2)
            {
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard();
            }
            SendNotification("HandCardMediatorupdate card");

            string[] array2 = array[4].Split(',');
            // Seat "1" becomes site 2. Every other value is parsed as is, so "0" stays 0 and "-1"
            // (no winner) stays -1.
            int winsite = array[0].Equals("1") ? 2 : Convert.ToInt32(array[0]);
            // losesite is kept in a field because HuAction and Settlement read it later.
            losesite = array[1].Equals("1") ? 2 : Convert.ToInt32(array[1]);

            RALREVANGameInfo info = new RALREVANGameInfo(winsite , losesite, array[2]);
            _gproxy.CurInfo = info;
            // The whole split message is kept so that HuAction can later read the two hands from
            // fields 3 and 4.
            _huHandcards = array;
            SendNotification("DeskPlayerInfoMediatorhide info");

            SendNotification("HandCardMediatorhidecancleting");
        }
        
        /// <summary>
        /// 休闲麻将
        /// </summary>
        /// <param name="winsite"></param>
        public override void HuAction(int winsite)
        {
            SendNotification("HandCardMediatorhide");
            // CardShape must run before this, because it fills _huHandcards.
            string[] handcards1 = _huHandcards[3].Split(',');
            string[] array1 = _huHandcards[4].Split(',');

            // Both hands are shown face up: the local hand from field 3 and the opponent's from
            // field 4.
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].UpdateCards();
            _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].ShowCards(array1);
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].ShowCards(handcards1);

            // Site 4 makes both players play HuPai(4). Their actionFinish callbacks are cleared
            // first, so the animation reports to no callback, and WaitForTime runs after a fixed 6
            // seconds.
            if (winsite == 4)
            {
                //两人麻将 胡、点炮
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].actionFinish = null;
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HuPai(4);

                _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].actionFinish = null;
                _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].HuPai(4);

                CoroutineManager.Instance.Play(6f, WaitForTime);
            }
            else if (winsite != -1)
            {
                // A losesite of -1 (no loser) shows the zimo effect and delays DoMyself by 1
                // second. A win off a discard calls DoMyself at once.
                if (losesite == -1)
                {
                    SendNotification("HandCardMediatorshow zimo effect");
                    CoroutineManager.Instance.Play(1f, DoMyself);
                }
                else
                {
                    DoMyself();
                }
            }
        }

        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="msg"></param>
        public override void Settlement(string msg)
        {
            //0;5;383;0;23,26,4,4,4,11,11,11,33,33,97,97,118,118,-1,118;0,27,3,4,1,1,97,;129;54001_28,54010_1,54011_1,;-1;255;-100;0;255;北京-塘沽

            string[] array = msg.Split(';');
            // Scores keeps four slots indexed like the sites. Slots 0 and 2 take the two players'
            // scores from fields 2 and 3, and slots 1 and 3 are "0". For example, fields "383" and
            // "0" give ["383","0","0","0"].
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(array[2]);
            _gproxy.Scores.Add("0");
            _gproxy.Scores.Add(array[3]);
            _gproxy.Scores.Add("0");

            // Field 4 holds the card list for the result screen.
            _gproxy.CurInfo.Cards = array[4];
            //番数结算
            if (array.Length > 8)
            {
                // Field 8 is a list of id_value pairs. RemoveEmptyEntries drops the empty entry
                // after a trailing comma, so "a_1,b_2," adds two fan entries.
                string[] array2 = array[8].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                _gproxy.Fans.Clear();
                for (int i = 0; i < array2.Length; i++)
                {
                    string[] array3 = array2[i].Split('_');
                    _gproxy.Fans.Add(array3[0], array3[1]);
                }
            }

            // The bankruptcy values come from fields 9 and 10 and use the same slot layout as
            // Scores, with "0" for the empty sites. This is skipped when there is no winner.
            if (_gproxy.CurInfo.WinSite != -1)
            {
                //破产信息
                _gproxy.CurInfo.InitBankruptcyInfo(array[9], "0", array[10], "0");
            }

            // Every in-round panel, alert and effect is closed before any result is shown.
            SendNotification("InterestingMediatorBouncePage");
            SendNotification("HelpMediatorHide");
            SendNotification("HandCardMediatorhide button");
            SendNotification("HandCardMediatorshow auto cancel", false);
            SendNotification("GameMenuMediatorhide left button");
            SendNotification("GameMenuMediatorhide info");
            SendNotification("DeskPlayerInfoMediatorhide info");
            SendNotification("DeskPlayerInfoMediatorcan click", false);
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorset ting star effect", false);
            SendNotification("PlayerCareMediatorhide card");

            // Field 0 set to "-1" means a drawn game: the draw panel is shown, both tile effects
            // are hidden, and LiuJu runs after 2 seconds.
            if (array[0].Equals("-1"))
            {
                SendNotification("SettlementMediatorshow liu ju");
                _gproxy.HideRedEffect();
                _gproxy.HideHuEffect();
                CoroutineManager.Instance.Play(2f, LiuJu);
            }
            else
            {
                // This uses the same seat mapping as CardShape, with "1" becoming site 2, and
                // stores the result in the winsite field.
                winsite = (RALREVANPlayerSite)(array[0].Equals("1") ? 2 : Convert.ToInt32(array[0]));
                // last is true when the winning tile in field 5 equals the last tile played.
                bool last = RALREVANMengCunMahjongGameBase._lastID.Equals(array[5]);
                // A win on the last discard shows the lightning effect, stops the loser's
                // current-card display, and starts the lightning sequence at once. The loser's
                // site comes from CardShape.
                if (losesite != -1 && last)
                {
                    _gproxy.ShowLightningEffect(winsite == RALREVANPlayerSite.MySite);
                    Main.instance.StartCoroutine(_gproxy.PlayerModels[(RALREVANPlayerSite)losesite].StopCurPlayCard());
                    CoroutineManager.Instance.Play(0f, StartLightning);
                }
                else if (losesite == -1 )
                {
                    // A self-draw waits 1 second, the same delay HuAction uses after the zimo
                    // effect.
                    CoroutineManager.Instance.Play(1f, StartLightning);
                }
                else
                {
                    CoroutineManager.Instance.Play(0f, StartLightning);
                }
            }
            // These input and auto-play flags are reset on every settlement, including a drawn
            // game.
            _gproxy.IsCanPlayCard = false;
            _gproxy.SettlementPlaying = true;
            _gproxy.TingAutoPlay = false;
            _gproxy.IsMyTurn = false;
        }

        /// <summary>
        /// 游戏结束，初始化视图
        /// </summary>
        /// <param name="list"></param>
        public override void InitGameEnd(List<string> list)
        {
            //showType;winlose;showMSts,showMCards,showMSts,showMCards;
            //showType;winlose;showMSts,showMCards;
            //0;5;383;0;23,26,4,4,4,11,11,11,33,33,97,97,118,118,-1,118;0,27,3,4,1,1,97;129;54001_28,54010_1,54011_1;-1;255;-100;0;255;北京-塘沽
            string[] array = list[0].Split(';');
            // list[0] has the win shape and list[1] has the settlement, in the same layout as
            // CardShape and Settlement. The view is rebuilt without replaying the
            // animations.
            string[] array1 = array[3].Split(',');
            string[] array2 = array[4].Split(',');

            // This is the same winner and loser mapping as CardShape, so seat "1" becomes 2.
            int winsite = array[0].Equals("1") ? Convert.ToInt32("2") : Convert.ToInt32(array[0]);
            losesite = array[1].Equals("1") ? Convert.ToInt32("2") : Convert.ToInt32(array[1]);

            RALREVANGameInfo info = new RALREVANGameInfo(winsite, losesite, array[2]);
            _gproxy.CurInfo = info;

            // From here the second entry is read with the Settlement field layout, and only the
            // model is filled, without notifications or effects.
            array = list[1].Split(';');
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(array[2]);
            _gproxy.Scores.Add("0");
            _gproxy.Scores.Add(array[3]);
            _gproxy.Scores.Add("0");


            _gproxy.CurInfo.Cards = array[4];
            //番数结算
            if (array.Length > 8)
            {
                string[] array2_ = array[8].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                _gproxy.Fans.Clear();
                for (int i = 0; i < array2_.Length; i++)
                {
                    string[] array3 = array2_[i].Split('_');
                    _gproxy.Fans.Add(array3[0], array3[1]);
                }
            }

            if (_gproxy.CurInfo.WinSite != -1)
            {
                //破产信息
                _gproxy.CurInfo.InitBankruptcyInfo(array[9], "0", array[10], "0");
            }

            // The settlement view is shown with false as its argument, unlike the live path, which
            // reaches it through coroutines.
            SendNotification("SettlementMediatorshow", false);
        }

        /// <summary>
        /// 显示桌面
        /// </summary>
        public override void ShowDesk()
        {
            base.ShowDesk();

            // The base desk is built first, then the player-info view switches to its two-person
            // layout.
            SendNotification("DeskPlayerInfoMediatorshow two people");
        }

        /// <summary>
        /// 发牌
        /// </summary>
        /// <param name="msg"></param>
        public override void DealCards(string msg)
        {
            // The wall count is reset to the two-player maximum before base.DealCards runs.
            _gproxy.Count = RALREVANConstant.MAX_TWO_MJ_COUNT;
            base.DealCards(msg);
            // A first character of '1' also shows the funny-play menu, and the info menu is shown
            // in either case.
            char type = msg[0];
            if (type.Equals('1'))
            {
                SendNotification("GameMenuMediatorshow funny");
            }
            
            SendNotification("GameMenuMediatorshow info");
        }
        /// <summary>
        /// 游戏恢复
        /// </summary>
        /// <param name="msg"></param>
        public override void InitGame(string msg)
        {
            // _initCardCount counts the hands that start a Restitution replay below. When it stays
            // 0, the recovery unlock starts at the end of this method.
            _initCardCount = 0;
            string[] array = msg.Split(';');

            //设置庄座:0,庄座,局数
            StringBuilder build = new StringBuilder();
            // The result is the prefixed position string InitPosition also receives. For fields
            // a..g it is "0a,b,c,d,e,f,g,", with a trailing comma.
            build.Append("0");
            for (int j = 2; j < 9; j++)
            {
                build.Append(array[j]);
                build.Append(",");
            }
            _gproxy.InitPositionTwo(build.ToString());


            //设置庄家
            StringBuilder build1 = new StringBuilder();
            // Banker string "1" followed by the two dice values from fields 7 and 8, each followed
            // by a comma.
            build1.Append("1");
            build1.Append(array[7] + ",");//骰子点数一
            build1.Append(array[8] + ",");//骰子点数二
            RALREVANBankerPController bankerProxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerProxy.InitBankerTwo(build1.ToString());

            //是否选择摆放地方
            bankerProxy.SelectState.Clear();
            // Field 6 holds one selection state per side, in the order self then opponent.
            string[] selectStatus = array[6].Split(',');
            bankerProxy.AddSelectState(RALREVANPlayerSite.MySite, selectStatus[0]);
            bankerProxy.AddSelectState(RALREVANPlayerSite.Opposite, selectStatus[1]);

            //解析牌
            StringBuilder cardBuild = new StringBuilder();
            // cardBuild collects "f9;f10;" here, then the two hand counts, giving the string
            // InitCardDate reads.
            cardBuild.Append(array[9] + ";");    //底牌
            cardBuild.Append(array[10] + ";");  //宝牌王牌堆数

            int leftCount = Convert.ToInt32(array[11]);
            int lastCardPosition = Convert.ToInt32(array[12]);
            _lastCardPosition = lastCardPosition;

            // Position 0 is the local player and positions 1 to 3 are the opponent. Any other
            // value leaves _lastSite unchanged.
            if (lastCardPosition >= 0 && lastCardPosition <= 3)
            {
                RALREVANMengCunMahjongGameBase._lastSite = (RALREVANPlayerSite)(lastCardPosition == 0 ? 0 : 2);
            }

            // The turn indicator defaults to the banker. A side holding 3n+2 tiles, such as 14, is
            // the one to play and replaces it; the opponent is checked second, so it wins if both
            // match.
            RALREVANPlayerSite index = (RALREVANPlayerSite)_gproxy.BankerPositiion;
            // Fields 9 and 10 both "0" mean no tiles are laid out yet, so the hands, wall count
            // and replay are all skipped.
            if (array[9].Equals("0") && array[10].Equals("0"))
            {
                //进入牌局未摆牌
            }
            else
            {
                //牌局已经摆牌
                _gproxy.Count = leftCount;
                SendNotification("DeskMediatorupdate num");

                // Field 13 is "count_melds_tiles". The melds are joined with '-', the tiles with
                // ','. A part equal to "0" means that part is empty.
                string[] array1 = array[13].Split('_');
                cardBuild.Append(array1[0] + ";");//自己的手牌张数

                int handCardCount = Convert.ToInt32(array1[0]);
                if (handCardCount % 3 == 2)
                {
                    index = RALREVANPlayerSite.MySite;
                }

                //手牌
                if (!array1[1].Equals("0"))
                {
                    string[] dCards = array1[1].Split('-');
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Clear();
                    for (int i = 0; i < dCards.Length; i++)
                    {
                        RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(dCards[i], RALREVANPlayerSite.MySite);
                        _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Add(cardInfo);
                    }
                }
                if (!array1[2].Equals("0"))
                {
                    _initCardCount++;

                    // When the local player played the last tile, the final entry of this list
                    // becomes _lastID, which CardEvent and Settlement compare against.
                    if (RALREVANMengCunMahjongGameBase._lastSite == RALREVANPlayerSite.MySite)
                    {
                        List<string> list = new List<string>(array1[2].Split(','));
                        RALREVANMengCunMahjongGameBase._lastID = list[list.Count - 1];
                    }

                    // Restitution replays the list and receives InitCardComplete as its callback.
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].Restitution(array1[2], InitCardComplete);
                }


                //解析牌
                string[] array2 = array[14].Split('_');
                handCardCount = Convert.ToInt32(array2[0]);
                if (handCardCount % 3 == 2)
                {
                    index = RALREVANPlayerSite.Opposite;
                }
                cardBuild.Append(array2[0]);//对手的手牌张数
                //手牌
                if (!array2[1].Equals("0"))
                {
                    string[] dCards = array2[1].Split('-');
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].DownCards.Clear();
                    for (int i = 0; i < dCards.Length; i++)
                    {
                        RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(dCards[i], RALREVANPlayerSite.Opposite);
                        _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].DownCards.Add(cardInfo);
                    }
                    // The opponent model is redrawn only when it has exposed melds to show.
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].UpdateCards();
                }
                if (!array2[2].Equals("0"))
                {
                    _initCardCount++;
                    if (RALREVANMengCunMahjongGameBase._lastSite == RALREVANPlayerSite.Opposite)
                    {
                        List<string> list = new List<string>(array2[2].Split(','));
                        RALREVANMengCunMahjongGameBase._lastID = list[list.Count - 1];
                    }
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].Restitution(array2[2], InitCardComplete);
                }

                // The string passed here has the form "f9;f10;myCount;oppCount".
                InitCardDate(cardBuild.ToString(), true);
            }

            // The site chosen above, whether banker or the 3n+2 holder, gets the turn indicator
            // and avatar highlight.
            SendNotification("DeskMediatorupdate index", index);
            SendNotification("DeskPlayerInfoMediatorupdate index", index);
            SendNotification("GameMenuMediatorshow");
            SendNotification("GameMenuMediatorshow info");


            // With no hand to replay, the recovery unlock coroutine starts immediately; otherwise
            // this method does not start it.
            if (_initCardCount == 0)
            {
                Main.instance.StartCoroutine(UnLockRecoverGame());
            }

            SendNotification("openluckybox", LuckyType.Open);
            SendNotification("LuckBoxMediatorsetduihuafeipopactive", true);
        }

        /// <summary>
        /// 小局结束 添加解锁操作
        /// </summary>
        public override void IsReady()
        {
            // At the end of a round, the next deal is requested by notification.
            SendNotification("start give cards");
        }

        /// <summary>
        /// 游戏结束，初始化视图
        /// </summary>
        public override void GameEndInitView()
        {
            base.GameEndInitView();
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
            // After the base view setup, the menu offers next-game and exit.
            SendNotification("GameMenuMediatorshow next exit");
        }

        /// <summary>
        /// 休闲玩法结果
        /// </summary>
        /// <param name="msg"></param>
        public override void InterestingPlay(string msg)
        {
            // The first character is the seat and the rest is the play code; seat '1' is rewritten
            // to '2' for the opponent.
            string playMsg = msg.Substring(1);
            if (msg[0] == '1')
            {
                msg = '2' + playMsg;
            }
            int siteStatus = msg[0] - '0';
            int msglenth = playMsg.Length;
            // The audio id is the first three characters, then the seat's sound number, then the
            // last three characters. For example, "100555300" with sound number 1 gives 1001300.
            // The result must be all digits for uint.Parse.
            string head = playMsg.Substring(0, 3);
            RALREVANPlayerSite site = (RALREVANPlayerSite)siteStatus;

            string sex = _gproxy.Players[site].userSex == 1 ? "0" : "1";
            string roleNumber = _gproxy.GetSoundNumber(site) + "";

            string endMsg = playMsg.Substring(msglenth - 3);
            string audioName = head + roleNumber + endMsg;

            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(audioName), false);
            // The tip view receives the message with the seat already remapped.
            SendNotification("DeskPlayerInfoMediatorshow tip", msg);
        }
        #endregion

        public override void NetWorkDelayNotify(string state)
        {
            base.NetWorkDelayNotify(state);

            // State "2" puts the table into waiting mode: it shows the waiting menu, player info
            // and back-to-lobby button, and closes the previous game result.
            if (state.Equals("2"))
            {
                SendNotification("GameMenuMediatorshow waiting", true);
                SendNotification("DeskPlayerInfoMediatorshow");
                SendNotification("GameMenuMediatorshow back lobby");
                SendNotification("closepregameresult");
            }
        }

        #region New Method 
        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();

            // The task bar is shown with a zero anchor offset, and two views get fixed render
            // queue values so they layer correctly over the hand.
            SendNotification("ChallengTaskMediatorshow");
            SendNotification("ChallengTaskMediatorsettaskbaranchoroffset", 0f);
            SendNotification("InterestingMediatorset render queue", 3010);
            SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);
        }

        /// <summary>
        /// 重连玩家信息
        /// </summary>
        public override void ReInitPlayerInfo()
        {
            // This mirrors InitPlayerInfo but skips PlayPlayerEffect on reconnect.
            base.InitPlayerInfo();

            // The same two seats are filled as in InitPlayerInfo.
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
        }
        #endregion

        protected override IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            // The alerts appear only after the base dealing coroutine has finished.
            yield return base.WaitForPlay(rightCount, oppoCount, leftCount);

            ShowDealAutoMessage();
        }

        #region Protected Method
        /// <summary>
        /// 显示等待再玩的信息
        /// </summary>
        protected virtual void ShowDealAutoMessage()
        {
            // Taifei is a one-shot flag: the service fee alert is shown once, then the flag is
            // cleared.
            if (_gproxy.Taifei)
            {
                int fei = GameClient.GetGameTaiFei();
                string feiStr = fei.ToString();
                string message = "本局服务费  [D9D919]" + feiStr + "[-]  快乐豆";
                SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(message, 2f, MsgType.Nomal));

                _gproxy.Taifei = false;
            }

            // The consecutive-banker warning appears when the local player is banker with
            // BankerCount above 0 and has asked to leave.
            if (_gproxy.BankerPositiion == RALREVANPlayerSite.MySite && _gproxy.BankerCount > 0 && _gproxy.WaitForOut)
            {
                SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo("您已连庄，无法退出游戏。", 2f, MsgType.Nomal));
            }
        }

        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            // Prop effects are placed at the FriendCardsPosition transforms taken from the
            // DeskPlayerInfoMediator view.
            SSWYDeskPlayerInfoMController MC = Facade.RetrieveMediator("DeskPlayerInfoMediator") as SSWYDeskPlayerInfoMController;
            List<Transform> positions = MC.ViewComponent.FriendCardsPosition;
            SendNotification("PlayerCareMediatorset effect position", positions);

            // Seat 1 is remapped to site 2 for both ends, as elsewhere in this class, and the
            // final true is passed to RALREVANPropVo.
            int toSite = siteTo == 1 ? 2 : siteTo;
            int fromSite = siteFrom == 1 ? 2 : siteFrom;
            RALREVANPropVo info = new RALREVANPropVo(fromSite, toSite, type, count, true);

            SendNotification("PlayerCareMediatorshow prop effect", info);
        }

        #endregion
    }
}
