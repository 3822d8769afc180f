/*
 * Drives a four-seat card-table view built with Unity and NGUI. The constructor sizes the per-seat
 * arrays, and InitUI fills them by finding children "0" to "3" under fourPeople, so InitUI has to
 * run before any setter. Each setter takes a seat number (Nsite) and indexes these arrays with it.
 * Seat 0 is the local player, and the card-count arrays cover only seats 1 to 3. Timed effects run
 * as coroutines on Main.instance, and the clock ticks on Main.updateEvent until StopUpdateTime is
 * called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using DalroRia;
using BririBex;

namespace PririRex
{
    /// <summary>
    /// Most arrays and objects it fills come from PririRexDeskBaseVController; curtime is the only
    /// field declared here.
    /// </summary>
    public class RALREVANYsWangSanDeskVController : PririRexDeskBaseVController
    {
        /// <summary>
        /// Clock label under seat 0. InitUI sets it, and UpdateTime rewrites it every frame.
        /// </summary>
        private GameObject curtime;

        /// <summary>
        /// Only allocates the arrays; their elements stay null until InitUI fills them, so calling
        /// a setter before InitUI fails.
        /// </summary>
        public RALREVANYsWangSanDeskVController(SSWYUIAsset asset)
           : base(asset)

        {
            manArm = new GameObject[4];
            lefthandcard = new GameObject[4];
            _dizhuIcon = new GameObject[4];
            _chuaiIcon = new GameObject[4];
            _man = new GameObject[4];
            // Three slots, not four: InitUI binds them to seats "1", "2" and "3", so _pokernum[0]
            // belongs to seat 1.
            _pokernum = new UILabel[3];
            _zuodian = new GameObject[4];
            _username = new GameObject[4];
            _shinePatent = new Transform[4];
            _chair = new Transform[4];
            _head = new GameObject[4];
            _headAnimitation = new GameObject[4];
            _baojingdeng = new GameObject[3];
            _stone = new GameObject[4];
            chuaiTrans = new Transform[4];
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void InitUI()
        {
            // Every lookup below is a path relative to this root, whose children "0" to "3" are
            // the seats.
            baseParent = fourPeople;
            baseParent.gameObject.SetActive(true);

            _man[0] = baseParent.Find("0/chair/man").gameObject;
            _man[1] = baseParent.Find("1/chair/man").gameObject;
            _man[2] = baseParent.Find("2/chair/man").gameObject;
            _man[3] = baseParent.Find("3/chair/man").gameObject;

            _chair[0] = baseParent.Find("0/chair");
            _chair[1] = baseParent.Find("1/chair");
            _chair[2] = baseParent.Find("2/chair");
            _chair[3] = baseParent.Find("3/chair");

            _head[0] = baseParent.Find("0/chair/man/headobj/head").gameObject;
            _head[1] = baseParent.Find("1/chair/man/headobj/head").gameObject;
            _head[2] = baseParent.Find("2/chair/man/headobj/head").gameObject;
            _head[3] = baseParent.Find("3/chair/man/headobj/head").gameObject;

            _headAnimitation[0] = baseParent.Find("0/chair/man/headobj").gameObject;
            _headAnimitation[1] = baseParent.Find("1/chair/man/headobj").gameObject;
            _headAnimitation[2] = baseParent.Find("2/chair/man/headobj").gameObject;
            _headAnimitation[3] = baseParent.Find("3/chair/man/headobj").gameObject;


            // Every head starts with its Animator disabled. ChangeEffect later turns it off and on
            // for a single seat.
            foreach (GameObject hv in _head)
            {
                hv.GetComponent<Animator>().enabled = false;
            }

            // One float array per seat, in order: seat 0 gets uLocal, seat 1 vLocal, seat 2
            // uiLocal and seat 3 Local. SSWYHeadAnimation.Init decides what the values mean.
            float[] uLocal = { 0, -45, 0, 45 };
            float[] vLocal = { 0, -32, 0, 25 };
            float[] uiLocal = { 0, -45, 0, 32 };
            float[] Local = { 0, -25, 0, -6 };
            object[] uiArray = { uLocal, vLocal, uiLocal, Local };

            for (int i = 0; i < 4; i++)
            {
                // PlayLookAnimation later fetches this component with GetComponent on the same
                // head object.
                AltaNex.SSWYHeadAnimation headAnimation = _head[i].AddComponent<AltaNex.SSWYHeadAnimation>();
                headAnimation.Init(i, _head[i], (float[])uiArray[i]);
            }

            //男
            for (int i = 0; i < _man.Length; i++)
            {
                // Only the local player's figure shows at first. The other seats are shown later
                // through SetManActive.
                if (i == 0)
                {
                    _man[i].SetActive(true);
                }
                else
                {
                    _man[i].SetActive(false);
                }
            }
            // The "ddz" child carries the legacy Animation component that PlayHeroAnmi and
            // CheckIsPlayFinsh play clips on.
            manArm[0] = baseParent.Find("0/chair/man/ddz").gameObject;
            manArm[1] = baseParent.Find("1/chair/man/ddz").gameObject;
            manArm[2] = baseParent.Find("2/chair/man/ddz").gameObject;
            manArm[3] = baseParent.Find("3/chair/man/ddz").gameObject;

            // Card plane held in the left hand of each rig. PlayHeroAnmi shows or hides it by
            // animation type.
            lefthandcard[0] = manArm[0].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[1] = manArm[1].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[2] = manArm[2].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[3] = manArm[3].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;



            // Each event icon holds the slot children "event0" to "event2" that SetEventIconActive
            // fills.
            _chuaiIcon[0] = baseParent.Find("0/eventIcon").gameObject;
            _chuaiIcon[1] = baseParent.Find("1/eventIcon").gameObject;
            _chuaiIcon[2] = baseParent.Find("2/eventIcon").gameObject;
            _chuaiIcon[3] = baseParent.Find("3/eventIcon").gameObject;


            //所有op图片初始化
            SetAllEventIconHide();

            //显示 的设置为隐藏
            foreach (GameObject chuaiIcon in _chuaiIcon)
            {
                chuaiIcon.SetActive(false);
            }


            // Only seats 1 to 3 have a card-count holder. Each label starts empty and its parent
            // holder starts hidden until SetPokerNum fills it.
            _pokernum[0] = baseParent.Find("1/pokernum/Label").GetComponent<UILabel>();
            _pokernum[1] = baseParent.Find("2/pokernum/Label").GetComponent<UILabel>();
            _pokernum[2] = baseParent.Find("3/pokernum/Label").GetComponent<UILabel>();
            foreach (UILabel pn in _pokernum)
            {
                pn.text = string.Empty;
                pn.transform.parent.gameObject.SetActive(false);
            }

            _stone[0] = baseParent.Find("0/chair/stone").gameObject;
            _stone[1] = baseParent.Find("1/chair/stone").gameObject;
            _stone[2] = baseParent.Find("2/chair/stone").gameObject;
            _stone[3] = baseParent.Find("3/chair/stone").gameObject;

            foreach (GameObject sone in _stone)
            {
                sone.SetActive(false);
            }

            _username[0] = baseParent.Find("0/userinfo").gameObject;
            _username[1] = baseParent.Find("1/userinfo").gameObject;
            _username[2] = baseParent.Find("2/userinfo").gameObject;
            _username[3] = baseParent.Find("3/userinfo").gameObject;

            // Name and uid are cleared on all four seats. The wxImg child is hidden only for seats
            // 1 to 3, so seat 0 keeps its own.
            for (int i = 0; i < _username.Length; i++)
            {
                GameObject tempUserInfo = _username[i];
                tempUserInfo.transform.Find("name").GetComponent<UILabel>().text = string.Empty;
                tempUserInfo.transform.Find("name").gameObject.SetActive(false);

                tempUserInfo.transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
                tempUserInfo.transform.Find("uid").gameObject.SetActive(false);


                if (i > 0)
                {
                    tempUserInfo.transform.Find("wxImg").gameObject.SetActive(false);
                }
            }

            // Shows the local player's nickname at seat 0 straight away. If the proxy is not a
            // RALREVANPlayerPController, the cast gives null and player.MyInfo throws.
            RALREVANPlayerPController player = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            SetUsername(new RALREVANDeskInfo(0, player.MyInfo.Nick));

            // A single shine object is shared by all seats. SetShineActive re-parents it under the
            // chosen seat's shine anchor.
            _shine = common.Find("shineAnimition").gameObject;
            _shinePatent[0] = baseParent.Find("0/chair/shine");
            _shinePatent[1] = baseParent.Find("1/chair/shine");
            _shinePatent[2] = baseParent.Find("2/chair/shine");
            _shinePatent[3] = baseParent.Find("3/chair/shine");

            // A single change effect is shared as well. ChangeEffect moves it under one seat's
            // head.
            _changeEffect = common.Find("change_effect").gameObject;

            _chuaiAnmition = common.Find("chuaiAnim").gameObject;
            _chuaiAnmition.SetActive(false);

            // These four seat markers are kept in fields so InitChuaiPosition can put chuaiTrans
            // back to them after it has been changed.
            chuaiPosi0 = baseParent.Find("0/chair/chuaiPosi");
            chuaiPosi1 = baseParent.Find("1/chair/chuaiPosi");
            chuaiPosi2 = baseParent.Find("2/chair/chuaiPosi");
            chuaiPosi3 = baseParent.Find("3/chair/chuaiPosi");

            chuaiTrans[0] = chuaiPosi0;
            chuaiTrans[1] = chuaiPosi1;
            chuaiTrans[2] = chuaiPosi2;
            chuaiTrans[3] = chuaiPosi3;

            // The clock label starts with the current time, then refreshes every frame through
            // Main.updateEvent. StopUpdateTime must remove the handler, or it stays
            // subscribed after this view goes away.
            curtime = baseParent.Find("0/curtime").gameObject;
            UILabel curtimeDustin = curtime.GetComponent<UILabel>();
            DateTime dateNow = DateTime.Now;
            string dateTime = dateNow.ToString("HH:mm");
            curtimeDustin.text = dateTime;
            Main.updateEvent += UpdateTime;


            // Hands this view to the change-hero script when an instance exists. ChangeEffect and
            // SetHeroHeroNoAnmation later start and stop its head scaling.
            if (BririBex.PririRexChangeHeroScript.Instance != null)
            {
                BririBex.PririRexChangeHeroScript.Instance.Set(this);
            }

            lastCardBaojing = common.Find("shengyupaishu_effect").gameObject;
            lastCardBaojing.gameObject.SetActive(false);
            // The warning effect is cloned once under each card-count holder and named "last". The
            // null check stops duplicates if this runs again, and ShowBaoJingDeng finds the
            // clone by this name.
            if (_pokernum[0].transform.parent.Find("last") == null)
            {
                GameObject last1 = NGUITools.AddChild(_pokernum[0].transform.parent.gameObject, lastCardBaojing);
                last1.name = "last";
            }

            if (_pokernum[1].transform.parent.Find("last") == null)
            {
                GameObject last1 = NGUITools.AddChild(_pokernum[1].transform.parent.gameObject, lastCardBaojing);
                last1.name = "last";
            }

            if (_pokernum[2].transform.parent.Find("last") == null)
            {
                GameObject last1 = NGUITools.AddChild(_pokernum[2].transform.parent.gameObject, lastCardBaojing);
                last1.name = "last";
            }
            // Runs last, after baseParent is set, because it looks up the GPSAlert objects under
            // the seats.
            SetGpsWarningParnent();
        }

        /// <summary>
        /// Looks up the UILabel again on every frame. "HH:mm" is 24-hour time, so a quarter past
        /// two in the afternoon shows as 14:15.
        /// </summary>
        void UpdateTime()
        {
            DateTime dateNow = DateTime.Now;
            string dateTime = dateNow.ToString("HH:mm");
            curtime.GetComponent<UILabel>().text = dateTime;
        }

        public override void StopUpdateTime()
        {
            Main.updateEvent -= UpdateTime;
        }

        /// <summary>
        /// Nsite picks which head turns, and Targetsite is passed to the head animation as the seat
        /// to look toward.
        /// </summary>
        public override void PlayLookAnimation(HeroInfo hinfo)
        {
            _head[hinfo.Nsite].GetComponent<AltaNex.SSWYHeadAnimation>().Play(hinfo.Targetsite);
        }

        /// <summary>
        /// Swaps the head sprite and its inner "Sprite" child. The Color32 alpha of 1 out of 255
        /// leaves that inner sprite almost invisible.
        /// </summary>
        public override void SetNongminHead(int site)
        {
            _head[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _head[site].GetComponent<UISprite>().MakePixelPerfect();
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().color = new Color32(255, 255, 255, 1);
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().MakePixelPerfect();
        }

        /// <summary>
        /// The index is ignored: all four chairs get the same cushion sprite each time.
        /// </summary>
        public override void UpdateZuodian(int index)
        {
            foreach (Transform zuodian in _chair)
            {
                zuodian.GetComponent<UISprite>().spriteName = "坐垫-04";
                zuodian.GetComponent<UISprite>().MakePixelPerfect();
            }
        }

        public override void SetBtnInstertingActive(bool active)
        {
        }

        /// <summary>
        /// A negative seat is ignored. The shared shine object gets depth -3, is shown or hidden
        /// from Acticve, and is moved onto the seat's anchor at zero local offset. A seat above 3
        /// runs past the four anchors.
        /// </summary>
        public override void SetShineActive(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
            {
                return;
            }

            GameObject obj = _shine;
            _shine.GetComponent<UIWidget>().depth = -3;
            obj.SetActive(dinfo.Acticve);

            obj.transform.parent = _shinePatent[dinfo.Nsite];
            obj.transform.localPosition = Vector3.zero;
        }

        public override void UpdateMyBean()
        {
            
        }

        public override void UpdateMyCrab()
        {
            
        }

        /// <summary>
        /// No range check here: Nsite must be 0 to 3.
        /// </summary>
        public override void SetManActive(RALREVANDeskInfo dinfo)
        {
            _man[dinfo.Nsite].SetActive(dinfo.Acticve);
        }

        /// <summary>
        /// Accepts seats 0 to 2 and uses them directly as _pokernum indexes. For example, Nsite 1
        /// with Pokernum 5 writes "5" into the holder under seat "2" and shows it. Pokernum -1
        /// clears and hides the holder, and any other value, 0 included, is shown.
        /// </summary>
        public override void SetPokerNum(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }

            if (dinfo.Pokernum == -1)
            {
                _pokernum[dinfo.Nsite].text = string.Empty;
                _pokernum[dinfo.Nsite].transform.parent.gameObject.SetActive(false);
            }
            else
            {
                _pokernum[dinfo.Nsite].text = dinfo.Pokernum.ToString();
                _pokernum[dinfo.Nsite].transform.parent.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// A null or empty name hides the label. Otherwise NGUI's Wrap fits the text into the
        /// label's height, and when it does not fit, the fitted part loses its last two characters
        /// and gets "..." added, so a fitted "PlayerNameLo" becomes "PlayerName...". The uid child
        /// is hidden on every call.
        /// </summary>
        public override void SetUsername(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
            {
                return;
            }

            UILabel ulabel = _username[dinfo.Nsite].transform.Find("name").GetComponent<UILabel>();
            ulabel.gameObject.SetActive(!string.IsNullOrEmpty(dinfo.Username));

            ulabel.text = dinfo.Username;
            string now = ulabel.text;
            string after = string.Empty;

            bool wrap = ulabel.Wrap(now, out after, ulabel.height);
            if (wrap == false)
            {
                after = after.Substring(0, after.Length - 2);
                after += "...";
            }
            ulabel.text = after;

            _username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
        }

        /// <summary>
        /// Seat 0 and negative seats are ignored, and the rest shift down by one: seat 1 uses
        /// _pokernum[0], under seat "1". Seats past 3 fail the length check. The code toggles the
        /// "last" clone that InitUI placed beside the label.
        /// </summary>
        public override void ShowBaoJingDeng(RALREVANDeskInfo dinfo)
        {
            int index = 0;
            if (dinfo.Nsite <= 0)
            {
                return;
            }
            index = dinfo.Nsite - 1;

            if (index < _pokernum.Length)
            {
                _pokernum[index].transform.parent.Find("last").gameObject.SetActive(dinfo.Acticve);
            }
        }

        public override void ShowHeiTao4(int site)
        {

        }

        /// <summary>
        /// sAnmi holds the clip names by animation type. The clip starts before its wrap mode is
        /// set: type 3 loops and every other type plays once. The left-hand card is hidden for
        /// types 0, 4 and 5 and shown for the rest.
        /// </summary>
        public override void PlayHeroAnmi(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
            {
                return;
            }
            // Animation types above 6 fall back to type 0. Valid indexes into sAnmi are 0 to
            // 6.
            if (dinfo.NAnmitype > 6)
            {
                dinfo.NAnmitype = 0;
            }
            manArm[dinfo.Nsite].GetComponent<Animation>().Play(sAnmi[dinfo.NAnmitype]);
            if (dinfo.NAnmitype == 3)
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            else
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().wrapMode = WrapMode.Once;
            }

            if (dinfo.NAnmitype == 0 || dinfo.NAnmitype == 4 || dinfo.NAnmitype == 5)
            {
                lefthandcard[dinfo.Nsite].SetActive(false);
            }
            else
            {
                lefthandcard[dinfo.Nsite].SetActive(true);
            }

            // For type 2 the "chupai" state is set to half speed after Play, so it slows the clip
            // that is already playing.
            if (dinfo.NAnmitype == 2)
            {
                manArm[dinfo.Nsite].GetComponent<Animation>()["chupai"].speed = 0.5f;
            }

            // Types 4 and 5 play once and then need a coroutine to return the rig to the type 0
            // clip.
            if (dinfo.NAnmitype == 4 || dinfo.NAnmitype == 5)
            {
                Main.instance.StartCoroutine(CheckIsPlayFinsh(dinfo));
            }
        }

        /// <summary>
        /// Waits for the length of the clip that is playing, then plays sAnmi[0]. If the clip
        /// lookup throws, the exception is swallowed and the wait stays 0, so the return clip
        /// starts on the next frame. A failing Play is swallowed too.
        /// </summary>
        public override IEnumerator CheckIsPlayFinsh(RALREVANDeskInfo dinfo)
        {
            float tempTime = 0;
            try
            {
                tempTime = manArm[dinfo.Nsite].GetComponent<Animation>()[sAnmi[dinfo.NAnmitype]].length;
            }
            catch
            {
            }
            yield return new WaitForSeconds(tempTime);
            try
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().Play(sAnmi[0]);
            }
            catch
            {

            }

        }

        /// <summary>
        /// The seat's icon container is always shown. Empty, Call, Ming and Liu first clear all
        /// three slots, so they replace whatever icons are there. Empty maps to an empty name,
        /// which CanSetIcon never accepts, so Empty only clears.
        /// </summary>
        public override void SetEventIconActive(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
            {
                return;
            }

            _chuaiIcon[dinfo.Nsite].gameObject.SetActive(true);
            if (dinfo.eventIcon == EventIcon.Empty ||
                 dinfo.eventIcon == EventIcon.Call ||
                 dinfo.eventIcon == EventIcon.Ming ||
                 dinfo.eventIcon == EventIcon.Liu
                )
            {
                for (int i = 0; i < 3; i++)
                {
                    _chuaiIcon[dinfo.Nsite].transform.Find("event" + i).GetComponent<UISprite>().spriteName = string.Empty;
                    _chuaiIcon[dinfo.Nsite].transform.Find("event" + i).gameObject.SetActive(false);
                }
            }

            // Tries slots 0 to 2 in order and fills the first one CanSetIcon accepts, then stops,
            // so one call places at most one icon. If no slot is accepted, the container is shown
            // with no new icon.
            for (int i = 0; i < 3; i++)
            {
                string name = EventIconName(dinfo.eventIcon);
                bool canSet = CanSetIcon(name, dinfo.eventIcon, _chuaiIcon[dinfo.Nsite].transform, i);
                if (canSet)
                {
                    _chuaiIcon[dinfo.Nsite].transform.Find("event" + i).GetComponent<UISprite>().spriteName = EventIconName(dinfo.eventIcon);
                    _chuaiIcon[dinfo.Nsite].transform.Find("event" + i).GetComponent<UISprite>().MakePixelPerfect();
                    _chuaiIcon[dinfo.Nsite].transform.Find("event" + i).gameObject.SetActive(true);
                    return;
                }
            }
        }


        /// <summary>
        /// Two-argument form: returns false when any active child already shows the target sprite
        /// or the Liu icon sprite.
        /// </summary>
        bool CanSetIcon(string tarname, Transform par)
        {
            for (int i = 0; i < par.childCount; i++)
            {
                GameObject pairObj = par.GetChild(i).gameObject;
                string _name = pairObj.GetComponent<UISprite>().spriteName;
                if ((pairObj.activeSelf && tarname == _name) || 	//已经设置的不再重复设置
                    (pairObj.activeSelf && _name == "小图标-溜")) 	//弃牌就不能显示任何小图标标了
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For every event except Chuai, all children are scanned first: the same icon active
        /// anywhere, an active Liu, Ming or Call icon, or an empty target blocks placement. Then
        /// the slot at index itself is checked: it must be inactive or already show the target. For
        /// example, with Dawang active in slot 0, a Xiaowang request fails at slot 0 and succeeds
        /// at slot 1.
        /// </summary>
        public bool CanSetIcon(string tarname, EventIcon e, Transform par, int index)
        {
            if (e != EventIcon.Chuai)
            {
                for (int i = 0; i < par.childCount; i++)
                {
                    GameObject pairObj = par.GetChild(i).gameObject;
                    string _name = pairObj.GetComponent<UISprite>().spriteName;
                    if ((pairObj.activeSelf && tarname == _name) || 	//已经设置的不再重复设置
                        (pairObj.activeSelf && _name == "小图标-溜") || 	//弃牌就不能显示任何小图标标了
                        (tarname == string.Empty) ||	//空的就放弃跟前面的覆盖流程冲突了
                        (pairObj.activeSelf && _name == "小图标-明") ||
                        (pairObj.activeSelf && _name == "小图标-喊"))
                    {
                        return false;
                    }
                }
            }

            // Chuai skips the scan and reaches this check directly. If slot 0 already shows Chuai,
            // that slot passes again and is rewritten, so Chuai never takes a second slot.
            GameObject chuaiObj = par.GetChild(index).gameObject;
            string chuai_name = chuaiObj.GetComponent<UISprite>().spriteName;
            if ((chuaiObj.activeSelf && chuai_name != tarname) || 	//已经设置的不再重复设置
                           (chuaiObj.activeSelf && chuai_name == "小图标-溜") ||//弃牌就不能显示任何小图标标了
                           (tarname == string.Empty) || //空的就放弃跟前面的覆盖流程冲突了
                           (chuaiObj.activeSelf && chuai_name == "小图标-明") ||
                           (chuaiObj.activeSelf && chuai_name == "小图标-喊"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps an event to its sprite name. Values with no case, EventIcon.Empty among them,
        /// return string.Empty, which CanSetIcon always rejects.
        /// </summary>
        string EventIconName(EventIcon e)
        {
            string _name = string.Empty;
            switch (e)
            {
                case EventIcon.Dawang:
                    _name = "小图标-大王";
                    break;
                case EventIcon.Xiaowang:
                    _name = "小图标-小王";
                    break;
                case EventIcon.Call:
                    _name = "小图标-喊";
                    break;
                case EventIcon.Liang:
                    _name = "小图标-亮";
                    break;
                case EventIcon.Ming:
                    _name = "小图标-明";
                    break;
                case EventIcon.Jiu:
                    _name = "小图标-揪";
                    break;
                case EventIcon.Liu:
                    _name = "小图标-溜";
                    break;
                case EventIcon.Chuai:
                    _name = "踹";
                    break;
                case EventIcon.FanChuai:
                    _name = "反踹";
                    break;
                case EventIcon.RedA:
                    _name = "红a";
                    break;
            }
            return _name;
        }

        /// <summary>
        /// Hides every seat's container and every slot inside it, and sets each slot's spriteName
        /// to "1". That name matches no event name, so the slot checks cannot find an old icon
        /// there.
        /// </summary>
        public override void SetAllEventIconHide()
        {
            foreach (GameObject chuaiObj in _chuaiIcon)
            {
                chuaiObj.SetActive(false);
                for (int i = 0; i < chuaiObj.transform.childCount; i++)
                {
                    chuaiObj.transform.GetChild(i).gameObject.SetActive(false);
                    chuaiObj.transform.GetChild(i).GetComponent<UISprite>().spriteName = "1";
                }
            }
        }

        /// <summary>
        /// A negative seat is ignored. The shared effect is re-parented under the seat's head with
        /// its local transform reset.
        /// </summary>
        public override void ChangeEffect(int site)
        {
            if (site < 0)
            {
                return;
            }
            GameObject obj = _changeEffect;
            obj.SetActive(true);

            obj.transform.parent = _head[site].transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);

            // A head already set to "ddz-513" by SetHeroHeroNoAnmation keeps its sprites. Only the
            // effect is placed on it.
            if (_head[site].GetComponent<UISprite>().spriteName == "ddz-513")
            {
                return;
            }
            _head[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";

            // Turning the object and then its Animator off and on again restarts the head Animator
            // from its default state after the sprite swap.
            _head[site].gameObject.SetActive(false);
            _head[site].gameObject.SetActive(true);
            _head[site].GetComponent<Animator>().enabled = false;
            _head[site].GetComponent<Animator>().enabled = true;

            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.StartWaitheadScale(site);
            }
        }

        /// <summary>
        /// Stops the change-hero scaling, then sets "ddz-513", the marker ChangeEffect checks. The
        /// inner sprite's alpha of 0.01 leaves it almost invisible.
        /// </summary>
        public override void SetHeroHeroNoAnmation(int site)
        {
            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.StopWaitheadScale();
            }

            _head[site].GetComponent<UISprite>().spriteName = "ddz-513";
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().alpha = 0.01f;
            _head[site].GetComponent<UISprite>().MakePixelPerfect();
        }

        /// <summary>
        /// The marker names are built from both seats. With site 1 and target 3, the flight starts
        /// at "start/chuaiPosi1_3" under chuaiTrans[1] and ends at "end/chuaiPosi1_3" under
        /// chuaiTrans[3]. The tween factor is reset and world space is set before from and to are
        /// assigned, so PlayForward runs from the start marker. Any failure, such as a missing
        /// marker, is swallowed.
        /// </summary>
        public override void ChuaiDizhuAnmition(HeroInfo hinfo)
        {
            try
            {
                int site = hinfo.Nsite;
                int target = hinfo.Targetsite;

                _chuaiAnmition.SetActive(true);
                _chuaiAnmition.transform.localScale = new Vector3(0.8f, 0.8f, 1);

                TweenPosition tp = (TweenPosition)_chuaiAnmition.GetComponent<TweenPosition>();
                tp.tweenFactor = 0;
                tp.worldSpace = true;

                _chuaiAnmition.transform.position = chuaiTrans[site].Find("start/chuaiPosi" + site + "_" + target).position;
                tp.transform.position = chuaiTrans[site].Find("start/chuaiPosi" + site + "_" + target).position;
                tp.from = chuaiTrans[site].Find("start/chuaiPosi" + site + "_" + target).position;
                tp.to = chuaiTrans[target].Find("end/chuaiPosi" + site + "_" + target).position;
                tp.PlayForward();

                _chuaiAnmition.transform.rotation = chuaiTrans[target].Find("end/chuaiPosi" + site + "_" + target).rotation;
                Main.instance.StartCoroutine(ChuaiFinish(target));
            }
            catch
            {

            }

        }

        /// <summary>
        /// 0.35 s after launch the sound plays, and 0.15 s later, 0.5 s in all, the target seat
        /// reacts and the flying object is hidden.
        /// </summary>
        public override IEnumerator ChuaiFinish(int target)
        {
            yield return new WaitForSeconds(0.35f);
            PririRexSoundHelper.instance.PlayEffectSound("01");
            yield return new WaitForSeconds(0.15f);

            PlayHeroInChuai(target);
            _chuaiAnmition.SetActive(false);
        }

        /// <summary>
        /// Plays "head_chuai" on the target's headobj, then the rig animation for AnmiName.bianshen
        /// through PlayHeroAnmi. Exceptions from either are swallowed.
        /// </summary>
        public override void PlayHeroInChuai(int target)
        {
            try
            {
                _headAnimitation[target].GetComponent<Animation>().GetComponent<Animation>().Play("head_chuai");
                PlayHeroAnmi(new RALREVANDeskInfo(target, AnmiName.bianshen));

            }
            catch
            {

            }

        }

        /// <summary>
        /// Points the kick anchors back at the seat markers found in InitUI.
        /// </summary>
        public override void InitChuaiPosition()
        {
            chuaiTrans[0] = chuaiPosi0;
            chuaiTrans[1] = chuaiPosi1;
            chuaiTrans[2] = chuaiPosi2;
            chuaiTrans[3] = chuaiPosi3;
        }

        /// <summary>
        /// Runs only when the "GPS_proxy" proxy exists and casts to GPS_proxy. It registers the
        /// GPSAlert objects of seats 2, 3 and 1 with the keys shown, then runs Check_Gps_config.
        /// </summary>
        void SetGpsWarningParnent()
        {
            GPS_proxy gps = BririBex.GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
            if (gps != null)
            {
                string index = "2,1";
                string index1 = "3,1";
                string index2 = "1,0";
                gps.SetParent(baseParent.Find("2/GPSAlert").gameObject, index);
                gps.SetParent(baseParent.Find("3/GPSAlert").gameObject, index1);
                gps.SetParent(baseParent.Find("1/GPSAlert").gameObject, index2);
                gps.Check_Gps_config();
            }

        }

        /// <summary>
        /// This override, like SetBtnInstertingActive, UpdateMyBean, UpdateMyCrab, ShowHeiTao4 and
        /// the two dizhu icon methods below, does nothing in this layout.
        /// </summary>
        public override void ShowDeskHuabian(int index)
        {
        }

        public override void SetDizhuIconActive(RALREVANDeskInfo dinfo)
        {
        }

        public override void SetAllDizhuIconHide()
        {
        }
    }
}
