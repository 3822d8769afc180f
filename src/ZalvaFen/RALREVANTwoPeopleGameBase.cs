/*
 * Adapts a shared mahjong-style game flow to a two-seat table by overriding the base hooks. Each
 * hook parses a server message split on semicolons, commas, underscores or dashes, maps seat codes
 * onto MySite and Opposite, updates the player models held by the game proxy, and drives the UI by
 * sending named notifications to mediators. State is shared through inherited fields (_gproxy,
 * _players, losesite, winsite, _huHandcards, actions) and the static ZalvaFenGameBase._lastID and
 * _lastSite. Call order matters: CardShape sets losesite, CurInfo and _huHandcards, and Settlement
 * and HuAction then read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;
using BririBex;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace ZalvaFen
{
    public class RALREVANTwoPeopleGameBase : ZalvaFenGameBase
    {

        /// <summary>
        /// 游戏资源加载List
        /// </summary>
        public override void InitLoadList()
        {
            base.InitLoadList();
            // Two extra mediators join the load list. InitLoadCallBack registers LoadFinish for
            // each name and then sends that name with "load" appended, which starts the load.
            _loadList.Add("LuckBoxMediator");
            _loadList.Add("ChallengTaskMediator");
        }

        /// <summary>
        /// 游戏资源加载完成
        /// </summary>
        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();
            // The callback is registered before the load notification goes out, so a load that
            // completes during SendNotification can still reach LoadFinish.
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
            // Exceptions are caught and ignored. If a table site or player is missing, or a key is
            // already present, the method returns with the entries added so far and no player
            // effect.
            try
            {
                base.InitPlayerInfo();
                // Display seat 0 is stored as MySite and display seat 1 as Opposite. Only the
                // opponent's sex is passed to SetSoundNumber, which sets the voice used for that
                // seat.
                _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
                _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player);
                _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
                PlayPlayerEffect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 等待玩家准备
        /// </summary>
        public override void WaitPeople()
        {
            base.WaitPeople();

            // The table is reset either when the previous game finished or when the pile state
            // reads 0. IsGameFinish is cleared first, so a later call does not repeat the sit-down
            // request.
            if (_gproxy.IsGameFinish || XDataMessage.m_GameClient.GetCurPaiduiState() == 0)
            {
                _gproxy.IsGameFinish = false;
                XDataMessage.click_site_down();
                SendNotification("GameMenuMediatorset friend info");
                var gameProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
                // The back-to-lobby button is shown only while the proxy reports it is still
                // waiting for an opponent.
                if (gameProxy.IsWaiting)
                {
                    SendNotification("GameMenuMediatorshow back lobby");
                }
            }
        }

        /// <summary>
        /// 初始化坐位
        /// </summary>
        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            _gproxy.InitPositionTwo(msg);
            // Substring(1) drops the leading marker character before splitting, so action[5] is
            // the sixth comma field. InitGame builds the same layout: "0" followed by its fields 2
            // to 8, so there action[5] would be its field 7.
            var action = msg.Substring(1).Split(',');
            if (GameClient.GetLpRenWu() == null)
            {
                // The banker prompt is shown only when GetLpRenWu returns null.
                ShowBankerInfo(action[5]);
            }
        }

        /// <summary>
        /// 显示庄家信息
        /// </summary>
        /// <param name="val"></param>
        public virtual void ShowBankerInfo(string val)
        {
            // The values "8" and "9" suppress the waiting prompt. Any other value, including an
            // empty field, shows it.
            if (val != "8" && val != "9")
            {
                SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
            }
        }

        /// <summary>
        /// 初始化庄家
        /// </summary>
        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            // The base banker setup runs first. The proxy then applies the two-seat form of the
            // command.
            RALREVANBankerPController bankerPc = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerPc.InitBankerTwo(cmd);
        }

        /// <summary>
        /// 牌更新
        /// 格式：left;right;0/1(0：对方座位,1：自己座位);手牌总数;其他牌1-其他牌2-其他牌3(0：没有其他牌)
        /// 格式：0/1(0：对方座位,1：自己座位);手牌数(！吃杠时发）;手牌;其他牌1-其他牌2-其他牌3（若无则0）
        /// </summary>
        /// <param name="msg"></param>
        public override void UpdateCards(string msg)
        {
            // In this code field 0 equal to "0" means the local seat. For the local seat, field 1
            // holds comma-separated hand ids; for the opponent, it holds only a count. Every field
            // from index 2 on is one down-card group.
            string[] cards = msg.Split(';');
            //更新自己的手牌
            if (cards[0].Equals("0"))
            {
                string[] handCards = cards[1].Split(',');
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = handCards;

                // A hand whose size leaves remainder 2 mod 3 includes a freshly drawn card. For
                // example, 14 cards gives 14 % 3 = 2, so the last id is handed to GetCard; 13
                // cards gives 1, so nothing is drawn. This applies only while _isRestitutionTing
                // is set.
                if (_isRestitutionTing && (handCards.Length % 3 == 2))
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(handCards[handCards.Length - 1]);

                // Each update carries the complete down-card list, so the old groups are cleared
                // first. Without this step every update would append duplicate groups.
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].ClearDownCards();

                for (int i = 2; i < cards.Length; i++)
                {
                    if (cards[i] != null)
                    {
                        var sci = RALREVANShowCardInfo.GetShowCardInfo(cards[i], RALREVANPlayerSite.MySite);
                        _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Add(sci);
                    }
                }
                // The model is always updated, but the hand view is refreshed only after CardEvent
                // has set _canUpdateCards.
                if (_canUpdateCards)
                    SendNotification("HandCardMediatorupdate card");
            }
            else
            {
                RALREVANPlayerSite site = RALREVANPlayerSite.Opposite;
                // The opponent's hand is never revealed. For example, "1;5" builds five "bg"
                // placeholder entries. Convert.ToInt32 throws if the count is not numeric.
                int count = Convert.ToInt32(cards[1]);

                string[] handCards = new string[count];
                for (int i = 0; i < count; i++)
                {
                    handCards[i] = "bg";
                }
                _gproxy.PlayerModels[site].HandCards = handCards;

                _gproxy.PlayerModels[site].ClearDownCards();

                for (int i = 2; i < cards.Length; i++)
                {
                    if (cards[i] != null)
                    {
                        var sci = RALREVANShowCardInfo.GetShowCardInfo(cards[i], site);
                        _gproxy.PlayerModels[site].DownCards.Add(sci);
                    }
                }
                // The opponent's view is redrawn at once, unlike the local hand, which waits for
                // _canUpdateCards.
                _gproxy.PlayerModels[site].UpdateCards();
            }
        }

        /// <summary>
        /// 出牌
        /// </summary>
        public override void PlayCard(string msg)
        {
            string[] cards = msg.Split(',');
            // Any seat code other than "0" is treated as the opponent.
            RALREVANPlayerSite site = cards[0].Equals("0") ? RALREVANPlayerSite.MySite : RALREVANPlayerSite.Opposite;
            // Only the first character is replaced, so the seat code must be one character long.
            // For example, "0,23" becomes the numeric value of MySite followed by ",23" before the
            // base class parses it.
            msg = (int)site + msg.Remove(0, 1);

            base.PlayCard(msg);
        }

        //摸牌
        public override void GetCard(string msg)
        {
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.DrawAcard);

            // Comma fields: card[1] is the seat, card[2] the cards left on the wall, and card[3]
            // the drawn card id. Only the local seat's draw uses card[3].
            string[] card = msg.Split(',');
            int direction = card[1].Equals("0") ? (int)RALREVANPlayerSite.MySite : (int)RALREVANPlayerSite.Opposite;

            SendNotification("HandCardMediatorhide button");
            _gproxy.HideRedEffect();

            if (direction == (int)RALREVANPlayerSite.MySite)
            {
                RALREVANPlayerSite site = (RALREVANPlayerSite)direction;

                SendNotification("DeskMediatorupdate index", site);
                SendNotification("DeskPlayerInfoMediatorupdate index", site);

                SendNotification("HandCardMediatorshow di effect", true);
                // Only the local draw reveals the card id. The opponent's model receives a blank
                // draw through the parameterless GetCard.
                _gproxy.GetCard(card[3]);
            }
            else
            {
                _gproxy.PlayerModels[(RALREVANPlayerSite)direction].GetCard();
                //摸到牌隐藏地风牌特效
                SendNotification("HandCardMediatorshow di effect", false);
                // When the opponent draws, the lucky box, exchange button and task bar are enabled
                // again; CardEvent disables them on the local turn.
                SendNotification("LuckBoxMediatorsetbtnboxenable", true);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
                SendNotification("ChallengTaskMediatorsettaskbarenable", true);
            }
            //更新dk上的牌数
            _gproxy.Count = Convert.ToInt32(card[2]);
            // The wall count set just above is redrawn on the desk.
            SendNotification("DeskMediatorupdate num");
        }

        /// <summary>
        /// 显示可以操作的动作
        /// </summary>
        /// <param name="msg"></param>
        public override void CardEvent(string msg)
        {
            // The first CardEvent lets UpdateCards refresh the local hand view. Before it, only
            // the model changes.
            _canUpdateCards = true;
            SendNotification("SetBankerMediatorhide");
            // The timer receives the raw message and reads the countdown from it.
            _gproxy.Timer(msg);
            string[] action = msg.Split(',');//0 谁   1 倒计时   2 能执行的操作  3标记4牌的来源  5碰  6杠（明）  7吃   8听   9暗杠  10胡。数值0不能 1可以

            RALREVANPlayerSite site = action[0].Equals("0") ? RALREVANPlayerSite.MySite : RALREVANPlayerSite.Opposite;

            SendNotification("DeskPlayerInfoMediatorshow ting");
            if (site == RALREVANPlayerSite.MySite)
            {
                // Field 3 equal to "1" allows a discard. A message with three fields or fewer
                // leaves discarding disabled.
                if (action.Length > 3 && action[3] == "1")
                {
                    _gproxy.IsCanPlayCard = true;
                }
                else
                {
                    _gproxy.IsCanPlayCard = false;
                }
                _gproxy.IsMyTurn = true;
                //玩家可以操作时幸运宝箱置灰不可点击
                SendNotification("LuckBoxMediatorsetbtnboxenable", false);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
                SendNotification("ChallengTaskMediatorsettaskbarenable", false);
                SendNotification("HelpMediatorHide");
                // In auto-play, if fields 4 or 5 are set, fields 4, 5, 7 and 8 are cleared so the
                // action list offers no claims. Fields 6 and 9 and the hu flag are left as they
                // are. A shorter event has no claim flags to clear.
                if (_gproxy.AutoPlayState && action.Length > 8)
                {
                    if (action[4].Equals("1") || action[5].Equals("1"))
                    {
                        action[4] = "0";
                        action[5] = "0";
                        action[7] = "0";
                        action[8] = "0";
                    }
                }
            }
            else
            {
                _gproxy.IsCanPlayCard = false;
                _gproxy.IsMyTurn = false;
            }
            // Field 2 and the whole message are stored on the proxy so later action handling can
            // read them.
            _gproxy.ActionIndex = action[2];
            _gproxy.CardEventMsg = msg;

            // The inherited list is reused across events. It is cleared here so actions from the
            // previous event are not offered again.
            if (actions == null)
                actions = new List<RALREVANSendPlayActionType>();
            else
                actions.Clear();

            // The turn indicator moves when the message has exactly three fields or when field 3
            // is "1". The length test comes first, which keeps a three-field message from reading
            // field 3.
            if (action.Length == 3 || action[3].Equals("1"))
            {
                SendNotification("DeskMediatorupdate index", site);
                SendNotification("DeskPlayerInfoMediatorupdate index", site);
            }
            // A 13-field message builds the action list without touching OtherCurCard, so any Hu
            // check below compares against the ids left by an earlier event.
            if (action.Length == 13)
            {
                string cards = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].CurCardID;
                actions = ActionList(action);
                SendNotification("HandCardMediatorupdate my action", actions);
                SendPlayGetCardEffect(action[3], action);
            }
            else
            {
                if (action.Length > 3)
                {
                    // The 15-field branch and every other branch longer than three fields behave
                    // the same. Each such message is expected to carry field 13.
                    if (action.Length == 15)
                    {
                        // Field 13 holds card ids as two-character chunks. For example, "1234" has
                        // length 4 > 2 and yields "12" and "34". A field of two characters or
                        // fewer is added whole. With an odd length such as "123", 3 / 2 = 1, so
                        // only "12" is added.
                        if (action[13].Length > 2)
                        {
                            _gproxy.OtherCurCard.Clear();
                            for (int i = 0; i < action[13].Length / 2; i++)
                            {
                                string id = action[13].Substring(i * 2, 2);
                                _gproxy.OtherCurCard.Add(id);
                            }
                            actions = ActionList(action);
                            SendNotification("HandCardMediatorupdate my action", actions);
                            SendPlayGetCardEffect(action[3], action);
                        }
                        else
                        {
                            _gproxy.OtherCurCard.Clear();
                            _gproxy.OtherCurCard.Add(action[13]);
                            actions = ActionList(action);
                            SendNotification("HandCardMediatorupdate my action", actions);
                            SendPlayGetCardEffect(action[3], action);
                        }

                    }
                    else
                    {
                        if (action[13].Length > 2)
                        {
                            _gproxy.OtherCurCard.Clear();
                            for (int i = 0; i < action[13].Length / 2; i++)
                            {
                                string id = action[13].Substring(i * 2, 2);
                                _gproxy.OtherCurCard.Add(id);
                            }
                            actions = ActionList(action);
                            SendNotification("HandCardMediatorupdate my action", actions);
                            SendPlayGetCardEffect(action[3], action);
                        }
                        else
                        {
                            _gproxy.OtherCurCard.Clear();
                            _gproxy.OtherCurCard.Add(action[13]);
                            actions = ActionList(action);
                            SendNotification("HandCardMediatorupdate my action", actions);
                            SendPlayGetCardEffect(action[3], action);
                        }
                    }
                }
            }
            // The ActionList result reflects any claim flags that auto-play cleared above.
            if (actions.Contains(RALREVANSendPlayActionType.Hu))
            {
                _gproxy.JCMD = msg;
                // The hu effect is shown only when the offer does not come on the local discard
                // turn (field 3 not "1") and the first claimable card matches the last discarded
                // id.
                if (!action[3].Equals("1") && _gproxy.OtherCurCard[0].Equals(ZalvaFenGameBase._lastID))
                {
                    _gproxy.ShowHuEffect();
                }
                SendNotification("GameMenuMediatorshow sihu alert", false);
            }
            // DealAutoPlay receives the array after the auto-play changes, not the original
            // message.
            DealAutoPlay(action);
        }

        /// <summary>
        /// 游戏结算
        /// </summary>
        public override void Settlement(string msg)
        {
            // Semicolon fields: 0 winner code ("-1" for a drawn game), 2 and 3 scores, 4 and 5
            // gang scores, 6 cards, 7 last card id, 9 fan pairs, 10 and 11 gang counts, 12 and 13
            // bankruptcy data.
            string[] First_split = msg.Split(';');
            _gproxy.Scores.Clear();
            // The score list keeps four slots. The two-player values go in slots 0 and 2, and
            // slots 1 and 3 are padded with "0". GangScores follows the same pattern.
            _gproxy.Scores.Add(First_split[2]);
            _gproxy.Scores.Add("0");
            _gproxy.Scores.Add(First_split[3]);
            _gproxy.Scores.Add("0");
            _gproxy.GangScores.Clear();
            _gproxy.GangScores.Add(First_split[4]);
            _gproxy.GangScores.Add("0");
            _gproxy.GangScores.Add(First_split[5]);
            _gproxy.GangScores.Add("0");
            _gproxy.CurInfo.Cards = First_split[6];
            string[] first_fans = First_split[9].Split(',');
            _gproxy.Fans.Clear();
            // Fan data is a flat list of name/value pairs. For example, "a,1,b,2" adds a→1 and
            // b→2. An unpaired trailing item is ignored.
            for (int i = 0; i < first_fans.Length / 2; i++)
            {
                _gproxy.Fans.Add(first_fans[i * 2], first_fans[i * 2 + 1]);
            }
            // CurInfo is set earlier by CardShape; gang and bankruptcy data are filled only
            // when there is a winner.
            if (_gproxy.CurInfo.WinSite != -1)
            {
                _gproxy.MingGang.Clear();
                _gproxy.AnGang.Clear();
                // Gang counts come from fields 10 and 11 when present, otherwise "00". Bankruptcy
                // still reads fields 12 and 13, so a message with a winner must reach field 13.
                if (First_split.Length > 10)
                {
                    _gproxy.SetGangCount(First_split[10], "00", First_split[11], "00");
                }
                else
                {
                    _gproxy.SetGangCount("00", "00", "00", "00");
                }
                _gproxy.CurInfo.InitBankruptcyInfo(First_split[12], "0", First_split[13], "0");
            }

            SendNotification("InterestingMediatorBouncePage");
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

            // Drawn game: the red and hu effects are hidden, and LiuJu runs after 2 seconds.
            if (First_split[0].Equals("-1"))
            {
                SendNotification("SettlementMediatorshow liu ju");
                _gproxy.HideRedEffect();
                _gproxy.HideHuEffect();
                CoroutineManager.Instance.Play(2.0f, LiuJu);
            }
            else
            {
                // Seat code "1" maps to Opposite. Any other code is cast directly to the enum.
                winsite = First_split[0].Equals("1") ? RALREVANPlayerSite.Opposite : (RALREVANPlayerSite)Convert.ToInt32(First_split[0]);

                //最后一张牌来自玩家自己
                bool lastFromMyself = ZalvaFenGameBase._lastID.Equals(First_split[7]);
                // losesite is set by CardShape, so the card shape must arrive before
                // settlement.
                if (losesite != -1 && lastFromMyself)
                {
                    // Lightning is flagged for a local win. The loser's current discard animation
                    // is stopped before lightning starts with no delay.
                    _gproxy.ShowLightningEffect(winsite == RALREVANPlayerSite.MySite);
                    //等待最后一张牌结束动画
                    Main.instance.StartCoroutine(_gproxy.PlayerModels[(RALREVANPlayerSite)losesite].StopCurPlayCard());
                    CoroutineManager.Instance.Play(0.0f, StartLightning);
                }
                //玩家自己抓牌胡
                else if (losesite == -1)
                {
                    // A self-drawn win has no loser and gets a one-second delay before the
                    // lightning.
                    CoroutineManager.Instance.Play(1.0f, StartLightning);
                }
                else
                {
                    CoroutineManager.Instance.Play(0.0f, StartLightning);
                }
            }
            // These flags are reset on both the win and the drawn-game path, so no further turn
            // input is accepted while the settlement plays.
            _gproxy.SettlementPlaying = true;
            _gproxy.TingAutoPlay = false;
            _gproxy.IsMyTurn = false;
            _gproxy.IsCanPlayCard = false;
        }

        //胡的时候上传手牌
        public override void CardShape(string msg)
        {
            // Semicolon fields: 0 winner, 1 loser, 2 hu type, 3 local hand ids, 4 opponent hand
            // ids. Seat code "1" maps to Opposite, as in Settlement.
            string[] result = msg.Split(';');
            var playerCards = result[3].Split(',');
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = playerCards;
            // The remainder-2 check is the same as in UpdateCards. A hand such as 14 cards
            // includes the winning draw, so GetCard separates it.
            if (playerCards.Length % 3 == 2)
            {
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard();
            }
            SendNotification("HandCardMediatorupdate card");
            var othercards = result[4].Split(',');
            //WinSite
            int winsite = result[0].Equals("1") ? (int)RALREVANPlayerSite.Opposite : Convert.ToInt32(result[0]);
            //losesite
            losesite = result[1].Equals("1") ? (int)RALREVANPlayerSite.Opposite : Convert.ToInt32(result[1]);
            // winsite here is a local int and shadows the field. Only losesite and CurInfo persist
            // for Settlement and HuAction.
            RALREVANGameInfo gameInfo = new RALREVANGameInfo(winsite, losesite, result[2]);
            _gproxy.CurInfo = gameInfo;
            // The whole split message is kept so HuAction can reveal both hands later.
            _huHandcards = result;

            SendNotification("DeskPlayerInfoMediatorhide info");
            SendNotification("HandCardMediatorhidecancleting");
        }

        //以防动作数据有误
        public override void HuAction(int winsite)
        {
            SendNotification("HandCardMediatorhide");
            // _huHandcards must already be set by CardShape.
            string[] handcards = _huHandcards[3].Split(',');
            string[] othercards = _huHandcards[4].Split(',');
            // The local hand view is refreshed, then both hands are laid open from the ids stored
            // by CardShape.
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].UpdateCards();
            _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].ShowCards(othercards);
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].ShowCards(handcards);
            // A winsite of 4 makes both seats play HuPai(4). Their actionFinish callbacks are
            // cleared first, so neither model fires an earlier completion handler, and WaitForTime
            // runs after 6 seconds.
            if (winsite == 4)
            {
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].actionFinish = null;
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HuPai(4);
                _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].actionFinish = null;
                _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].HuPai(4);
                CoroutineManager.Instance.Play(6.0f, WaitForTime);
            }
            else if (winsite != -1)
            {
                // losesite is -1 for a self-drawn win: the zimo effect plays and DoMyself follows
                // after 1 second. Otherwise DoMyself runs at once. A winsite of -1 only reveals
                // the hands.
                if (losesite == -1)
                {
                    SendNotification("HandCardMediatorshow zimo effect");
                    CoroutineManager.Instance.Play(1.0f, DoMyself);
                }
                else
                {
                    DoMyself();
                }
            }
        }

        /// <summary>
        /// 显示牌桌
        /// </summary>
        public override void ShowDesk()
        {
            base.ShowDesk();
            SendNotification("DeskPlayerInfoMediatorshow two people");
        }

        /// <summary>
        /// 发牌动作
        /// </summary>
        public override void DealCards(string msg)
        {
            // The wall count is reset to the two-player maximum before the base deal runs.
            _gproxy.Count = RALREVANConstant.MAX_TWO_MJ_COUNT;
            base.DealCards(msg);
            // A first character of '1' triggers the extra "funny" menu display.
            char tianhu = msg[0];
            if (tianhu.Equals('1'))
            {
                SendNotification("GameMenuMediatorshow funny");
            }
            SendNotification("GameMenuMediatorshow info");
        }

        /// <summary>
        /// 初始化游戏
        /// </summary>
        /// <param name="msg">
        /// 牌局同步消息
        /// 0-东风-南风-西风-北风-中-0;
        /// 风圈;
        /// 风圈2；
        /// 玩家姓名；
        /// 玩家分数；
        /// 玩家手牌；
        /// 骰子点数1,骰子点数2,
        /// 当前坐位方向;
        /// 当前场上牌数;
        /// 本方杠牌次数,暗杠,碰.对方杠牌次数,暗杠,碰;
        /// 自己手牌-自己亮牌-打出的牌;总数;对方手牌-对方亮牌-打出的牌
        /// </param>
        public override void InitGame(string msg)
        {
            // Counts the Restitution calls started below. If none start, the recovery unlock
            // coroutine is launched at the end.
            _initCardCount = 0;
            string[] position = msg.Split(';');

            // Rebuilds an InitPosition-style string: "0" followed by fields 2 to 8, each followed
            // by a comma.
            StringBuilder str1 = new StringBuilder();
            str1.Append("0");
            for (int i = 2; i < 9; i++)
            {
                str1.Append(position[i]);
                str1.Append(",");
            }
            _gproxy.InitPositionTwo(str1.ToString());

            // The banker command is rebuilt as "1" followed by fields 7 and 8, each followed by a
            // comma.
            StringBuilder str2 = new StringBuilder();
            str2.Append("1");
            str2.Append(position[7] + ",");
            str2.Append(position[8] + ",");
            var bankerPc = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerPc.InitBankerTwo(str2.ToString());

            //更新选择风圈状态
            bankerPc.SelectState.Clear();
            // Field 6 holds two comma values; the first is the local seat's wind-selection state.
            string[] selectState = position[6].Split(',');
            bankerPc.AddSelectState(RALREVANPlayerSite.MySite, selectState[0]);
            bankerPc.AddSelectState(RALREVANPlayerSite.Opposite, selectState[1]);

            // The result starts with the two dice values in fields 9 and 10. It later gains the
            // local hand and the opponent's count, forming "d1;d2;hand;count" for InitCardDate.
            StringBuilder result = new StringBuilder();
            result.Append(position[9] + ";");
            result.Append(position[10] + ";");

            int currentDictionary = Convert.ToInt32(position[11]);
            //崩漏牌断线重连用，记录最后摸牌的方向
            int lastCardPosition = Convert.ToInt32(position[12]);
            _lastCardPosition = lastCardPosition;
            // Only values 0 to 3 update _lastSite: 0 maps to MySite and 1 to 3 map to Opposite.
            // Other values leave the previous seat in place.
            if (lastCardPosition >= 0 && lastCardPosition <= 3)
            {
                ZalvaFenGameBase._lastSite = lastCardPosition == 0 ? RALREVANPlayerSite.MySite : RALREVANPlayerSite.Opposite;
            }

            RALREVANPlayerSite direction = _gproxy.BankerPositiion;
            // When both dice read "0", nothing is restored: no wall count, hands or down cards,
            // and InitCardDate is not called.
            if (position[9].Equals("0") && position[10].Equals("0"))
            {
            }
            else
            {
                _gproxy.Count = currentDictionary;
                SendNotification("DeskMediatorupdate num");
                // Field 13 splits on '_' into the hand, the down-card groups ('-'-separated, or
                // "0"), and the discards (comma ids, or "0").
                string[] selfCards = position[13].Split('_');
                result.Append(selfCards[0] + ";");
                int selfCardNum = selfCards[0].Length;
                // The turn arrow goes to whichever seat's count leaves remainder 2 mod 3. The
                // opponent's check runs later and wins if both match; if neither matches, the
                // banker seat is kept.
                if ((selfCardNum) % 3 == 2)
                {
                    direction = RALREVANPlayerSite.MySite;
                }
                if (!selfCards[1].Equals("0"))
                {
                    string[] downCards = selfCards[1].Split('-');
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Clear();
                    for (int i = 0; i < downCards.Length; i++)
                    {
                        var sci = RALREVANShowCardInfo.GetShowCardInfo(downCards[i], RALREVANPlayerSite.MySite);
                        _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Add(sci);
                    }
                }
                if (!selfCards[2].Equals("0"))
                {
                    _initCardCount++;
                    // When the local seat drew last, its final discard becomes _lastID. For
                    // example, "11,25,37" gives "37".
                    if (ZalvaFenGameBase._lastSite == RALREVANPlayerSite.MySite)
                    {
                        var cards = new List<string>(selfCards[2].Split(','));
                        ZalvaFenGameBase._lastID = cards[cards.Count - 1];
                    }
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].Restitution(selfCards[2], InitCardComplete);
                }
                string[] otherCards = position[14].Split('_');
                // The opponent's first part is a plain count, not card ids.
                selfCardNum = Convert.ToInt32(otherCards[0]);
                if (selfCardNum % 3 == 2)
                {
                    direction = RALREVANPlayerSite.Opposite;
                }
                result.Append(otherCards[0]);
                if (!otherCards[1].Equals("0"))
                {
                    string[] downCards = otherCards[1].Split('-');
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].DownCards.Clear();
                    for (int i = 0; i < downCards.Length; i++)
                    {
                        var sci = RALREVANShowCardInfo.GetShowCardInfo(downCards[i], RALREVANPlayerSite.Opposite);
                        _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].DownCards.Add(sci);
                    }
                    // The opponent's view is redrawn here only when it has down cards.
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].UpdateCards();
                }
                if (!otherCards[2].Equals("0"))
                {
                    _initCardCount++;
                    if (ZalvaFenGameBase._lastSite == RALREVANPlayerSite.Opposite)
                    {
                        var cards = new List<string>(otherCards[2].Split(','));
                        ZalvaFenGameBase._lastID = cards[cards.Count - 1];
                    }
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].Restitution(otherCards[2], InitCardComplete);
                }
                // The second argument is true on this reconnect path.
                InitCardDate(result.ToString(), true);
            }

            SendNotification("DeskMediatorupdate index", direction);
            SendNotification("DeskPlayerInfoMediatorupdate index", direction);


            SendNotification("GameMenuMediatorshow");
            SendNotification("GameMenuMediatorshow info");
            //炸胡断线重连
            if (_initCardCount == 0)
                Main.instance.StartCoroutine(UnLockRecoverGame());

            // The lucky box is opened and the exchange popup activated whether or not a game was
            // in progress.
            SendNotification("openluckybox", LuckyType.Open);
            SendNotification("LuckBoxMediatorsetduihuafeipopactive", true);
        }

        /// <summary>
        /// 初始化游戏结束
        /// </summary>
        /// <para0>胜利者或失败者，胡牌类型，自己的手牌，其他人的牌，主动结算玩家是不是胡牌玩家，自己的位置</para0>
        /// <para1>玩家名字或ID，玩家积分，地风牌名1，地风牌名2,杠的积分，番数类型名字出现次数,第九张牌，破产人名，是否自己破产,破产人名,是否自己破产</para1>
        public override void InitGameEnd(List<string> list)
        {
            // list[0] follows the CardShape layout and list[1] the Settlement layout. Both are
            // parsed together here to rebuild a finished game's result.
            string[] q = list[0].Split(';');
            string[] cardHand = q[3].Split(',');
            string[] otherHand = q[4].Split(',');
            // Seat "1" maps to 2, which is taken to be Opposite's value, as in CardShape.
            int winsite = q[0].Equals("1") ? Convert.ToInt32("2") : Convert.ToInt32(q[0]);
            losesite = q[1].Equals("1") ? Convert.ToInt32("2") : Convert.ToInt32(q[1]);
            RALREVANGameInfo gameInfo = new RALREVANGameInfo(winsite, losesite, q[2]);
            _gproxy.CurInfo = gameInfo;

            string[] w = list[1].Split(';');
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(w[2]);
            _gproxy.Scores.Add("0");
            _gproxy.Scores.Add(w[3]);
            _gproxy.Scores.Add("0");
            _gproxy.GangScores.Clear();
            _gproxy.GangScores.Add(w[4]);
            _gproxy.GangScores.Add("0");
            _gproxy.GangScores.Add(w[5]);
            _gproxy.GangScores.Add("0");
            _gproxy.CurInfo.Cards = w[6];
            string[] fans = w[9].Split(',');
            _gproxy.Fans.Clear();
            for (int i = 0; i < fans.Length / 2; i++)
            {
                _gproxy.Fans.Add(fans[i * 2], fans[i * 2 + 1]);
            }
            if (_gproxy.CurInfo.WinSite != -1)
            {
                _gproxy.MingGang.Clear();
                _gproxy.AnGang.Clear();
                // Unlike Settlement, gang counts are always reset to "00" here. Bankruptcy data is
                // still read from fields 12 and 13.
                _gproxy.SetGangCount("00", "00", "00", "00");
                _gproxy.CurInfo.InitBankruptcyInfo(w[12], "0", w[13], "0");
            }
            // The settlement panel is shown with false as its argument.
            SendNotification("SettlementMediatorshow", false);
        }

        /// <summary>
        /// 该显示的东西都显示，允许询问是否准备
        /// </summary>
        public override void IsReady()
        {
            // Asks for cards to be dealt once the table is ready.
            SendNotification("start give cards");
        }

        /// <summary>
        /// 清除牌桌上的牌得到初始界面
        /// </summary>
        public override void GameEndInitView()
        {
            base.GameEndInitView();
        }

        /// <summary>
        /// 游戏结束
        /// </summary>
        public override void Init()
        {
            base.Init();
            // After the base reset, the next-or-exit menu is shown.
            SendNotification("GameMenuMediatorshow next exit");
        }

        /// <summary>
        /// 出互动表情
        /// 1/2-系列-序号;类型
        /// </summary>
        public override void InterestingPlay(string msg)
        {
            //暂时解决服务器下发坐位错误问题
            var stype = msg.Substring(1);
            // Seat '1' is rewritten to '2' before use, so the seat lookup below treats it as that
            // enum value.
            if (msg[0] == '1')
            {
                msg = '2' + stype;
            }
            // The seat character is converted to its digit value.
            int site = msg[0] - '0';
            int length = stype.Length;
            string buf = stype.Substring(0, 3);
            RALREVANPlayerSite ps = (RALREVANPlayerSite)site;
            string val = _gproxy.Players[ps].userSex == 1 ? "0" : "1";
            string number = _gproxy.GetSoundNumber(ps).ToString();
            string pos = stype.Substring(length - 3);
            // The clip id joins the first three and last three characters of the rest of the
            // message around the seat's sound number. For example, rest "123xx456" with sound
            // number 2 gives "1232456", which uint.Parse turns into the clip id.
            string path = string.Concat(buf, number, pos);
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(path), false);
            SendNotification("DeskPlayerInfoMediatorshow tip", msg);
        }

        /// <summary>
        /// 网络异常通知
        /// </summary>
        public override void NetWorkDelayNotify(string state)
        {
            base.NetWorkDelayNotify(state);
            // The full waiting and back-to-lobby state is shown only for state "2"; other states
            // get just the base handling.
            if (state.Equals("2"))
            {
                SendNotification("GameMenuMediatorshow waiting", true);
                SendNotification("DeskPlayerInfoMediatorshow");
                SendNotification("GameMenuMediatorshow back lobby");
                SendNotification("closepregameresult");
            }
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();
            SendNotification("ChallengTaskMediatorshow");
            // The task bar anchor offset is set to zero after the task mediator is shown.
            SendNotification("ChallengTaskMediatorsettaskbaranchoroffset", 0f);
            SendNotification("InterestingMediatorset render queue", 3010);//互动表情
            SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);//牌谱
        }

        /// <summary>
        /// 重新初始化玩家信息
        /// </summary>
        public override void ReInitPlayerInfo()
        {
            // Unlike InitPlayerInfo this has no try block and plays no player effect, so it
            // runs again on a reconnect. _players must be cleared by the base call, or the Add
            // calls will throw on duplicate keys.
            base.InitPlayerInfo();
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
        }

        /// <summary>
        /// 等待玩家出牌
        /// </summary>
        /// <param name="rightCount">右玩家手牌数量</param>
        /// <param name="oppoCount">对面手牌数量</param>
        /// <param name="leftCount">左玩家手牌数量</param>
        /// <returns></returns>
        protected override IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            // The base coroutine is yielded first, so the alerts appear only after the base wait
            // ends.
            yield return base.WaitForPlay(rightCount, oppoCount, leftCount);
            //新手引导
            ShowDealAutoMessage();
        }

        /// <summary>
        /// 显示发牌托管提醒
        /// </summary>
        protected virtual void ShowDealAutoMessage()
        {
            // Taifei acts as a one-shot flag: it is cleared after the fee alert, so the alert
            // appears once per setting.
            if (_gproxy.Taifei)
            {
                int taifei = GameClient.GetGameTaiFei();
                string strTaiFei = taifei.ToString();
                string msg = "本局服务费  [D9D919]" + strTaiFei + "[-]  快乐豆";
                SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(msg, 2.0f, MsgType.Nomal));
                _gproxy.Taifei = false;
            }
            // A banker seat with a positive banker count and a pending exit request gets a notice
            // that it cannot leave.
            if (_gproxy.BankerPositiion == RALREVANPlayerSite.MySite && _gproxy.BankerCount > 0 && _gproxy.WaitForOut)
            {
                SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo("您已连庄，无法退出游戏。", 2.0f, MsgType.Nomal));
            }
        }

        /// <summary>
        /// 玩家使用道具
        /// 玩家坐标0-1;房间座位0-3;道具类型;道具数量
        /// </summary>
        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            //控制玩家交互表情的刷新
            var friendCards = (Facade.RetrieveMediator("DeskPlayerInfoMediator") as SSWYDeskPlayerInfoMController).ViewComponent.FriendCardsPosition;
            SendNotification("PlayerCareMediatorset effect position", friendCards);

            // Seat code 1 maps to Opposite. Other codes pass through unchanged, in both
            // directions.
            var to = siteTo == 1 ? (int)RALREVANPlayerSite.Opposite : siteTo;
            var from = siteFrom == 1 ? (int)RALREVANPlayerSite.Opposite : siteFrom;
            RALREVANPropVo propVo = new RALREVANPropVo(from, to, type, count, true);
            SendNotification("PlayerCareMediatorshow prop effect", propVo);
        }
    }
}
