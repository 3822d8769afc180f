/*
 * Drives the five-seat table view of the game: InitUI finds the five anchor groups under
 * fivePeople and fills per-seat arrays with figures, heads, icon slots, card counters and kick
 * anchors. The base controller's overrides then take a seat number (Nsite, site or Targetsite) and
 * use it to index those arrays to toggle objects, swap sprites or play animations. InitUI must run
 * before any of them, because the constructor only sizes the arrays. The clock runs from
 * Main.updateEvent until StopUpdateTime unsubscribes. A kick chains ChuaiDizhuAnmition, the
 * ChuaiFinish coroutine, PlayHeroInChuai and PlayHeroAnmi, and animation types 4 and 5 chain into
 * CheckIsPlayFinsh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BririBex;
using DalroRia;

namespace PririRex
{
    //欢乐五人斗首页view controller
    public class PririRexFiveDeskVController : PririRexDeskBaseVController
    {
        /// <summary>
        /// Clock label under the centre anchor; it is refreshed every frame by UpdateTime once
        /// InitUI has subscribed it.
        /// </summary>
        GameObject curtime;

        /// <summary>
        /// Sizes every per-seat array but fills none. The five-slot arrays follow the seat order
        /// set in InitUI. _pokernum and _baojingdeng have four slots because only seats 1–4 get a
        /// card counter.
        /// </summary>
        public PririRexFiveDeskVController(SSWYUIAsset asset)
            : base(asset)
        {
            //装各个角色扛炸弹gameobject数组
            manArm = new GameObject[5];

            //手里有牌的gameobject数组
            lefthandcard = new GameObject[5];

            //地主图标数组
            _dizhuIcon = new GameObject[5];

            //踹牌图标数组
            _chuaiIcon = new GameObject[5];

            //头像显示数组
            _man = new GameObject[5];

            //显示牌label
            _pokernum = new UILabel[4];

            // Holds the same chair objects as _chair, but as GameObjects.
            _zuodian = new GameObject[5];

            // Per-seat userinfo containers, each with "name", "uid" and "wxImg" children that
            // InitUI resets.
            _username = new GameObject[5];

            //监控position
            _shinePatent = new Transform[5];

            //座位数组
            _chair = new Transform[5];

            //头像
            _head = new GameObject[5];

            //带小游戏的头像
            _headAnimitation = new GameObject[5];

            //报警灯数组
            _baojingdeng = new GameObject[4];

            //头像置灰
            _stone = new GameObject[5];

            // Filled from chuaiPosi0..4 in InitUI and refilled by InitChuaiPosition.
            chuaiTrans = new Transform[5];
        }

        /// <summary>
        /// Adds nothing to the base setup. The seat objects are looked up in InitUI instead.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void InitUI()
        {
            // Every lookup below is relative to this root's anchors. If a path is missing, Find
            // returns null and the following .gameObject throws, which stops InitUI part-way with
            // later arrays left empty.
            baseParent = fivePeople;
            baseParent.gameObject.SetActive(true);
            _anchorlb = baseParent.transform.Find("anchorlb");
            _anchorrt = baseParent.transform.Find("anchorrt");
            _anchorlt = baseParent.transform.Find("anchorlt");
            _anchorrb = baseParent.transform.Find("anchorrb");
            _anchorcenter = baseParent.transform.Find("anchorCenter");

            // Seat order used by every per-seat array: 0 is the centre anchor (own seat), 1 is rb,
            // 2 is rt, 3 is lt and 4 is lb.
            _man[0] = _anchorcenter.Find("chair/man").gameObject;
            _man[1] = _anchorrb.Find("chair/man").gameObject;
            _man[2] = _anchorrt.Find("chair/man").gameObject;
            _man[3] = _anchorlt.Find("chair/man").gameObject;
            _man[4] = _anchorlb.Find("chair/man").gameObject;

            _chair[0] = _anchorcenter.Find("chair");
            _chair[1] = _anchorrb.Find("chair");
            _chair[2] = _anchorrt.Find("chair");
            _chair[3] = _anchorlt.Find("chair");
            _chair[4] = _anchorlb.Find("chair");

            _head[0] = _anchorcenter.Find("chair/man/headobj/head").gameObject;
            _head[1] = _anchorrb.Find("chair/man/headobj/head").gameObject;
            _head[2] = _anchorrt.Find("chair/man/headobj/head").gameObject;
            _head[3] = _anchorlt.Find("chair/man/headobj/head").gameObject;
            _head[4] = _anchorlb.Find("chair/man/headobj/head").gameObject;

            _headAnimitation[0] = _anchorcenter.Find("chair/man/headobj").gameObject;
            _headAnimitation[1] = _anchorrb.Find("chair/man/headobj").gameObject;
            _headAnimitation[2] = _anchorrt.Find("chair/man/headobj").gameObject;
            _headAnimitation[3] = _anchorlt.Find("chair/man/headobj").gameObject;
            _headAnimitation[4] = _anchorlb.Find("chair/man/headobj").gameObject;

            // Head Animators start disabled. ChangeEffect switches one back on for the seat
            // whose head changes.
            foreach (GameObject go in _head)
            {
                go.GetComponent<Animator>().enabled = false;
            }
            // Five rows of five values, one row per seat. Row i is passed unchanged to seat i's
            // head component below.
            float[] t0 = { 0, -63, -40, 46, 63 }; ;
            float[] t1 = { 0, -40, 0, 20, 40 }; ;
            float[] t2 = { 0, -15, 10, 25, 45 }; ;
            float[] t3 = {0, -45, -25, -6, 15 };
            float[] t4 = {0, -40, -22, -5, 30};
            // Boxed as object so the rows can sit in one array. Each row is cast back to float[]
            // when it is passed to Init.
            object[] _t0t4 = { t0, t1 ,t2, t3, t4};
            // Component is added at runtime, so calling InitUI twice on the same heads adds a
            // second copy. PlayLookAnimation's GetComponent then returns only one of them.
            for (int i = 0; i < 5; i++)
            {
                AltaNex.SSWYHeadAnimation head = _head[i].AddComponent<AltaNex.SSWYHeadAnimation>();
                head.Init(i, _head[i], (float[])_t0t4[i]);
            }

            // Only the own seat's figure is visible at start. The others are shown through
            // SetManActive as players arrive.
            for (int i = 0; i < _man.Length; i++)
            {
                if (i == 0)
                {
                    _man[i].SetActive(true);
                }
                else
                {
                    _man[i].SetActive(false);
                }
            }

            // The animated rig ("ddz") of each seat's figure. PlayHeroAnmi, CheckIsPlayFinsh and
            // the kick chain play clips on its Animation component.
            manArm[0] = _anchorcenter.Find("chair/man/ddz").gameObject;
            manArm[1] = _anchorrb.Find("chair/man/ddz").gameObject;
            manArm[2] = _anchorrt.Find("chair/man/ddz").gameObject;
            manArm[3] = _anchorlt.Find("chair/man/ddz").gameObject;
            manArm[4] = _anchorlb.Find("chair/man/ddz").gameObject;

            // Card-in-hand plane attached to the left-hand bone of each seat's rig.
            // PlayHeroAnmi toggles it per animation type.
            lefthandcard[0] = manArm[0].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[1] = manArm[1].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[2] = manArm[2].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[3] = manArm[3].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[4] = manArm[4].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;

            // Per-seat icons under "dizhupan", all hidden at start.
            _dizhuIcon[0] = _anchorcenter.Find("dizhupan/dizhu").gameObject;
            _dizhuIcon[1] = _anchorrb.Find("dizhupan/dizhu").gameObject;
            _dizhuIcon[2] = _anchorrt.Find("dizhupan/dizhu").gameObject;
            _dizhuIcon[3] = _anchorlt.Find("dizhupan/dizhu").gameObject;
            _dizhuIcon[4] = _anchorlb.Find("dizhupan/dizhu").gameObject;
            foreach (GameObject go in _dizhuIcon)
            {
                go.SetActive(false);
            }

            _chuaiIcon[0] = _anchorcenter.Find("eventIcon").gameObject;
            _chuaiIcon[1] = _anchorrb.Find("eventIcon").gameObject;
            _chuaiIcon[2] = _anchorrt.Find("eventIcon").gameObject;
            _chuaiIcon[3] = _anchorlt.Find("eventIcon").gameObject;
            _chuaiIcon[4] = _anchorlb.Find("eventIcon").gameObject;

            // Clears every slot's sprite to the placeholder and hides the slots, so DealSameIcon
            // and CanSetIcon start with no active icons.
            SetAllEventIconHide();

            foreach (GameObject go in _chuaiIcon)
            {
                go.SetActive(false);
            }

            // Counters exist only for seats 1–4, stored at slot seat − 1 in the order rb, rt, lt,
            // lb. Each label's parent is the panel that is shown or hidden along with it.
            _pokernum[0] = _anchorrb.Find("pokernum/Label").GetComponent<UILabel>();
            _pokernum[1] = _anchorrt.Find("pokernum/Label").GetComponent<UILabel>();
            _pokernum[2] = _anchorlt.Find("pokernum/Label").GetComponent<UILabel>();
            _pokernum[3] = _anchorlb.Find("pokernum/Label").GetComponent<UILabel>();
            foreach (UILabel pb in _pokernum)
            {
                pb.text = string.Empty;
                pb.transform.parent.gameObject.SetActive(false);
            }

            // Same chair transforms as _chair, kept as GameObjects.
            _zuodian[0] = _anchorcenter.Find("chair").gameObject;
            _zuodian[1] = _anchorrb.Find("chair").gameObject;
            _zuodian[2] = _anchorrt.Find("chair").gameObject;
            _zuodian[3] = _anchorlt.Find("chair").gameObject;
            _zuodian[4] = _anchorlb.Find("chair").gameObject;

            // Grey overlays over each chair, hidden at start.
            _stone[0] = _anchorcenter.Find("chair/stone").gameObject;
            _stone[1] = _anchorrb.Find("chair/stone").gameObject;
            _stone[2] = _anchorrt.Find("chair/stone").gameObject;
            _stone[3] = _anchorlt.Find("chair/stone").gameObject;
            _stone[4] = _anchorlb.Find("chair/stone").gameObject;
            foreach (GameObject go in _stone)
            {
                go.SetActive(false);
            }

            _username[0] = _anchorcenter.Find("userinfo").gameObject;
            _username[1] = _anchorrb.Find("userinfo").gameObject;
            _username[2] = _anchorrt.Find("userinfo").gameObject;
            _username[3] = _anchorlt.Find("userinfo").gameObject;
            _username[4] = _anchorlb.Find("userinfo").gameObject;
            // Clears and hides name and uid on every seat. wxImg is hidden only on seats 1–4, so
            // the own seat keeps the prefab's setting.
            for (int i = 0; i < _username.Length; i++)
            {
                GameObject _t = _username[i];
                _t.transform.Find("name").GetComponent<UILabel>().text = string.Empty;
                _t.transform.Find("name").gameObject.SetActive(false);
                _t.transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
                _t.transform.Find("uid").gameObject.SetActive(false);
                if (i > 0)
                {
                    _t.transform.Find("wxImg").gameObject.SetActive(false);
                }
            }

            // The proxy is cast and used without a null check, so InitUI needs "PlayerProxy" to be
            // registered. The own nick goes into seat 0 right after the clearing above.
            RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            SetUsername(new RALREVANDeskInfo(0, playerProxy.MyInfo.Nick));

            // One shared highlight object. SetShineActive moves it under the chosen seat's "shine"
            // transform, so it marks one seat at a time.
            _shine = common.Find("shineAnimition").gameObject;
            _shinePatent[0] = _anchorcenter.Find("chair/shine");
            _shinePatent[1] = _anchorrb.Find("chair/shine");
            _shinePatent[2] = _anchorrt.Find("chair/shine");
            _shinePatent[3] = _anchorlt.Find("chair/shine");
            _shinePatent[4] = _anchorlb.Find("chair/shine");

            // One shared effect object that ChangeEffect moves under a seat's head.
            _changeEffect = common.Find("change_effect").gameObject;

            _chuaiAnmition = common.Find("chuaiAnim").gameObject;
            _chuaiAnmition.SetActive(false);

            // Warning lights for seats 1–4, in the same rb, rt, lt, lb order as the counters.
            _baojingdeng[0] = _anchorrb.Find("jingdeng/jingao").gameObject;
            _baojingdeng[1] = _anchorrt.Find("jingdeng/jingao").gameObject;
            _baojingdeng[2] = _anchorlt.Find("jingdeng/jingao").gameObject;
            _baojingdeng[3] = _anchorlb.Find("jingdeng/jingao").gameObject;

            // The "s_4" object is hidden here. ShowHeiTao4 has an empty body in this class.
            _heitao4Anmitation = baseParent.transform.Find("s_4").gameObject;
            _heitao4Anmitation.SetActive(false);

            // Each chuaiPosi holds "start/…" and "end/…" children used as the kick path endpoints
            // in ChuaiDizhuAnmition.
            chuaiPosi0 = _anchorcenter.Find("chair/chuaiPosi");
            chuaiPosi1 = _anchorrb.Find("chair/chuaiPosi");
            chuaiPosi2 = _anchorrt.Find("chair/chuaiPosi");
            chuaiPosi3 = _anchorlt.Find("chair/chuaiPosi");
            chuaiPosi4 = _anchorlb.Find("chair/chuaiPosi");

            // Starting seat-to-anchor table. InitChuaiPosition writes these same five values back.
            chuaiTrans[0] = chuaiPosi0;
            chuaiTrans[1] = chuaiPosi1;
            chuaiTrans[2] = chuaiPosi2;
            chuaiTrans[3] = chuaiPosi3;
            chuaiTrans[4] = chuaiPosi4;

            _anchorrb.Find("scenelevel").GetComponent<UILabel>().text = string.Empty;

            //时间
            curtime = _anchorcenter.Find("curtime").gameObject;
            // The label is set once here so the clock reads correctly before the first update
            // event.
            UILabel _timelab = curtime.GetComponent<UILabel>();
            DateTime now = DateTime.Now;
            _timelab.text = now.ToString("HH:mm");
            // The handler runs on every Main update until StopUpdateTime removes it.
            // Subscribing again without removing makes it run twice per update.
            Main.updateEvent += UpdateTime;

            // Registers this view with the hero-change singleton when one exists. ChangeEffect and
            // SetHeroHeroNoAnmation later call it to start or stop the head scaling.
            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.Set(this);
            }

            // The template is hidden, and a copy named "last" is put under each card counter.
            // ShowBaoJingDeng finds those copies by that name.
            lastCardBaojing = common.Find("shengyupaishu_effect").gameObject;
            lastCardBaojing.gameObject.SetActive(false);
            // The Find check keeps a repeated InitUI from adding a second "last" copy under
            // the same counter.
            if (_pokernum[0].transform.parent.Find("last") == null)
            {
                GameObject _t = NGUITools.AddChild(_pokernum[0].transform.parent.gameObject, lastCardBaojing.gameObject);
                _t.name = "last";
            }

            if (_pokernum[1].transform.parent.Find("last") == null)
            {
                GameObject _t = NGUITools.AddChild(_pokernum[1].transform.parent.gameObject, lastCardBaojing.gameObject);
                _t.name = "last";
            }
            if (_pokernum[2].transform.parent.Find("last") == null)
            {
                GameObject _t = NGUITools.AddChild(_pokernum[2].transform.parent.gameObject, lastCardBaojing.gameObject);
                _t.name = "last";
            }
            if (_pokernum[3].transform.parent.Find("last") == null)
            {
                GameObject _t = NGUITools.AddChild(_pokernum[3].transform.parent.gameObject, lastCardBaojing.gameObject);
                _t.name = "last";
            }

            // Runs last, after the anchors it attaches GPS alerts to have been found.
            SetGpsWarningParnent();
        }

        /// <summary>
        /// Reads the local time on every call and formats it in 24-hour form, so 9:05 PM shows as
        /// "21:05". The label component is fetched again each time.
        /// </summary>
        void UpdateTime()
        {
            string _timelab = string.Empty;
            DateTime now = DateTime.Now;
            _timelab = now.ToString("HH:mm");
            curtime.GetComponent<UILabel>().text = _timelab;
        }

        /// <summary>
        /// Removes one subscription. Removing a handler that is not subscribed does nothing, and
        /// after two InitUI calls one copy stays subscribed.
        /// </summary>
        public override void StopUpdateTime()
        {
            Main.updateEvent -= UpdateTime;
        }

        /// <summary>
        /// Nsite picks the head whose look component plays, and Targetsite is passed to it as the
        /// seat to look at. Both depend on the components added in InitUI.
        /// </summary>
        public override void PlayLookAnimation(HeroInfo hinfo)
        {
            _head[hinfo.Nsite].GetComponent<AltaNex.SSWYHeadAnimation>().Play(hinfo.Targetsite);
        }

        /// <summary>
        /// Sets the head to "ddz-512". The glow colour has alpha 1 out of 255 (about 0.004), which
        /// leaves the "nomin_shine" sprite almost invisible.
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
        /// The index is not read. Every one of the five chairs gets the same cushion sprite.
        /// </summary>
        public override void UpdateZuodian(int index)
        {
            foreach (Transform t in _chair)
            {
                t.GetComponent<UISprite>().spriteName = "坐垫-04";
                t.GetComponent<UISprite>().MakePixelPerfect();
            }
        }

        /// <summary>
        /// Has no effect in this view.
        /// </summary>
        public override void SetBtnInstertingActive(bool active)
        {
        }

        /// <summary>
        /// Negative seats are ignored. Otherwise the shared highlight is moved under the seat's
        /// anchor at its local origin even when Acticve is false, so hiding also moves it.
        /// </summary>
        public override void SetShineActive(DalroRia.RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
            {
                return;
            }
            GameObject shine = _shine;
            // Depth −3 is set before the move so the highlight draws beneath widgets with higher
            // depth.
            _shine.GetComponent<UIWidget>().depth = -3;
            shine.SetActive(dinfo.Acticve);
            shine.transform.parent = _shinePatent[dinfo.Nsite];
            shine.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Has no effect in this view.
        /// </summary>
        public override void UpdateMyBean()
        {

        }

        /// <summary>
        /// Has no effect in this view.
        /// </summary>
        public override void UpdateMyCrab()
        {

        }

        /// <summary>
        /// Has no negative check, so Nsite must be 0–4.
        /// </summary>
        public override void SetManActive(RALREVANDeskInfo dinfo)
        {
            _man[dinfo.Nsite].SetActive(dinfo.Acticve);
        }

        /// <summary>
        /// The counter array is read with Nsite directly here. ShowBaoJingDeng uses Nsite − 1
        /// for the same array.
        /// </summary>
        public override void SetPokerNum(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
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
        /// A null or empty name hides the label. Otherwise NGUI's Wrap tries to fit the name in the
        /// label height, and when it does not fit, the fitting part loses its last two characters
        /// and gets "..." appended. For example, "PlayerNam" becomes "PlayerN...". The uid label is
        /// always hidden afterwards.
        /// </summary>
        public override void SetUsername(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
            {
                return;
            }
            UILabel _unamelab = _username[dinfo.Nsite].transform.Find("name").GetComponent<UILabel>();
            _unamelab.gameObject.SetActive(!string.IsNullOrEmpty(dinfo.Username));
            _unamelab.text = dinfo.Username;
            string str1 = _unamelab.text;
            string str2 = string.Empty;
            bool b = _unamelab.Wrap(str1, out str2, _unamelab.height);
            if (!b)
            {
                str2 = str2.Substring(0, str2.Length - 2);
                str2 += "...";
            }
            _unamelab.text = str2;

            _username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
        }

        public override void ShowBaoJingDeng(RALREVANDeskInfo dinfo)
        {
            int index = 0;
            // The own seat (0) has no counter, so it returns here together with negative seats.
            if (dinfo.Nsite <= 0)
            {
                return;
            }
            // Seats 1–4 map to counter slots 0–3. For example, seat 4 (bottom-left) uses slot 3.
            // The warning shown is the "last" copy added in InitUI.
            index = dinfo.Nsite - 1;
            // Seats above 4 give an index past the four counters and are ignored.
            if (index < _pokernum.Length)
            {
                _pokernum[index].transform.parent.Find("last").gameObject.SetActive(dinfo.Acticve);
            }
        }

        /// <summary>
        /// Has no effect in this view.
        /// </summary>
        public override void ShowHeiTao4(int site)
        {

        }

        public override void PlayHeroAnmi(RALREVANDeskInfo dinfo)
        {
            // Negative seats are ignored before any array access.
            if (dinfo.Nsite < 0)
            {
                return;
            }
            // Types above 6 fall back to type 0, so the lookup in sAnmi stays within its
            // first seven entries.
            if (dinfo.NAnmitype > 6)
            {
                dinfo.NAnmitype = 0;
            }
            // The clip name comes from the base sAnmi table, indexed by the type after clamping.
            manArm[dinfo.Nsite].GetComponent<Animation>().Play(sAnmi[dinfo.NAnmitype]);
            // Only type 3 loops. Every other type plays once, and the wrap mode is set right after
            // Play.
            if (dinfo.NAnmitype == 3)
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            else
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().wrapMode = WrapMode.Once;
            }

            //手里牌的GameObject关闭
            if (dinfo.NAnmitype == 0 || dinfo.NAnmitype == 4 || dinfo.NAnmitype == 5)
            {
                lefthandcard[dinfo.Nsite].SetActive(false);
            }
            else
            {
                lefthandcard[dinfo.Nsite].SetActive(true);
            }

            // Type 2 sets the "chupai" clip to half speed, so a 1 s clip takes 2 s.
            if (dinfo.NAnmitype == 2)
            {
                manArm[dinfo.Nsite].GetComponent<Animation>()["chupai"].speed = 0.5f;
            }

            // Types 4 and 5 go back to type 0 once the wait in CheckIsPlayFinsh ends.
            if (dinfo.NAnmitype == 4 || dinfo.NAnmitype == 5)
            {
                // The wait runs as a coroutine started on Main.instance, using the same dinfo.
                Main.instance.StartCoroutine(CheckIsPlayFinsh(dinfo));
            }
        }

        //检查是否播放完毕
        public override IEnumerator CheckIsPlayFinsh(RALREVANDeskInfo dinfo)
        {
            //明踹的长度 反踹不存在
            float clipLength = 0;
            // The wait uses the length of the clip just played. If the lookup throws, the
            // wait is 0 and type 0 plays on the next frame.
            try
            {
                clipLength = manArm[dinfo.Nsite].GetComponent<Animation>()[sAnmi[dinfo.NAnmitype]].length;
            }
            catch
            {

            }

            yield return new WaitForSeconds(clipLength);
            try
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().Play(sAnmi[0]);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Negative seats are ignored. The seat's icon container is shown before any slot is
        /// chosen.
        /// </summary>
        public override void SetEventIconActive(RALREVANDeskInfo dinfo)
        {
            int site = dinfo.Nsite;
            if (site < 0)
                return;

            _chuaiIcon[site].gameObject.SetActive(true);

            //叫牌状态设为空图片
            if (dinfo.eventIcon == DalroRia.EventIcon.Empty ||
                dinfo.eventIcon == DalroRia.EventIcon.Call ||
                dinfo.eventIcon == DalroRia.EventIcon.Ming ||
                dinfo.eventIcon == DalroRia.EventIcon.Liu)
            {
                for (int i = 0; i < 3; i++)
                {
                    UISprite _s = _chuaiIcon[site].transform.Find("event" + i).GetComponent<UISprite>();
                    _s.spriteName = string.Empty;
                    _s.gameObject.SetActive(false);
                }
            }

            // Removes the same icon from every seat, so a name placed through this method shows on
            // at most one slot across the table.
            string iconname = EventIconName(dinfo.eventIcon);
            //要出的牌存在 那么就删除其他牌图标
            DealSameIcon(iconname);

            // The icon goes into the first of the three slots that CanSetIcon accepts, and
            // the loop stops there. If no slot accepts, nothing is shown.
            for (int i = 0; i < 3; i++)
            {
                bool b = CanSetIcon(iconname, dinfo.eventIcon, _chuaiIcon[site].transform, i);
                if (b)
                {

                    UISprite _s = _chuaiIcon[site].transform.Find("event" + i).GetComponent<UISprite>();
                    _s.spriteName = iconname;
                    _s.MakePixelPerfect();
                    _s.gameObject.SetActive(true);
                    return;
                }
            }
        }

        /// <summary>
        /// Scans all five seats × three slots and hides every slot whose sprite matches. An empty
        /// name skips the scan, so Empty and unmapped events remove nothing.
        /// </summary>
        void DealSameIcon(string tarName)
        {
            if (!string.IsNullOrEmpty(tarName))
            {
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        UISprite _tempsprite = _chuaiIcon[i].transform.Find("event" + j).GetComponent<UISprite>();
                        if (_tempsprite.spriteName == tarName)
                        {
                            _tempsprite.spriteName = string.Empty;
                            _tempsprite.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refuses when any active child already shows the target name or the Liu icon, and accepts
        /// in every other case, including a container with no children.
        /// </summary>
        bool CanSetIcon(string tarname, Transform par)
        {
            for (int i = 0; i < par.childCount; i++)
            {
                GameObject go = par.GetChild(i).gameObject;
                string str = go.GetComponent<UISprite>().spriteName;
                if ((go.activeSelf && tarname == str) || (go.activeSelf && str == "小图标-溜"))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// First scans the whole container and refuses on an empty name or on any active slot
        /// showing the same name, Liu, Ming or Call. It then refuses the slot at index if it is
        /// active with another name or one of those three. Example: event0 shows Dawang and
        /// Xiaowang arrives, so the scan passes, slot 0 is refused and slot 1, being inactive, is
        /// accepted.
        /// </summary>
        public bool CanSetIcon(string tarname, DalroRia.EventIcon e, Transform par, int index)
        {
            // A kick skips the container scan, so it can go into a free slot beside an active Ming
            // or Call icon.
            if (e != DalroRia.EventIcon.Chuai)
                for (int i = 0; i < par.childCount; i++)
                {
                    GameObject go = par.GetChild(i).gameObject;
                    string str = go.GetComponent<UISprite>().spriteName;
                    if ((go.activeSelf && tarname == str) || (go.activeSelf && str == "小图标-溜") || ((tarname == string.Empty) || (go.activeSelf && str == "小图标-明") || (go.activeSelf && str == "小图标-喊")))
                        return false;
                }

            // GetChild needs at least index + 1 children. SetEventIconActive passes 0–2 and looks
            // up "event0".."event2".
            GameObject go_ = par.GetChild(index).gameObject;
            string str_ = go_.GetComponent<UISprite>().spriteName;
            if ((go_.activeSelf && str_ != tarname) || (go_.activeSelf && str_ == "小图标-溜") || ((tarname == string.Empty) || (go_.activeSelf && str_ == "小图标-明") || (go_.activeSelf && str_ == "小图标-喊")))
                return false;

            return true;
        }

        /// <summary>
        /// Events without a case, Empty included, map to an empty name, which CanSetIcon
        /// always refuses.
        /// </summary>
        string EventIconName(DalroRia.EventIcon e)
        {
            string ret = string.Empty;
            switch (e)
            {
                case DalroRia.EventIcon.Dawang:
                    ret = "小图标-大王";
                    break;
                case DalroRia.EventIcon.Xiaowang:
                    ret = "小图标-小王";
                    break;
                case DalroRia.EventIcon.Call:
                    ret = "小图标-喊";
                    break;
                case DalroRia.EventIcon.Liang:
                    ret = "小图标-亮";
                    break;
                case DalroRia.EventIcon.Ming:
                    ret = "小图标-明";
                    break;
                case DalroRia.EventIcon.Jiu:
                    ret = "小图标-揪";
                    break;
                case DalroRia.EventIcon.Liu:
                    ret = "小图标-溜";
                    break;
                case DalroRia.EventIcon.Chuai:
                    ret = "踹";
                    break;
                case DalroRia.EventIcon.FanChuai:
                    ret = "反踹";
                    break;
                default:
                    break;
            }

            return ret;
        }

        public override void SetAllEventIconHide()
        {
            // Hides every container and every slot, whatever its current icon.
            foreach (GameObject go in _chuaiIcon)
            {
                go.SetActive(false);
                for (int i = 0; i < go.transform.childCount; i++)
                {
                    go.transform.GetChild(i).gameObject.SetActive(false);
                    // The placeholder name "1" is not returned by EventIconName, so a hidden
                    // slot never matches a real icon.
                    go.transform.GetChild(i).GetComponent<UISprite>().spriteName = "1";
                }
            }
        }

        public override void ChangeEffect(int site)
        {
            // Negative seats are ignored before the shared effect is moved.
            if (site < 0)
            {
                return;
            }
            // The shared effect is moved under the seat's head and reset to zero offset, unit
            // scale and no rotation, so it sits on the head whatever its previous parent was.
            GameObject _changeEffect = this._changeEffect;
            _changeEffect.SetActive(true);
            _changeEffect.transform.parent = _head[site].transform;
            _changeEffect.transform.localPosition = Vector3.zero;
            _changeEffect.transform.localScale = Vector3.one;
            _changeEffect.transform.localRotation = Quaternion.Euler(Vector3.zero);

            // "ddz-513" is set by SetHeroHeroNoAnmation. A head already in that state keeps
            // its sprite, and the effect only plays on it.
            if (_head[site].GetComponent<UISprite>().spriteName == "ddz-513")
            {
                return;
            }
            // Resets the head to "ddz-512" and its glow before the toggles below.
            _head[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
            // Toggling the object and then enabling the Animator that InitUI disabled lets the
            // head animation run on this seat.
            _head[site].gameObject.SetActive(false);
            _head[site].gameObject.SetActive(true);
            _head[site].GetComponent<Animator>().enabled = false;
            _head[site].GetComponent<Animator>().enabled = true;

            if (PririRexChangeHeroScript.Instance != null)
            {
                // Starts the singleton's head scaling for this seat. SetHeroHeroNoAnmation stops
                // it.
                PririRexChangeHeroScript.Instance.StartWaitheadScale(site);
            }
        }

        /// <summary>
        /// Has no negative check, so site must be 0–4. An alpha of 0.01 leaves the glow sprite
        /// close to invisible.
        /// </summary>
        public override void SetHeroHeroNoAnmation(int site)
        {
            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.StopWaitheadScale();
            }

            // Stops the pending head scaling first, then sets the final sprite. That sprite makes
            // later ChangeEffect calls leave the head alone.
            _head[site].GetComponent<UISprite>().spriteName = "ddz-513";
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().alpha = 0.01f;
            _head[site].GetComponent<UISprite>().MakePixelPerfect();
        }

        /// <summary>
        /// Anchors are named "chuaiPosi{n}_{t}". For n = 1 and t = 3, the start is
        /// "start/chuaiPosi1_3" under seat 1's anchor and the end is "end/chuaiPosi1_3" under seat
        /// 3's anchor. If any anchor is missing, the catch swallows the error before ChuaiFinish is
        /// started, and the kick object stays visible.
        /// </summary>
        public override void ChuaiDizhuAnmition(HeroInfo hinfo)
        {
            try
            {
                int n = hinfo.Nsite;
                int t = hinfo.Targetsite;
                _chuaiAnmition.SetActive(true);
                // The kick object is shown at 0.8 scale. The tween is reset to its start and works
                // in world space, and the object is placed on the start point before PlayForward.
                _chuaiAnmition.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                TweenPosition to = _chuaiAnmition.GetComponent<TweenPosition>();
                to.tweenFactor = 0;
                to.worldSpace = true;
                _chuaiAnmition.transform.position = chuaiTrans[n].Find("start/chuaiPosi" + n + "_" + t).position;
                to.transform.position = chuaiTrans[n].Find("start/chuaiPosi" + n + "_" + t).position;
                to.from = chuaiTrans[n].Find("start/chuaiPosi" + n + "_" + t).position;
                to.to = chuaiTrans[t].Find("end/chuaiPosi" + n + "_" + t).position;
                to.PlayForward();
                // The facing comes from the end anchor, not the start.
                _chuaiAnmition.transform.rotation = chuaiTrans[t].Find("end/chuaiPosi" + n + "_" + t).rotation;
                // ChuaiFinish runs as a coroutine on Main.instance and hides the object at the
                // end.
                Main.instance.StartCoroutine(ChuaiFinish(t));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Waits 0.35 s, plays sound "01", then waits 0.15 s more. So 0.5 s after the kick starts,
        /// the target reacts and the kick object is hidden.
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
        /// Plays "head_chuai" on the target's headobj; the repeated GetComponent returns the same
        /// Animation. Any failure, including one inside PlayHeroAnmi, is swallowed.
        /// </summary>
        public override void PlayHeroInChuai(int target)
        {
            try
            {
                _headAnimitation[target].GetComponent<Animation>().GetComponent<Animation>().Play("head_chuai");
                // The target's reaction also passes through PlayHeroAnmi, so its type rules
                // (clamping, loop, card visibility) apply here too.
                PlayHeroAnmi(new RALREVANDeskInfo(target, AnmiName.bianshen));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the seat-to-kick-anchor table to the five transforms found in InitUI.
        /// </summary>
        public override void InitChuaiPosition()
        {
            chuaiTrans[0] = chuaiPosi0;
            chuaiTrans[1] = chuaiPosi1;
            chuaiTrans[2] = chuaiPosi2;
            chuaiTrans[3] = chuaiPosi3;
            chuaiTrans[4] = chuaiPosi4;
        }

        /// <summary>
        /// Attaches the four other seats' GPS alerts. The first number of each string matches that
        /// anchor's seat index (lb 4, rt 2, lt 3, rb 1). Nothing happens when "GPS_proxy" is not
        /// registered.
        /// </summary>
        private void SetGpsWarningParnent()
        {
            GPS_proxy _p = GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
            if (_p != null)
            {
                //这里设置指定界面的位置和功能模式
                string str = "4,1";
                _p.SetParent(_anchorlb.Find("GPSAlert").gameObject, str);
                str = "2,0";
                _p.SetParent(_anchorrt.Find("GPSAlert").gameObject, str);
                str = "3,1";
                _p.SetParent(_anchorlt.Find("GPSAlert").gameObject, str);
                str = "1,0";
                _p.SetParent(_anchorrb.Find("GPSAlert").gameObject, str);

                // The config check runs once, after all four alerts are attached.
                _p.Check_Gps_config();
            }
        }
    }


}
