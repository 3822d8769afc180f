/*
 * Runs the client side of one mahjong table: it registers its proxy and mediators, runs a two-part
 * load, and turns comma- or semicolon-separated server messages into proxy state and PureMVC
 * notifications. RegisterMediator has to run first, because it creates the proxy that zhjproxy
 * caches and that CardEvent and SetKouZaData later read and clear. Turn messages go through
 * CardEvent, which decodes their flag fields with ActionList, SetKouZaData and CanShowGetCard.
 * Meld and discard messages go through PlayCard, which rebuilds the acting seat's down cards and
 * hand and picks the auto-play button state. Settlement and InitGameEnd refill the score and fan
 * collections on _gproxy and then hide the table UI.
 */
namespace ZalvaFen
{
    using System;
    using System.Collections.Generic;
    using BririBex;
    using ElteNo.CBase;
    using ElteNo.CBase.Mahjong;
    using PureMVC.Interfaces;

    /// <summary>
    /// Game base for this table type. It overrides the load steps, the model set, and the handling
    /// of turn, play and settlement messages of ZalvaFenGameBase.
    /// </summary>
    public class RALREVANZhjMahjongGameBase : ZalvaFenGameBase
    {
        /// <summary>
        /// Cached game proxy, assigned in RegisterMediator and null before that call. Its
        /// CurKouZaCard and CurKouGangZaCard lists are cleared at the start of each CardEvent and
        /// refilled by SetKouZaData.
        /// </summary>
        private RALREVANZhjMahjongGamePController zhjproxy;

        public RALREVANZhjMahjongGameBase()
        {
        }

        /// <summary>
        /// Registers the proxy before the mediators and then looks it up by name. The `as` cast
        /// leaves zhjproxy null if the proxy stored under "MahjongGameProxy" is not a
        /// RALREVANZhjMahjongGamePController.
        /// </summary>
        public override void RegisterMediator()
        {
            Facade.RegisterProxy(new RALREVANZhjMahjongGamePController());
            Facade.RegisterMediator(new RALREVANGameLoadingMController());
            Facade.RegisterMediator(new RALREVANZhjGameMenuMController());
            Facade.RegisterMediator(new RALREVANZhjDeskPlayerInfoMController());
            Facade.RegisterMediator(new SSWYSetBankerMController());
            Facade.RegisterMediator(new RALREVANZhjHandCardMController());
            Facade.RegisterMediator(new RALREVANZhjSettlementMController());
            Facade.RegisterMediator(new RALREVANUpdateMController());
            // This lookup only finds the proxy because it was registered above, so the
            // registration has to stay ahead of this line.
            zhjproxy = (GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANZhjMahjongGamePController);
        }

        /// <summary>
        /// Adds two pending load steps. Each step's finish handler removes its own entry and checks
        /// for the other one, so UpDatePatchReouse runs once, after whichever step finishes second.
        /// </summary>
        public override void InitLoadList()
        {
            base.InitLoadList();
            _loadList.Add("UpdateMediator");
            _loadList.Add("LoadGameScene");
        }

        /// <summary>
        /// Hooks the finish callback for "UpdateMediator" before sending the load notification, so
        /// that a mediator which finishes at once still reports back.
        /// </summary>
        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();
            RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateMediatorFinish);
            SendNotification("UpdateMediatorload");
        }

        /// <summary>
        /// Finish handler for the update mediator. It unsubscribes first so a later load event
        /// cannot run it twice, and it removes the entry by the mediator's own name.
        /// </summary>
        public void LoadUpdateMediatorFinish(RALREVANMediatorBase mediatorbase)
        {
            mediatorbase.loadFinishWithMediator -= LoadUpdateMediatorFinish;
            _loadList.Remove(mediatorbase.MediatorName);
            // If the scene entry is still pending, LoadSceneFinish will make the UpDatePatchReouse
            // call later instead.
            if (!_loadList.Contains("LoadGameScene"))
            {
                UnityEngine.Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadUpdateMediatorFinish");
                UpDatePatchReouse();
            }
        }

	        /// <summary>
	        /// Counterpart of LoadUpdateMediatorFinish for the scene load. Only the second of the
	        /// two handlers to run reaches UpDatePatchReouse.
	        /// </summary>
	        protected override void LoadSceneFinish()
	        {
	            _loadList.Remove("LoadGameScene");
	            if (!_loadList.Contains("UpdateMediator"))
	            {
	                UnityEngine.Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadSceneFinish");
	                UpDatePatchReouse();
	            }
	        }
	
	        /// <summary>
	        /// Final load stage after both pending steps are done. It covers the update mediator,
	        /// requests model ID 1 with LoadModelFinish as its callback, and starts the desk
	        /// mediator load with its finish callback registered before the load notification.
	        /// </summary>
	        public override void UpDatePatchReouse()
	        {
	            base.UpDatePatchReouse();
	            SendNotification("UpdateMediatorcover");
	            RALREVANModelManager.Instance.GetModelByID(1, LoadModelFinish);
	            RALREVANMediatorBase.SetMediatorCallBack("DeskMediator", new RALREVANZhjDeskMController(), LoadFinish);
	            SendNotification("DeskMediatorload");
	        }

        /// <summary>
        /// Builds a new name-to-object map of seven meld models, taken from same-named children of
        /// the game scene, and hands the whole map to the model manager.
        /// </summary>
        protected override void InitModels()
        {
            _models = new Dictionary<string, UnityEngine.GameObject>();
            _models.Add("peng", _gproxy.GameScene.Find("peng").gameObject);
            _models.Add("za", _gproxy.GameScene.Find("za").gameObject);
            _models.Add("zagang", _gproxy.GameScene.Find("zagang").gameObject);
            _models.Add("gang", _gproxy.GameScene.Find("gang").gameObject);
            _models.Add("bian", _gproxy.GameScene.Find("bian").gameObject);
            _models.Add("anzagang", _gproxy.GameScene.Find("anzagang").gameObject);
            _models.Add("angang", _gproxy.GameScene.Find("angang").gameObject);
            // The model manager receives this dictionary itself, so later code reading
            // RALREVANModelManager.Instance.Mahjongs sees these seven entries.
            RALREVANModelManager.Instance.Mahjongs = _models;
        }

        public override void DealCards(string msg)
        {
            base.DealCards(msg);
        }

        /// <summary>
        /// Handles a turn message of comma-separated fields. Field 0 is the seat index, field 2 is
        /// stored as ActionIndex, field 3 marks whether the seat may play a card, and fields 4 to
        /// 13 are "1"/"0" action flags. Fields 14 and later carry further data that depends on how
        /// many fields the message has.
        /// </summary>
        public override void CardEvent(string msg)
        {
            // Resets the per-turn state before parsing: the kou lists and the other-card list are
            // emptied so that no value from the previous turn survives into this turn's actions.
            _canUpdateCards = true;
            SendNotification("SetBankerMediatorhide");
            zhjproxy.CurKouGangZaCard.Clear();
            zhjproxy.CurKouZaCard.Clear();
            _gproxy.OtherCurCard.Clear();
            _gproxy.Timer(msg);
            string[] jcmd = msg.Split(new char[] { ',' });
            // The seat index is cast to RALREVANPlayerSite without a range check. Every
            // seat-dependent branch below keys off this value.
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
            SendNotification("DeskPlayerInfoMediatorshow ting");
            if (site == RALREVANPlayerSite.MySite)
            {
                // The short-circuit keeps a three-field message from reading field 3. For example,
                // "0,5,2" leaves IsCanPlayCard false.
                if ((jcmd.Length > 3) && (jcmd[3] == "1"))
                {
                    _gproxy.IsCanPlayCard = true;
                }
                else
                {
                    _gproxy.IsCanPlayCard = false;
                }
                _gproxy.HideSameCardTip();
                _gproxy.IsMyTurn = true;

                SendNotification("ChallengTaskMediatorsettaskbarenable", false);
                SendNotification("LuckBoxMediatorsetbtnboxenable", false);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
                SendNotification("HelpMediatorHide");
                // While auto-play is on, a Za or Peng offer (flag 4 or 5) clears flags 4, 5, 7 and
                // 8 in place. For example, flags "1,0,0,1,0" at 4 to 8 become "0,0,0,0,0", so the
                // ActionList call below offers none of Za, Peng, Zuan or Bian.
                if (_gproxy.AutoPlayState && (jcmd.Length > 8))
                {
                    if ((jcmd[4].Equals("1")) || (jcmd[5].Equals("1")))
                    {
                        jcmd[4] = "0";
                        jcmd[5] = "0";
                        jcmd[7] = "0";
                        jcmd[8] = "0";
                    }
                }
            }
            else
            {
                // A non-null hu prompt list is read as the local player having a winning wait.
                // Together with IsRealTing, it decides how the auto-play and ting effects are set
                // for another seat's turn.
                bool hasHuPrompt = TingPromptList.GetHuPromptList() != null;
                if (hasHuPrompt && _gproxy.IsRealTing)
                {
                    SetAutoPlayButtonState(2);
                }
                _gproxy.IsCanPlayCard = false;
                _gproxy.IsMyTurn = false;
                // Runs only when field 2 is "0". If TingAutoPlay is already on, the notifications
                // are re-sent. If it is off and LocalAutoPlay is also off, TingAutoPlay is
                // switched on first. Otherwise only the ting alert effect starts.
                if ((jcmd[2].Equals("0")) && hasHuPrompt && _gproxy.IsRealTing)
                {
                    if (_gproxy.TingAutoPlay)
                    {
                        SendNotification("GameMenuMediatorautomatic play", hasHuPrompt);
                        SendNotification("HandCardMediatorset ting star effect", _gproxy.LocalAutoPlay);
                    }
                    else if (!_gproxy.LocalAutoPlay)
                    {
                        _gproxy.TingAutoPlay = true;
                        SendNotification("GameMenuMediatorautomatic play", hasHuPrompt);
                        SendNotification("HandCardMediatorset ting star effect", _gproxy.LocalAutoPlay);
                    }
                    else
                    {
                        SendNotification("HandCardMediatorstart play ting alert effect");
                    }
                }
            }
            // The raw message and action index are kept on the proxy so that later handlers can
            // read this turn's data.
            _gproxy.CardEventMsg = msg;
            _gproxy.ActionIndex = jcmd[2];
            // The actions list is reused across turns. If the message is too short for any of the
            // branches below, it stays empty after this point.
            if (actions == null)
            {
                actions = new List<RALREVANSendPlayActionType>();
            }
            else
            {
                actions.Clear();
            }
            // Moves the turn marker for a three-field message or for one whose field 3 is "1".
            // With three fields, field 3 is never read.
            if ((jcmd.Length == 3) || (jcmd[3].Equals("1")))
            {
                int siteIndex = Convert.ToInt32(jcmd[0]);
                RALREVANPlayerSite turnSite = (RALREVANPlayerSite)siteIndex;
                SendNotification("DeskMediatorupdate index", turnSite);
                SendNotification("DeskPlayerInfoMediatorupdate index", turnSite);
            }
            // A 14-field message carries only the flag fields. It records kou data, builds the
            // action list, and shows the draw or red effect through SendPlayGetCardEffect.
            if (jcmd.Length == 14)
            {
                string curCardId = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].CurCardID;
                SetKouZaData(jcmd);
                actions = ActionList(jcmd);
                SendNotification("HandCardMediatorupdate my action", actions);
                SendPlayGetCardEffect(jcmd[3], jcmd);
            }
            else if (jcmd.Length > 3)
            {
                int cardIndex;
                string card;
                int otherIndex;
                string otherCard;
                // A 16-field message (0x10) fills OtherCurCard from field 14 but does not call
                // SetKouZaData, unlike the other-length branch below.
                if (jcmd.Length == 0x10)
                {
                    // A field 14 longer than two characters holds several two-character card IDs.
                    // For example, "0512" gives "05" and "12". Integer division drops a trailing
                    // odd character, so "05123" also gives two IDs.
                    if (jcmd[14].Length > 2)
                    {
                        _gproxy.OtherCurCard.Clear();
                        for (cardIndex = 0; cardIndex < (jcmd[14].Length / 2); cardIndex++)
                        {
                            card = jcmd[14].Substring(cardIndex * 2, 2);
                            _gproxy.OtherCurCard.Add(card);
                        }
                        actions = ActionList(jcmd);
                        SendNotification("HandCardMediatorupdate my action", actions);
                        SendPlayGetCardEffect(jcmd[3], jcmd);
                    }
                    else
                    {
                        _gproxy.OtherCurCard.Clear();
                        _gproxy.OtherCurCard.Add(jcmd[14]);
                        actions = ActionList(jcmd);
                        SendNotification("HandCardMediatorupdate my action", actions);
                        SendPlayGetCardEffect(jcmd[3], jcmd);
                    }
                }
                else if (jcmd[14].Length > 2)
                {
                    // Other lengths above 3 store the kou data first and then split field 14 into
                    // two-character IDs, in the same way as the 16-field branch.
                    _gproxy.OtherCurCard.Clear();
                    SetKouZaData(jcmd);
                    for (otherIndex = 0; otherIndex < (jcmd[14].Length / 2); otherIndex++)
                    {
                        otherCard = jcmd[14].Substring(otherIndex * 2, 2);
                        _gproxy.OtherCurCard.Add(otherCard);
                    }
                    actions = ActionList(jcmd);
                    SendNotification("HandCardMediatorupdate my action", actions);
                    SendPlayGetCardEffect(jcmd[3], jcmd);
                }
                else
                {
                    // A field 14 of two characters or fewer is stored whole as the single other
                    // card.
                    _gproxy.OtherCurCard.Clear();
                    _gproxy.OtherCurCard.Add(jcmd[14]);
                    SetKouZaData(jcmd);
                    actions = ActionList(jcmd);
                    SendNotification("HandCardMediatorupdate my action", actions);
                    SendPlayGetCardEffect(jcmd[3], jcmd);
                }
            }
            // When Hu is offered, the message is kept in JCMD. The Hu effect shows only when the
            // seat did not draw (field 3 is not "1") and the first other card equals the card last
            // played at the table.
            if (actions.Contains(RALREVANSendPlayActionType.Hu))
            {
                _gproxy.JCMD = msg;
                if (!jcmd[3].Equals("1") && (_gproxy.OtherCurCard.Count > 0) && _gproxy.OtherCurCard[0].Equals(_lastID))
                {
                    _gproxy.ShowHuEffect();
                }
                SendNotification("GameMenuMediatorshow sihu alert", false);
            }
            // Auto-play handling runs last, after actions, OtherCurCard and the kou lists have
            // been set for this turn.
            DealAutoPlay(jcmd);
        }

        /// <summary>
        /// Decides whether the draw effect should show for the local seat, by walking the flags in
        /// a fixed order in which the first decisive flag wins. Za or Peng (4, 5) and Hu (9) return
        /// false; Zuan or Bian (7, 8) return true. Gang (6) and GangZa (11, 12) set the result from
        /// IsGang or IsGuoGang.
        /// </summary>
        protected override bool CanShowGetCard(string[] jcmd)
        {
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
            if (site != RALREVANPlayerSite.MySite)
            {
                return false;
            }
            // canShow stays true unless a gang flag overwrites it. actionList is only used for the
            // count check on flag 13.
            bool canShow = true;
            List<RALREVANSendPlayActionType> actionList = new List<RALREVANSendPlayActionType>();
            if (jcmd[4].Equals("1"))
            {
                return false;
            }
            if (jcmd[5].Equals("1"))
            {
                return false;
            }
            if (jcmd[6].Equals("1"))
            {
                canShow = (IsGang() || IsGuoGang());
                actionList.Add(RALREVANSendPlayActionType.Gang);
            }
            if (jcmd[7].Equals("1"))
            {
                return true;
            }
            if (jcmd[8].Equals("1"))
            {
                return true;
            }
            if (jcmd[9].Equals("1"))
            {
                return false;
            }
            // If both flag 6 and one of flags 11 or 12 are set, this recomputes the same IsGang or
            // IsGuoGang value.
            if (jcmd[11].Equals("1") || jcmd[12].Equals("1"))
            {
                canShow = (IsGang() || IsGuoGang());
                actionList.Add(RALREVANSendPlayActionType.GangZa);
            }
            // Flag 13 on its own gives a single-entry list and returns false. For example, if only
            // flags 6 and 13 are set, the count is 2 and the gang result is returned.
            if ((jcmd.Length > 13) && jcmd[13].Equals("1"))
            {
                actionList.Add(RALREVANSendPlayActionType.Ting);
                if (actionList.Count == 1)
                {
                    return false;
                }
            }
            return canShow;
        }

        /// <summary>
        /// Reports a possible upgrade of an existing meld: it is true when one of the local seat's
        /// PENG, ZA or KOUZA down melds starts with the card currently held as CurCardID.
        /// </summary>
        protected override bool IsGuoGang()
        {
            foreach (RALREVANShowCardInfo info in _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards)
            {
                if ((((info.Type == RALREVANShowCardType.PENG) || (info.Type == RALREVANShowCardType.ZA)) || (info.Type == RALREVANShowCardType.KOUZA)) && info.Cards[0].Equals(_gproxy.PlayerModels[RALREVANPlayerSite.MySite].CurCardID))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the turn effect. If field 3 is "1" (the seat drew), the draw effect shows when
        /// CanShowGetCard allows it and local auto-play is off or a real ting is active. Otherwise,
        /// with no auto state, the red effect shows. For a 16-field message, this needs Hu to be
        /// offered and the other card to match the last played card.
        /// </summary>
        protected override void SendPlayGetCardEffect(string cmd, string[] jcmd)
        {
            try
            {
                List<RALREVANSendPlayActionType> actionList = ActionList(jcmd);
                // ActionList is rebuilt here from the same fields, so its sounds and its HuFan
                // update run again for this call.
                if ((actionList.Count > 0) && cmd.Equals("1"))
                {
                    if (CanShowGetCard(jcmd) && (!_gproxy.LocalAutoPlay || _gproxy.IsRealTing))
                    {
                        SendNotification("HandCardMediatorshow get card effect");
                    }
                }
                else if ((actionList.Count > 0) && !cmd.Equals("1") && (!_gproxy.isAutoState && !_gproxy.AutoPlayState))
                {
                    // Any exception raised while deciding the effect is caught and ignored below,
                    // so CardEvent continues to its Hu handling and DealAutoPlay.
                    if (jcmd.Length == 0x10)
                    {
                        if (actionList.Contains(RALREVANSendPlayActionType.Hu) && _gproxy.OtherCurCard[0].Equals(_lastID))
                        {
                            _gproxy.ShowRedEffect();
                        }
                    }
                    else
                    {
                        _gproxy.ShowRedEffect();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads kou candidates from the TableWin list. Flag 12 takes entries six characters long
        /// into CurKouZaCard, and flag 13 takes entries eight characters long into
        /// CurKouGangZaCard. In both cases only the first two characters are stored, so an entry
        /// "050505" adds "05".
        /// </summary>
        private void SetKouZaData(string[] jcmd)
        {
            if (jcmd[12].Equals("1"))
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                List<string> kouzaList = ElteNo.Zjmj.TableWin.GetKouZaCardsList();
                for (int i = 0; i < kouzaList.Count; i++)
                {
                    // Only the six-character entries belong to the kou-za list, and longer entries
                    // are left for the flag-13 pass below.
                    if (kouzaList[i].Length == 6)
                    {
                        UnityEngine.Debug.Log("kouzaList: i:" + i + ",kouzaList[i]:" + kouzaList[i]);
                        string item = kouzaList[i].Substring(0, 2);
                        zhjproxy.CurKouZaCard.Add(item);
                    }
                }
            }
            // Field 13 is also the Ting flag in ActionList and CanShowGetCard, so one message flag
            // both fills this list and can offer Ting.
            if (jcmd[13].Equals("1"))
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                List<string> kouGangZaList = ElteNo.Zjmj.TableWin.GetKouZaCardsList();
                for (int j = 0; j < kouGangZaList.Count; j++)
                {
                    if (kouGangZaList[j].Length == 8)
                    {
                        UnityEngine.Debug.Log("kouggangzaList: i:" + j + ",kouggangzaList[i]:" + kouGangZaList[j]);
                        string item = kouGangZaList[j].Substring(0, 2);
                        zhjproxy.CurKouGangZaCard.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Maps flag fields 4 to 13 to action types in a fixed order: Peng (5), Za (4), Gang (6),
        /// Zuan (7), Bian (8), Hu (9), Cancel (10), GangZa (11), then Ting (13). For example, flags
        /// 5 and 9 give [Peng, Hu].
        /// </summary>
        protected override List<RALREVANSendPlayActionType> ActionList(string[] jcmd)
        {
            List<RALREVANSendPlayActionType> result = new List<RALREVANSendPlayActionType>();
            // The button sound for Peng and Za is muted during local auto-play unless a real ting
            // is active. Gang and GangZa play their sound every time they are present.
            if (jcmd[5].Equals("1"))
            {
                if (!_gproxy.LocalAutoPlay || _gproxy.IsRealTing)
                {
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                }
                result.Add(RALREVANSendPlayActionType.Peng);
            }
            if (jcmd[4].Equals("1"))
            {
                if (!_gproxy.LocalAutoPlay || _gproxy.IsRealTing)
                {
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                }
                result.Add(RALREVANSendPlayActionType.Za);
            }
            if (jcmd[6].Equals("1"))
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                result.Add(RALREVANSendPlayActionType.Gang);
            }
            if (jcmd[7].Equals("1"))
            {
                result.Add(RALREVANSendPlayActionType.Zuan);
            }
            if (jcmd[8].Equals("1"))
            {
                result.Add(RALREVANSendPlayActionType.Bian);
            }
            if (jcmd[9].Equals("1"))
            {
                result.Add(RALREVANSendPlayActionType.Hu);
                // With Hu offered, the last field of the message is read as the fan value. For
                // example, the last field "8" sets HuFan to 8.
                _gproxy.HuFan = Convert.ToInt32(jcmd[jcmd.Length - 1]);
            }
            if (jcmd[10].Equals("1"))
            {
                result.Add(RALREVANSendPlayActionType.Cancel);
            }
            if (jcmd[11].Equals("1"))
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                result.Add(RALREVANSendPlayActionType.GangZa);
            }
            // Ting is only added when neither Bian nor Zuan is in the list and no si-ting state is
            // active. Cancel is inserted before it once, so the list never holds Cancel twice.
            if (((jcmd.Length > 13) && jcmd[13].Equals("1")) && (!ActionContainBianZuan(result) && !_gproxy.IsSiTing))
            {
                if (!result.Contains(RALREVANSendPlayActionType.Cancel))
                {
                    result.Add(RALREVANSendPlayActionType.Cancel);
                }
                result.Add(RALREVANSendPlayActionType.Ting);
            }
            return result;
        }

        /// <summary>
        /// Applies one play event. Field 0 is the seat, field 1 is the event code, and field 2 is
        /// the card ID, whose two-digit form the meld strings below depend on. Code "0" plays a
        /// card and returns early. Other codes update the seat's melds and hand, and they can
        /// return early when an existing meld is upgraded in place.
        /// </summary>
        public override void PlayCard(string msg)
        {
            string[] jcmd = msg.Split(new char[] { ',' });
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
            if (site == RALREVANPlayerSite.MySite)
            {
                _gproxy.HideSameCardTip();
                SendNotification("ChallengTaskMediatorsettaskbarenable", true);
                SendNotification("LuckBoxMediatorsetbtnboxenable", true);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
                // For the local seat, codes 1 to 8 play the meld placement sound, in addition to
                // the event sound that PlayEventSound plays below.
                if ((((jcmd[1].Equals("1") || jcmd[1].Equals("2")) || (jcmd[1].Equals("3") || jcmd[1].Equals("4"))) || (jcmd[1].Equals("5") || jcmd[1].Equals("5"))) || ((jcmd[1].Equals("6") || jcmd[1].Equals("7")) || jcmd[1].Equals("8")))
				{
					ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.PengCardDown);
				}
			}
			// Codes 9 and 10 hide the cancel-ting button. For another seat, they also hide the Hu
			// effect that CardEvent may have shown.
			if (jcmd[1].Equals("9") || jcmd[1].Equals("10"))
			{
				SendNotification("HandCardMediatorhidecancleting");
				if (site != RALREVANPlayerSite.MySite)
				{
					_gproxy.HideHuEffect();
				}
			}
			int userSex = _gproxy.Players[site].userSex;
			// userSex 1 maps to PersonSex value 0 and any other value maps to 1. PlayEventSound
			// uses the same mapping.
			PersonSex sex = (PersonSex)((userSex == 1) ? 0 : 1);
			PlayEventSound(site, jcmd[1]);
			List<int> eventData = new List<int>();
			SendNotification("HandCardMediatorhide button");
			_gproxy.HideRedEffect();
			// For codes 1, 2, 6 and 7, if the event takes the card last played at the table, that
			// card gets the alpha material and its play animation is stopped on the seat that
			// played it.
			if ((jcmd[1].Equals("1") || jcmd[1].Equals("2")) || (jcmd[1].Equals("6") || jcmd[1].Equals("7")))
			{
				if (_last != null && _lastID.Equals(jcmd[2]))
				{
					_last.GetComponent<UnityEngine.Renderer>().material = RALREVANGameManage.Instance.GetAlphaMaterial(_lastID);
					Main.instance.StartCoroutine(_gproxy.PlayerModels[_lastSite].StopCurPlayCard());
				}
			}
			bool hasHuPrompt = TingPromptList.GetHuPromptList() != null;
			// Code "0" puts the card down for the seat and records it as the last played card,
			// seat and ID. These are the values that later meld events and Settlement compare
			// against.
			if (jcmd[1].Equals("0"))
			{
				_last = _gproxy.PlayerModels[site].PlayACard(jcmd[2]);
				_gproxy.RefreshSameCardTip();
				ZalvaFenSoundPlay.Instance.PlayCardSound(jcmd[2], sex, _gproxy.GetSoundNumber(site));
				_gproxy.lastCard = _last;
				_lastID = jcmd[2];
				_lastSite = site;
				RALREVANLastCardEffectManager.Instance.LastTipEffect(site, _last);
				// Button state choice: 1 when there is no hu prompt, 2 when there is a prompt and
				// a real ting, and 3 when there is a prompt but no real ting. For the local seat
				// with a real ting and local auto-play on, the played card is also passed to
				// PlayUpdateCard and the ting alert starts.
				if (site == RALREVANPlayerSite.MySite)
				{
					SendNotification("HandCardMediatorshow look ting");
					SendNotification("DeskPlayerInfoMediatorshow ting");
					SendNotification("HandCardMediatorcancel ting");
					SendNotification("HandCardMediatorcan not play card", true);
					if (hasHuPrompt)
					{
						if (_gproxy.IsRealTing)
						{
							if (_gproxy.TingAutoPlay)
							{
								SetAutoPlayButtonState(2);
							}
							else if (!_gproxy.LocalAutoPlay)
							{
								_gproxy.TingAutoPlay = true;
								SetAutoPlayButtonState(2);
							}
							else
							{
								PlayUpdateCard(jcmd[2]);
								SendNotification("GameMenuMediatorshow sihu alert", false);
                                SendNotification("HandCardMediatorstart play ting alert effect");
                                TableWin.SetUiAutoPlay(true);
							}
						}
						else
						{
							SetAutoPlayButtonState(3);
						}
					}
					else
					{
						SetAutoPlayButtonState(1);
					}
				}
				else if (hasHuPrompt)
				{
					if (_gproxy.IsRealTing)
					{
						SetAutoPlayButtonState(2);
					}
					else
					{
						SetAutoPlayButtonState(3);
					}
				}
				else
				{
					SetAutoPlayButtonState(1);
				}
				return;
			}
			// Sends the hand mediator a two-item list holding the seat index and the numeric event
			// code, for example [2, 7].
			eventData.Add((int)site);
			int eventType = Convert.ToInt32(jcmd[1]);
			eventData.Add(eventType);
			SendNotification("HandCardMediatorcard event", eventData);
			RALREVANLastCardEffectManager.Instance.HideEffect();
			// Codes 9, 10, 11 and 13 skip the button state and the meld rebuild, and go straight
			// to the final code 4/5 check at the end.
			if ((!jcmd[1].Equals("9") && !jcmd[1].Equals("10")) && (!jcmd[1].Equals("11") && !jcmd[1].Equals("13")))
			{
				if (hasHuPrompt)
				{
					if (_gproxy.IsRealTing)
					{
						SetAutoPlayButtonState(2);
					}
					else
					{
						SetAutoPlayButtonState(3);
					}
				}
				else
				{
					SetAutoPlayButtonState(1);
				}
				// Codes 2, 3, 7 and 8 can upgrade an existing PENG, ZA or KOUZA meld in place.
				// When the message has a fourth field, that field gives the meld index; otherwise
				// the first such meld whose first card equals field 2 is used.
				if (((jcmd[1].Equals("2") || jcmd[1].Equals("3")) || jcmd[1].Equals("7")) || jcmd[1].Equals("8"))
				{
					if (jcmd.Length > 3)
					{
						int downIndex = Convert.ToInt32(jcmd[3]);
						if (downIndex < _gproxy.PlayerModels[site].DownCards.Count)
						{
							RALREVANShowCardInfo downInfo = _gproxy.PlayerModels[site].DownCards[downIndex];
							// If the indexed meld has a different type, or the index is out of
							// range, no upgrade happens and the event falls through to be added as
							// a new meld below.
							if (((downInfo.Type == RALREVANShowCardType.PENG) || (downInfo.Type == RALREVANShowCardType.ZA)) || (downInfo.Type == RALREVANShowCardType.KOUZA))
							{
								downInfo.Destory();
								string str = string.Empty;
								// The rebuilt meld has four copies of the card. Codes 2 and 3 keep
								// their own number as the type, 7 becomes "4" and 8 becomes "17".
								// For example, code 7 with card "21" gives "4,21,21,21,21".
								switch (jcmd[1])
								{
								   	case "2":
								   		str = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
			                            break;
			                        case "3":
			                            str = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
			                            break;
			                        case "7":
			                            str = "4" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
			                            break;
			                        case "8":
			                            str = "17" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
			                            break;
			                    }
			                    // The old meld's objects were destroyed above, and the new info
			                    // takes over the same slot, so the meld order is kept.
			                    _gproxy.PlayerModels[site].DownCards[downIndex] = RALREVANShowCardInfo.GetShowCardInfo(str, site);
			                    if (site != RALREVANPlayerSite.MySite)
			                    {
			                        _gproxy.PlayerModels[site].UpdateCards();
			                    }
			                    // Returning here skips the hand reduction below, because the
			                    // upgraded meld had already taken cards from the hand.
			                    return;
			                }
						}
					}
					else
					{
						// This search uses the same type filter and the same rebuild as the
						// indexed path, and it stops at the first matching meld.
						for (int downIndex = 0; downIndex < _gproxy.PlayerModels[site].DownCards.Count; downIndex++)
						{
							RALREVANShowCardInfo downInfo = _gproxy.PlayerModels[site].DownCards[downIndex];
							if (((downInfo.Type == RALREVANShowCardType.PENG) || (downInfo.Type == RALREVANShowCardType.ZA)) || (downInfo.Type == RALREVANShowCardType.KOUZA))
							{
								if (downInfo.Cards[0].Equals(jcmd[2]))
								{
									downInfo.Destory();
									string str = string.Empty;
									switch (jcmd[1])
									{
										case "2":
											str = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
											break;
										case "3":
											str = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
											break;
										case "7":
											str = "4" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
											break;
										case "8":
											str = "17" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
											break;
									}
									_gproxy.PlayerModels[site].DownCards[downIndex] = RALREVANShowCardInfo.GetShowCardInfo(str, site);
									if (site != RALREVANPlayerSite.MySite)
									{
										_gproxy.PlayerModels[site].UpdateCards();
									}
									return;
								}
							}
						}
					}
			    }
			    // A seat that has no model or no hand array is left unchanged.
			    if (!_gproxy.PlayerModels.ContainsKey(site))
			    {
			        return;
			    }
			    if (_gproxy.PlayerModels[site].HandCards == null)
			    {
			        return;
			    }
			    // The hand is replaced with hidden "bg" placeholders, three fewer than before. For
			    // example, 13 cards become 10. A hand of fewer than three keeps its length.
			    int handCount = _gproxy.PlayerModels[site].HandCards.Length - 3;
			    if (_gproxy.PlayerModels[site].HandCards.Length < 3)
			    {
			        handCount = _gproxy.PlayerModels[site].HandCards.Length;
			    }
			    string[] handCards = new string[handCount];
			    for (int i = 0; i < handCount; i++)
			    {
			        handCards[i] = "bg";
			    }
			    _gproxy.PlayerModels[site].HandCards = handCards;
			    string showCard = string.Empty;
			    // The card ID is parsed as a number only for the sequence codes 4 and 5. For the
			    // other codes, field 2 is copied as text.
			    int cardValue = Convert.ToInt32(jcmd[2]);
			    // Builds the new meld string, with the type first and the cards after it. Codes 1
			    // and 6 make three copies with types "0" and "1". Codes 2, 3, 7, 8 and 14 make
			    // four copies, with 8 mapped to "5" here but to "17" in the upgrade path above.
			    switch (jcmd[1])
			    {
                    case "1":
                        showCard = "0" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
                        break;
                    case "2":
                        showCard = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
                        break;
                    case "3":
                        showCard = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
                        break;
                    case "4":
                        // This sequence is centred on the card, padded to two digits. For example,
                        // "02" gives "6,01,02,03".
                        showCard = "6" + "," + (cardValue - 1).ToString().PadLeft(2, '0') + "," + jcmd[2] + "," + (cardValue + 1).ToString().PadLeft(2, '0');
                        break;
                    case "5":
                        // The second character of the card decides the sequence direction. If it
                        // is '2', the card ends the run, so "12" gives "7,10,11,12". Otherwise the
                        // card starts it, so "03" gives "7,03,04,05".
                        char digit = jcmd[2][1];
                        if (digit.Equals('2'))
                        {
                            showCard = "7" + "," + (cardValue - 2).ToString().PadLeft(2, '0') + "," + (cardValue - 1).ToString().PadLeft(2, '0') + "," + jcmd[2];
                        }
                        else
                        {
                            showCard = "7" + "," + jcmd[2] + "," + (cardValue + 1).ToString().PadLeft(2, '0') + "," + (cardValue + 2).ToString().PadLeft(2, '0');
                        }
                        break;
                    case "6":
                        showCard = "1" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
                        break;
                    case "7":
                        showCard = "4" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
                        break;
                    case "8":
                        showCard = "5" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
                        break;
                    case "14":
                        showCard = "17" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
                        break;
			    }
			    // Only another seat's new meld sets PlayDownCardEffect. The local seat's meld is
			    // added without that flag.
			    if (site != RALREVANPlayerSite.MySite)
			    {
			        RALREVANShowCardInfo showInfo = RALREVANShowCardInfo.GetShowCardInfo(showCard, site);
			        _gproxy.PlayerModels[site].DownCards.Add(showInfo);
			        _gproxy.PlayerModels[site].PlayDownCardEffect = true;
			    }
			    else
			    {
			        UnityEngine.Debug.Log("PureShowCardInfo--------------" + showCard);
			        RALREVANShowCardInfo showInfo = RALREVANShowCardInfo.GetShowCardInfo(showCard, site);
			        _gproxy.PlayerModels[site].DownCards.Add(showInfo);
			    }
			    if (jcmd[1].Equals("4") || jcmd[1].Equals("5"))
			    {
			        if (site == RALREVANPlayerSite.MySite)
			        {
			            SendNotification("HandCardMediatorcan not play card", false);
			        }
			    }
			}
			// This runs for every non-"0" event that did not return early. For the local seat with
			// code 4 or 5, the last notification sent is "can not play card" with true, after the
			// false sent just above.
			string act = jcmd[1];
			if (site == RALREVANPlayerSite.MySite)
			{
				if (act == "4" || act == "5")
				{
					SendNotification("HandCardMediatorcan not play card", true);
				}
			}
		}

        /// <summary>
        /// Plays the event voice for the seat's sex and sound number, and for most codes also the
        /// shared animation effect. Codes 6, 7, 8 and 14 share a voice, and so do codes 4 and 5.
        /// Codes 9, 10 and 13 stop the background sound first. Codes not listed, such as "0", play
        /// nothing here.
        /// </summary>
        protected override void PlayEventSound(RALREVANPlayerSite site, string act)
        {
            int userSex = _gproxy.Players[site].userSex;
            PersonSex sex = (PersonSex)(((userSex) == 1) ? 0 : 1);
            string idex = _gproxy.GetSoundNumber(site);
            switch (act)
            {
                case "1":
                    ZalvaFenSoundPlay.Instance.PlayEventSound("00", sex, idex);
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    break;
                case "6":
                case "8":
                case "7":
                case "14":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("01", sex, idex);
                    break;
                case "2":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("02", sex, idex);
                    break;
                case "3":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("03", sex, idex);
                    break;
                case "4":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("04", sex, idex);
                    break;
                case "5":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("04", sex, idex);
                    break;
                case "9":
                case "13":
                    ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                    ZalvaFenSoundPlay.Instance.PlayEventSound("06", sex, idex);
                    break;
                case "10":
                    ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                    ZalvaFenSoundPlay.Instance.PlayEventSound("08", sex, idex);
                    break;
                case "11":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("09", sex, idex);
                    break;
            }
        }

        /// <summary>
        /// Parses a semicolon-separated settlement message. Field 0 is the winning seat, or "-1"
        /// when there is none. Fields 2 to 5 are scores, 6 to 9 are gang scores, 10 is the cards,
        /// 11 is the winning card, 14 holds the fan pairs, and 15 to 18 hold the gang counts.
        /// </summary>
        public override void Settlement(string msg)
        {
            string[] source = msg.Split(new char[] { ';' });
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(source[2]);
            _gproxy.Scores.Add(source[3]);
            _gproxy.Scores.Add(source[4]);
            _gproxy.Scores.Add(source[5]);
            _gproxy.GangScores.Clear();
            _gproxy.GangScores.Add(source[6]);
            _gproxy.GangScores.Add(source[7]);
            _gproxy.GangScores.Add(source[8]);
            _gproxy.GangScores.Add(source[9]);
            _gproxy.CurInfo.Cards = source[10];
            if ((source.Length > 10) && !source[0].Equals("-1"))
            {
                // Fan pairs are comma-separated entries written as "key_value". For example,
                // "a_2,b_3" gives Fans entries a→2 and b→3.
                string[] fanItems = source[14].Split(new char[] { ',' });
                _gproxy.Fans.Clear();
                for (int i = 0; i < fanItems.Length; i++)
                {
                    string[] fanPair = fanItems[i].Split(new char[] { '_' });
                    _gproxy.Fans.Add(fanPair[0], fanPair[1]);
                }
            }
            _gproxy.MingGang.Clear();
            _gproxy.AnGang.Clear();
            // Gang counts are only set when the current game info has a winner, and they come from
            // fields 15 to 18 (0x10 = 16, 0x11 = 17, 0x12 = 18).
            if (_gproxy.CurInfo.WinSite != -1)
            {
                _gproxy.SetGangCount(source[15], source[0x10], source[0x11], source[0x12]);
            }
            SendNotification("InterestingMediatorBouncePage");
            SendNotification("HelpMediatorHide");
            SendNotification("HandCardMediatorhide button");
            SendNotification("HandCardMediatorshow auto cancel", false);
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorstop store timer");
            SendNotification("GameMenuMediatorhide left button");
            SendNotification("DeskPlayerInfoMediatorhide info");
            SendNotification("DeskPlayerInfoMediatorcan click", false);
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorset ting star effect", false);
            SendNotification("PlayerCareMediatorhide card");
            // With no winner, the hu and red effects are hidden and LiuJu runs after a 2-second
            // delay. Otherwise the lightning start is scheduled, with a delay that depends on how
            // the game was won.
            if (source[0].Equals("-1"))
            {
                SendNotification("SettlementMediatorshow liu ju");
                _gproxy.HideRedEffect();
                _gproxy.HideHuEffect();
                CoroutineManager.Instance.Play(2f, new Action(LiuJu));
            }
            else
            {
                winsite = (RALREVANPlayerSite)Convert.ToInt32(source[0]);
                // The lightning effect plays at once only when there is a losing seat and the
                // winning card is the card last played. A game with no losing seat waits 1 second,
                // and any other case starts with no delay.
                bool isLastCard = _lastID.Equals(source[11]);
                if ((losesite != -1) && isLastCard)
                {
                    _gproxy.ShowLightningEffect(winsite == RALREVANPlayerSite.MySite);
                    Main.instance.StartCoroutine(_gproxy.PlayerModels[(RALREVANPlayerSite)losesite].StopCurPlayCard());
                    CoroutineManager.Instance.Play(0f, new Action(StartLightning));
                }
                else if (losesite == -1)
                {
                    CoroutineManager.Instance.Play(1f, new Action(StartLightning));
                }
                else
                {
                    CoroutineManager.Instance.Play(0f, new Action(StartLightning));
                }
            }
            // These flags mark the end of play, so that later CardEvent or PlayCard handling no
            // longer treats the local seat as taking a turn.
            _gproxy.SettlementPlaying = true;
            _gproxy.TingAutoPlay = false;
            _gproxy.IsMyTurn = false;
        }

        /// <summary>
        /// Restores an already-finished game from two semicolon-separated lines. The first line
        /// gives the winning seat, the losing seat and the game info field. The second line uses a
        /// shorter layout than Settlement: scores in fields 2 to 5, cards in field 6, fan pairs in
        /// field 10, and bankruptcy data in fields 11 to 14.
        /// </summary>
        public override void InitGameEnd(List<string> list)
        {
            string[] header = list[0].Split(new char[] { ';' });
            int winSite = Convert.ToInt32(header[0]);
            int loseSite = Convert.ToInt32(header[1]);
            // The current game info is replaced before the body is parsed, because the WinSite
            // check below reads it.
            RALREVANGameInfo info = new RALREVANGameInfo(winSite, loseSite, header[2]);
            _gproxy.CurInfo = info;
            string[] body = list[1].Split(new char[] { ';' });
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(body[2]);
            _gproxy.Scores.Add(body[3]);
            _gproxy.Scores.Add(body[4]);
            _gproxy.Scores.Add(body[5]);
            _gproxy.CurInfo.Cards = body[6];
            // Fan pairs have the same "key_value" format as in Settlement and are only read when
            // the body has more than ten fields.
            if (body.Length > 10)
            {
                string[] fanItems = body[10].Split(new char[] { ',' });
                _gproxy.Fans.Clear();
                for (int i = 0; i < fanItems.Length; i++)
                {
                    string[] fanPair = fanItems[i].Split(new char[] { '_' });
                    _gproxy.Fans.Add(fanPair[0], fanPair[1]);
                }
            }
            _gproxy.MingGang.Clear();
            _gproxy.AnGang.Clear();
            if (_gproxy.CurInfo.WinSite != -1)
            {
                _gproxy.CurInfo.InitBankruptcyInfo(body[11], body[12], body[13], body[14]);
            }
            // The settlement view is shown first, and then the hand, menu and info UI are hidden.
            // The closing "clear data" notification empties the hand card mediator for this
            // restored end state.
            SendNotification("SettlementMediatorshow", false);
            SendNotification("HandCardMediatorhide");
            SendNotification("InterestingMediatorBouncePage");
            SendNotification("HelpMediatorHide");
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("DeskPlayerInfoMediatorhide info");
            SendNotification("DeskPlayerInfoMediatorcan click", false);
            SendNotification("HandCardMediatorhide button");
            SendNotification("HandCardMediatorshow auto cancel", false);
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorset ting star effect", false);
            SendNotification("HandCardMediatorclear data");
        }

        /// <summary>
        /// After the base unload, the update mediator that this class added to the load list is
        /// destroyed.
        /// </summary>
        public override void BackLoginUnLoad()
        {
            base.BackLoginUnLoad();
            SendNotification("UpdateMediatordestroy");
        }
    }
}
