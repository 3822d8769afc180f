/*
 * Drives a four-seat mahjong settlement screen found under a "settlement" child of the given root.
 * The constructor only hides it, and InitView must run before any other member, because it fetches
 * the two proxies from the facade and caches the panels, buttons and default avatar. ShowUI reads
 * the win and discard seats and the per-seat score strings from the mahjong proxy, marks each seat
 * and fills its score rows. It then either raises the lucky-box notification or calls next after
 * 3.5 seconds. Button presses and timers report back through public Action fields the owner
 * assigns, and in friend rooms a per-frame handler on Main.updateEvent counts down the give-up
 * label until it is removed.
 */
using System;
using UnityEngine;
using ElteNo.CBase;
using BririBex;
using TordaTia;
using PureMVC.Interfaces;

namespace ZalvaFen
{
    public class RALREVANTuiDaoHuSettlementVController
    {
        /// <summary>
        /// Owner callbacks raised by the button handlers below; each is checked for null, so
        /// leaving one unset makes its button do nothing.
        /// </summary>
        public Action goOn = null;
        public Action backHall = null;
        public Action clickReady = null;
        public Action clickGiveUp = null;

        /// <summary>
        /// Called by FinishCallBack after the AllFinish delay, once SettlementPlaying has been
        /// cleared.
        /// </summary>
        public Action next = null;

        /// <summary>
        /// Both proxies stay null until InitView, and ShowUI reads gProxy without a check.
        /// </summary>
        protected ZalvaFenGamePController gProxy;
        protected RALREVANGamePController proxy;

        protected GameObject _view;

        private Transform panel_settlement;

        protected GameObject fgiveup;

        protected Texture _defaulticon;

        protected UILabel _lbGiveUp;

        //流局
        protected Transform _panelLiu;

        /// <summary>
        /// Filled in InitView with the seat children named "0" to "3" of Panel_jiesuan.
        /// </summary>
        private Transform[] posObjects = new Transform[4];

        protected GameObject BtnGoon;//继续游戏按钮
        protected GameObject BtnReturn;//返回大厅按钮

        protected GameRoom gRoom;

        /// <summary>
        /// The root must contain a "settlement" child, otherwise Find returns null and this throws.
        /// </summary>
        public RALREVANTuiDaoHuSettlementVController(Transform root)
        {
            _view = root.Find("settlement").gameObject;

            _view.SetActive(false);
        }

        public virtual void InitView()
        {
            gProxy = (BririBex.GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController);
            proxy = (BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController);

            panel_settlement = _view.transform.Find("Panel_jiesuan");
            _panelLiu = _view.transform.Find("Panel_liu");

            for (int i = 0; i < posObjects.Length; i++)
            {
                posObjects[i] = panel_settlement.Find(i.ToString());
            }

            fgiveup = panel_settlement.Find("Container_friend/btn_giveup").gameObject;
            // The give-up and ready buttons live in Container_friend and are routed to ClickGiveUp
            // and ClickReady.
            EffectButtonEvent.SetButtonCallBack(fgiveup, false, ClickGiveUp, false);

            GameObject fgoon = panel_settlement.Find("Container_friend/btn_ready").gameObject;
            EffectButtonEvent.SetButtonCallBack(fgoon, false, ClickReady, false);

            _lbGiveUp = fgiveup.transform.Find("Label").GetComponent<UILabel>();

            // Seat 0's avatar texture as it is at init time becomes the fallback that ShowUI puts
            // back on every seat before loading real avatars.
            _defaulticon = panel_settlement.transform.Find("0/Headicon/Texture").GetComponent<UITexture>().mainTexture;

            BtnGoon = _view.transform.Find("Panel_common/btn_goon").gameObject;
            UILabel btnGoonLabel = BtnGoon.transform.Find("Label").GetComponent<UILabel>();
            btnGoonLabel.SetAnchor(BtnGoon.transform);
            EffectButtonEvent btnGoonButtonEvent = EffectButtonEvent.Get(BtnGoon);
            btnGoonButtonEvent.IsPressTruePlaySound = false;
            btnGoonButtonEvent.SetTarget(BtnGoon, BtnGoon);
            // Both common buttons fire only after their press tween finishes, routing to Continue
            // and BackHall, and both start hidden.
            btnGoonButtonEvent.SetPlayTweenFinishCallBackWithObj(Continue);
            BtnGoon.SetActive(false);

            BtnReturn = _view.transform.Find("Panel_common/btn_return").gameObject;
            UILabel btnReturnLabel = BtnReturn.transform.Find("Label").GetComponent<UILabel>();
            btnReturnLabel.SetAnchor(BtnReturn.transform);
            EffectButtonEvent btnReturnButtonEvent = EffectButtonEvent.Get(BtnReturn);
            btnReturnButtonEvent.IsPressTruePlaySound = false;
            btnReturnButtonEvent.SetTarget(BtnReturn, BtnReturn);
            btnReturnButtonEvent.SetPlayTweenFinishCallBackWithObj(BackHall);
            BtnReturn.gameObject.SetActive(false);
        }

        protected void Continue(GameObject go)
        {
            if (goOn != null)
            {
                goOn();
            }
        }

        protected void BackHall(GameObject go)
        {
            if (backHall != null)
            {
                backHall();
            }
        }

        public void SetButtonActive(bool active)
        {
            BtnGoon.SetActive(active);
            BtnReturn.SetActive(active);
        }

        /// <summary>
        /// Returns with the screen untouched when there is no current room, so nothing is shown and
        /// no delayed callback is scheduled.
        /// </summary>
        public virtual void ShowUI()
        {
            gRoom = GameClient.GetCurGameRoom();

            if (gRoom == null)
            {
                return;
            }

            _view.SetActive(true);

            SetButtonActive(false);

            panel_settlement.Find("Container_friend").gameObject.SetActive(false);

            _panelLiu.gameObject.SetActive(false);
            panel_settlement.gameObject.SetActive(true);

            bool allLose = false;
            bool attachWin = false;
            bool win = false;

            //胡牌
            int WinSite = gProxy.CurInfo.WinSite;
            //点炮
            int LoseSite = gProxy.CurInfo.LoseSite;

            // Example: WinSite 2 with LoseSite -1 gives attachWin, a self-drawn win, so seat 2
            // shows win_zimo and no seat shows lose_pao. Both set gives win, a win off a discard,
            // and both -1 means a drawn round.
            if (gProxy.CurInfo.WinSite == -1 && gProxy.CurInfo.LoseSite == -1)
            {
                allLose = true;
            }
            else if (gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite != -1)
            {
                win = true;
            }
            else
            {
                attachWin = true;
            }

            // The draw sprite is hidden here and turned back on inside the loop only when the
            // round is a draw.
            GameObject LiujuObj = panel_settlement.Find("Spr_liujv").gameObject;
            LiujuObj.SetActive(false);
            for (int i = 0; i < 4; i++)
            {
                Transform trans = panel_settlement.Find("" + i);

                GameObject BG_Nor = trans.Find("bgNor").gameObject;
                //赢家
                GameObject BG_Win_Prefab = trans.Find("bgWin").gameObject;
                //头像
                GameObject Tex_Headicon = trans.Find("Headicon/Texture").gameObject;
                //输赢图片
                GameObject obj_win = trans.Find("win").gameObject;
                GameObject obj_win_zizmo = trans.Find("win_zimo").gameObject;
                GameObject obj_lose = trans.Find("lose_pao").gameObject;
                GameObject panelWinData = trans.Find("Data_win").gameObject;
                GameObject panelLoseData = trans.Find("Data_lose").gameObject;

                // Every marker and data panel is reset first, so nothing from an earlier round
                // stays visible on seats that do not qualify now.
                BG_Nor.SetActive(false);
                BG_Win_Prefab.SetActive(false);
                obj_win.SetActive(false);
                obj_win_zizmo.SetActive(false);
                obj_lose.SetActive(false);
                panelWinData.SetActive(false);
                panelLoseData.SetActive(false);

                GameObject panelData = null;

                if (allLose)
                {
                    LiujuObj.SetActive(true);
                }
                else if (i == WinSite)
                {
                    //赢
                    if (attachWin)
                    {
                        obj_win_zizmo.SetActive(true);
                    }
                    else if (win)
                    {
                        obj_win.SetActive(true);
                    }
                }
                else if (!attachWin && i == LoseSite)
                {
                    obj_lose.SetActive(true);
                }

                //玩家头像
                UITexture tex = Tex_Headicon.GetComponent<UITexture>();
                // Reset first, so a seat with no entry in Players keeps the default avatar.
                tex.mainTexture = _defaulticon;

                if (gProxy.Players != null && gProxy.Players.ContainsKey((RALREVANPlayerSite)i))
                {
                    // A friend room loads the player's web avatar URL; "-" and empty mean none, so
                    // the default texture stays.
                    if (gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
                    {
                        string path = gProxy.Players[(RALREVANPlayerSite)i].wx_userimg;

                        if (!string.IsNullOrEmpty(path) && !path.Equals("-"))
                        {
                            RALREVANLoadWebTexture.Instance.LoadTexture2D(tex.gameObject, path, -1, null, null);
                        }
                    }
                    else
                    {

                        // An eight-digit head id gets a leading zero, so 12345678 becomes
                        // "012345678"; ids of other lengths are looked up unchanged, and the
                        // result replaces the default texture.
                        string headid = gProxy.Players[(RALREVANPlayerSite)i].head_img.ToString();

                        if (headid.Length == 8)
                        {
                            headid = "0" + headid;
                        }

                        Texture ptexture = RALREVANHeadPortraitVController.FindHeadIconToID(headid);

                        tex.mainTexture = ptexture;
                    }
                }

                // GangScores[i] holds comma-separated gang, peng and chi scores and Scores[i]
                // holds the hu score. Example: "3,-1,0" with hu 4 gives total 6, so the win data
                // panel, bgWin and the green total are shown. Seats whose entry is null keep both
                // data panels hidden.
                if (gProxy.GangScores != null && gProxy.GangScores.Count > 0 && gProxy.GangScores[i] != null)
                {
                    string[] strs = gProxy.GangScores[i].Split(',');

                    int gang = Convert.ToInt32(strs[0]);
                    int peng = Convert.ToInt32(strs[1]);
                    int chi = Convert.ToInt32(strs[2]);
                    int hu = Convert.ToInt32(gProxy.Scores[i]);
                    int total = gang + peng + chi + hu;

                    // A total of exactly zero counts as the win side.
                    if (total >= 0)
                    {
                        panelData = panelWinData;
                        panelData.SetActive(true);
                    }
                    else
                    {
                        panelData = panelLoseData;
                        panelData.SetActive(true);
                    }

                    // Positive values get an explicit "+" before the formatted number; zero and
                    // negatives are shown as formatted.
                    panelData.transform.Find("hu").GetComponent<UILabel>().text = "胡：" + (hu > 0 ? "+" + SSWYUnitConvert.GetFloatString(hu) : SSWYUnitConvert.GetFloatString(hu));
                    panelData.transform.Find("gang").GetComponent<UILabel>().text = "杠：" + (gang > 0 ? "+" + SSWYUnitConvert.GetFloatString(gang) : SSWYUnitConvert.GetFloatString(gang));
                    panelData.transform.Find("peng").GetComponent<UILabel>().text = "碰：" + (peng > 0 ? "+" + SSWYUnitConvert.GetFloatString(peng) : SSWYUnitConvert.GetFloatString(peng));
                    panelData.transform.Find("chi").GetComponent<UILabel>().text = "吃：" + (chi > 0 ? "+" + SSWYUnitConvert.GetFloatString(chi) : SSWYUnitConvert.GetFloatString(chi));

                    GameObject Spr_green = panelData.transform.Find("Label_fen_green").gameObject;
                    GameObject Spr_red = panelData.transform.Find("Label_fen_red").gameObject;
                    Spr_green.SetActive(false);
                    Spr_red.SetActive(false);
                    if (total >= 0)
                    {
                        BG_Win_Prefab.SetActive(true);
                        Spr_green.SetActive(true);
                        Spr_green.GetComponent<UILabel>().text = total > 0 ? "+" + SSWYUnitConvert.GetFloatString(total) : SSWYUnitConvert.GetFloatString(total);
                    }
                    else
                    {
                        // In this branch total is always negative, so the label never takes the
                        // "+" arm of its expression.
                        BG_Nor.SetActive(true);
                        Spr_red.SetActive(true);
                        Spr_red.GetComponent<UILabel>().text = total > 0 ? "+" + SSWYUnitConvert.GetFloatString(total) : SSWYUnitConvert.GetFloatString(total);

                    }
                }
            }
            // In a friend room, a set friend end score means the whole session is over, so the
            // ready/leave container is hidden and the screen moves to next. Otherwise, and in
            // every other room type, the reward effect is triggered.
            if (gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                // The tip is shown first; SetGiveUpButtonState then hides it again and shows the
                // container unless a game is in progress, in which case the container stays hidden
                // and the tip stays visible.
                SetGiveUpButtonTip(true);
                SetGiveUpButtonState(true);

                FriendEndScore friendEnd = FriendTable.GetFriendEndScore();

                if (friendEnd != null)
                {
                    panel_settlement.Find("Container_friend").gameObject.SetActive(false);
                    AllFinish();
                }
                else
                {
                    AllFinishFriend();
                }
            }
            else
            {
                AllFinishFriend();
            }

        }

        /// <summary>
        /// Shows only the continue and return buttons, with the settlement panel hidden.
        /// </summary>
        public void ShowEmptyTable()
        {
            _view.SetActive(true);
            panel_settlement.gameObject.SetActive(false);
            SetButtonActive(true);
        }

        /// <summary>
        /// After 3.5 seconds only the lucky-box notification is sent; SettlementPlaying is left as
        /// it is and next is not called.
        /// </summary>
        public void AllFinishFriend()
        {
            CoroutineManager.Instance.Play(3.5f, Prog_FinishCallBack);
        }

        protected void Prog_FinishCallBack()
        {
            GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);
        }

        public void AllFinish()
        {
            CoroutineManager.Instance.Play(3.5f, FinishCallBack);
        }

        /// <summary>
        /// Clears the proxy's SettlementPlaying flag before handing control to next.
        /// </summary>
        protected void FinishCallBack()
        {
            gProxy.SettlementPlaying = false;
            if (next != null)
            {
                next();
            }
        }

        /// <summary>
        /// Guards only _view; SetButtonActive still needs InitView to have assigned both buttons.
        /// </summary>
        public void Hide()
        {
            if (_view != null)
            {
                _view.SetActive(false);
                SetButtonActive(false);
            }
        }

        /// <summary>
        /// Stops the background music, plays the drawn-round effect and shows Panel_liu, without
        /// touching the settlement panel's own state.
        /// </summary>
        public void ShowLiuju()
        {
            ZalvaFenSoundPlay.Instance.StopBackgroundSound(); 
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.FlowBureau);
            _panelLiu.gameObject.SetActive(true);
            _view.SetActive(true);
        }

        public void SetGiveUpButtonTip(bool state)
        {
            fgiveup.transform.Find("tip").gameObject.SetActive(state);
            // The text is set whether the tip is being shown or hidden.
            fgiveup.transform.Find("tip/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
        }

        public void SetGiveUpButtonState(bool state)
        {

            //正在游戏中
            if (GameClient.IsOnPlaying())
            {
                panel_settlement.Find("Container_friend").gameObject.SetActive(false);
                return;
            }

            panel_settlement.Find("Container_friend").gameObject.SetActive(state);
            SetGiveUpButtonTip(false);

            if (state)
            {
                // Removing before adding keeps a single subscription, so repeated calls never make
                // the label update run more than once per frame.
                Main.updateEvent -= UpdateGiveUpLabel;
                Main.updateEvent += UpdateGiveUpLabel;
            }
            else
            {
                StopGiveUpUpdate();
            }
        }

        /// <summary>
        /// Runs every frame while subscribed. A wait time of -1 shows only the base text and
        /// unsubscribes; otherwise the seconds are appended, so 5 gives the base text followed by "
        /// 5". At 0 it unsubscribes, which leaves " 0" on the label.
        /// </summary>
        public void UpdateGiveUpLabel()
        {
            int time = FriendTable.GetPartEndWaitTime();

            if (time == -1)
            {
                _lbGiveUp.text = RALREVANTextManager.Instance.GetByID("330009");
                StopGiveUpUpdate();
            }
            else
            {
                _lbGiveUp.text = RALREVANTextManager.Instance.GetByID("330009") + " " + time;

                if (time == 0)
                {
                    StopGiveUpUpdate();
                }
            }
        }

        public void StopGiveUpUpdate()
        {
            Main.updateEvent -= UpdateGiveUpLabel;
        }

        /// <summary>
        /// Sends the lucky-box notification before the owner callback, then hides the settlement
        /// panel while leaving the outer view active.
        /// </summary>
        protected void ClickReady(GameObject go)
        {
            GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);
            if (clickReady != null)
            {
                clickReady();
            }

            panel_settlement.gameObject.SetActive(false);
        }

        protected void ClickGiveUp(GameObject go)
        {
            if (clickGiveUp != null)
            {
                clickGiveUp();
            }
        }

        public bool GetActive()
        {
            bool result = false;

            // activeInHierarchy is false whenever _view is inactive, even if the panel's own
            // active flag is set.
            if (panel_settlement.gameObject.activeInHierarchy)
            {
                result = true;
            }

            return result;
        }
    }
}
