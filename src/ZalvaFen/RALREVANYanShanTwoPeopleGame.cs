/*
 * Drives the two-player table of the mahjong game by overriding hooks of its base game class.
 * Server messages arrive as strings and are split on ';', ',', '_' or '-'. Their fields are
 * written into the shared game proxy (_gproxy), the YanShan proxy (_ysproxy) and the banker proxy,
 * and each change is announced to view mediators through SendNotification command strings. The
 * seat enum has four places but this class fills only MySite and Opposite. Several handlers
 * rewrite a leading server seat digit '1' to '2' before the base class sees it, and the score and
 * sifuLaoData slots for the two unused seats are padded with "0". CardShape stores the winner,
 * loser and revealed cards in fields that HuAction and Settlement read later, and InitGame
 * rebuilds the whole table from one recovery message after a reconnect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;
using BririBex;

namespace ZalvaFen
{
    /// <summary>
    /// 盐山麻将（两人）
    /// </summary>
    public class RALREVANYanShanTwoPeopleGame : RALREVANYanShanMajongGameBase
    {
        public RALREVANYanShanTwoPeopleGame()
            : base()
        {
            Debug.Log("YanShanTwoPeopleGame~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        }

        public override void InitLoadList()
        {
            // The base list is built first so the two extra mediators are appended after it.
            base.InitLoadList();
            _loadList.Add("LuckBoxMediator");
            _loadList.Add("ChallengTaskMediator");
        }

        public override void InitLoadCallBack()
        {
            // Each extra mediator gets LoadFinish as its callback before its load notification is
            // sent, so the callback is already in place when that mediator reports completion.
            base.InitLoadCallBack();
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadFinish);
            this.SendNotification("LuckBoxMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChallengTaskMediator", LoadFinish);
            this.SendNotification("ChallengTaskMediatorload");
        }

        /// <summary>
        /// 初始化玩家信息
        /// </summary>
        public override void InitPlayerInfo()
        {
            base.InitPlayerInfo();
            // Display seat 0 is the local player and display seat 1 is the opponent; every later
            // lookup by MySite or Opposite depends on this mapping.
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player);
            // Only the opponent's sound number is set here, from the opponent's userSex;
            // InterestingPlay reads it back with GetSoundNumber when building a voice clip id.
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);

            PlayPlayerEffect();
        }

        public override void WaitPeople()
        {
            // When the game is flagged finished or the card pile state is 0, the finished flag is
            // cleared, the local player sits down again, and the back-to-lobby menu appears only
            // if the game proxy is still waiting.
            base.WaitPeople();
            //游戏已结束  大结算中或者整场游戏已结束
            if (_gproxy.IsGameFinish || XDataMessage.m_GameClient.GetCurPaiduiState() == 0)
            {
                // The flag is reset before anything else so a repeated WaitPeople call does not
                // run the sit-down step a second time.
                _gproxy.IsGameFinish = false;
                XDataMessage.click_site_down();
                RALREVANGamePController pro = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
                if (pro.IsWaiting)
                {
                    SendNotification("GameMenuMediatorshow back lobby");
                }
            }
        }

        /// <summary>
        /// 初始化桌子信息
        /// </summary>
        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            _gproxy.InitPositionTwo(msg);
            // The first character is dropped and the rest is split on commas, so the message must
            // carry at least six fields for index 5 to exist.
            string[] _position = msg.Substring(1).Split(',');
            if (GameClient.GetLpRenWu() == null)
            {
                // The banker prompt is considered only when GetLpRenWu returns null.
                ShowBankerInfo(_position[5]);
            }
        }
        /// <summary>
        /// 坐拉跑踢等待提示
        /// </summary>
        public virtual void ShowBankerInfo(string val)
        {
            // Any value other than "8" or "9" shows the zuo/la/pao/ti waiting prompt; those two
            // values show nothing.
            if (val != "8" && val != "9")
            {
                SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
            }
        }

        /// <summary>
        /// 初始化庄家信息
        /// </summary>
        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            RALREVANBankerPController pro = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            // The same command string also goes to the banker proxy's two-player initialiser.
            // DealCardF1 and InitGame both build it as "1" followed by comma-separated fields.
            pro.InitBankerTwo(cmd);
        }

        public override void ShowDesk()
        {
            base.ShowDesk();
            SendNotification("DeskPlayerInfoMediatorshow two people");
        }

        public override void Init()
        {
            base.Init();
            SendNotification("GameMenuMediatorshow next exit");
        }

        public override void IsReady()
        {
            // Does not call the base implementation; being ready here only starts the card-giving
            // notification.
            SendNotification("start give cards");
        }

        public override void InterestingPlay(string msg)
        {
            // The first character is a seat digit and the rest is the payload. Seat '1' is
            // rewritten to '2' so it addresses the opposite seat, and the rewritten message is
            // also what the tip notification receives.
            string time = msg.Substring(1);
            if (msg[0] == '1') { msg = '2' + time; }
            int site = msg[0] - '0';
            int msgLen = time.Length;
            // The clip id is the first three payload characters, then the seat's sound number,
            // then the last three payload characters. For msg "1101205" with sound number 3, the
            // payload is "101205", the site is 2, and the id is "101"+"3"+"205" = 1013205. A
            // payload shorter than three characters makes Substring throw, and a non-digit
            // character makes uint.Parse throw.
            string id1 = time.Substring(0, 3);
            RALREVANPlayerSite siteEnum = (RALREVANPlayerSite)site;
            string sex = _gproxy.Players[siteEnum].userSex == 1 ? "0" : "1";
            string id2 = _gproxy.GetSoundNumber(siteEnum) + "";
            string id3 = time.Substring(msgLen - 3);
            string id = id1 + id2 + id3;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(id), false);

            SendNotification("DeskPlayerInfoMediatorshow tip", msg);
        }

        public override void NetWorkDelayNotify(string state)
        {
            // After the base handling, state "2" switches the menu to waiting, refreshes the desk
            // player info, offers the way back to the lobby and closes any pre-game result, in
            // that order.
            base.NetWorkDelayNotify(state);
            //期待超时退出
            if (state.Equals("2"))
            {
                SendNotification("GameMenuMediatorshow waiting", true);
                SendNotification("DeskPlayerInfoMediatorshow");
                SendNotification("GameMenuMediatorshow back lobby");
                SendNotification("closepregameresult");
            }
        }

        public override void InitUI()
        {
            base.InitUI();
            SendNotification("ChallengTaskMediatorshow");
            // The task bar anchor offset and the two render-queue values are passed straight to
            // their mediators; the hand-mask layer comes from ZOrderInfo.
            SendNotification("ChallengTaskMediatorsettaskbaranchoroffset", 0f);
            SendNotification("InterestingMediatorset render queue", 3010);

            SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);
        }

        public override void ReInitPlayerInfo()
        {
            // The reconnect path repeats the same two-seat setup as InitPlayerInfo but does
            // not replay the player effect.
            base.InitPlayerInfo();
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
        }

        protected override IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            // Yielding the base coroutine makes this one wait until the base wait finishes, so the
            // notices appear only after the deal is laid out.
            yield return base.WaitForPlay(rightCount, oppoCount, leftCount);
            ShowDealAutoMessage();
        }

        /// <summary>
        /// 弹拍之后进行托管提示显示
        /// </summary>
        protected virtual void ShowDealAutoMessage()
        {
            // The service-fee notice is shown once per Taifei flag: the flag is cleared right
            // after the alert, so a later call shows nothing until something sets it again.
            if (_gproxy.Taifei)
            {
                int num = GameClient.GetGameTaiFei();
                string desc = string.Format("本局服务费  [D9D919]{0}[-]  快乐豆", num);
                SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(desc, 2.0f, MsgType.Nomal));
                _gproxy.Taifei = false;
            }
            // The "cannot quit while still banker" notice needs all three conditions: the local
            // player is banker, BankerCount is above zero, and WaitForOut is set.
            if (_gproxy.BankerPositiion == RALREVANPlayerSite.MySite && _gproxy.BankerCount > 0 && _gproxy.WaitForOut)
            {
                SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo("您已连庄，无法退出游戏。", 2.0f, MsgType.Nomal));
            }
        }

        /// <summary>
        /// 道具使用返回信息
        /// </summary>
        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            // The friend-card anchor transforms from the desk info view are sent first, so the
            // prop effect that follows has positions to animate between.
            SSWYDeskPlayerInfoMController tmpMed = Facade.RetrieveMediator("DeskPlayerInfoMediator") as SSWYDeskPlayerInfoMController;
            List<Transform> positons = tmpMed.ViewComponent.FriendCardsPosition;
            SendNotification("PlayerCareMediatorset effect position", positons);
            // Server seat 1 is mapped to 2 on both ends, the same opposite-seat rewrite used
            // elsewhere. For example, siteFrom 1 and siteTo 0 give rear 2 and front 0, and the
            // effect runs from the opponent to the local player.
            int front = siteTo == 1 ? 2 : siteTo;
            int rear = siteFrom == 1 ? 2 : siteFrom;
            RALREVANPropVo vo = new RALREVANPropVo(rear, front, type, count, true);
            SendNotification("PlayerCareMediatorshow prop effect", vo);
        }

        /// <summary>
        /// 发牌时候的初始化
        /// </summary>
        public override void DealCards(string msg)
        {
            // The tile count is reset to the two-player maximum before base.DealCards runs, so the
            // base deal works from the two-player total.
            _gproxy.Count = RALREVANConstant.MAX_TWO_MJ_COUNT;
            SendNotification("DeskMediatorset label state", 0);
            base.DealCards(msg);
            // A leading '1' in the deal message also shows the "funny" menu; the info menu is
            // shown in every case.
            char dealHuaIJnfo = msg[0];
            if (dealHuaIJnfo.Equals('1'))
            {
                SendNotification("GameMenuMediatorshow funny");
            }
            SendNotification("GameMenuMediatorshow info");
        }

        /// <summary>
        /// 接收服务器端发牌接口f1
        /// </summary>
        protected override void DealCardF1(string msg)
        {
            // The first four ';' fields are joined with commas and prefixed with "1" to form the
            // banker command. For tmpInfo starting "a;b;c;d", cards becomes "1a,b,c,d". The
            // message needs at least seven fields, because fields 5 and 6 are read below.
            string[] tmpInfo = msg.Substring(1).Split(';');
            string cards = string.Empty;
            for (int i = 0; i < 4; i++)
            {
                cards += tmpInfo[i];
                if (i < 4 - 1)
                {
                    cards += ",";
                }
            }
            cards = "1" + cards;
            // The order matters: the deal starts and the previous settlement panel is hidden
            // before banker data and the local random hand are set and the effect runs.
            IsReady();
            SendNotification("SettlementMediatorhide");
            InitBanker(cards);
            // Field 5 is the local player's hand and field 6 is the banker position. The other two
            // effect arguments are fixed at zero.
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].RandomHandCards = _ysproxy.Get_cards_array(tmpInfo[5]);
            int outPength = 0;
            int bankerPostion = System.Convert.ToInt32(tmpInfo[6]);
            int cardPosition = 0;
            GetF1CardEffect(outPength, bankerPostion, cardPosition);
        }

        /// <summary>
        /// 接收服务器发牌接口f2
        /// </summary>
        protected override void DealCardF2(string msg)
        {
            string[] tmpInfo = msg.Substring(1).Split(';');
            // Both arrays have one slot per seat. Each field from index 2 on that contains a comma
            // is read as "hand,kou" for seat i-2, so there must be no more such fields than
            // SeatCount. Fields without a comma leave their slot null.
            string[] cards = new string[_gameproxy.SeatCount];
            string[] kouCards = new string[_gameproxy.SeatCount];
            string sendCard = string.Empty;
            for (int i = 2; i < tmpInfo.Length; i++)
            {
                if (tmpInfo[i].Contains(","))
                {
                    string[] reCards = tmpInfo[i].Split(',');
                    cards[i - 2] = reCards[0];
                    kouCards[i - 2] = reCards[1];
                }
            }
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandKouCards = _ysproxy.Get_cards_array(cards[0]);
            _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].HandKouCards = _ysproxy.Get_cards_array(cards[1]);
            // The forwarded string keeps fields 0 and 1, then the local kou cards converted by
            // GetSendCardString, then "0", then the opponent's raw kou string, then "0". For
            // example "x;y;<converted>;0;<oppkou>;0".
            string srCards = _ysproxy.GetSendCardString(kouCards[0]);
            sendCard = tmpInfo[0] + ";" + tmpInfo[1] + ";" + srCards + ";" + "0" + ";" + kouCards[1] + ";" + "0";
            SendCard(sendCard);
            SendNotification("DeskPlayerInfoMediatorshow liang info");
        }

        /// <summary>
        /// 接收服务器端操作命令（碰杠吃胡opt）
        /// </summary>
        public override void DealCommandsU(string cmd)
        {
            string messageStr = cmd;
            // A leading seat digit 1 is replaced by 2 so the base handler addresses the opposite
            // seat. "1xyz" becomes "2xyz", and any other first character passes unchanged. The
            // command must be non-empty, because its first character is read.
            if ((messageStr[0] - '0') == 1)
            {
                messageStr = cmd.Substring(1);
                messageStr = "2" + messageStr;
            }
            base.DealCommandsU(messageStr);
        }

        /// <summary>
        /// 接收服务端发送:接收牌(事件发生) 
        /// </summary>
        public override void CardEvent(string cmd)
        {
            string messageStr = cmd;
            // Same seat rewrite as in DealCommandsU: a leading '1' becomes '2' before the base
            // handles the card event.
            if ((messageStr[0] - '0') == 1)
            {
                messageStr = cmd.Substring(1);
                messageStr = "2" + messageStr;
            }
            base.CardEvent(messageStr);
        }

        /// <summary>
        /// 出牌广播
        /// </summary>
        public override void PlayCard(string cmd)
        {
            string messageStr = cmd;
            // Same seat rewrite: a played card from server seat 1 is shown at seat 2.
            if ((messageStr[0] - '0') == 1)
            {
                messageStr = cmd.Substring(1);
                messageStr = "2" + messageStr;
            }
            base.PlayCard(messageStr);
        }

        /// <summary>
        /// 更新牌面(碰杠吃胡后) 
        /// </summary>
        public override void UpdateCards(string cmd)
        {
            string messageStr = cmd;
            // Same seat rewrite before the base redraws the melds after a peng, gang, chi or hu.
            if ((messageStr[0] - '0') == 1)
            {
                messageStr = cmd.Substring(1);
                messageStr = "2" + messageStr;
            }
            base.UpdateCards(messageStr);
        }

        /// <summary>
        /// 初始化游戏数据
        /// </summary>
        public override void InitGame(string cmdMsg)
        {
            // The first character of cmdMsg is dropped; the next one is the recovery type and
            // stays at the start of _info[0]. The kou-pai flag is cleared here and set again only
            // if the recovered hand is still short.
            string initgameinfo = cmdMsg.Substring(1);
            _ysproxy.IsKouPaiSection = false;
            if ((initgameinfo[0] - '0') < 3)
            {
                //解锁踢出用户
                Main.instance.StartCoroutine(UnLockRecoverGame());
            }
            // _initCardCount counts the Restitution calls started below. When it is still zero at
            // the end, the recover-game unlock is started from this method.
            _initCardCount = 0;
            string[] _info = initgameinfo.Split(';');
            #region 游戏中恢复模式：
            //-  牌局恢复模式（0<type<3）牌局中超过3张
            //-  新牌局恢复模式(type=3) 牌局开始二阶段之前小局刚开始 只有三张 两种模式区分开
            //-  掉线重连非恢复模式（type=4) 一种情况 牌局开始二阶段之前小局刚开始 只收到三张牌
            #endregion
            bool isNewGame = initgameinfo[0] == '3' ? true : false;
            // Leftover tips and effects from an earlier hand are hidden before anything is
            // restored.
            SendNotification("HandCardMediatorshow di effect", false);
            SendNotification("HandCardMediatorhidekoucardtips");
            SendNotification("HandCardMediatorshowwaitotherkoucardtips", false);
            SendNotification("HandCardMediatorhideseltcardxuarrow");
            SendNotification("HandCardMediatorsetmyseltxutips", false);
            //---设置庄家信息
            StringBuilder zhuangInfo = new StringBuilder();
            zhuangInfo.Append("0");
            // Builds "0" followed by fields 2 to 8, each followed by a comma, in the same shape
            // that InitPosition passes to InitPositionTwo.
            for (int i = 2; i < 9; i++)
            {
                zhuangInfo.Append(_info[i]);
                zhuangInfo.Append(",");
            }
            // Writes the rebuilt position string into the game proxy, the same step InitPosition
            // takes for a live table.
            _gproxy.InitPositionTwo(zhuangInfo.ToString());

            // Fields 7 and 8 form the banker command in the same "1"-prefixed shape DealCardF1
            // builds. For _info[7]="0" and _info[8]="2" the string is "10,2,".
            StringBuilder bankerInfo = new StringBuilder();
            bankerInfo.Append("1");
            bankerInfo.Append(_info[7] + ",");
            bankerInfo.Append(_info[8] + ",");
            RALREVANBankerPController bankPro = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankPro.InitBankerTwo(bankerInfo.ToString());

            // Old selection states are cleared so the recovered ones replace them. In field 6 the
            // first value is the local player's and the second is the opponent's.
            bankPro.SelectState.Clear();
            string[] selInfo = _info[6].Split(',');
            bankPro.AddSelectState(RALREVANPlayerSite.MySite, selInfo[0]);
            bankPro.AddSelectState(RALREVANPlayerSite.Opposite, selInfo[1]);

            //补发信息
            StringBuilder diceInfo = new StringBuilder();
            // diceInfo starts as "d1;d2;". The recovery branch appends the local hand string and
            // the opponent count to make the argument for InitCardDate.
            diceInfo.Append(_info[11] + ";");
            diceInfo.Append(_info[12] + ";");
            int outCardLeft = System.Convert.ToInt32(_info[13]);
            int lastCardPosition = System.Convert.ToInt32(_info[14]);
            _lastCardPosition = lastCardPosition;
            // Last-card position 0 maps to seat value 0 (MySite) and positions 1 to 3 map to 2
            // (Opposite). Values outside 0..3 leave _lastSite as it was.
            if (lastCardPosition >= 0 && lastCardPosition <= 3)
            {
                _lastSite = (RALREVANPlayerSite)(lastCardPosition == 0 ? 0 : 2);
            }
            // The highlighted seat defaults to the banker. The recovery branch changes it to
            // whichever seat holds a 3n+2 tile count.
            RALREVANPlayerSite curIndex = _gproxy.BankerPositiion;
            // When both dice fields are "0", no cards are restored; only the index, menu and
            // lucky-box notifications at the end run.
            if (_info[11].Equals("0") && _info[12].Equals("0"))
            {
            }
            else
            {
                if (isNewGame)
                {
                    // Type 3 is a hand that has just started, before the second stage. The table
                    // is set up from scratch with label state 0, not from played history.
                    InitSendIndex();
                    //设置游戏状态
                    SendNotification("DeskMediatorset label state", 0);
                    SendNotification("DeskMediatorupdate num");

                    #region 处理自己数据
                    string[] selfInfo = _info[15].Split('_');
                    // An empty or "0" hand field means no hand cards. The kou string uses two
                    // characters per card, so handCards 10 and a 6-character kou string give 10 +
                    // 3 = 13.
                    string[] handCards = selfInfo[0] == string.Empty || selfInfo[0] == "0" ? new string[0] : selfInfo[0].Split(',');
                    string cards = _info[9];
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].KouCards.Clear();
                    _gproxy.GetKouCards(RALREVANPlayerSite.MySite, _info[9]);
                    int handCardCount = handCards.Length + cards.Length / 2;
                    SendNotification("HandCardMediatorupdatedowncards");
                    // Fewer than 13 cards means the kou-pai stage is still running. The kou tips
                    // appear only when at least four kou cards are already chosen.
                    if (handCardCount < 13)
                    {
                        _ysproxy.IsKouPaiSection = true;
                        if (cards.Length / 2 >= 4)
                        {
                            SendNotification("HandCardMediatorshowkoucardtips");
                        }
                    }
                    else
                    {
                        _ysproxy.IsKouPaiSection = false;
                        _gproxy.PlayerModels[RALREVANPlayerSite.MySite].RandomHandCards = RandomCard(handCards);
                        _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = handCards;
                        // With a full hand the hand view is shown after a one-second message
                        // delay, along with the "waiting for the other player's kou cards" tip.
                        TableMessageEvent.SetMessageDelayTime(1.0f);
                        SendNotification("HandCardMediatorshow");
                        SendNotification("HandCardMediatorshowwaitotherkoucardtips", true);
                        SendNotification("HandCardMediatorhide button");
                        SendNotification("HandCardMediatorhidekoucardtips");
                    }
                    #endregion
                    #region 处理对方数据
                    string[] oppoInfo = _info[16].Split('_');
                    // For the opponent only a card count is sent, not the cards. The count is
                    // added to half the length of the opponent's kou string and compared with 13
                    // to choose between the kou-stage effect and the full-hand effect.
                    int oppoHandCardsCount = System.Convert.ToInt32(oppoInfo[0]);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].KouCards.Clear();
                    _gproxy.GetKouCards(RALREVANPlayerSite.Opposite, _info[10]);
                    int oppoKouCount = _info[10].Length / 2;
                    int oppoHC = oppoHandCardsCount + oppoKouCount;
                    _ysproxy.PlayerModels[RALREVANPlayerSite.Opposite].UpdateOtherPlayerKouCard();
                    if (oppoHC < 13)
                    {
                        _ysproxy.PlayerModels[RALREVANPlayerSite.Opposite].SinglePlayerEffectCard(4, oppoKouCount);
                    }
                    else
                    {
                        _ysproxy.PlayerModels[RALREVANPlayerSite.Opposite].EffectCard(RALREVANPlayerSite.Opposite, oppoHandCardsCount);
                    }
                    #endregion
                }
                else
                {
                    // Recovery mid-hand: the remaining tile count comes from field 13, and the
                    // desk label switches to state 1 rather than the 0 used for a fresh hand.
                    _gproxy.Count = outCardLeft;
                    //设置游戏状态
                    SendNotification("DeskMediatorset label state", 1);
                    SendNotification("DeskMediatorupdate num");
                    #region 处理自己数据
                    // Field 15 has three parts separated by '_': the hand string, the melds, and
                    // the played cards. Melds are '-'-separated groups of "type,a,b"; "0" in the
                    // meld or played part means none.
                    string[] recoverSelf = _info[15].Split('_');
                    diceInfo.Append(recoverSelf[0] + ";");
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Clear();
                    _gproxy.GetKouCards(RALREVANPlayerSite.MySite, _info[9]);
                    if (!recoverSelf[1].Equals("0"))
                    {
                        string[] recoverInfo = recoverSelf[1].Split('-');
                        for (int i = 0; i < recoverInfo.Length; i++)
                        {
                            string[] perRecoverInfo = recoverInfo[i].Split(',');
                            _gproxy.ShowDownCardInfo(RALREVANPlayerSite.MySite, _gproxy.ConvertType(perRecoverInfo[0]), perRecoverInfo[1], perRecoverInfo[2]);
                        }
                    }
                    // The hand part is counted by string length, not by splitting. A total of the
                    // form 3n+2 marks the seat holding the extra tile, which becomes the
                    // highlighted index.
                    int cardCount = _gproxy.GetHandCardKouCount(RALREVANPlayerSite.MySite) + recoverSelf[0].Length;
                    if (cardCount % 3 == 2)
                    {
                        curIndex = RALREVANPlayerSite.MySite;
                    }
                    if (!recoverSelf[2].Equals("0"))
                    {
                        // The counter rises before Restitution is started with InitCardComplete as
                        // its callback. When the last card was played by this seat, _lastID is set
                        // to the final played card, which Settlement later compares with the
                        // loser's card.
                        _initCardCount++;
                        if (_lastSite == RALREVANPlayerSite.MySite)
                        {
                            List<string> cardList = new List<string>(recoverSelf[2].Split(','));
                            _lastID = cardList[cardList.Count - 1];
                        }
                        _gproxy.PlayerModels[RALREVANPlayerSite.MySite].Restitution(recoverSelf[2], InitCardComplete);
                    }
                    #endregion
                    #region 处理对方数据
                    string[] recoverOppo = _info[16].Split('_');
                    // The opponent's hand part is a plain number, appended as the last diceInfo
                    // field and converted with ToInt32 for the 3n+2 check. Because this check runs
                    // after the local one, the opponent wins if both seats match.
                    diceInfo.Append(recoverOppo[0]);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].DownCards.Clear();
                    _gproxy.GetKouCards(RALREVANPlayerSite.Opposite, _info[10]);
                    if (!recoverOppo[1].Equals("0"))
                    {
                        string[] recoverInfo = recoverOppo[1].Split('-');
                        for (int i = 0; i < recoverInfo.Length; i++)
                        {
                            string[] perRecoverInfo = recoverInfo[i].Split(',');
                            _gproxy.ShowDownCardInfo(RALREVANPlayerSite.Opposite, _gproxy.ConvertType(perRecoverInfo[0]), perRecoverInfo[1], perRecoverInfo[2]);
                        }
                    }
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].UpdateCards();
                    cardCount = _gproxy.GetHandCardKouCount(RALREVANPlayerSite.Opposite) + System.Convert.ToInt32(recoverOppo[0]);
                    if (cardCount % 3 == 2)
                    {
                        curIndex = RALREVANPlayerSite.Opposite;
                    }
                    if (!recoverOppo[2].Equals("0"))
                    {
                        _initCardCount++;
                        if (_lastSite == RALREVANPlayerSite.Opposite)
                        {
                            List<string> cardList = new List<string>(recoverOppo[2].Split(','));
                            _lastID = cardList[cardList.Count - 1];
                        }
                        _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].Restitution(recoverOppo[2], InitCardComplete);
                    }
                    #endregion
                    // diceInfo now reads "d1;d2;selfHand;oppoCount". It is passed with true to
                    // rebuild the remaining card data.
                    InitCardDate(diceInfo.ToString(), true);
                    SendNotification("DeskPlayerInfoMediatorshow liang info");
                }
            }
            SendNotification("DeskMediatorupdate index", curIndex);
            SendNotification("DeskPlayerInfoMediatorupdate index", curIndex);
            SendNotification("GameMenuMediatorshow");
            SendNotification("GameMenuMediatorshow info");
            // The unlock coroutine is started here only when no Restitution was started.
            if (_initCardCount == 0)
            {
                Main.instance.StartCoroutine(UnLockRecoverGame());
            }
            SendNotification("openluckybox", LuckyType.Open);
            SendNotification("LuckBoxMediatorsetduihuafeipopactive", true);
        }

        public override void Continue(bool flag)
        {
            // After the base continues, the desk label goes back to state 0, the state used for a
            // fresh hand.
            base.Continue(flag);
            SendNotification("DeskMediatorset label state", 0);
        }

        /// <summary>
        /// 接收服务端发送:响应牌形
        /// </summary>
        public override void CardShape(string msg)
        {
            // Fields: 0 winner, 1 loser, 2 result info, 3 local hand ("0" means empty), 4 opponent
            // hand, and 5 and 6 the kou cards of seats 0 and 2.
            string[] tmpInfo = msg.Split(';');
            string[] splitPai = tmpInfo[3] == "0" ? new string[0] : tmpInfo[3].Split(',');
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = splitPai;
            // A 3n+2 hand means the newest tile is still held, so GetCard is run to place it.
            if (_gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCardsCount % 3 == 2)
            {
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard();
            }
            int index = 5;
            //保存对方抠牌信息
            for (int i = 0; i < 2; i++)
            {
                // Loop step i=0 writes seat 0 from field 5, and i=1 writes seat 2 from field 6.
                RALREVANPlayerSite pos = (RALREVANPlayerSite)(i == 1 ? 2 : i);
                RALREVANYanShanGamePlayer player = (RALREVANYanShanGamePlayer)_gproxy.PlayerModels[pos];
                player.kouCardData = _ysproxy.Get_cards_array(tmpInfo[index]);
                index++;
            }
            SendNotification("HandCardMediatorupdate card");

            //胜利玩家的编号
            int vicIndex = tmpInfo[0].Equals("1") ? System.Convert.ToInt32("2") : System.Convert.ToInt32(tmpInfo[0]);
            // The hu kou cards are read from the raw winner index plus 5, so raw winner 0 reads
            // field 5 and raw winner 1 reads field 6. The bounds check skips this for negative
            // winners or a message too short for that field.
            int hpPosition = System.Convert.ToInt32(tmpInfo[0]);
            if (hpPosition >= 0 && hpPosition + 5 < tmpInfo.Length)
            {
                _ysproxy.HuKouCards = tmpInfo[hpPosition + 5];
            }
            //失败玩家
            losesite = tmpInfo[1].Equals("1") ? System.Convert.ToInt32("2") : System.Convert.ToInt32(tmpInfo[1]);
            RALREVANGameInfo _curInfo = new RALREVANGameInfo(vicIndex, losesite, tmpInfo[2]);
            _gproxy.CurInfo = _curInfo;
            // The whole split message is kept for HuAction, which reads the hand fields 3 and 4
            // from it.
            _huHandcards = tmpInfo;
            SendNotification("DeskPlayerInfoMediatorhide info");
            SendNotification("HandCardMediatorhidecancleting");
            RALREVANLastCardEffectManager.Instance.HideEffect();
        }

        public override void HuAction(int winsite)
        {
            SendNotification("HandCardMediatorhide");
            // 要显示玩家牌的信息
            string[] selfHandCards = _huHandcards[3] == string.Empty || _huHandcards[3] == "0" ? new string[0] : _huHandcards[3].Split(',');
            string[] opp2HandCards = _huHandcards[4] == string.Empty || _huHandcards[4] == "0" ? new string[0] : _huHandcards[4].Split(',');
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].UpdateCards();
            _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].ShowCards(opp2HandCards);
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].ShowCards(selfHandCards);

            // 胡牌了
            // 打开胡牌面板
            if (winsite == 4) // 流局判断
            {
                RALREVANYanShanGamePlayer tmpPlayer0 = (RALREVANYanShanGamePlayer)(_gproxy.PlayerModels[RALREVANPlayerSite.MySite]);
                if (tmpPlayer0.HandCards != null && tmpPlayer0.HandCards.Length != 0)
                {
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].actionFinish = null;
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HuPai(4);
                }
                else
                {
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].PlayFlopEffect();
                }
                RALREVANYanShanGamePlayer tmpPlayer1 = (RALREVANYanShanGamePlayer)(_gproxy.PlayerModels[RALREVANPlayerSite.Opposite]);
                if (tmpPlayer1.HandCards != null && tmpPlayer1.HandCards.Length != 0)
                {
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].actionFinish = null;
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].HuPai(4);
                }
                else
                {
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].PlayFlopEffect();
                }
                // 显示胡牌的面板效果
                CoroutineManager.Instance.Play(5f, WaitForTime);
            }
            else if (winsite != -1)
            {
                // With no loser the hand was won by self-draw: the zimo effect plays and DoMyself
                // runs one second later. With a discarding loser DoMyself runs at once.
                if (losesite == -1)//自摸
                {
                    SendNotification("HandCardMediatorshow zimo effect");
                    CoroutineManager.Instance.Play(1f, DoMyself);
                }
                else
                {
                    DoMyself();//点炮
                }
            }
        }

        /// <summary>
        /// 胡牌后的值接收
        /// </summary>
        public override void InitGameEnd(List<string> list)
        {
            // list[0] holds the hand record, whose fields 0 to 2 give the winner, loser and info.
            // list[1] holds the result in the same layout Settlement parses.
            string[] _gameRecord = list[0].Split(';');
            string[] scs = _gameRecord[3].Split(',');
            string[] records = _gameRecord[4].Split(',');
            //胜利玩家的编号
            int vicIndex = _gameRecord[0].Equals("1") ? System.Convert.ToInt32("2") : System.Convert.ToInt32(_gameRecord[0]);
            //失败玩家
            losesite = _gameRecord[1].Equals("1") ? System.Convert.ToInt32("2") : System.Convert.ToInt32(_gameRecord[1]);
            RALREVANGameInfo _curInfo = new RALREVANGameInfo(vicIndex, losesite, _gameRecord[2]);
            _gproxy.CurInfo = _curInfo;
            string[] _culData = list[1].Split(';');
            // Scores keep four slots in seat order. The two unused seats get "0", so each player's
            // score sits at slot 0 or 2.
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(_culData[2]);
            _gproxy.Scores.Add("0");
            _gproxy.Scores.Add(_culData[3]);
            _gproxy.Scores.Add("0");
            _gproxy.CurInfo.Cards = _culData[4];
            string[] fanVal = _culData[8].Split(',');
            _gproxy.Fans.Clear();
            // Each fan entry is "key_value", split on '_' into the Fans key and value. An entry
            // without '_' makes perVal[1] throw.
            for (int i = 0; i < fanVal.Length; i++)
            {
                string[] perVal = fanVal[i].Split('_');
                _gproxy.Fans.Add(perVal[0], perVal[1]);
            }
            #region 刷新信息
            _gproxy.MingGang.Clear();
            _gproxy.AnGang.Clear();
            //刷新死佬值
            _ysproxy.sifuLaoData.Clear();
            _ysproxy.sifuLaoData.Add(RALREVANPlayerSite.MySite, _culData[9]);
            _ysproxy.sifuLaoData.Add(RALREVANPlayerSite.Right, "0");
            _ysproxy.sifuLaoData.Add(RALREVANPlayerSite.Opposite, _culData[10]);
            _ysproxy.sifuLaoData.Add(RALREVANPlayerSite.Left, "0");
            //破产信息
            if (_gproxy.CurInfo.WinSite != -1)
            {
                // Bankruptcy fields 11 and 12 are read only when the message has at least 13
                // fields; otherwise every seat gets "0". When no one won, nothing is set.
                if (_culData.Length > 12)
                {
                    _gproxy.CurInfo.InitBankruptcyInfo(_culData[11], "0", _culData[12], "0");
                }
                else
                {
                    _gproxy.CurInfo.InitBankruptcyInfo("0", "0", "0", "0");
                }
            }
            #endregion
            // The settlement panel opens only after all proxy data above is filled.
            SendNotification("SettlementMediatorshow", false);
        }

        /// <summary>
        /// 结算
        /// 即  接收小局游戏结束信息
        /// </summary>
        public override void Settlement(string msg)
        {
            // Fields 2 and 3 are the two players' scores, 4 the cards, 5 the card compared with
            // _lastID, 8 the fans, 9 and 10 the sifuLao values, and 11 and 12 the bankruptcy data.
            string[] parseMsg = msg.Split(';');
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(parseMsg[2]);
            _gproxy.Scores.Add("0");
            _gproxy.Scores.Add(parseMsg[3]);
            _gproxy.Scores.Add("0");
            _gproxy.CurInfo.Cards = parseMsg[4];
            SendNotification("InterestingMediatorBouncePage");
            SendNotification("HelpMediatorHide");
            SendNotification("HandCardMediatorhide button");
            SendNotification("HandCardMediatorshow auto cancel", false);
            SendNotification("HandCardMediatorstop timer");
            SendNotification("GameMenuMediatorhide left button");
            SendNotification("DeskPlayerInfoMediatorhide info");

            SendNotification("DeskPlayerInfoMediatorcan click", false);
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);

            SendNotification("HandCardMediatorset ting star effect", false);
            SendNotification("PlayerCareMediatorhide card");
            // Winner "-1" is a drawn hand: the liu ju panel shows, red and hu effects are hidden,
            // and LiuJu runs after two seconds.
            if (parseMsg[0].Equals("-1"))
            {
                SendNotification("SettlementMediatorshow liu ju");
                _gproxy.HideRedEffect();
                _gproxy.HideHuEffect();
                CoroutineManager.Instance.Play(2f, LiuJu);
            }
            else
            {
                string[] fanVal = parseMsg[8].Split(',');
                _gproxy.Fans.Clear();
                for (int i = 0; i < fanVal.Length; i++)
                {
                    string[] perVal = fanVal[i].Split('_');
                    _gproxy.Fans.Add(perVal[0], perVal[1]);
                }
                _gproxy.MingGang.Clear();
                _gproxy.AnGang.Clear();
                //刷新死佬值
                _ysproxy.sifuLaoData.Clear();
                _ysproxy.sifuLaoData.Add(RALREVANPlayerSite.MySite, parseMsg[9]);
                _ysproxy.sifuLaoData.Add(RALREVANPlayerSite.Right, "0");
                _ysproxy.sifuLaoData.Add(RALREVANPlayerSite.Opposite, parseMsg[10]);
                _ysproxy.sifuLaoData.Add(RALREVANPlayerSite.Left, "0");
                //破产信息
                if (_gproxy.CurInfo.WinSite != -1)
                {
                    if (parseMsg.Length > 12)
                    {
                        _gproxy.CurInfo.InitBankruptcyInfo(parseMsg[11], "0", parseMsg[12], "0");
                    }
                    else
                    {
                        _gproxy.CurInfo.InitBankruptcyInfo("0", "0", "0", "0");
                    }
                }
                winsite = (RALREVANPlayerSite)(parseMsg[0].Equals("1") ? System.Convert.ToInt32("2") : System.Convert.ToInt32(parseMsg[0]));
                // The card in field 5 is compared with the last played card. A match, or a
                // qiang-gang hu, means the loser's latest discard decided the hand.
                bool loseSiteIsBelongLastSite = ZalvaFenGameBase._lastID.Equals(parseMsg[5]);
                // In that case the lightning effect starts from the winner's side, the loser's
                // current card animation is stopped, and the lightning starts at once. The loser
                // index comes from the earlier CardShape or InitGameEnd call, not from this
                // message.
                if ((losesite != -1 && loseSiteIsBelongLastSite) || isQiangGangHu)
                {
                    _gproxy.ShowLightningEffect(winsite == RALREVANPlayerSite.MySite);
                    Main.instance.StartCoroutine(_gproxy.PlayerModels[(RALREVANPlayerSite)losesite].StopCurPlayCard());
                    CoroutineManager.Instance.Play(0f, StartLightning);
                }
                else if (losesite == -1)
                {
                    CoroutineManager.Instance.Play(1f, StartLightning);
                }
                else
                {
                    CoroutineManager.Instance.Play(0f, StartLightning);
                }
            }
            // These flags are cleared on both branches, so no card can be played and no auto-play
            // continues while the settlement is animating.
            _gproxy.IsCanPlayCard = false;
            _gproxy.SettlementPlaying = true;
            _gproxy.TingAutoPlay = false;
            _gproxy.IsMyTurn = false;
        }

        protected override void DealCardF0(string msg)
        {
            base.DealCardF0(msg);
            // After the base handles an f0 deal, the info menu is shown again.
            SendNotification("GameMenuMediatorshow info");
        }

        public override void ShowEmptyDesk()
        {
            // An empty table hides the liang info and resets the desk label to state 0.
            base.ShowEmptyDesk();
            SendNotification("DeskPlayerInfoMediatorhide liang info");
            SendNotification("DeskMediatorset label state", 0);
        }
    }
}
