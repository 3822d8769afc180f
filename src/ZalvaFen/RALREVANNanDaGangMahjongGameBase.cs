/*
 * Sets up and runs one mahjong game variant: it registers the game proxy and its UI mediators,
 * then waits for two loads to finish before starting the patch-resource update and the desk
 * mediator. `_loadList` holds the pending load names, and whichever of `LoadUpdateMediatorFinish`
 * or `LoadSceneFinish` runs second triggers `UpDatePatchReouse`. Later, server messages for played
 * cards, game end and settlement are split into fields, stored on the `_gproxy` proxy and passed
 * to the mediators as notifications. Settlement then schedules a draw routine or the win lightning
 * after a short delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANNanDaGangMahjongGameBase : ZalvaFenGameBase
    {
        /// <summary>
        /// The desk mediator is left out here; `UpDatePatchReouse` creates it later, once both
        /// loads are done.
        /// </summary>
        public override void RegisterMediator()
        {
            Facade.RegisterProxy(new RALREVANNanDaGangMahjongGamePController());
            Facade.RegisterMediator(new RALREVANGameLoadingMController());
            Facade.RegisterMediator(new RALREVANNanDaGangGameMenuMController());
            Facade.RegisterMediator(new RALREVANNanDaGangDeskPlayerInfoMController());
            Facade.RegisterMediator(new SSWYSetBankerMController());
            Facade.RegisterMediator(new RALREVANNanDaGangHandCardMController());
            Facade.RegisterMediator(new RALREVANNanDaGangSettlementMController());
            Facade.RegisterMediator(new RALREVANUpdateMController());
        }

        /// <summary>
        /// Both names added here act as a join: each completion handler removes its own name, and
        /// only the one that finds the other name already gone starts the update.
        /// </summary>
        public override void InitLoadList()
        {
            base.InitLoadList();
            _loadList.Add("UpdateMediator");
            _loadList.Add("LoadGameScene");
        }

        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();
            // The callback is set before the load notification is sent, so the completion is
            // already wired when loading starts.
            RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateMediatorFinish);
            SendNotification("UpdateMediatorload");
        }

        /// <summary>
        /// This handler unsubscribes itself, so a repeated completion event cannot start the update
        /// twice. It removes by `MediatorName`, so it only empties the "UpdateMediator" slot if the
        /// mediator carries that name. If the scene has already loaded, the update starts here;
        /// otherwise `LoadSceneFinish` starts it.
        /// </summary>
        public void LoadUpdateMediatorFinish(RALREVANMediatorBase mediatorbase)
        {
            mediatorbase.loadFinishWithMediator -= LoadUpdateMediatorFinish;
            _loadList.Remove(mediatorbase.MediatorName);
            if (!_loadList.Contains("LoadGameScene"))
            {
                Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadUpdateMediatorFinish");
                UpDatePatchReouse();
            }
        }

        /// <summary>
        /// This mirrors `LoadUpdateMediatorFinish`: it starts the update only when "UpdateMediator"
        /// has already left `_loadList`.
        /// </summary>
        protected override void LoadSceneFinish()
        {
            _loadList.Remove("LoadGameScene");
            if (!_loadList.Contains("UpdateMediator"))
            {
                Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadSceneFinish");
                UpDatePatchReouse();
            }
        }

        /// <summary>
        /// After the base update, it covers the update mediator and requests model 1 with
        /// `LoadModelFinish` as its callback. The desk mediator is created and its `LoadFinish`
        /// callback is set before "DeskMediatorload" is sent.
        /// </summary>
        public override void UpDatePatchReouse()
        {
            base.UpDatePatchReouse();
            SendNotification("UpdateMediatorcover");
            RALREVANModelManager.Instance.GetModelByID(1, LoadModelFinish);
            RALREVANMediatorBase.SetMediatorCallBack("DeskMediator", new RALREVANNanDaGangDeskMController(), LoadFinish);
            SendNotification("DeskMediatorload");
        }

        /// <summary>
        /// Each named child must exist under `GameScene`; otherwise `Find` gives nothing and the
        /// `.gameObject` access throws. A fresh dictionary on each call keeps `Add` from hitting
        /// keys left by an earlier call. The model manager gets this same dictionary object.
        /// </summary>
        protected override void InitModels()
        {
            _models = new Dictionary<string, GameObject>();
            _models.Add("peng", _gproxy.GameScene.Find("peng").gameObject);
            _models.Add("za", _gproxy.GameScene.Find("za").gameObject);
            _models.Add("zagang", _gproxy.GameScene.Find("zagang").gameObject);
            _models.Add("gang", _gproxy.GameScene.Find("gang").gameObject);
            _models.Add("bian", _gproxy.GameScene.Find("bian").gameObject);
            _models.Add("anzagang", _gproxy.GameScene.Find("anzagang").gameObject);
            _models.Add("angang", _gproxy.GameScene.Find("angang").gameObject);
            RALREVANModelManager.Instance.Mahjongs = _models;
        }

        public override void DealCards(string msg)
        {
            base.DealCards(msg);
        }

        /// <summary>
        /// `msg` is comma-separated, with the seat number first and the action code second. `act`
        /// and `strs[1]` are the same value. Example: if "x,4" has a seat that casts to `MySite`,
        /// the task bar and luck-box buttons are re-enabled, no sound plays, and "can not play
        /// card" is sent with true. Other seats get only the base handling.
        /// </summary>
        public override void PlayCard(string msg)
        {
            base.PlayCard(msg);
            string[] strs = msg.Split(',');
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(strs[0]);
            string act = strs[1];
            if (site == RALREVANPlayerSite.MySite)
            {
                SendNotification("ChallengTaskMediatorsettaskbarenable", true);
                SendNotification("LuckBoxMediatorsetbtnboxenable", true);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
                if (strs[1].Equals("3"))
                {
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.PengCardDown);
                }
                if (act == "4" || act == "5")
                {
                    SendNotification("HandCardMediatorcan not play card", true);
                }
            }
        }

        protected override void PlayEventSound(RALREVANPlayerSite site, string act)
        {
            // `userSex` 1 picks `Man`; any other value, including 0, picks `Women`.
            int sex = _gproxy.Players[site].userSex;
            BririBex.PersonSex type = sex == 1 ? PersonSex.Man : PersonSex.Women;
            string voice = _gproxy.GetSoundNumber(site);
            // Several codes share a voice clip: "6", "7" and "8" all play "01", and "2" and "3"
            // both play "02". Codes "9" and "10" stop the background music and play no animation
            // effect. Codes not listed play nothing.
            switch (act)
            {
                case "1":
                    ZalvaFenSoundPlay.Instance.PlayEventSound("00", type, voice);
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    break;
                case "6":
                case "8":
                case "7":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("01", type, voice);
                    break;
                case "2":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("02", type, voice);
                    break;
                case "3":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("02", type, voice);
                    break;
                case "4":
                case "5":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("04", type, voice);
                    break;
                case "9":
                    ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                    ZalvaFenSoundPlay.Instance.PlayEventSound("06", type, voice);
                    break;
                case "10":
                    ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                    ZalvaFenSoundPlay.Instance.PlayEventSound("08", type, voice);
                    break;
                case "11":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("09", type, voice);
                    break;
            }
        }

        public override void InitGameEnd(List<string> list)
        {
            // `list[0]` is semicolon-separated as banker;winSite;third field, and the third field
            // goes unparsed into the new game info.
            string[] strs_0 = list[0].Split(';');
            int banker = System.Convert.ToInt32(strs_0[0]);
            int winSite = System.Convert.ToInt32(strs_0[1]);

            RALREVANGameInfo curInfo = new RALREVANGameInfo(banker, winSite, strs_0[2]);
            _gproxy.CurInfo = curInfo;

            // `list[1]` uses the same field layout as the settlement message: fields 2–5 are
            // `Scores`, fields 6–9 are `GangScores`, field 10 is `Cards`, field 14 is optional,
            // and fields 15–22 apply only to a winner.
            string[] strs = list[1].Split(';');
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(strs[2]);
            _gproxy.Scores.Add(strs[3]);
            _gproxy.Scores.Add(strs[4]);
            _gproxy.Scores.Add(strs[5]);

            // Like Scores, GangScores is cleared first so it holds only these four values.
            _gproxy.GangScores.Clear();
            _gproxy.GangScores.Add(strs[6]);
            _gproxy.GangScores.Add(strs[7]);
            _gproxy.GangScores.Add(strs[8]);
            _gproxy.GangScores.Add(strs[9]);

            _gproxy.CurInfo.Cards = strs[10];
            // The length check guards index 14 only. When `WinSite` is not -1, fields 15–22 are
            // read with no check, so the message must then have at least 23 fields.
            if (strs.Length > 14)
            {
                string[] fanstrs = strs[14].Split(',');
                _gproxy.Fans.Clear();
                for (int i = 0; i < fanstrs.Length; ++i)
                {
                    // Each comma entry is split on '_' into a key and a value. For example,
                    // "3_2,5_1" adds 3→2 and 5→1 to `Fans`.
                    string[] lastfans = fanstrs[i].Split('_');
                    _gproxy.Fans.Add(lastfans[0], lastfans[1]);
                }
            }

            // Both gang lists are cleared even when `WinSite` is -1, so a game with no winner
            // leaves them empty.
            _gproxy.MingGang.Clear();
            _gproxy.AnGang.Clear();
            if (_gproxy.CurInfo.WinSite != -1)
            {
                _gproxy.SetGangCount(strs[15], strs[16], strs[17], strs[18]);
                _gproxy.CurInfo.InitBankruptcyInfo(strs[19], strs[20], strs[21], strs[22]);
            }
            // The settlement view is shown with false, and the hand, menu and player-info controls
            // are reset for the ended game.
            SendNotification("SettlementMediatorshow", false);
            SendNotification("HandCardMediatorhide");
            SendNotification("InterestingMediatorBouncePage");
            SendNotification("HelpMediatorHide");//hide help page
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

        public override void Settlement(string msg)
        {
            // The fields follow `InitGameEnd`'s `list[1]` layout, but here field 0 also decides
            // between a draw ("-1") and a winning seat.
            string[] strs = msg.Split(';');
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(strs[2]);
            _gproxy.Scores.Add(strs[3]);
            _gproxy.Scores.Add(strs[4]);
            _gproxy.Scores.Add(strs[5]);

            _gproxy.GangScores.Clear();
            _gproxy.GangScores.Add(strs[6]);
            _gproxy.GangScores.Add(strs[7]);
            _gproxy.GangScores.Add(strs[8]);
            _gproxy.GangScores.Add(strs[9]);

            _gproxy.CurInfo.Cards = strs[10];

            if (strs.Length > 14)
            {
                string[] fanstrs = strs[14].Split(',');
                _gproxy.Fans.Clear();
                for (int i = 0; i < fanstrs.Length; ++i)
                {
                    string[] lastfans = fanstrs[i].Split('_');
                    _gproxy.Fans.Add(lastfans[0], lastfans[1]);
                }
            }

            _gproxy.MingGang.Clear();
            _gproxy.AnGang.Clear();
            if (_gproxy.CurInfo.WinSite != -1)
            {
                _gproxy.SetGangCount(strs[15], strs[16], strs[17], strs[18]);
                _gproxy.CurInfo.InitBankruptcyInfo(strs[19], strs[20], strs[21], strs[22]);
            }

            SendNotification("InterestingMediatorBouncePage");
            SendNotification("HelpMediatorHide");//hide help page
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

            if (strs[0].Equals("-1"))
            {//liuju
                SendNotification("SettlementMediatorshow liu ju");
                _gproxy.HideRedEffect();
                _gproxy.HideHuEffect();
                // `LiuJu` runs after a 2-second delay, after the red and hu effects have been
                // hidden.
                CoroutineManager.Instance.Play(2f, LiuJu);
            }
            else
            {
                winsite = (RALREVANPlayerSite)Convert.ToInt32(strs[0]);
                // The win counts as `ishu` when field 11 matches `_lastID`.
                bool ishu = _lastID.Equals(strs[11]);
                // There are three cases. With a known loser and a match, the lightning effect
                // shows, the loser's current play-card routine is stopped, and `StartLightning` is
                // scheduled with no delay. With no loser (-1), only `StartLightning` is scheduled,
                // 1 second later. Otherwise it is scheduled with no delay and without the effect.
                if (losesite != -1 && ishu)
                {
                    _gproxy.ShowLightningEffect(winsite == RALREVANPlayerSite.MySite);
                    Main.instance.StartCoroutine(_gproxy.PlayerModels[(RALREVANPlayerSite)losesite].StopCurPlayCard());
                    CoroutineManager.Instance.Play(0f, StartLightning);
                }
                else if (losesite == -1)
                {//zimo
                    CoroutineManager.Instance.Play(1f, StartLightning);
                }
                else
                {
                    CoroutineManager.Instance.Play(0f, StartLightning);
                }
            }
            // These flags are set on both the draw and the win path, so turn play and auto play
            // are switched off for the duration of the settlement.
            _gproxy.SettlementPlaying = true;
            _gproxy.TingAutoPlay = false; //关闭听牌自动出牌	
            _gproxy.IsMyTurn = false;
            _gproxy.IsCanPlayCard = false;
        }

        public override void BackLoginUnLoad()
        {
            // The update mediator is destroyed after the base unload.
            base.BackLoginUnLoad();
            SendNotification("UpdateMediatordestroy");
        }
    }
}
