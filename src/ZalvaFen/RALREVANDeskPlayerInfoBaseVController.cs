/*
 * Drives the seat panels of a four-seat table screen. It finds child panels under a "gameinfo"
 * root and fills them with names, head icons, banker details, scores and ready marks taken from
 * controllers retrieved from GameFacade, and it wires press and click handlers on per-seat
 * colliders. Seats are addressed everywhere by child names that are the integer value of
 * RALREVANPlayerSite, so hierarchy names and enum values must stay in step. The constructor only
 * hides the root. Prog_InitView must run next to look up the panels and controllers, and then
 * ShowUI or ShowFriendUI bind _players to the game controller's player map before the reveal,
 * banker and score methods read it. Ordinary rooms reveal the other seats' cards in a timed
 * sequence that ends in _anifinish, while friend rooms use a separate panel with invite slots,
 * avatars loaded from URLs and GPS notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;
using BririBex;
using ZalvaFen;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANDeskPlayerInfoBaseVController
    {
        private GameTable _curTalbe;
        /// <summary>
        /// ShowUI, UpdateRoleInfo and ShowFriendUI replace this with the game controller's own map,
        /// so the dictionary created in Prog_InitView is only used until then. The reveal methods
        /// treat a count of 4 as a full table.
        /// </summary>
        private Dictionary<RALREVANPlayerSite, GameMember> _players;
        protected Transform _deskInfo;

        protected Transform _bankInfo;
        protected Transform _startInfo;
        protected Transform _collider;
        protected Transform _tip;
        protected Transform _myInfo;//个人信息面板
        protected Transform _friend;
        protected Transform _friendInfo; // 信息界面
        protected Transform _inviteRoot; //房间好友信息
        protected Transform _friendCard;
        /// <summary>
        /// Invoked after the seat colliders are switched on at the end of the card reveal, from
        /// CardEffectFinish or ShowInfo; it may be null.
        /// </summary>
        public Action _anifinish;

        /// <summary>
        /// Receives the seat index parsed from the clicked invite slot's parent name.
        /// </summary>
        public Action<int> _invite;
        /// <summary>
        /// Receives the seat parsed by ClickCard; with no subscriber a card click does nothing.
        /// </summary>
        public Action<RALREVANPlayerSite> showFriendCard;

        //表示下上对 
        private UILabel _left;
        private UILabel _right;
        private UILabel _opposite;
        private UILabel _myLabel;

        protected RALREVANPlayerPController pProxy;
        protected GameObject _view;
        protected ZalvaFenGamePController gproxy;
        protected RALREVANGamePController gameproxy;

        private UITexture deftex;

        /// <summary>
        /// Cache behind FriendCardsPosition; it is built on the first read and never rebuilt.
        /// </summary>
        private List<Transform> v3s;
        /// <summary>
        /// Holds one entry per seat index 0 to 3, taken from the tip panel's children in
        /// Prog_InitView.
        /// </summary>
        public Transform[] emojiTrans;

        /// <summary>
        /// Only locates and hides the view. The panel fields stay null until Prog_InitView runs, so
        /// that call has to come before any Show, Update or Hide method.
        /// </summary>
        public RALREVANDeskPlayerInfoBaseVController(Transform root)
        {
            _view = root.Find("gameinfo").gameObject;
            _view.SetActive(false);
        }

        /// <summary>
        /// Looks up the panels and controllers, hides the panels that are shown later, and installs
        /// the seat and invite handlers. Proxies are fetched by registered name and cast with as,
        /// so a missing registration leaves that field null and fails later on first use.
        /// </summary>
        public void Prog_InitView()
        {
            deftex = _view.transform.Find("defaulticon").GetComponent<UITexture>();
            gproxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            gameproxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            _players = new Dictionary<RALREVANPlayerSite, GameMember>();
            _collider = _view.transform.Find("boxcollider");
            _collider.gameObject.SetActive(false);
            _deskInfo = _view.transform.Find("Panel_playerinfo");
            _deskInfo.gameObject.SetActive(false);
            _deskInfo.transform.Find("info").gameObject.SetActive(true);
            _deskInfo.transform.Find("info/Label_type").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GameTypeString;

            _bankInfo = _view.transform.Find("Panel_bankerinfo");
            UITexture _right = _bankInfo.Find("0/icon_pangxie").GetComponent<UITexture>();
            _right.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            var goldLabel = _bankInfo.Find("0/Label_gold");
            goldLabel.GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ShrinkContent;

            // Seat children 3, 1, 2 and 0 feed _left, _right, _opposite and _myLabel. Only the
            // own-seat label is optional, so only its lookup is null-checked.
            this._left = _bankInfo.Find(3 + "/Label_info").GetComponent<UILabel>();
            this._left.text = string.Empty;
            // Qualified with this because a local UITexture of the same name is declared above in
            // this method.
            this._right = _bankInfo.Find(1 + "/Label_info").GetComponent<UILabel>();
            if (_bankInfo.Find(0 + "/Label_info") != null)
            {
                this._myLabel = _bankInfo.Find(0 + "/Label_info").GetComponent<UILabel>();
            }
            this._opposite = _bankInfo.Find(2 + "/Label_info").GetComponent<UILabel>();
            this._bankInfo.gameObject.SetActive(false);

            this._startInfo = _view.transform.Find("Panel_playerinfo_start");
            this._startInfo.gameObject.SetActive(false);

            _tip = _view.transform.Find("tip");

            this._myInfo = this._view.transform.Find("Panel_myinfo");
            pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

            var room = GameClient.GetCurGameRoom();
            // Each seat's collider gets a handler that depends on the room. In a friend room every
            // seat shows the press tooltip. Elsewhere, only the local seat shows the tooltip, and
            // the other seats open the player's card on click.
            foreach (RALREVANPlayerSite tSite in (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                this._startInfo.Find((int)tSite + "/Label_name").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ShrinkContent;
                GameObject obj = this._collider.Find((int)tSite + "/bg_info").gameObject;
                if (room.room_Type == (int)RALREVANGameRoomType.Friend)
                {
                    UIEventListener.Get(obj).onPress = OnToolTip;
                }
                else
                {
                    if (tSite == RALREVANPlayerSite.MySite)
                        UIEventListener.Get(obj).onPress = OnToolTip;
                    else
                        UIEventListener.Get(obj).onClick = ClickCard;
                }

                // Turn markers start hidden; UpdateIndex turns on one at a time.
                this._deskInfo.Find((int)tSite + "/effect").gameObject.SetActive(false);
            }

            UITexture icon = _myInfo.Find("0/icon_pangxie").GetComponent<UITexture>();
            icon.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            _friend = _view.transform.Find("Panel_playerinfo_friend");
            _friendInfo = _view.transform.Find("Panel_playerinfo");
            _inviteRoot = _view.transform.Find("invite_collider");
            _inviteRoot.gameObject.SetActive(false);

            // Invite slots exist only for the three other seats. The handlers are added with +=,
            // so each call of this method adds another subscription to the same slots.
            GameObject go1 = _inviteRoot.Find((int)RALREVANPlayerSite.Opposite + "/bg_info").gameObject;
            GameObject go2 = _inviteRoot.Find((int)RALREVANPlayerSite.Left + "/bg_info").gameObject;
            GameObject go3 = _inviteRoot.Find((int)RALREVANPlayerSite.Right + "/bg_info").gameObject;
            UIEventListener.Get(go1).onClick += InviteFriend;
            // In a two-person game only the opposite slot accepts invites, and no GPS alerts are
            // attached.
            if (!gproxy.isTwoPeople)
            {
                UIEventListener.Get(go2).onClick += InviteFriend;
                UIEventListener.Get(go3).onClick += InviteFriend;
                SetGpsWarningParnent();
            }
            emojiTrans = new Transform[4];
            for (int i = 0; i < emojiTrans.Length; i++)
            {
                emojiTrans[i] = _view.transform.Find("tip/" + i);
            }
        }


        /// <summary>
        /// Toggles the invite hitbox of one seat, and ignores a seat index with no child under the
        /// invite root. UpdateMyFriendTableInfo turns it off for occupied seats and on for empty
        /// ones.
        /// </summary>
        public void SetInviteCollider(int site, bool state)
        {
            Transform fc = _inviteRoot.Find(site + "/bg_info");
            if (fc)
            {
                fc.GetComponent<BoxCollider>().enabled = state;
            }
        }

        /// <summary>
        /// This is bound as a press handler, so the info panel shows while the finger is down and
        /// hides on release. In a friend room nothing shows until the local player has banker info.
        /// </summary>
        protected virtual void OnToolTip(GameObject go, bool flag)
        {
            if (_view != null)
            {
                GameRoom room = GameClient.GetCurGameRoom();
                if (room != null && room.room_Type == (int)RALREVANGameRoomType.Friend)
                {
                    RALREVANBankerPController bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
                    // UpdateBankerInfo reads the local player's banker entry directly, so the
                    // panel is not opened without it.
                    if (!bankerProxy.BankerInfos.ContainsKey(RALREVANPlayerSite.MySite))
                    {
                        return;
                    }
                    if (flag)
                    {
                        UpdateBankerInfo();
                    }
                    _bankInfo.gameObject.SetActive(flag);
                }
                else if (room != null && !room.IsMatchRoom())
                {
                    RALREVANBankerPController bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
                    if (!bankerProxy.BankerInfos.ContainsKey(RALREVANPlayerSite.MySite))
                    {
                        return;
                    }
                    if (flag)
                    {
                        UpdateBankerInfo();
                    }
                    _bankInfo.gameObject.SetActive(flag);
                }
                else if (room != null && room.room_Type == (int)RALREVANGameRoomType.Championship)
                {
                    // Match rooms show only the local player's own counts instead of banker
                    // details.
                    UpdateMyInfo();
                    _myInfo.gameObject.SetActive(flag);
                }
            }
        }

        /// <summary>
        /// Shows the ordinary-room desk with only the local seat's card visible. The other seats'
        /// cards appear later through PlayEffect, SetPlayerInfo or ShowOtherCard. The local seat is
        /// filled from the player controller, not from _players.
        /// </summary>
        public void ShowUI()
        {
            this._view.SetActive(true);
            this._players = this.gproxy.Players;

            this._deskInfo.gameObject.SetActive(false);
            NGUITools.SetLayer(this._deskInfo.gameObject, 8);  //修复图片错误问题

            foreach (RALREVANPlayerSite tSite in (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                // The seat colliders stay off here. The reveal finish step or CanClick turns
                // them back on.
                this._collider.Find((int)tSite + "/bg_info").GetComponent<BoxCollider>().enabled = false;

                if (tSite == RALREVANPlayerSite.MySite)
                {
                    //我 
                    string lv = this.pProxy.MyInfo.Level.ToString();
                    UILabel level = this._deskInfo.Find((int)tSite + "/Label_lv").GetComponent<UILabel>();
                    level.applyGradient = false;
                    level.text = string.Empty;
                    UILabel name = this._deskInfo.Find((int)tSite + "/Label_name").GetComponent<UILabel>();
                    name.applyGradient = false;
                    name.text = this.pProxy.MyInfo.Nick;
                    string headId = this.pProxy.MyInfo.HeadID;
                    // A head ID of "0" falls back to a default icon picked from the head config by
                    // gender. In both cases the ID is left-padded to nine digits, so "12" becomes
                    // "000000012" before the lookup.
                    if (headId.Equals("0"))
                    {
                        string iconID = SetHeadIcon(this.pProxy.MyInfo.Sex == RALREVANGender.Male ? 1 : 0);
                        iconID = iconID.PadLeft(9, '0');
                        this._deskInfo.Find((int)tSite + "/icon").GetComponent<UITexture>().mainTexture =
                            RALREVANHeadPortraitVController.FindHeadIconToID(iconID);
                    }
                    else
                    {
                        headId = headId.PadLeft(9, '0');
                        this._deskInfo.Find((int)tSite + "/icon").GetComponent<UITexture>().mainTexture =
                            RALREVANHeadPortraitVController.FindHeadIconToID(headId);
                    }
                    // Only the local card is activated here; every other card is hidden until a
                    // reveal.
                    this._deskInfo.Find(((int)tSite).ToString()).gameObject.SetActive(true);
                    continue;
                }
                
                this._deskInfo.Find(((int)tSite).ToString()).gameObject.SetActive(false);
            }

            this._deskInfo.gameObject.SetActive(true);

            // The local ready-to-win sign is reset on every show, and CanTing sets it again.
            _deskInfo.transform.Find("0/img_ting").gameObject.SetActive(false);
        }

        /// <summary>
        /// For two players, hides the local card's up and down markers and seat colliders 1 and 3.
        /// </summary>
        public void ShowTwoPeople()
        {
            _deskInfo.Find("0/up").gameObject.SetActive(false);
            _deskInfo.Find("0/down").gameObject.SetActive(false);
            _collider.Find("1").gameObject.SetActive(false);
            _collider.Find("3").gameObject.SetActive(false);
        }

        /// <summary>
        /// Refreshes the name and head icon of each seat present in the game controller's map, the
        /// local seat included. Absent seats keep what was drawn before. Unlike ShowUI, it does not
        /// change which seat cards are visible; it only activates the desk panel itself.
        /// </summary>
        public void UpdateRoleInfo()
        {
            if (this._view == null)
            {
                return;
            }
            Debug.LogWarning("~~~~~~~~~~~~~~~~~update player card info::: " + gproxy.Players.Count + "~~~~~~~~~~~~~~~~~");
            this._players = this.gproxy.Players;
            NGUITools.SetLayer(this._deskInfo.gameObject, 8);  //修复图片错误问题
            foreach (RALREVANPlayerSite tSite in (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                if (!this._players.ContainsKey(tSite))
                {
                    continue;
                }
                // Neither the level text computed here nor the one in ShowUI is displayed,
                // because the level label is cleared.
                string lv = this._players[tSite].game_info[0].ToString();
                UILabel level = this._deskInfo.Find((int)tSite + "/Label_lv").GetComponent<UILabel>();
                level.text = string.Empty;
                UILabel name = this._deskInfo.Find((int)tSite + "/Label_name").GetComponent<UILabel>();
                name.text = this._players[tSite].username;
                string headId = _players[tSite].head_img.ToString();
                if (headId.Equals("0"))
                {
                    // Gender comes from userSex here, and a value of 1 selects the same default
                    // set that Male selects in ShowUI.
                    string iconID = SetHeadIcon(this._players[tSite].userSex == 1 ? 1 : 0);
                    iconID = iconID.PadLeft(9, '0');
                    Texture2D tmpTex = RALREVANHeadPortraitVController.FindHeadIconToID(iconID);
                    this._deskInfo.Find((int)tSite + "/icon").GetComponent<UITexture>().mainTexture = tmpTex;
                }
                else
                {
                    headId = headId.PadLeft(9, '0');
                    UITexture icon = _deskInfo.Find((int)tSite + "/icon").GetComponent<UITexture>();
                    icon.mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(headId);
                }
            }
            this._deskInfo.gameObject.SetActive(true);
        }


        /// <summary>
        /// Starts the timed reveal: PlayRight, then PlayOppo, then PlayLeft, each step 0.3 seconds
        /// after the previous one, ending in CardEffectFinish. With four players seats 3, 2 and 1
        /// slide in and the finish comes about 0.9 seconds later. With fewer players only seat 2
        /// slides in and the finish comes after 0.3 seconds.
        /// </summary>
        public void PlayEffect()
        {
            PlayRight();
        }

        /// <summary>
        /// Reveals the seat cards at once, with no animation or sound: seats 3, 2 and 1 at a full
        /// table, otherwise only seat 2.
        /// </summary>
        public void ShowOtherCard()
        {
            if (_view != null)
            {
                // 全部展示
                if (_players.Count == 4)
                {
                    _deskInfo.Find("3").gameObject.SetActive(true);
                    _deskInfo.Find("2").gameObject.SetActive(true);
                    _deskInfo.Find("1").gameObject.SetActive(true);
                    return;
                }
                _deskInfo.Find("2").gameObject.SetActive(true);
            }
        }

        private void PlayRight()
        {
            // Each step re-checks _view because it can run from a delayed callback after the view
            // is gone.
            if (this._view == null)
            {
                return;
            }
            if (_players.Count == 4)
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MingPianSlider);
                _deskInfo.Find("3").GetComponent<Animator>().enabled = true;
                _deskInfo.Find("3").gameObject.SetActive(true);
                CoroutineManager.Instance.Play(0.3f, PlayOppo);
            }
            else
            {
                PlayOppo();
            }
        }

        private void PlayOppo()
        {
            if (this._view == null)
            {
                return;
            }
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MingPianSlider);
            _deskInfo.Find("2").GetComponent<Animator>().enabled = true;
            _deskInfo.Find("2").gameObject.SetActive(true);
            CoroutineManager.Instance.Play(0.3f, PlayLeft);
        }

        private void PlayLeft()
        {
            if (this._view == null)
            {
                return;
            }
            if (_players.Count == 4)
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MingPianSlider);

                _deskInfo.Find("1").GetComponent<Animator>().enabled = true;
                _deskInfo.Find("1").gameObject.SetActive(true);
                CoroutineManager.Instance.Play(0.3f, CardEffectFinish);
            }
            else
            {
                CardEffectFinish();
            }
        }

        /// <summary>
        /// Enables the whole collider panel before notifying the listener, so seat clicks work as
        /// soon as the reveal is reported done.
        /// </summary>
        private void CardEffectFinish()
        {
            _collider.gameObject.SetActive(true);
            if (_anifinish != null)
            {
                _anifinish();
            }
        }

        /// <summary>
        /// Reaches the same end state as PlayEffect in one call. It enables the animators and
        /// activates the cards with no sounds or delays, then runs CardEffectFinish.
        /// </summary>
        public void SetPlayerInfo()
        {
            if (_view == null)
            {
                return;
            }

            if (_players.Count == 4)
            {
                _deskInfo.Find("3").GetComponent<Animator>().enabled = true;
                _deskInfo.Find("3").gameObject.SetActive(true);
            }

            _deskInfo.Find("2").GetComponent<Animator>().enabled = true;
            _deskInfo.Find("2").gameObject.SetActive(true);

            if (_players.Count == 4)
            {
                _deskInfo.Find("1").GetComponent<Animator>().enabled = true;
                _deskInfo.Find("1").gameObject.SetActive(true);
            }

            CardEffectFinish();
        }

        /// <summary>
        /// Coroutine form of the same reveal. It waits 0.3 seconds after each card, re-checks _view
        /// after every wait, and finishes by enabling the colliders and invoking _anifinish. Unlike
        /// the callback chain, it does not enable the Animators.
        /// </summary>
        private IEnumerator ShowInfo()
        {
            if (this._view == null)
            {
                yield break;
            }
            if (this._players.Count == 4)
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MingPianSlider);
                this._deskInfo.Find("3").gameObject.SetActive(true);
                yield return new WaitForSeconds(0.3f);
                if (this._view == null)
                {
                    yield break;
                }
            }
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MingPianSlider);
            this._deskInfo.Find("2").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            if (this._view == null)
            {
                yield break;
            }
            if (this._players.Count == 4)
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MingPianSlider);
                this._deskInfo.Find("1").gameObject.SetActive(true);
                yield return new WaitForSeconds(0.3f);
                if (this._view == null)
                {
                    yield break;
                }
            }
            this._collider.gameObject.SetActive(true);
            if (this._anifinish != null)
            {
                this._anifinish();
            }
        }

        /// <summary>
        /// Fills the match-room panel with the local player's bean and PangXie values from the
        /// player controller.
        /// </summary>
        protected void UpdateMyInfo()
        {
            RALREVANPlayerPController pproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            this._myInfo.Find("0/Label_gold").GetComponent<UILabel>().text = pproxy.MyInfo.MyBean.ToString();
            this._myInfo.Find("0/Label_pangxie").GetComponent<UILabel>().text = pproxy.MyInfo.PangXie.ToString();
        }

        /// <summary>
        /// Fills the banker panel. Child 0 is the local seat, and children 1, 2 and 3 are the other
        /// seats.
        /// </summary>
        public virtual void UpdateBankerInfo()
        {
            RALREVANBankerPController bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            RALREVANPlayerPController pproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            Transform transform = this._bankInfo.Find("0");
            // Gold starts from the client's current money. In a friend room the gold, icons and
            // background are hidden, and the label is refilled with the bean count while it stays
            // hidden.
            transform.Find("Label_gold").GetComponent<UILabel>().text = GameClient.GetMyCurMoney().ToString();
            GameRoom curRoom = GameClient.GetCurGameRoom();
            // 点击房卡场显示用豆数目
            if (curRoom != null && curRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                transform.Find("icon_gold").gameObject.SetActive(false);
                transform.Find("Label_gold").gameObject.SetActive(false);
                transform.Find("bg_info").gameObject.SetActive(false);
                transform.Find("icon_pangxie").gameObject.SetActive(false);
                transform.Find("Label_pangxie").gameObject.SetActive(false);

                transform.Find("Label_gold").GetComponent<UILabel>().text = pproxy.MyInfo.MyBean.ToString();
            }

            transform.Find("Label_pangxie").GetComponent<UILabel>().text = pproxy.MyInfo.PangXie.ToString();


            // 抢庄信息
            Transform myTrs = transform.Find("Label_info");
            if (myTrs != null)
            {
                UILabel rightLabel = myTrs.GetComponent<UILabel>();
                RALREVANBankerInfo info = bankerProxy.BankerInfos[RALREVANPlayerSite.MySite];
                string rInfo = GetStringInfo(info);
                // An empty summary, which happens when every field is "0", is replaced by a fixed
                // placeholder text.
                rightLabel.text = string.IsNullOrEmpty(rInfo) ? "没事" : rInfo;
            }


            Transform rightRoot = _bankInfo.Find("1");
            if (bankerProxy.BankerInfos.ContainsKey(RALREVANPlayerSite.Right))
            {
                RALREVANBankerInfo info = bankerProxy.BankerInfos[RALREVANPlayerSite.Right];
                UILabel rightLabel = rightRoot.Find("Label_info").GetComponent<UILabel>();
                string rInfo = GetStringInfo(info);
                rightLabel.text = string.IsNullOrEmpty(rInfo) ? "没事" : rInfo;
            }
            else
            {
                // A missing Right or Left entry hides that seat's root, and nothing in this method
                // shows it again. A missing Opposite entry leaves its root visible with the text
                // it already had.
                rightRoot.gameObject.SetActive(false);
            }

            Transform oppoRoot = _bankInfo.Find("2");
            if (bankerProxy.BankerInfos.ContainsKey(RALREVANPlayerSite.Opposite))
            {
                RALREVANBankerInfo info1 = bankerProxy.BankerInfos[RALREVANPlayerSite.Opposite];
                UILabel oppoLabel = oppoRoot.Find("Label_info").GetComponent<UILabel>();
                string oInfo = GetStringInfo(info1);
                oppoLabel.text = string.IsNullOrEmpty(oInfo) ? "没事" : oInfo;
            }

            Transform leftRoot = _bankInfo.Find("3");
            if (bankerProxy.BankerInfos.ContainsKey(RALREVANPlayerSite.Left))
            {
                RALREVANBankerInfo info = bankerProxy.BankerInfos[RALREVANPlayerSite.Left];
                UILabel leftLabel = leftRoot.Find("Label_info").GetComponent<UILabel>();
                string lInfo = GetStringInfo(info);
                leftLabel.text = string.IsNullOrEmpty(lInfo) ? "没事" : lInfo;
            }
            else
            {
                leftRoot.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Builds a summary from four string fields. Each field equal to "0" is skipped, and each
        /// kept field is prefixed with a space, its label and another space. For Zuo "2", Pao "0",
        /// Ti "1" and La "0" the result is " 座 2 提 1", and four "0" fields give an empty string.
        /// </summary>
        protected string GetStringInfo(RALREVANBankerInfo info)
        {
            string rInfo = string.Empty;
            if (!info.Zuo.Equals("0"))
            {
                rInfo += " 座 " + info.Zuo;
            }
            if (!info.Pao.Equals("0"))
            {
                rInfo += " 跑 " + info.Pao;
            }
            if (!info.Ti.Equals("0"))
            {
                rInfo += " 提 " + info.Ti;
            }
            if (!info.La.Equals("0"))
            {
                rInfo += " 拉 " + info.La;
            }
            return rInfo;
        }

        /// <summary>
        /// Switches the hitboxes of the four seat colliders by their fixed child names 0 to 3. It
        /// leaves the active state of the collider panel unchanged.
        /// </summary>
        public void CanClick(bool flag)
        {
            this._collider.Find("0/bg_info").GetComponent<BoxCollider>().enabled = flag;
            this._collider.Find("1/bg_info").GetComponent<BoxCollider>().enabled = flag;
            this._collider.Find("2/bg_info").GetComponent<BoxCollider>().enabled = flag;
            this._collider.Find("3/bg_info").GetComponent<BoxCollider>().enabled = flag;
        }

        /// <summary>
        /// Lights the effect marker on the card whose child name equals the seat's number and turns
        /// it off on every other card. The "info" child is skipped, and every other child of the
        /// desk panel must have an "effect" child.
        /// </summary>
        public void UpdateIndex(RALREVANPlayerSite site)
        {
            string p = ((int)site).ToString();
            foreach (Transform transform in this._deskInfo)
            {
                if (transform.name == "info")
                {
                    continue;
                }
                if (transform.name.Equals(p))
                {
                    transform.Find("effect").gameObject.SetActive(true);
                }
                else
                {
                    transform.Find("effect").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Hides the whole view and clears every turn marker and the local ready sign, so a later
        /// ShowUI starts with no seat highlighted.
        /// </summary>
        public void Hide()
        {
            if (this._view != null)
            {
                this._view.SetActive(false);
                if (this._deskInfo != null)
                {
                    foreach (Transform transform in this._deskInfo)
                    {
                        if (transform.name != "info")
                        {
                            transform.Find("effect").gameObject.SetActive(false);
                        }
                    }
                    _deskInfo.transform.Find("0/img_ting").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Clears the turn markers like Hide does but leaves the view visible. Unlike Hide, it does
        /// not check that _deskInfo is set.
        /// </summary>
        public void StopUpdate()
        {
            foreach (Transform tr in _deskInfo)
            {
                if (tr.name != "info")
                {
                    tr.Find("effect").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// In a friend room the ready-to-win sign lives on the friend panel. In other rooms it lives
        /// on the desk panel.
        /// </summary>
        public void HideInfo()
        {
            if (_view != null)
            {
                if (this._bankInfo.gameObject.activeInHierarchy)
                {
                    this._bankInfo.gameObject.SetActive(false);
                }
                GameRoom curRoom = GameClient.GetCurGameRoom();
                if (curRoom != null && curRoom.room_Type == (int)RALREVANGameRoomType.Friend)
                {
                    _friend.Find("0/img_ting").gameObject.SetActive(false);
                }
                else
                {
                    _deskInfo.Find("0/img_ting").gameObject.SetActive(false);
                }
                _myInfo.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The sign follows IsRealTing and is placed on the same panel chosen by room type as in
        /// HideInfo.
        /// </summary>
        public void CanTing()
        {
            ZalvaFenGamePController gProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            GameRoom curRoom = GameClient.GetCurGameRoom();
            if (curRoom != null && curRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                _friend.Find("0/img_ting").gameObject.SetActive(gProxy.IsRealTing);
            }
            else
            {
                _deskInfo.Find("0/img_ting").gameObject.SetActive(gProxy.IsRealTing);
            }
        }

        /// <summary>
        /// Outside a friend room this hides the given seat's card as well as the sign. In a friend room
        /// only the sign is hidden.
        /// </summary>
        public void HideInfo(RALREVANPlayerSite site)
        {
            if (this._view != null)
            {
                GameRoom curRoom = GameClient.GetCurGameRoom();
                if (curRoom != null && curRoom.room_Type == (int)RALREVANGameRoomType.Friend)
                {
                    _friend.Find("0/img_ting").gameObject.SetActive(false);
                }
                else
                {
                    this._deskInfo.Find(((int)site).ToString()).gameObject.SetActive(false);
                    this._deskInfo.Find("0/img_ting").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Strips carriage returns from each head config entry, then returns the first entry whose
        /// last character is "0" when sex is 1, or "1" otherwise. For example, "1010\r" becomes
        /// "1010" and is picked for sex 1. An empty entry also passes, because LastIndexOf gives -1
        /// and Length - 1 is also -1. With no match the result is an empty string, which callers
        /// pad to nine zeros.
        /// </summary>
        private string SetHeadIcon(int sex)
        {
            string iconId = string.Empty;
            RALREVANHeadPortraitPController headProxy = GameFacade.Instance.RetrieveProxy("HeadPortraitProxy") as RALREVANHeadPortraitPController;
            List<string> iconList = headProxy.GetConfig();
            List<string> temp_List = new List<string>();
            for (int i = 0; i < iconList.Count; i++)
            {
                string tempStr = iconList[i].Replace("\r", string.Empty);
                int lastIndex = 0;
                if (sex == 1)
                {
                    lastIndex = tempStr.LastIndexOf("0");
                }
                else
                {
                    lastIndex = tempStr.LastIndexOf("1");
                }
                if (lastIndex == tempStr.Length - 1)
                {
                    temp_List.Add(tempStr);
                }
            }
            if (temp_List.Count > 0)
            {
                iconId = temp_List[0];
            }
            return iconId;
        }

        /// <summary>
        /// Returns the tip anchor named by the seat index, or null when there is no such child.
        /// </summary>
        public Transform GetTipRoot(int seat)
        {
            return _tip.Find(seat.ToString());
        }

        //到牌局场景
        public void ShowFriendUI()
        {
            // _players has to be bound before UpdateMyFriendTableInfo and UpdateFriendScore read
            // it. The ordinary desk, banker, start and match panels are hidden, so only the friend
            // panel, the invite slots and the colliders are live.
            this._view.SetActive(true);
            _players = gproxy.Players;
            _deskInfo.gameObject.SetActive(false);
            _bankInfo.gameObject.SetActive(false);
            _startInfo.gameObject.SetActive(false);
            _myInfo.gameObject.SetActive(false);

            _friendInfo.gameObject.SetActive(false);
            NGUITools.SetLayer(_friend.gameObject, 8);  //修复图片错误问题
            NGUITools.SetLayer(_friendInfo.gameObject, 8);  //修复图片错误问题

            UpdateMyFriendTableInfo();
            ShowFriendTableInfo(true);
            _inviteRoot.gameObject.SetActive(true);
            _collider.gameObject.SetActive(true);
            _collider.Find("0/bg_info").GetComponent<BoxCollider>().enabled = true;
            UpdateFriendScore();
        }

        /// <summary>
        /// Draws the friend panel: the local name and avatar, ready marks, room-owner marks, the
        /// other seats' cards and invite slots. Before the first game it also reports seat
        /// occupancy through GPS notifications.
        /// </summary>
        private void UpdateMyFriendTableInfo()
        {
            Transform myTans = _friend.Find("0");
            myTans.Find("Label_name").GetComponent<UILabel>().text = FriendTable.GetWxUserName();
            UITexture myIcon = myTans.Find("icon").GetComponent<UITexture>();
            // The default texture is set before any web load, so the previous avatar is always
            // replaced. An empty URL or "-" keeps the default.
            myIcon.mainTexture = deftex.mainTexture;

            string tmpUrl = FriendTable.GetWxUserImage();
            if (!string.IsNullOrEmpty(tmpUrl) && !tmpUrl.Equals("-"))
            {
                RALREVANLoadWebTexture.Instance.LoadTexture2D(myIcon.gameObject, tmpUrl, -1);
            }

            if (gproxy.isTwoPeople)
            {
                myTans.Find("up").gameObject.SetActive(false);
                myTans.Find("down").gameObject.SetActive(false);
            }
            else
            {
                // Markers around the local card are on while their seat has no player. In
                // two-person games up and down stay off.
                myTans.Find("up").gameObject.SetActive(!_players.ContainsKey(RALREVANPlayerSite.Left));
                myTans.Find("down").gameObject.SetActive(!_players.ContainsKey(RALREVANPlayerSite.Right));
            }
            myTans.Find("op").gameObject.SetActive(!_players.ContainsKey(RALREVANPlayerSite.Opposite));


            _friend.gameObject.SetActive(true);
            myTans.gameObject.SetActive(true);

            GameObject hasReady = myTans.Find("ready").gameObject;
            hasReady.SetActive(false);
            int gameCount = gameproxy.GetGameCount;
            // With no table, the method stops here and skips the owner marks, the other seats and
            // the GPS notifications.
            if (TableMessageEvent.m_gameTable == null)
                return;
            // Both branches apply the same rule: the ready mark is on only when the local table
            // site's state equals 6.
            if (FriendTable.MyIsRoomOwner() && gameCount == 0)
            {
                TableSite tmpTS = TableMessageEvent.m_gameTable.GetTableSiteByDSite(gproxy.GetSeat(RALREVANPlayerSite.MySite));
                if (tmpTS != null)
                {
                    hasReady.SetActive(tmpTS.g_site_state == 6);
                }
            }
            else if(TableMessageEvent.m_gameTable != null)
            {
                TableSite tmpTS = TableMessageEvent.m_gameTable.GetTableSiteByDSite(gproxy.GetSeat(RALREVANPlayerSite.MySite));
                if (tmpTS != null)
                {
                    hasReady.SetActive(tmpTS.g_site_state == 6); 
                }
            }

            int roomOwnerSite = FriendTable.GetRoomOwnerSite();
            // Before the first game, the seat indices of occupied seats collect in uposes and
            // those of empty seats in dposes, as comma lists. Enum.GetValues yields ascending
            // values, so with seats 1 and 3 occupied and seat 2 empty, uposes is "1,3" and dposes
            // is "2".
            string uposes = string.Empty;
            string dposes = string.Empty;
            foreach (RALREVANPlayerSite tSite in (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                // In two-person games the Left and Right seats are left untouched.
                if (gproxy.isTwoPeople && (tSite == RALREVANPlayerSite.Right || tSite == RALREVANPlayerSite.Left))
                    continue;
                int site = (int)tSite;
                int dsite = gproxy.GetSeat(tSite);
                bool isRoomOwner = (roomOwnerSite == dsite);
                _friend.Find(site + "/roomowner").gameObject.SetActive(isRoomOwner);
                GameObject friend_col = _collider.Find(site + "/bg_info").gameObject;
                if (tSite != RALREVANPlayerSite.MySite)
                {
                    // Other seats lose the press tooltip set in Prog_InitView and open the player
                    // card on click. The = assignment replaces any earlier click handler, so
                    // repeated refreshes do not stack handlers.
                    UIEventListener.Get(friend_col).onPress -= OnToolTip;
                    UIEventListener.Get(friend_col).onClick = ClickCard;
                }
                Transform t = _friend.Find(site.ToString());

                GameObject ready = t.Find("ready").gameObject;

                
                // Looked up by the seat's table index. It may be null, which only leaves the ready
                // mark off.
                TableSite nowTS = TableMessageEvent.m_gameTable.GetTableSiteByDSite(gproxy.GetSeat(tSite));


                _friend.Find(site + "/Spr_WX").gameObject.SetActive(false);
                _friend.Find(site + "/Spr_sgchat").gameObject.SetActive(false);
                _friend.Find(site + "/Spr_Mochat").gameObject.SetActive(false);
                _friend.Find (site + "/Spr_Niuchat").gameObject.SetActive (false);
                string tmpName = RALREVANTextManager.Instance.GetByID("260051");

                if (tSite != RALREVANPlayerSite.MySite)
                {
                    if (_players.ContainsKey(tSite))
                    {
                        var gm = _players[tSite];
                        SetInviteCollider(site, false);

                        // The slide sound plays only when the card was hidden before, so it marks
                        // a seat filled since the last refresh.
                        if (!t.gameObject.activeSelf)
                        {
                            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MingPianSlider);
                        }

                        t.gameObject.SetActive(true);
                        UILabel name = t.Find("Label_name").GetComponent<UILabel>();
                        name.text = gproxy.Players[tSite].username;

                        UITexture icon = t.Find("icon").GetComponent<UITexture>();

                        icon.mainTexture = deftex.mainTexture;

                        string playerUrl = gproxy.Players[tSite].wx_userimg;
                        if (!string.IsNullOrEmpty(playerUrl) && !playerUrl.Equals("-"))
                        {
                            RALREVANLoadWebTexture.Instance.LoadTexture2D(icon.gameObject, playerUrl, -1);
						}

						ready.SetActive(false);
                        if (nowTS != null)
                        {
                            ready.SetActive(nowTS.g_site_state == 6);
                        }
                        friend_col.SetActive(true);

                        if (FriendTable.GetGameCount() == 0 && !GameClient.IsOnPlaying())
                        {
                            if (string.IsNullOrEmpty(uposes))
                            {
                                uposes = site.ToString();
                            }
                            else
                            {
                                uposes += "," + site.ToString();
                            }
                        }
                    }
                    else
                    {
                        SetInviteCollider(site, true);
                        t.gameObject.SetActive(false);
                        friend_col.SetActive(false);
                        if (FriendTable.GetGameCount() == 0 && site != 0 && !GameClient.IsOnPlaying())
                        {
                            if (string.IsNullOrEmpty(dposes))
                            {
                                dposes = site.ToString();
                            }
                            else
                            {
                                dposes += "," + site.ToString();
                            }
                        }
                    }
                }
            }
            // Both lists are sent, even when empty, each with its own second argument, and only
            // before the first game while no game is in play.
            if (FriendTable.GetGameCount() == 0 && !GameClient.IsOnPlaying())
            {
                GameFacade.Instance.SendNotification("GPSMediatorFlushPlayer", dposes, "0");

                GameFacade.Instance.SendNotification("GPSMediatorFlushPlayer", uposes, "1");
            }
        }
        /// <summary>
        /// Clears the ready mark on every seat of the friend panel.
        /// </summary>
        public void HideReadyIcon()
        {
            foreach (RALREVANPlayerSite tSite in (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                GameObject ready = _friend.Find((int)tSite + "/ready").gameObject;
                ready.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the friend panel's header with the game type text, hides its title, and moves the
        /// type label to y 120 while keeping x and z. The active argument is not read here.
        /// </summary>
        public virtual void ShowFriendTableInfo(bool active)
        {
            Transform title = _friend.Find("info");
            title.Find("Label_title").gameObject.SetActive(false);
            title.gameObject.SetActive(true);
            UILabel lb_type = title.Find("Label_type").GetComponent<UILabel>();
            lb_type.text = RALREVANTextManager.Instance.GameTypeString;
            lb_type.transform.localPosition = new Vector3(lb_type.transform.localPosition.x, 120, lb_type.transform.localPosition.z);
        }

        /// <summary>
        /// The slot's parent is named by its seat index, and a non-numeric name makes
        /// Convert.ToInt32 throw FormatException. Nothing is parsed when no listener is set.
        /// </summary>
        private void InviteFriend(GameObject go)
        {
            if (_invite != null)
            {
                int site = Convert.ToInt32(go.transform.parent.name);
                _invite(site);
            }
        }
        /// <summary>
        /// The parent name must parse as an integer that matches a RALREVANPlayerSite value. For
        /// example, a parent named "2" is passed on as (RALREVANPlayerSite)2. Renaming the seat
        /// roots breaks the click.
        /// </summary>
        private void ClickCard(GameObject go)
        {
            string Psite = go.transform.parent.name;
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(Psite);
            if (showFriendCard!=null)
            {
                showFriendCard(site);
            }
        }


        /// <summary>
        /// On first read, builds four hidden copies of the friend-panel icons under the collider
        /// panel. Each copy is placed where its icon appears on screen, expressed in UI-camera
        /// world space. The scene camera maps the icon to screen space, z is zeroed, and the UI
        /// camera maps the point back to world space. Later layout changes are not reflected
        /// because the list is cached.
        /// </summary>
        public List<Transform> FriendCardsPosition
        {
            get
            {
                if (v3s == null)
                {
                    v3s = new List<Transform>();
                    for (int i = 0; i < 4; i++)
                    {
                        Transform icon = _friend.Find(i.ToString() + "/icon");
                        Camera gameCamera = RALREVANGameCamera.Instance.SceneCamera.GetComponent<Camera>();
                        Vector3 screenPos = gameCamera.WorldToScreenPoint(icon.position);
                        screenPos.z = 0;
                        Camera uiCamera = RALREVANGameCamera.Instance.UICamera.GetComponent<Camera>();
                        Vector3 v3 = uiCamera.ScreenToWorldPoint(screenPos);
                        GameObject emptyIcon = NGUITools.AddChild(this._collider.gameObject, icon.gameObject);
                        emptyIcon.name = i.ToString() + "icon";
                        emptyIcon.transform.position = v3;
                        emptyIcon.SetActive(false);
                        v3s.Add(emptyIcon.transform);
                    }
                }
                return v3s;
            }
        }

        /// <summary>
        /// Shows each seat's running money: zero or more in green, with a plus sign only above
        /// zero, and below zero in red. For 150 the green label reads "+" followed by
        /// GetFloatString(150). An occupied seat without a table site counts as 0, and an empty
        /// seat shows a plain green "0".
        /// </summary>
        private void UpdateFriendScore()
        {
            if (TableMessageEvent.m_gameTable == null)
                return;
            GameTable game_table = TableMessageEvent.m_gameTable;
            foreach (RALREVANPlayerSite tSite in (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                Transform t = _friend.Find((int)tSite + "");

                UILabel lb_green = t.Find("Label_green").GetComponent<UILabel>();
                lb_green.gameObject.SetActive(false);
                UILabel lb_red = t.Find("Label_red").GetComponent<UILabel>();
                lb_red.gameObject.SetActive(false);

                if (_players.ContainsKey(tSite))
                {
                    int site = gproxy.GetSeat(tSite);
                    TableSite ntTS = game_table.GetTableSiteByDSite(site);
                    int current_money = ntTS != null ? ntTS.m_player.getCurMoney() : 0;

                    if (current_money >= 0)
                    {
                        lb_green.gameObject.SetActive(true);
                        lb_green.text = (current_money > 0 ? "+" + SSWYUnitConvert.GetFloatString(current_money) : SSWYUnitConvert.GetFloatString(current_money));
                    }
                    else
                    {
                        lb_red.gameObject.SetActive(true);
                        lb_red.text = SSWYUnitConvert.GetFloatString(current_money);
                    }
                }
                else
                {
                    lb_green.gameObject.SetActive(true);
                    lb_green.text = "0";
                }
            }
        }

        /// <summary>
        /// Waits for the object's DelayHideTip delay, then destroys the object immediately; the
        /// object must carry that component.
        /// </summary>
        private IEnumerator WaitForDelete(GameObject go)
        {
            DelayHideTip tip = go.GetComponent<DelayHideTip>();
            yield return new WaitForSeconds(tip.delaytime);
            UnityEngine.Object.DestroyImmediate(go);
        }
        /// <summary>
        /// Expects "userId,seconds". For "1234,5", the seat whose player ID prints as "1234" gets
        /// delaytime 5, its time tip is shown, and its label reads "5'". A DelayHideTip is added
        /// when missing. The second part is read only after a match, so by then it must be present
        /// and numeric.
        /// </summary>
        public void ShowVoiceAlert(string str)
        {
            string[] strs = str.Split(new char[]
            {
                ','
            });
            foreach (RALREVANPlayerSite playersite in this.gproxy.Players.Keys)
            {
                if (!this.gproxy.Players[playersite].iUserID.ToString().Equals(strs[0]))
                {
                    continue;
                }
                Transform trs = this._friend.Find((int)playersite + "/time");
                DelayHideTip tip = trs.GetComponent<DelayHideTip>();
                if (tip == null)
                {
                    tip = trs.gameObject.AddComponent<DelayHideTip>();
                }
                int time = Convert.ToInt32(strs[1]);
                tip.delaytime = time;
                trs.gameObject.SetActive(true);
                UILabel label = trs.Find("Label").GetComponent<UILabel>();
                label.text = strs[1] + "'";
            }
        }
        /// <summary>
        /// Hands the GPS alert node of each invite slot 1, 2 and 3 to the GPS controller, each with
        /// its own fixed key string, then asks the controller to check its configuration. Nothing
        /// happens when no GPS controller is registered.
        /// </summary>
        private void SetGpsWarningParnent()
        {
            GPS_proxy proxy = GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
            if (proxy != null)
            {
                string tmpStr = "1,0";
                Transform tmpTR = _inviteRoot.Find("1").transform;
                proxy.SetParent(tmpTR.Find("GPSAlert").gameObject, tmpStr);
                tmpStr = "2,0";
                tmpTR = _inviteRoot.Find("2").transform;
                proxy.SetParent(tmpTR.Find("GPSAlert").gameObject, tmpStr);
                tmpStr = "3,1";
                tmpTR = _inviteRoot.Find("3").transform;
                proxy.SetParent(tmpTR.Find("GPSAlert").gameObject, tmpStr);

                proxy.Check_Gps_config();
            }
        }
    }
}
