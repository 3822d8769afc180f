/*
 * Builds and drives a three-seat card-table view. Scene nodes under the "ThreePeople" branch are
 * looked up by name into per-seat arrays, with seat 0 the local player at bottom-left, seat 1
 * right-top and seat 2 left-top. Callers then pass a seat index, usually inside RALREVANDeskInfo
 * or HeroInfo, to setters that show or hide icons, labels, animations and effects for that seat.
 * Prog_InitView must run before anything else, because every other method reads what InitUI fills
 * in. Timed effects run as coroutines started on Main.instance, and the head-change sequence goes
 * through PririRexChangeHeroScript, which InitUI hands this instance.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using BririBex;
using DalroRia;

namespace PririRex
{    
    /// <summary>
    /// 斗地主牌桌界面
    /// </summary>
    public class PririRexDeskBaseVController : RALREVANViewLocalBase
    {
        /// <summary>
        /// Clip names indexed by NAnmitype in PlayHeroAnmi. Index 2 ("chupai") is slowed to half
        /// speed, index 3 ("daiji") loops, and indexes 4 and 5 fall back to index 0 once their clip
        /// length has passed.
        /// </summary>
        protected string[] sAnmi = new string[] { "idle", "chipai", "chupai", "daiji", "shengli", "shibai","bianshen" };
        /// <summary>
        /// Per-seat model carrying the legacy Animation that plays the sAnmi clips. lefthandcard
        /// holds the card plane attached to that model's left-hand bone.
        /// </summary>
        protected GameObject[] manArm = new GameObject[3];
        protected GameObject[] lefthandcard = new GameObject[3];
        protected GameObject[] _man = new GameObject[3];
        protected GameObject[] _dizhuIcon = new GameObject[3];
        protected GameObject[] _chuaiIcon = new GameObject[3];
        protected GameObject[] _zuodian = new GameObject[3];
        public GameObject[] _username = new GameObject[3];
        /// <summary>
        /// Holds only two entries, for the opponents: index 0 is the right-top seat's card-count
        /// label and index 1 the left-top seat's.
        /// </summary>
        protected UILabel[] _pokernum = new UILabel[2];
        public GameObject _myGold;
        public GameObject _mypangxie;
        public GameObject _tipsMymoneyInfo;
        public GameObject _champininfo;
        public GameObject _ftableJushu;
        public GameObject _btnInterting;
        UITexture _bg;
        /// <summary>
        /// Raised by Onpress when the button found as "btninsterting" finishes its press tween.
        /// </summary>
        public event Action function;


        public Transform _anchorlb;
        public Transform anchorlbPc;
        public Transform _anchorleftbottom;
        public Transform _anchorrt;
        public Transform _anchorlt;
        public Transform _anchorrb;
        public Transform _anchorcenter;

        public GameObject _shine;
        public GameObject _myShine;
        public GameObject _myHead;
        /// <summary>
        /// Per-seat mount points. SetShineActive reparents the single shared _shine object to one
        /// of them.
        /// </summary>
        protected Transform[] _shinePatent = new Transform[3];

        public GameObject _changeEffect;

        //头像
        public Transform[] _chair = new Transform[3];
        public GameObject[] _head = new GameObject[3];
        /// <summary>
        /// Parent of each seat's head. Its legacy Animation plays "head_no" and "head_chuai".
        /// </summary>
        protected GameObject[] _headAnimitation = new GameObject[3];
        //踹动画
        public GameObject _chuaiAnmition;

        //报警灯
        protected GameObject[] _baojingdeng = new GameObject[2];

        //石头
        protected GameObject[] _stone = new GameObject[3];

        //黑桃4动画
        public GameObject _heitao4Anmitation;

        /// <summary>
        /// Both proxies are fetched by name in the constructor. The "as" cast leaves a field null
        /// when the registered object is not of the expected type.
        /// </summary>
        public PririRexDeskPController jzdproxy;
        public BririBex.RALREVANPlayerPController proxy;

        public Action onPressMyHead;
        /// <summary>
        /// Receives seat 1 or 2 from the head press handlers wired in InitUI. It has to be assigned
        /// before a head is pressed, because it is invoked without a null check.
        /// </summary>
        public Action<int> onPressFTableHead;

        /// <summary>
        /// Receives a tag ("playerCard" or "PlayerProp") together with the three seat transforms
        /// listed in seat order 0, 1, 2.
        /// </summary>
        public Action<string, List<Transform>> oncoordinate;

        public Transform threePeople;
        public Transform threePeopleFTable;
        public Transform fourPeople;
        public Transform fivePeople;
        public Transform baseParent;
        public Transform common;

        public Transform chuaiPosi0;
        public Transform chuaiPosi1;
        public Transform chuaiPosi2;
        public Transform chuaiPosi3;
        public Transform chuaiPosi4;
        /// <summary>
        /// Maps each seat to its kick anchor. ChuaiDizhuAnmition indexes it by source seat and by
        /// target seat.
        /// </summary>
        public Transform[] chuaiTrans = new Transform[3];

        Transform playerPropPos0;
        Transform playerPropPos1;
        Transform playerPropPos2;
        Transform playercardpos0;
        Transform playercardpos1;
        Transform playercardpos2;

        public GameObject lastCardBaojing;

        public PririRexDeskBaseVController(SSWYUIAsset asset) : base(asset)
        {
            jzdproxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            proxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as BririBex.RALREVANPlayerPController;
        }
        
        /// <summary>
        /// Looks up the four layout roots and "common" by name and hides all four roots, then wires
        /// the three-seat layout through InitUI. Each root must exist, because Transform.Find
        /// returns null for a missing child and the SetActive calls would then throw.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            threePeople = _view.transform.Find("ThreePeople");
            fivePeople = _view.transform.Find("FivePeople");
            fourPeople = _view.transform.Find("FourPeople");
            threePeopleFTable = _view.transform.Find("ThreePeopleFriendTable");
            common = _view.transform.Find("common");

            threePeople.gameObject.SetActive(false);
            fivePeople.gameObject.SetActive(false);
            threePeopleFTable.gameObject.SetActive(false);
            fourPeople.gameObject.SetActive(false);
            InitUI();
        }


        /// <summary>
        /// Fills every per-seat array from the three-seat branch, and sets up the effects, labels
        /// and callbacks the other methods rely on. Anchors are resolved first because every later
        /// lookup goes through them.
        /// </summary>
        public virtual void InitUI()
        {
            baseParent = threePeople;
            _anchorlb = baseParent.transform.Find("anchorlb");

            _anchorrt = baseParent.transform.Find("anchorrt");
            _anchorlt = baseParent.transform.Find("anchorlt");
            _anchorrb = baseParent.transform.Find("anchorrb");
            _anchorcenter = baseParent.transform.Find("anchorCenter");

            _anchorlb.gameObject.SetActive(false);

            // _anchorleftbottom is pointed at "anchorlbpc", not at "anchorlb", so every
            // local-player lookup below resolves under that node.
            anchorlbPc = baseParent.transform.Find("anchorlbpc");
            anchorlbPc.gameObject.SetActive(false);

            //指定主GUI
            _anchorleftbottom = anchorlbPc;

            anchorlbPc.gameObject.SetActive(true);

            _anchorleftbottom.transform.Find("pangxie/icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");

            //人物
            _man[0] = _anchorleftbottom.Find("chair/man").gameObject;
            _man[1] = _anchorrt.Find("chair/man").gameObject;
            _man[2] = _anchorlt.Find("chair/man").gameObject;

            _chair[0] = _anchorleftbottom.Find("chair");
            _chair[1] = _anchorrt.Find("chair");
            _chair[2] = _anchorlt.Find("chair");


            //头像
            _head[0] = _anchorleftbottom.Find("chair/man/headobj/head").gameObject;
            _head[1] = _anchorrt.Find("chair/man/headobj/head").gameObject;
            _head[2] = _anchorlt.Find("chair/man/headobj/head").gameObject;

            //头像动画体
            _headAnimitation[0] = _anchorleftbottom.Find("chair/man/headobj").gameObject;
            _headAnimitation[1] = _anchorrt.Find("chair/man/headobj").gameObject;
            _headAnimitation[2] = _anchorlt.Find("chair/man/headobj").gameObject;


            // Head animators start off; ChangeEffect turns them on briefly and
            // WaitheadScale turns them off again.
            foreach (GameObject go in _head)
            {
                go.GetComponent<Animator>().enabled = false;
            }

            //头像变化参数
            float[] c1 = new float[3] { 0, 0f, 30f };
            float[] c2 = new float[3] { 0, -30f, 0f };
            float[] c3 = new float[3] { 0, -30f, 30f };
            object[] obj = new object[3] { c1, c2, c3 };
            for (int i = 0; i < 3; i++)
            {
                AltaNex.SSWYHeadAnimation red = _head[i].AddComponent<AltaNex.SSWYHeadAnimation>();
                red.Init(i, _head[i], (float[])obj[i]);
            }

            //头像牌皮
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



            //农民胳膊纸牌
            this.manArm[0] = _anchorleftbottom.Find("chair/man/ddz").gameObject;
            this.manArm[1] = _anchorrt.Find("chair/man/ddz").gameObject;
            this.manArm[2] = _anchorlt.Find("chair/man/ddz").gameObject;

            // These paths follow the model's bone hierarchy down to the left hand, so they must
            // match the model exactly or Find returns null and .gameObject throws.
            this.lefthandcard[0] = manArm[0].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            this.lefthandcard[1] = manArm[1].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            this.lefthandcard[2] = manArm[2].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;


            //地主icon
            _dizhuIcon[0] = _anchorleftbottom.Find("dizhupan/dizhu").gameObject;
            _dizhuIcon[1] = _anchorrt.Find("dizhupan/dizhu").gameObject;
            _dizhuIcon[2] = _anchorlt.Find("dizhupan/dizhu").gameObject;
            foreach (GameObject go in _dizhuIcon)
            {
                go.SetActive(false);
            }



            //踹icon
            _chuaiIcon[0] = _anchorleftbottom.Find("chuai").gameObject;
            _chuaiIcon[1] = _anchorrt.Find("chuai").gameObject;
            _chuaiIcon[2] = _anchorlt.Find("chuai").gameObject;
            foreach (GameObject go in _chuaiIcon)
            {
                go.SetActive(false);
            }

            //纸牌
            _pokernum[0] = _anchorrt.Find("pokernum/Label").GetComponent<UILabel>();
            _pokernum[1] = _anchorlt.Find("pokernum/Label").GetComponent<UILabel>();
            foreach (UILabel l in _pokernum)
            {
                l.text = string.Empty;
            }


            //座位
            _zuodian[0] = _anchorleftbottom.Find("chair").gameObject;
            _zuodian[1] = _anchorrt.Find("chair").gameObject;
            _zuodian[2] = _anchorlt.Find("chair").gameObject;

            //石头
            _stone[0] = _anchorleftbottom.Find("chair/stone").gameObject;
            _stone[1] = _anchorrt.Find("chair/stone").gameObject;
            _stone[2] = _anchorlt.Find("chair/stone").gameObject;

            foreach (var item in _stone)
            {
                item.SetActive(false);
            }

            //名字
            _username[0] = _anchorleftbottom.Find("name").gameObject;
            _username[1] = _anchorrt.Find("name").gameObject;
            _username[2] = _anchorlt.Find("name").gameObject;

            // Clears both the uid sub-label and the name label of every seat. SetUsername later
            // fills the name and hides the uid.
            for (int i = 0; i < 3; i++)
            {
                _username[i].transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
            }

            foreach (GameObject item in this._username)
            {
                item.GetComponent<UILabel>().text = string.Empty;
            }


            //背景
            _anchorleftbottom.transform.Find("tips/crab").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");

            this._tipsMymoneyInfo = _anchorleftbottom.transform.Find("tips").gameObject;
            _tipsMymoneyInfo.SetActive(false);

            _champininfo = _anchorleftbottom.transform.Find("champininfo").gameObject;
            _champininfo.SetActive(false);
            _myGold = _anchorleftbottom.Find("gold/Label").gameObject;
            _myGold.transform.parent.gameObject.SetActive(false);

            _mypangxie = _anchorleftbottom.Find("pangxie/Label").gameObject;
            _mypangxie.transform.parent.gameObject.SetActive(false);

            _myHead = _anchorleftbottom.transform.Find("chair/man/headobj/head").gameObject;
            

            // The press is delivered when the button's tween finishes, not at touch time, and the
            // default press sound is turned off for this button.
            _btnInterting = _anchorleftbottom.Find("btninsterting").gameObject;
            ButtonEvent btnIntertingEvent = ButtonEvent.Get(_btnInterting);
            btnIntertingEvent.SetPlayTweenFinishCallBack(this.Onpress);
            btnIntertingEvent.IsPressTruePlaySound = false;

            

            //光效
            _shine = common.Find("shineAnimition").gameObject;

            _myShine = _anchorleftbottom.Find("myshine").gameObject;
            _myShine.SetActive(false);

            //光效挂点
            _shinePatent[0] = _anchorleftbottom.Find("chair/shine");
            _shinePatent[1] = _anchorrt.Find("chair/shine");
            _shinePatent[2] = _anchorlt.Find("chair/shine");

            //换头像动画
            _changeEffect = common.Find("change_effect").gameObject;

            _chuaiAnmition = common.Find("chuaiAnim").gameObject;
            _chuaiAnmition.SetActive(false);

            _baojingdeng[0] = _anchorrt.Find("jingdeng/jingao").gameObject;
            _baojingdeng[1] = _anchorlt.Find("jingdeng/jingao").gameObject;

            _view.GetComponent<UIPanel>().enabled = false;
            _view.GetComponent<UIPanel>().enabled = true;

            _ftableJushu = _anchorrb.Find("totalprogress").gameObject;
            _ftableJushu.SetActive(false);

            _heitao4Anmitation = baseParent.transform.Find("s_4").gameObject;
            _heitao4Anmitation.SetActive(false);

            // Only the two opponent heads get press handlers. The local player's head at seat 0
            // gets none here.
            UIEventListener.Get(_head[1]).onPress += OnPressUserHead1;
            UIEventListener.Get(_head[2]).onPress += OnPressUserHead2;

            // Seat 0's prop anchor sits under the chair, while seats 1 and 2 use anchors under the
            // figure. InitPlayerPropPosition publishes all three in seat order.
            playerPropPos0 = _anchorleftbottom.Find("chair/playerPropPos0");
            playerPropPos1 = _anchorrt.Find("chair/man/playerPropPos1");
            playerPropPos2 = _anchorlt.Find("chair/man/playerPropPos2");
            playercardpos0 = _anchorleftbottom.Find("playercardpos0");
            playercardpos1 = _anchorrt.Find("playercardpos1");
            playercardpos2 = _anchorlt.Find("playercardpos2");

            chuaiPosi0 = _anchorleftbottom.Find("chair/chuaiPosi");
            chuaiPosi1 = _anchorrt.Find("chair/chuaiPosi");
            chuaiPosi2 = _anchorlt.Find("chair/chuaiPosi");

            chuaiTrans[0] = chuaiPosi0;
            chuaiTrans[1] = chuaiPosi1;
            chuaiTrans[2] = chuaiPosi2;

            // This is the template for the remaining-cards effect. It is hidden before cloning, so
            // the clones made below also start hidden until ShowBaoJingDeng turns them on.
            lastCardBaojing = common.Find("shengyupaishu_effect").GetComponent<Transform>().gameObject;
            lastCardBaojing.gameObject.SetActive(false);

            // Clone the remaining-cards effect under each opponent's card-count parent once, named
            // "last" so ShowBaoJingDeng can find it. The name check keeps a second
            // InitUI call from adding duplicates.
            if (_pokernum[0].transform.parent.Find("last") == null)
            {
                GameObject go = NGUITools.AddChild(_pokernum[0].transform.parent.gameObject, lastCardBaojing);
                go.name = "last";
            }
            if (_pokernum[1].transform.parent.Find("last") == null)
            {
                GameObject go = NGUITools.AddChild(_pokernum[1].transform.parent.gameObject, lastCardBaojing);
                go.name = "last";
            }

            // Registers this view with the change-hero script when one exists. ChangeEffect and
            // SetHeroHeroNoAnmation later call into that script.
            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.Set(this);
            }
        }

        /// <summary>
        /// The callback fires on press only, not again on release.
        /// </summary>
        private void OnPressUserHead1(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(1);
        }

        /// <summary>
        /// Same as OnPressUserHead1, but reports seat 2.
        /// </summary>
        private void OnPressUserHead2(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(2);
        }

        public virtual void UpdateMyChampinShipInfo()
        {
        }


        /// <summary>
        /// Returns null until the view object exists.
        /// </summary>
        public Transform GetSceneTransform()
        {
            if (_view != null)
            {
                return _view.transform;
            }
            return null;
        }
        

        /// <summary>
        /// The index argument is not read in this base version. The stones and both opponents'
        /// "huabian" nodes are always hidden.
        /// </summary>
        public virtual void ShowDeskHuabian(int index)
        {
            bool sf = false;
            foreach (GameObject go in _stone)
            {
                go.SetActive(sf);
            }
            _anchorrt.Find("chair/huabian").gameObject.SetActive(sf);
            _anchorlt.Find("chair/huabian").gameObject.SetActive(sf);
        }

        public virtual void UpdateZuodian(int index)
        {
        }
        /// <summary>
        /// function must have a subscriber; calling the event with none would throw.
        /// </summary>
        public void Onpress()
        {
            this.function();
            ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(0.22f);
        }
        /// <summary>
        /// 显示或隐藏人物
        /// </summary>
        /// <param name="dinfo"></param>
        public virtual void SetManActive(RALREVANDeskInfo dinfo)
        {
            // Sites outside 0..2 are ignored, because the per-seat arrays have three entries.
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            _man[dinfo.Nsite].SetActive(dinfo.Acticve);
        }

        public virtual void SetDizhuIconActive(RALREVANDeskInfo dinfo)
        {
            // The desk proxy is fetched again here, not read from the jzdproxy field. For example,
            // with NDizhuSite = 1, a call for site 1 with Acticve true leaves only icon 1 shown. A
            // call for site 2 hides all three icons, including the landlord's.
            PririRexDeskPController pririRexVProxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            // All three icons are hidden first, so at most the landlord's icon is shown afterwards.
            SetAllDizhuIconHide();
            if (dinfo.Nsite == pririRexVProxy.NDizhuSite && dinfo.Acticve)
            {
                _dizhuIcon[dinfo.Nsite].SetActive(true);
            }
        }
        public virtual void SetAllDizhuIconHide()
        {
            for (int i = 0; i < 3; i++)
            {
                _dizhuIcon[i].SetActive(false);
            }
        }

        public virtual void SetEventIconActive(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            _chuaiIcon[dinfo.Nsite].SetActive(dinfo.Acticve);
            // ChuaiType 0 selects the "踹" sprite. Any other value selects "反踹".
            if (dinfo.ChuaiType == 0)
            {
                _chuaiIcon[dinfo.Nsite].GetComponent<UISprite>().spriteName = "踹";
            }
            else
            {
                _chuaiIcon[dinfo.Nsite].GetComponent<UISprite>().spriteName = "反踹";
            }
        }
        public virtual void SetAllEventIconHide()
        {
            foreach (GameObject go in _chuaiIcon)
            {
                go.SetActive(false);
            }
        }

        /// <summary>
        /// One shared shine object moves between seats. For example, site 2 with Acticve true
        /// parents _shine to seat 2's mount at local zero and hides _myShine. Site 0 instead shows
        /// or hides _myShine and always hides the shared shine.
        /// </summary>
        public virtual void SetShineActive(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            GameObject go = _shine;
            go.SetActive(dinfo.Acticve);
            go.transform.parent = _shinePatent[dinfo.Nsite];
            go.transform.localPosition = Vector3.zero;
            if (dinfo.Nsite == 0)
            {
                _myShine.SetActive(dinfo.Acticve);
                go.SetActive(false);
            }
            else
            {
                _myShine.SetActive(false);
            }

        }

        //显示纸牌数量
        public virtual void SetPokerNum(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
            {
                return;
            }
            // A count of -1 clears the label instead of showing a number. The index is the site
            // itself: the senders pass the opponent's seat less one, so site 0 is the right-top
            // label and site 1 the left-top one.
            if (dinfo.Pokernum == -1)
            {
                _pokernum[dinfo.Nsite].text = string.Empty;
            }
            else
            {
                _pokernum[dinfo.Nsite].text = dinfo.Pokernum.ToString();
            }
        }

        /// <summary>
        /// Hides the uid sub-label each time a name is set.
        /// </summary>
        public virtual void SetUsername(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            _username[dinfo.Nsite].GetComponent<UILabel>().text = dinfo.Username;
            _username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
        }

        public void SetMyGold(string gold)
        {
            _myGold.GetComponent<UILabel>().text = gold;
        }

        public void SetMyPangxie(string pangxie)
        {
            _mypangxie.GetComponent<UILabel>().text = pangxie;
        }

        public virtual void PlayHeroAnmi(RALREVANDeskInfo dinfo)
        {
            // Types above 6 fall back to 0 ("idle"), since sAnmi has seven entries (0..6).
            // Negative values are not caught and would throw on the array index.
            if (dinfo.NAnmitype > 6)
            {
                dinfo.NAnmitype = 0;
            }
            // The clip is looked up by name in the seat model's Animation, so each sAnmi entry
            // must exist as a clip on that model.
            manArm[dinfo.Nsite].GetComponent<Animation>().Play(sAnmi[dinfo.NAnmitype]);

            if (dinfo.NAnmitype == 3)
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            else
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().wrapMode = WrapMode.Once;
            }
            // The hand-held card is hidden for idle (0), win (4) and lose (5), and shown for every
            // other clip.
            if (dinfo.NAnmitype == 0 || dinfo.NAnmitype == 4 || dinfo.NAnmitype == 5)
            {
                lefthandcard[dinfo.Nsite].SetActive(false);
            }
            else
            {
                lefthandcard[dinfo.Nsite].SetActive(true);
            }
            if (dinfo.NAnmitype == 2)
            {
                manArm[dinfo.Nsite].GetComponent<Animation>()["chupai"].speed = 0.5f;
            }
            // Win and lose clips do not loop. The coroutine returns the figure to idle after the
            // clip ends, and it is started on Main.instance so it runs on that object.
            if (dinfo.NAnmitype == 4 || dinfo.NAnmitype == 5)
            {
                Main.instance.StartCoroutine(CheckIsPlayFinsh(dinfo));
            }
        }

        /// <summary>
        /// Waits for the length of the clip that was just played, then plays "idle". For example, a
        /// 2 s "shengli" clip switches to idle after 2 s. If the clip lookup throws, the delay
        /// stays 0 and idle is attempted at the next resume; errors in either step are swallowed.
        /// </summary>
        public virtual IEnumerator CheckIsPlayFinsh(RALREVANDeskInfo dinfo)
        {
            float fdelayTime = 0f;
            try
            {
                fdelayTime = manArm[dinfo.Nsite].GetComponent<Animation>()[sAnmi[dinfo.NAnmitype]].length;
            }
            catch { }

            yield return new WaitForSeconds(fdelayTime);
            try
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().Play(sAnmi[0]);
            }
            catch { }
        }

        /// <summary>
        /// Starts the head-change effect for one seat. It attaches the shared burst effect to the
        /// head and sets the farmer sprites. Toggling the head object and its Animator off and on
        /// makes the head animation start from its beginning, and the script then continues the
        /// timed sequence.
        /// </summary>
        public virtual void ChangeEffect(int site)
        {
            GameObject brust = _changeEffect;
            brust.SetActive(true);
            // The shared change effect is parented to the target head. It is switched off again in
            // the second step of WaitheadScale.
            brust.transform.parent = _head[site].transform;
            brust.transform.localPosition = Vector3.zero;
            brust.transform.localScale = Vector3.one;
            brust.transform.localRotation = Quaternion.Euler(Vector3.zero);
            _head[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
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
        /// Runs in three steps, 0.25 s apart. At 0.25 s the head switches to the landlord sprites
        /// and plays "bianshen". At 0.5 s the burst is hidden, the scale is reset and the Animator
        /// is stopped. At 0.75 s the Animator is stopped once more. Each step has its own try
        /// block, so a failure in one does not stop the later steps.
        /// </summary>
        IEnumerator WaitheadScale(int site)
        {
            yield return new WaitForSeconds(0.25f);
            try
            {
                _head[site].GetComponent<UISprite>().spriteName = "ddz-513";
                _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "dizhu_shiine";
                _head[site].GetComponent<UISprite>().MakePixelPerfect();
                this.PlayHeroAnmi(new RALREVANDeskInfo(site, AnmiName.bianshen));
            }
            catch
            { }

            yield return new WaitForSeconds(0.25f);
            try
            {
                _changeEffect.SetActive(false);
                _head[site].transform.localScale = Vector3.one;
                _head[site].GetComponent<Animator>().enabled = false;
            }
            catch (System.Exception)
            {
            }

            yield return new WaitForSeconds(0.25f);
            try
            {
                _head[site].GetComponent<Animator>().enabled = false;
            }
            catch
            { }

            yield break;
        }

        /// <summary>
        /// Sets the final heads with no animation. Any pending head-change sequence is stopped
        /// first. For example, site 2 gets "ddz-513" while seats 0 and 1 get "ddz-512". Every
        /// overlay "Sprite" is set to alpha 0.01, which makes it nearly invisible.
        /// </summary>
        public virtual void SetHeroHeroNoAnmation(int site)
        {
            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.StopWaitheadScale();
            }

            try
            {

                for (int i = 0; i < 3; i++)
                {
                    if (i == site)
                    {
                        _head[i].GetComponent<UISprite>().spriteName = "ddz-513";
                    }
                    else
                    {
                        _head[i].GetComponent<UISprite>().spriteName = "ddz-512";
                    }
                    _head[i].transform.Find("Sprite").GetComponent<UISprite>().alpha = 0.01f;
                    _head[i].GetComponent<UISprite>().MakePixelPerfect();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Restores the farmer head for one seat. The overlay's Color32 alpha of 1 out of 255
        /// leaves it almost fully transparent.
        /// </summary>
        public virtual void SetNongminHead(int site)
        {
            _head[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _head[site].GetComponent<UISprite>().MakePixelPerfect();
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().color = new Color32(255, 255, 255, 1);
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().MakePixelPerfect();
        }

        /// <summary>
        /// Plays the look animation toward Targetsite. It uses the SSWYHeadAnimation component that
        /// InitUI added to each head, so InitUI must have run.
        /// </summary>
        public virtual void PlayLookAnimation(HeroInfo hinfo)
        {
            _head[hinfo.Nsite].GetComponent<AltaNex.SSWYHeadAnimation>().Play(hinfo.Targetsite);
        }

        /// <summary>
        /// Plays the head-shake clip only when Active is set. An inactive call does nothing and
        /// does not stop a clip already playing.
        /// </summary>
        public void PlayHeroYaotou(HeroInfo hinfo)
        {
            if (hinfo.Active)
            {
                _headAnimitation[hinfo.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("head_no");
            }
        }

        /// <summary>
        /// Kick reaction on the target seat: plays the "head_chuai" head clip, then the "bianshen"
        /// body animation. Any failure is swallowed.
        /// </summary>
        public virtual void PlayHeroInChuai(int target)
        {
            try
            {
                _headAnimitation[target].GetComponent<Animation>().GetComponent<Animation>().Play("head_chuai");
                this.PlayHeroAnmi(new RALREVANDeskInfo(target, AnmiName.bianshen));
            }
            catch
            { }
        }
        /// <summary>
        /// Returns three vectors for a source and target seat pair, chosen by device type. The
        /// branch after iPhone4 repeats the iPhone4 values. Any pair not listed, such as the same
        /// seat twice or a seat outside 0..2, returns an empty list.
        /// </summary>
        List<Vector3> UpdateTransformbyScreen(int nSouse, int target)
        {
            List<Vector3> l = new List<Vector3>();

            if (RALREVANEntry.MobileType == RALREVANMobileType.iPhone5_android)
            {
                if (nSouse == 0 && target == 1)
                {
                    //player - left
                    l.Add(new Vector3(-330f, 54f, 0f));
                    l.Add(new Vector3(415f, 187f, 0f));
                    l.Add(new Vector3(0f, -180f, -80f));
                }
                else if (nSouse == 0 && target == 2)
                {
                    //player - right
                    l.Add(new Vector3(0f, -3f, 0f));
                    l.Add(new Vector3(-418f, 179f, 0f));
                    l.Add(new Vector3(0f, 0f, -80f));
                }
                else if (nSouse == 1 && target == 0)
                {
                    //left - player
                    l.Add(new Vector3(341f, 157f, 0f));
                    l.Add(new Vector3(-398f, 8f, 0f));
                    l.Add(new Vector3(0f, 0f, -30f));
                }
                else if (nSouse == 1 && target == 2)
                {
                    //left - right
                    l.Add(new Vector3(321f, 200f, 0f));
                    l.Add(new Vector3(-387f, 190f, 0f));
                    l.Add(new Vector3(0f, 0f, -42f));
                }
                else if (nSouse == 2 && target == 0)
                {
                    //right - player
                    l.Add(new Vector3(-315f, 160f, 0f));
                    l.Add(new Vector3(-37f, -16f, 0f));
                    l.Add(new Vector3(0f, -180f, 0f));
                }
                else if (nSouse == 2 && target == 1)
                {
                    //right - left
                    l.Add(new Vector3(-315f, 190f, 0f));
                    l.Add(new Vector3(375f, 213f, 0f));
                    l.Add(new Vector3(0f, -180f, -42f));
                }
            }
            else if (RALREVANEntry.MobileType == RALREVANMobileType.iPhone4)
            {
                if (nSouse == 0 && target == 1)
                {
                    //player - left
                    l.Add(new Vector3(-236f, 42f, 0f));
                    l.Add(new Vector3(333f, 187f, 0f));
                    l.Add(new Vector3(0f, -180f, -80f));
                }
                else if (nSouse == 0 && target == 2)
                {
                    //player - right
                    l.Add(new Vector3(0f, 0f, 0f));
                    l.Add(new Vector3(-323f, 185f, 0f));
                    l.Add(new Vector3(0f, 0f, -80f));
                }
                else if (nSouse == 1 && target == 0)
                {
                    //left - player
                    l.Add(new Vector3(245f, 165f, 0f));
                    l.Add(new Vector3(-318f, 8f, 0f));
                    l.Add(new Vector3(0f, 0f, -25f));
                }
                else if (nSouse == 1 && target == 2)
                {
                    //left - right
                    l.Add(new Vector3(230f, 197f, 0f));
                    l.Add(new Vector3(-314f, 230f, 0f));
                    l.Add(new Vector3(0f, 0f, -41f));
                }
                else if (nSouse == 2 && target == 0)
                {
                    //right - player
                    l.Add(new Vector3(-234f, 167f, 0f));
                    l.Add(new Vector3(0f, -19f, 0f));
                    l.Add(new Vector3(0f, -180f, 0f));
                }
                else if (nSouse == 2 && target == 1)
                {
                    //right - left
                    l.Add(new Vector3(-224f, 217f, 0f));
                    l.Add(new Vector3(311f, 227f, 0f));
                    l.Add(new Vector3(0f, -180f, -50f));
                }
            }
            else
            {
                //与4完全一致
                if (nSouse == 0 && target == 1)
                {
                    //player - left
                    l.Add(new Vector3(-236f, 42f, 0f));
                    l.Add(new Vector3(333f, 187f, 0f));
                    l.Add(new Vector3(0f, -180f, -80f));
                }
                else if (nSouse == 0 && target == 2)
                {
                    //player - right
                    l.Add(new Vector3(0f, 0f, 0f));
                    l.Add(new Vector3(-323f, 185f, 0f));
                    l.Add(new Vector3(0f, 0f, -80f));
                }
                else if (nSouse == 1 && target == 0)
                {
                    //left - player
                    l.Add(new Vector3(245f, 165f, 0f));
                    l.Add(new Vector3(-318f, 8f, 0f));
                    l.Add(new Vector3(0f, 0f, -25f));
                }
                else if (nSouse == 1 && target == 2)
                {
                    //left - right
                    l.Add(new Vector3(230f, 197f, 0f));
                    l.Add(new Vector3(-314f, 230f, 0f));
                    l.Add(new Vector3(0f, 0f, -41f));
                }
                else if (nSouse == 2 && target == 0)
                {
                    //right - player
                    l.Add(new Vector3(-234f, 167f, 0f));
                    l.Add(new Vector3(0f, -19f, 0f));
                    l.Add(new Vector3(0f, -180f, 0f));
                }
                else if (nSouse == 2 && target == 1)
                {
                    //right - left
                    l.Add(new Vector3(-224f, 217f, 0f));
                    l.Add(new Vector3(311f, 227f, 0f));
                    l.Add(new Vector3(0f, -180f, -50f));
                }
            }

            return l;
        }

        /// <summary>
        /// Plays the kick effect from one seat to another. Anchors are found by the name
        /// "chuaiPosi{source}_{target}": the start point under the source seat's "start" node and
        /// the end point under the target seat's "end" node. For example, source 1 and target 0 use
        /// chuaiTrans[1]/start/chuaiPosi1_0 and chuaiTrans[0]/end/chuaiPosi1_0.
        /// </summary>
        public virtual void ChuaiDizhuAnmition(HeroInfo hinfo)
        {
            try
            {
                int nSouse = hinfo.Nsite;
                int target = hinfo.Targetsite;
                // Sites outside 0..2 would index past chuaiTrans, so the kick is skipped.
                if (nSouse < 0 || nSouse > 2 || target < 0 || target > 2)
                {
                    return;
                }

                _chuaiAnmition.SetActive(true);
                TweenPosition tp = _chuaiAnmition.GetComponent<TweenPosition>();
                // Setting tweenFactor to 0 rewinds the tween so that PlayForward starts from the
                // beginning. worldSpace is needed because from and to are world positions taken
                // from the anchors.
                tp.tweenFactor = 0;
                tp.worldSpace = true;
                _chuaiAnmition.transform.position = chuaiTrans[nSouse].Find("start/" + "chuaiPosi" + nSouse + "_" + target).position;
                tp.from = chuaiTrans[nSouse].Find("start/" + "chuaiPosi" + nSouse + "_" + target).position;
                tp.to = chuaiTrans[target].Find("end/" + "chuaiPosi" + nSouse + "_" + target).position;
                tp.PlayForward();
                // The effect is rotated to face the way the end anchor faces.
                _chuaiAnmition.transform.rotation = chuaiTrans[target].Find("end/" + "chuaiPosi" + nSouse + "_" + target).rotation;
                // ChuaiFinish's two waits add up to 0.5 s: the sound plays at 0.35 s, and the
                // hit reaction plus hiding the effect come at 0.5 s.
                Main.instance.StartCoroutine(ChuaiFinish(target));
            }
            catch
            {
            }
        }
        public virtual IEnumerator ChuaiFinish(int target)
        {
            yield return new WaitForSeconds(0.35f);
            PririRexSoundHelper.instance.PlayEffectSound("01");
            yield return new WaitForSeconds(0.15f);
            PlayHeroInChuai(target);
            _chuaiAnmition.SetActive(false);
        }
        /// <summary>
        /// Seat 0, the local player, has no card-count label, so it is ignored.
        /// </summary>
        public virtual void ShowBaoJingDeng(RALREVANDeskInfo dinfo)
        {
            int site = 0;
            if (dinfo.Nsite == 0)
            {
                return;
            }
            // Seats are shifted down by one to index the two-entry label array. For example, Nsite
            // 2 gives site 1, which is the left-top label's "last" effect.
            site = dinfo.Nsite - 1;
            if (site < _pokernum.Length)
            {
                // The "last" child is the copy of the remaining-cards effect that InitUI
                // clones under each card-count parent, so this relies on InitUI having run
                // first.
                _pokernum[site].transform.parent.Find("last").gameObject.SetActive(dinfo.Acticve);
            }

        }

        /// <summary>
        /// Disabling the button sets its disabled colour to white with alpha 102, about 40%
        /// opacity. Enabling it leaves the last disabled colour in place.
        /// </summary>
        public virtual void SetBtnInstertingActive(bool active)
        {
            Color32 c = new Color32();
            c.r = 255;
            c.g = 255;
            c.b = 255;
            if (active)
            {
            }
            else
            {
                c.a = 102;
                _btnInterting.GetComponent<ButtonEvent>().DisableColor = c;
            }
            _btnInterting.GetComponent<ButtonEvent>().isEnabled = active;

        }

        /// <summary>
        /// Shows the spade-4 root, then hides its children "0", "1" and "2" so that only the given
        /// seat's child is turned on by the coroutine.
        /// </summary>
        public virtual void ShowHeiTao4(int site)
        {
            _heitao4Anmitation.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                _heitao4Anmitation.transform.Find(i.ToString()).gameObject.SetActive(false);
            }
            Main.instance.StartCoroutine(PlayHeiTao4Anmitation(site));
        }
        /// <summary>
        /// Shows the seat's child at once. After 0.5 s it sends the
        /// "JzdMenuMediatorshowintertinglabel" notification with a HeroInfo for the same seat.
        /// </summary>
        public IEnumerator PlayHeiTao4Anmitation(int site)
        {
            _heitao4Anmitation.transform.Find(site.ToString()).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            GameFacade.Instance.SendNotification("JzdMenuMediatorshowintertinglabel", new HeroInfo(site, "我先出"));
        }

        /// <summary>
        /// Hides every seat child and then the root, swallowing any lookup failure. A
        /// PlayHeiTao4Anmitation that is already waiting is not stopped, so its notification is
        /// still sent.
        /// </summary>
        public void SetHeitao4Hide()
        {
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    _heitao4Anmitation.transform.Find(i.ToString()).gameObject.SetActive(false);
                }
                _heitao4Anmitation.SetActive(false);
            }
            catch { }
        }

        /// <summary>
        /// Reads the current money from the game client, not from the player proxy.
        /// </summary>
        public virtual void UpdateMyBean()
        {
            int curBean = ElteNo.CBase.GameClient.GetMyCurMoney();
            _myGold.GetComponent<UILabel>().text = curBean.ToString();
        }
        /// <summary>
        /// Looks up the player proxy again instead of using the proxy field, and shows its PangXie
        /// count.
        /// </summary>
        public virtual void UpdateMyCrab()
        {
            BririBex.RALREVANPlayerPController proxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as BririBex.RALREVANPlayerPController;
            int msg = proxy.MyInfo.PangXie;
            _mypangxie.GetComponent<UILabel>().text = msg.ToString();

        }

        /// <summary>
        /// Publishes the three card anchors in seat order under the "playerCard" tag. oncoordinate
        /// must be assigned before this call, because it is invoked without a null check.
        /// </summary>
        public virtual void InitPlayerCardPosition()
        {
            List<Transform> l = new List<Transform>();
            l.Add(playercardpos0);
            l.Add(playercardpos1);
            l.Add(playercardpos2);
            oncoordinate("playerCard", l);
        }

        /// <summary>
        /// Same as InitPlayerCardPosition, but publishes the prop anchors under the "PlayerProp"
        /// tag.
        /// </summary>
        public virtual void InitPlayerPropPosition()
        {
            List<Transform> l = new List<Transform>();
            l.Add(playerPropPos0);
            l.Add(playerPropPos1);
            l.Add(playerPropPos2);
            oncoordinate("PlayerProp", l);
        }

        public virtual void ShowPlayerChattips(ChatInfo info)
        {
        }

        /// <summary>
        /// The base version only hides the total-progress node.
        /// </summary>
        public virtual void SetFtableJuShu()
        {
            _ftableJushu.SetActive(false);

        }


        public virtual void ShowSpecialBgEffect()
        {

        }

        public virtual void ShowJzdFiveFtableScore()
        {

        }

        public virtual void StopUpdateTime()
        {

        }
        /// <summary>
        /// Puts back the three-seat kick anchors captured in InitUI, undoing any remapping
        /// that subclasses make.
        /// </summary>
        public virtual void InitChuaiPosition()
        {
            chuaiTrans[0] = chuaiPosi0;
            chuaiTrans[1] = chuaiPosi1;
            chuaiTrans[2] = chuaiPosi2;
        }

        public virtual void ShowFriendRoomId()
        {

        }
    }
}
