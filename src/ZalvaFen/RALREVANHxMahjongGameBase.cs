/*
 * Runs this mahjong variant's client flow on a PureMVC facade: it registers the variant's proxy
 * and mediators, waits for both the update mediator and the game scene to load, then starts patch
 * and desk loading. Both loads are tracked through the inherited _loadList. Each completion
 * removes its own marker, and whichever load finishes second calls UpDatePatchReouse. Settlement
 * and InitGameEnd parse the same ';'-separated layout into the shared proxy _gproxy, then send
 * notifications that close in-game UI. Only Settlement goes on to schedule the draw or lightning
 * sequence.
 */
using PureMVC.Interfaces;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalvaFen
{
    /// <summary>
    /// 海星麻将游戏逻辑基类
    /// </summary>
    public class RALREVANHxMahjongGameBase : ZalvaFenGameBase
    {
        public override void RegisterMediator()
        {
            // Registers this variant's game proxy first, then the mediators it uses.
            Facade.RegisterProxy(new RALREVANHxMahjongGamePController());
            Facade.RegisterMediator(new RALREVANGameLoadingMController());
            Facade.RegisterMediator(new RALREVANHxGameMenuMController());
            Facade.RegisterMediator(new RALREVANHxDeskPlayerInfoMController());
            Facade.RegisterMediator(new SSWYSetBankerMController());
            Facade.RegisterMediator(new RALREVANHxHandCardMController());
            Facade.RegisterMediator(new RALREVANHxSettlementMController());
            Facade.RegisterMediator(new RALREVANUpdateMController());
        }

        public override void InitLoadList()
        {
            base.InitLoadList();

            // Both entries are pending markers. LoadUpdateMediatorFinish and LoadSceneFinish each
            // remove one and start patching only once the other is gone, so the two loads may
            // finish in either order.
            _loadList.Add("UpdateMediator");
            _loadList.Add("LoadGameScene");
        }

        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();

            // The callback is set before the load notification is sent, so it is already attached
            // when loading begins.
            RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateMediatorFinish);
            SendNotification("UpdateMediatorload");
        }

        public void LoadUpdateMediatorFinish(RALREVANMediatorBase mediatorbase)
        {
            // Unsubscribes itself so a later load event does not call it again. It then removes
            // the mediator's own name; LoadSceneFinish tests the literal "UpdateMediator", so the
            // two paths agree only while MediatorName equals that string.
            mediatorbase.loadFinishWithMediator -= LoadUpdateMediatorFinish;
            _loadList.Remove(mediatorbase.MediatorName);

            if (!_loadList.Contains("LoadGameScene"))
            {
                Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadUpdateMediatorFinish");
                UpDatePatchReouse();
            }
        }

        protected override void LoadSceneFinish()
        {
            // Mirror of LoadUpdateMediatorFinish for the scene: if the update mediator is still
            // pending, this only removes the scene marker and leaves the patch start to the other
            // callback.
            _loadList.Remove("LoadGameScene");

            if (!_loadList.Contains("UpdateMediator"))
            {
                Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadSceneFinish");
                UpDatePatchReouse();
            }
        }

        public override void UpDatePatchReouse()
       {
            base.UpDatePatchReouse();

            // After the base work, this covers the update mediator and requests model 1 with
            // LoadModelFinish as its callback. It attaches LoadFinish to a new desk controller
            // before sending DeskMediatorload, the same set-then-load order as InitLoadCallBack.
            SendNotification("UpdateMediatorcover");
            RALREVANModelManager.Instance.GetModelByID(1, LoadModelFinish);
            RALREVANMediatorBase.SetMediatorCallBack("DeskMediator", (IMediator)new RALREVANHxDeskMController(), LoadFinish);
            SendNotification("DeskMediatorload");
        }

        protected override void InitModels()
        {
            // Rebuilds the meld model dictionary from named children of GameScene and hands that
            // same dictionary to the model manager. Every name must exist, because Transform.Find
            // returns null for a missing child and the .gameObject access then throws.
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

        public override void PlayCard(string msg)
        {
            base.PlayCard(msg);

            // Field [0] is the acting seat and [1] the action code. Only when the seat converts to
            // MySite are the task bar and luck box buttons re-enabled, and an action of "3" also
            // plays the PengCardDown effect.
            string[] cards = msg.Split(',');
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(cards[0]);
            if (site == RALREVANPlayerSite.MySite)
            {
                SendNotification("ChallengTaskMediatorsettaskbarenable", true);

                SendNotification("LuckBoxMediatorsetbtnboxenable", true);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);

                if (cards[1].Equals("3"))
                {
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.PengCardDown);
                }
            }
        }

        protected override void PlayEventSound(RALREVANPlayerSite site, string act)
        {
            // A userSex of 1 selects Man and any other value selects Women. Codes "2" and "3"
            // share clip "02", and "6", "7" and "8" share clip "01"; an action not listed plays
            // nothing.
            int sex = _gproxy.Players[site].userSex;
            PersonSex psex = sex == 1 ? PersonSex.Man : PersonSex.Women;
            string voice = _gproxy.GetSoundNumber(site);

            switch (act)
            {
                case "1":
                    ZalvaFenSoundPlay.Instance.PlayEventSound("00", psex, voice);
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    break;
                case "6":
                case "8":
                case "7":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("01", psex, voice);
                    break;
                case "2":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("02", psex, voice);
                    break;
                case "3":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("02", psex, voice);
                    break;
                case "4":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("04", psex, voice);
                    break;
                case "5":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("05", psex, voice);
                    break;
                case "9":
                    // "9" and "10" stop the background music instead of playing the animation
                    // effect, so only the voice clip is heard.
                    ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                    ZalvaFenSoundPlay.Instance.PlayEventSound("06", psex, voice);
                    break;
                case "10":
                    ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                    ZalvaFenSoundPlay.Instance.PlayEventSound("08", psex, voice);
                    break;

                case "11":
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    ZalvaFenSoundPlay.Instance.PlayEventSound("09", psex, voice);
                    break;
            }
        }

        public override void Settlement(string msg)
        {
            // Fields: [0] is the winning seat or "-1", [2]..[5] are the four scores in order, [6]
            // is the cards, [7] is compared with _lastID, [10] is the fan list and [11]..[14] are
            // bankruptcy info. Scores is cleared first so it holds exactly these four entries.
            string[] infos = msg.Split(';');

            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(infos[2]);
            _gproxy.Scores.Add(infos[3]);
            _gproxy.Scores.Add(infos[4]);
            _gproxy.Scores.Add(infos[5]);

            _gproxy.CurInfo.Cards = infos[6];

            if (infos.Length > 10 && infos[0] != "-1")
            {
                // Entries are ','-separated "key_value" pairs; for example "3_2,5_1" adds
                // ("3","2") and ("5","1"). Fans is cleared only inside this branch, so a "-1"
                // round or a message of 10 or fewer fields keeps the previous entries.
                string[] fans = infos[10].Split(',');
                _gproxy.Fans.Clear();
                for (int i = 0; i < fans.Length; i++)
                {
                    string[] fan = fans[i].Split('_');
                    _gproxy.Fans.Add(fan[0], fan[1]);
                }
            }
            _gproxy.MingGang.Clear();
            _gproxy.AnGang.Clear();
            // Fields [11]..[14] are read only when CurInfo.WinSite is not -1, so the message must
            // carry them in that case.
            if (_gproxy.CurInfo.WinSite != -1)
            {
                _gproxy.CurInfo.InitBankruptcyInfo(infos[11], infos[12], infos[13], infos[14]);
            }

            // 每小局结算时关闭趣味表情界面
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

            // A "-1" round shows the draw banner, hides the red and hu effects and runs LiuJu
            // after 2 seconds instead of the lightning sequence.
            if (infos[0].Equals("-1"))
            {
                SendNotification("SettlementMediatorshow liu ju");
                _gproxy.HideRedEffect();
                _gproxy.HideHuEffect();
                CoroutineManager.Instance.Play((float)2.0, LiuJu);
            }
            else
            {
                winsite = (RALREVANPlayerSite)Convert.ToInt32(infos[0]);
                // hupai is true when field [7] equals _lastID. With a losing seat and a match, the
                // lightning effect is shown, the loser's StopCurPlayCard coroutine starts on
                // Main.instance, and StartLightning runs at once. With losesite -1 it waits 1
                // second, and any other case runs it at once without the effect.
                bool hupai = RALREVANHxMahjongGameBase._lastID.Equals(infos[7]);
                if (losesite != -1 && hupai)
                {
                    _gproxy.ShowLightningEffect(winsite == RALREVANPlayerSite.MySite);
                    Main.instance.StartCoroutine(_gproxy.PlayerModels[(RALREVANPlayerSite)losesite].StopCurPlayCard());
                    CoroutineManager.Instance.Play((float)0.0, StartLightning);
                }
                else if (losesite == -1)
                {
                    CoroutineManager.Instance.Play((float)1.0, StartLightning);
                }
                else
                {
                    CoroutineManager.Instance.Play((float)0.0, StartLightning);
                }
            }

            // These flags are set after scheduling: settlement is marked as playing, and ting
            // auto-play and the local turn end.
            _gproxy.SettlementPlaying = true;
            _gproxy.TingAutoPlay = false;

            _gproxy.IsMyTurn = false;
        }

        /// <summary>
        /// Restores the final settlement on match end. list[0] is "session;round;..." and list[1]
        /// uses the same field layout as Settlement.
        /// </summary>
        public override void InitGameEnd(List<string> list)
        {
            // CurInfo is replaced by a new object built from list[0]'s session, round and third
            // field, so Cards and WinSite below refer to that new object.
            string[] infos1 = list[0].Split(';');
            int session = Convert.ToInt32(infos1[0]);
            int round = Convert.ToInt32(infos1[1]);
            var info = new RALREVANGameInfo(session, round, infos1[2]);
            _gproxy.CurInfo = info;

            string[] infos2 = list[1].Split(';');

            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(infos2[2]);
            _gproxy.Scores.Add(infos2[3]);
            _gproxy.Scores.Add(infos2[4]);
            _gproxy.Scores.Add(infos2[5]);

            _gproxy.CurInfo.Cards = infos2[6];
            
            // As in Settlement, fans are parsed only when the message is long enough and the
            // round was not drawn.
            if (infos2.Length > 10 && infos2[0] != "-1")
            {
                string[] fans = infos2[10].Split(',');
                _gproxy.Fans.Clear();
                for (int i = 0; i < fans.Length; i++)
                {
                    string[] fan = fans[i].Split('_');
                    _gproxy.Fans.Add(fan[0], fan[1]);
                }
            }
            _gproxy.MingGang.Clear();
            _gproxy.AnGang.Clear();
            if (_gproxy.CurInfo.WinSite != -1)
            {
                _gproxy.CurInfo.InitBankruptcyInfo(infos2[11], infos2[12], infos2[13], infos2[14]);
            }


            // Unlike Settlement, this schedules no draw or lightning sequence and leaves
            // SettlementPlaying, TingAutoPlay and IsMyTurn untouched, but it also clears the hand
            // card data.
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
        public override void BackLoginUnLoad()
        {
            // Destroys the update mediator after the base unload, pairing with the UpdateMediator
            // load started in InitLoadCallBack.
            base.BackLoginUnLoad();

            SendNotification("UpdateMediatordestroy");
        }
    }
}
