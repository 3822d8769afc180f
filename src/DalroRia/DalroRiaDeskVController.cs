/*
 * Drives the table view of a three-seat card game built on NGUI. It finds seat widgets in a prefab
 * layout, caches them in arrays indexed by seat, and then updates them from RALREVANDeskInfo and
 * HeroInfo values. Prog_InitView chooses the three-player layout as baseParent and then calls
 * InitUI, which fills the seat arrays that the later setters read. Seat 0 is the local player
 * under the left-bottom anchor, and seats 1 and 2 sit under the right-top and left-top anchors.
 * The shine, change and chuai effects are single shared objects that are moved or reparented to
 * whichever seat is shown, and timed sequences run as coroutines on Main.instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using AltaNex;

namespace DalroRia
{
    /// <summary>
    /// The object is built in two stages: the constructor only fetches the player proxy, and the
    /// widget fields stay unset until Prog_InitView and InitUI have run.
    /// </summary>
    public class DalroRiaDeskVController : RALREVANViewLocalBase
    {
        #region Variable
        /// <summary>
        /// Clip names for the seat character. The order matters: PlayHeroAnmi tests indices 0,
        /// 2, 3, 4 and 5 by number, so reordering this list changes which clip loops, hides the
        /// hand card or returns to idle.
        /// </summary>
        private string[] sAnmi = { "idle", "chipai", "chupai", "daiji", "shengli", "shibai", "bianshen" };

        /// <summary>
        /// Seat-indexed roots of the character models. PlayHeroAnmi plays clips on the Animation
        /// component of each root.
        /// </summary>
        public GameObject[] manArm = new GameObject[3];
        /// <summary>
        /// Seat-indexed card objects held in each character's left hand. PlayHeroAnmi shows or
        /// hides them depending on the clip.
        /// </summary>
        public GameObject[] lefthandcard = new GameObject[3];

        /// <summary>
        /// Seat order for every three-element array in this class: 0 is the left-bottom anchor, 1
        /// is right-top and 2 is left-top, as InitUI fills them.
        /// </summary>
        public GameObject[] _man = new GameObject[3];
        public GameObject[] _dizhuIcon = new GameObject[3];
        public GameObject[] _chuaiIcon = new GameObject[3];
        public GameObject[] _zuodian = new GameObject[3];
        public GameObject[] _username = new GameObject[3];
        /// <summary>
        /// There are only two labels, and they belong to the right-top and left-top seats. The
        /// left-bottom seat has no card-count label.
        /// </summary>
        public UILabel[] _pokernum = new UILabel[2];
        public GameObject _myGold;
        public GameObject _mypangxie;

        public GameObject _tipsMymoneyInfo;
        public GameObject _champininfo;

        public GameObject _ftableJushu;
        public GameObject _btnInterting;

        public UITexture _bg;
        /// <summary>
        /// InitUI wires the in-room button to Onpress, and Onpress raises this event.
        /// </summary>
        public event Action function;


        #region 球定位- Inspector

        public Transform _anchorlb;
        public Transform anchorlbPc;
        public Transform _anchorleftbottom;
        public Transform _anchorrt;
        public Transform _anchorlt;
        public Transform _anchorrb;
        public Transform _anchorcenter;

        /// <summary>
        /// A single shine object shared by the other seats. SetShineActive reparents it under the
        /// chosen seat's chair/shine.
        /// </summary>
        public GameObject _shine;
        public GameObject _myShine;
        public GameObject _myHead;
        /// <summary>
        /// The parents that SetShineActive attaches the shared shine to, by seat.
        /// </summary>
        public Transform[] _shinePatent = new Transform[3];

        /// <summary>
        /// A single change effect. ChangeEffect reparents it under the head of the seat that
        /// changes.
        /// </summary>
        public GameObject _changeEffect;

        public Transform[] _chair = new Transform[3];
        public GameObject[] _head = new GameObject[3];

        public GameObject[] _headAnimitation = new GameObject[3];
        /// <summary>
        /// A single chuai animation object. ChuaiDizhuAnmition moves it from one seat to another.
        /// </summary>
        public GameObject _chuaiAnmition;
        /// <summary>
        /// Warning-light objects, found only for seats 1 and 2.
        /// </summary>
        public GameObject[] _baojingdeng = new GameObject[2];
        public GameObject[] _stone = new GameObject[3];
        public RALREVANPlayerPController proxy;

        public Transform threePeople;
        public Transform threePeopleFTable;
        public Transform fivePeople;
        public Transform fouPeople;
        public Transform baseParent;
        public Transform common;

        public Transform chuaiPosi0;
        public Transform chuaiPosi1;
        public Transform chuaiPosi2;
        /// <summary>
        /// The chuaiPosi transforms by seat. ChuaiDizhuAnmition looks up named start and end
        /// children under them.
        /// </summary>
        public Transform[] chuaiTrans = new Transform[3];

        public Transform playerPropPos0;
        public Transform playerPropPos1;
        public Transform playerPropPos2;

        public Transform playercardpos0;
        public Transform playercardpos1;
        public Transform playercardpos2;

        /// <summary>
        /// 点击好友桌头像的函数
        /// </summary>
        public Action<int> onPressFTableHead;

        /// <summary>
        /// Receives a key string and a list of transforms in seat order. InitPlayerCardPosition
        /// sends "playerCard" and InitPlayerPropPosition sends "PlayerProp".
        /// </summary>
        public Action<string, List<Transform>> oncoordinate;

        /// <summary>
        /// Template for the remaining-cards effect. InitUI copies it under each card-count label's
        /// parent and keeps the template itself hidden.
        /// </summary>
        public GameObject lastCardBaojing;

        #endregion



        #endregion


        #region Async method Asy


        #endregion

        #region Functions
        #region Constructor/Initializtion Fun


        /// <summary>
        /// The base class receives the asset. The proxy is fetched once here, and InitUI later
        /// reads the local player's nick and PangXie from it.
        /// </summary>
        public DalroRiaDeskVController(SSWYUIAsset asset)
            : base(asset)
        {
            // If the registered proxy is not an RALREVANPlayerPController, the as-cast leaves
            // proxy null, and InitUI then throws when it reads MyInfo.
            proxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void Prog_InitView()
        {
            // The base initialisation runs first, because every lookup below reads _view.
            base.Prog_InitView();
            // All four layouts are looked up and hidden. Only the three-player layout becomes the
            // base parent, and it is shown again at the end of InitUI. Find returns null for
            // a missing child, so each of these children must exist in the prefab.
            threePeople = _view.transform.Find("ThreePeople");
            threePeopleFTable = _view.transform.Find("ThreePeopleFriendTable");
            fivePeople = _view.transform.Find("FivePeople");
            fouPeople = _view.transform.Find("FourPeople");
            common = _view.transform.Find("common");
            threePeople.gameObject.SetActive(false);
            fivePeople.gameObject.SetActive(false);
            threePeopleFTable.gameObject.SetActive(false);
            threePeople.gameObject.SetActive(false);
            fouPeople.gameObject.SetActive(false);
            baseParent = threePeople;

            // Init UIinfo

            InitUI();


        }

        /// <summary>
        /// Fills the seat arrays from baseParent, so baseParent must be set before this runs. The
        /// left-bottom seat is taken from the anchorlbpc child, not from anchorlb, which stays
        /// hidden. The method also resets labels and icons, fills in the local player's name, gold
        /// and pangxie values, and wires the button and the head tap handlers. Overrides that skip
        /// the base call must fill the same fields themselves.
        /// </summary>
        public virtual void InitUI()
        {


            _anchorlb = baseParent.transform.Find("anchorlb");
            _anchorrt = baseParent.transform.Find("anchorrt");
            _anchorlt = baseParent.transform.Find("anchorlt");
            _anchorrb = baseParent.transform.Find("anchorrb");
            _anchorcenter = baseParent.transform.Find("anchorCenter");
            _anchorlb.gameObject.SetActive(false);

            // anchorlbpc is hidden and then shown again after it is assigned as the left-bottom
            // anchor, so it ends up active.
            anchorlbPc = baseParent.transform.Find("anchorlbpc");
            anchorlbPc.gameObject.SetActive(false);
            _anchorleftbottom = anchorlbPc;
            anchorlbPc.gameObject.SetActive(true);

            _anchorleftbottom.Find("pangxie/icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");

            _man[0] = _anchorleftbottom.Find("chair/man").gameObject;
            _man[1] = _anchorrt.Find("chair/man").gameObject;
            _man[2] = _anchorlt.Find("chair/man").gameObject;

            _chair[0] = _anchorleftbottom.Find("chair");
            _chair[1] = _anchorrt.Find("chair");
            _chair[2] = _anchorlt.Find("chair");

            // 单人头像
            _head[0] = _anchorleftbottom.Find("chair/man/headobj/head").gameObject;
            _head[1] = _anchorrt.Find("chair/man/headobj/head").gameObject;
            _head[2] = _anchorlt.Find("chair/man/headobj/head").gameObject;
            // 人头动画
            _headAnimitation[0] = _anchorleftbottom.Find("chair/man/headobj").gameObject;
            _headAnimitation[1] = _anchorrt.Find("chair/man/headobj").gameObject;
            _headAnimitation[2] = _anchorlt.Find("chair/man/headobj").gameObject;
            // Head animators start disabled. ChangeEffect re-enables them to replay the head
            // animation.
            foreach (GameObject go in _head)
            {
                go.GetComponent<Animator>().enabled = false;
            }
            // One rotation triple per seat, in seat order. Each triple is given to that seat's
            // SSWYHeadAnimation together with the seat index.
            float[] rotate_0 = new float[] { 0f, 0f, 30f };
            float[] rotate_1 = new float[] { 0f, -30f, 0f };
            float[] rotate_2 = new float[] { 0f, -30f, 30f };

            object[] rotateinfo = new object[]{
                rotate_0,
                rotate_1,
                rotate_2,
            };
            for (int i = 0; i < 3; i++)
            {
                // AddComponent runs on every call, so calling InitUI twice on the same heads adds
                // a second SSWYHeadAnimation. PlayLookAnimation then uses whichever one
                // GetComponent returns.
                var anim = _head[i].AddComponent<SSWYHeadAnimation>();
                anim.Init(i, _head[i], (float[])rotateinfo[i]);
            }

            // Only the local player's character starts visible. The others are shown through
            // SetManActive.
            foreach (GameObject go in _man)
            {
                go.SetActive(false);
            }
            _man[0].SetActive(true);


            manArm[0] = _anchorleftbottom.Find("chair/man/ddz").gameObject;
            manArm[1] = _anchorrt.Find("chair/man/ddz").gameObject;
            manArm[2] = _anchorlt.Find("chair/man/ddz").gameObject;

            // The hand card sits deep inside the model's bone hierarchy. If any bone name in the
            // path is renamed, Find returns null and .gameObject throws.
            lefthandcard[0] = manArm[0].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[1] = manArm[1].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[2] = manArm[2].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;

            _dizhuIcon[0] = _anchorleftbottom.Find("dizhupan/dizhu").gameObject;
            _dizhuIcon[1] = _anchorrt.Find("dizhupan/dizhu").gameObject;
            _dizhuIcon[2] = _anchorlt.Find("dizhupan/dizhu").gameObject;
            foreach (GameObject go in _dizhuIcon)
            {
                go.SetActive(false);
            }
            _chuaiIcon[0] = _anchorleftbottom.Find("chuai").gameObject;
            _chuaiIcon[1] = _anchorrt.Find("chuai").gameObject;
            _chuaiIcon[2] = _anchorlt.Find("chuai").gameObject;

            foreach (GameObject go in _chuaiIcon)
            {
                go.SetActive(false);
            }
            // Label 0 belongs to the right-top seat and label 1 to the left-top seat. SetPokerNum
            // and ShowBaoJingDeng index this array in different ways.
            _pokernum[0] = _anchorrt.Find("pokernum/Label").GetComponent<UILabel>();
            _pokernum[1] = _anchorlt.Find("pokernum/Label").GetComponent<UILabel>();
            foreach (UILabel l in _pokernum)
            {
                l.text = string.Empty;
            }
            _zuodian[0] = _anchorleftbottom.Find("chair").gameObject;
            _zuodian[1] = _anchorrt.Find("chair").gameObject;
            _zuodian[2] = _anchorlt.Find("chair").gameObject;

            _stone[0] = _anchorleftbottom.Find("chair/stone").gameObject;
            _stone[1] = _anchorrt.Find("chair/stone").gameObject;
            _stone[2] = _anchorlt.Find("chair/stone").gameObject;
            foreach (GameObject go in _stone)
            {
                go.SetActive(false);
            }


            _username[0] = _anchorleftbottom.Find("name").gameObject;
            _username[1] = _anchorrt.Find("name").gameObject;
            _username[2] = _anchorlt.Find("name").gameObject;
            foreach (GameObject go in _username)
            {
                go.GetComponent<UILabel>().text = string.Empty;
            }
            for (int i = 0; i < 3; i++)
            {
                _username[i].transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
            }
            // Only seat 0's name is filled in here, from the proxy. The other seats are named
            // later through SetUsername.
            _username[0].GetComponent<UILabel>().text = proxy.MyInfo.Nick;
            _tipsMymoneyInfo = _anchorleftbottom.transform.Find("tips").gameObject;
            _tipsMymoneyInfo.SetActive(false);
            _anchorleftbottom.transform.Find("tips/crab").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");

            _champininfo = _anchorleftbottom.transform.Find("champininfo").gameObject;
            _champininfo.SetActive(false);

            _myGold = _anchorleftbottom.Find("gold/Label").gameObject;
            _myGold.transform.parent.gameObject.SetActive(false);
            _mypangxie = _anchorleftbottom.Find("pangxie/Label").gameObject;
            _mypangxie.transform.parent.gameObject.SetActive(false);

            _myHead = _anchorleftbottom.transform.Find("chair/man/headobj/head").gameObject;



            // When there is a current room, the scene label is built from text id 250087 with the
            // room name. Otherwise the fixed literal is shown.
            var room = GameClient.GetCurGameRoom();
            if (room != null)
            {
                _anchorrb.Find("scenelevel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250087", room.room_name);
            }
            else
            {
                _anchorrb.Find("scenelevel").GetComponent<UILabel>().text = "斗地主";
            }
            // The gold and pangxie groups were hidden at the start of InitUI and are shown again
            // here once their labels exist.
            _mypangxie.transform.parent.gameObject.SetActive(true);
            _myGold.transform.parent.gameObject.SetActive(true);

            UILabel l1 = _mypangxie.GetComponent<UILabel>();
            int pangxie = proxy.MyInfo.PangXie;
            l1.text = pangxie.ToString();
            UILabel l2 = _myGold.GetComponent<UILabel>();
            int mywealth = GameClient.GetMyCurMoney();
            l2.text = mywealth.ToString();
            _btnInterting = _anchorleftbottom.Find("btninsterting").gameObject;
            ButtonEvent b_btnInterting = ButtonEvent.Get(_btnInterting);
            // Onpress runs when the button's tween finishes, not on the press itself. The press
            // sound is turned off for this button.
            b_btnInterting.SetPlayTweenFinishCallBack(Onpress);
            b_btnInterting.IsPressTruePlaySound = false;


            _shine = common.Find("shineAnimition").gameObject;
            _myShine = _anchorleftbottom.Find("myshine").gameObject;
            _myShine.SetActive(false);
            _shinePatent[0] = _anchorleftbottom.Find("chair/shine");
            _shinePatent[1] = _anchorrt.Find("chair/shine");
            _shinePatent[2] = _anchorlt.Find("chair/shine");

            _changeEffect = common.Find("change_effect").gameObject;

            _chuaiAnmition = common.Find("chuaiAnim").gameObject;
            _chuaiAnmition.SetActive(false);

            _baojingdeng[0] = _anchorrt.Find("jingdeng/jingao").gameObject;
            _baojingdeng[1] = _anchorlt.Find("jingdeng/jingao").gameObject;

            // Turning the panel off and on again in the same frame makes NGUI run its disable and
            // enable handling for the panel once more.
            _view.GetComponent<UIPanel>().enabled = false;
            _view.GetComponent<UIPanel>().enabled = true;

            // The change-hero script gets this controller only if its instance already exists.
            // ChangeEffect and SetHeroHeroNoAnmation call into that same instance later.
            if (DalroRiaChangeHeroScript.Instance != null)
            {
                DalroRiaChangeHeroScript.Instance.Set(this);
            }
          
            // ChuaiDizhuAnmition needs a start and an end child under each of these transforms for
            // every seat pair.
            chuaiPosi0 = _anchorleftbottom.Find("chair/chuaiPosi");
            chuaiPosi1 = _anchorrt.Find("chair/chuaiPosi");
            chuaiPosi2 = _anchorlt.Find("chair/chuaiPosi");
            chuaiTrans[0] = chuaiPosi0;
            chuaiTrans[1] = chuaiPosi1;
            chuaiTrans[2] = chuaiPosi2;

            // Only the heads at seats 1 and 2 report taps, on press only (not again on release).
            // onPressFTableHead must be assigned before a tap, or the call throws.
            UIEventListener.Get(_head[1]).onPress += OnPressUserHead1;
            UIEventListener.Get(_head[2]).onPress += OnPressUserHead2;

            // The prop position for seat 0 hangs under chair, while those for seats 1 and 2 hang
            // under chair/man. The seat 1 and 2 positions therefore move with the character model.
            playerPropPos0 = _anchorleftbottom.Find("chair/playerPropPos0");
            playerPropPos1 = _anchorrt.Find("chair/man/playerPropPos1");
            playerPropPos2 = _anchorlt.Find("chair/man/playerPropPos2");

            playercardpos0 = _anchorleftbottom.Find("playercardpos0");
            playercardpos1 = _anchorrt.Find("playercardpos1");
            playercardpos2 = _anchorlt.Find("playercardpos2");

            _ftableJushu = _anchorrb.Find("totalprogress").gameObject;
            _ftableJushu.SetActive(false);

            lastCardBaojing = common.Find("shengyupaishu_effect").gameObject;
            lastCardBaojing.gameObject.SetActive(false);
            // Each card-count label's parent gets a copy of the remaining-cards effect named
            // "last", created only once. ShowBaoJingDeng finds it by that name, so the name
            // must not change.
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

            // The layout is shown only after all of its children have been looked up and set.
            baseParent.gameObject.SetActive(true);
        }

        void OnPressUserHead1(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(1);
        }
        void OnPressUserHead2(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(2);
        }
        public virtual void UpdateMyChampinShipInfo()
        {
        }


        /// <summary>
        /// Returns null before _view is set.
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
        /// 桌子换桌子花边
        /// </summary>
        /// <param name="index"></param>
        public void ShowDeskHuabian(int index)
        {
            // Hides every stone and the huabian objects of seats 1 and 2. The left-bottom seat has
            // no huabian lookup here.
            bool isAc = false;
            foreach (GameObject go in _stone)
            {
                go.SetActive(isAc);
            }

            _anchorrt.Find("chair/huabian").gameObject.SetActive(isAc);
            _anchorlt.Find("chair/huabian").gameObject.SetActive(isAc);
        }

        /// <summary>
        /// 更换座垫 主背景
        /// </summary>
        /// <param name="index">Index</param>
        public virtual void UpdateZuodian(int index)
        {
            // Each chair gets the same sprite name and is then resized to that sprite's native
            // size.
            foreach (Transform t in _chair)
            {
                t.GetComponent<UISprite>().spriteName = "坐垫-04";
                t.GetComponent<UISprite>().MakePixelPerfect();
            }
        }

        /// <summary>
        /// 在房间中其他按钮被点击
        /// </summary>
        void Onpress()
        {
            // function must have a subscriber, or this call throws. Table messages are then
            // delayed by 0.22 seconds.
            function();

            TableMessageEvent.SetMessageDelayTime(0.22f);
        }



        /// <summary>
        /// 显示或隐藏农名
        /// </summary>
        /// <param name="dinfo"></param>
        public void SetManActive(RALREVANDeskInfo dinfo)
        {
            // Site values outside 0..2 are ignored, so the character arrays are never indexed out
            // of range.
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            _man[dinfo.Nsite].SetActive(dinfo.Acticve);
        }

        /// <summary>
        /// 显示地主icon
        /// </summary>
        public void SetDizhuIconActive(RALREVANDeskInfo dinfo)
        {
            // The desk proxy is fetched before the range check, so it is read even when the site
            // is rejected. Its NDizhuSite decides which icon may show.
            DalroRiaDeskPController desk = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;

            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            // Every icon is hidden first, so at most one dizhu icon is visible. For example, with
            // NDizhuSite 2, a message for site 2 with Acticve true shows icon 2. A message for
            // site 1 leaves all three icons hidden.
            SetAllDizhuIconHide();
            if (dinfo.Nsite == desk.NDizhuSite && dinfo.Acticve)
            {
                _dizhuIcon[dinfo.Nsite].SetActive(true);
            }
        }

        /// <summary>
        /// 隐藏所有地主icon
        /// </summary>
        public void SetAllDizhuIconHide()
        {
            for (int i = 0; i < 3; i++)
            {
                _dizhuIcon[i].SetActive(false);
            }
        }

        /// <summary>
        /// 显示对应位置的踹气icon
        /// </summary>
        /// <param name="dinfo"></param>
        public void SetChuaiIconActive(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            _chuaiIcon[dinfo.Nsite].SetActive(dinfo.Acticve);

            // ChuaiType 0 picks the first sprite, and any other value, negatives included, picks
            // the second. The sprite is set even when the icon is being hidden.
            if (dinfo.ChuaiType == 0)
            {
                _chuaiIcon[dinfo.Nsite].GetComponent<UISprite>().spriteName = "踹";
            }
            else
            {
                _chuaiIcon[dinfo.Nsite].GetComponent<UISprite>().spriteName = "反踹";
            }
        }

        /// <summary>
        /// 隐藏所有踹气icon
        /// </summary>
        public void SetAllChuaiOrFanChuaiIconHide()
        {
            foreach (GameObject go in _chuaiIcon)
            {
                go.SetActive(false);
            }
        }

        public void SetShineActive(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            // The shared shine is reparented under the chosen seat and moved to that seat's
            // origin, even when it is being hidden.
            GameObject shine_Animition = _shine;
            shine_Animition.SetActive(dinfo.Acticve);
            shine_Animition.transform.parent = _shinePatent[dinfo.Nsite];
            shine_Animition.transform.localPosition = Vector3.zero;
            // Seat 0 uses its own _myShine and hides the shared shine. Any other seat hides
            // _myShine. For example, site 2 with Acticve true shows the shared shine under seat 2
            // and hides _myShine.
            if (dinfo.Nsite == 0)
            {
                _myShine.SetActive(dinfo.Acticve);
                shine_Animition.SetActive(false);
            }
            else
            {
                _myShine.SetActive(false);
            }
        }

        /// <summary>
        /// 可以重写
        /// </summary>
        /// <param name="dinfo"></param>
        public virtual void SetPokerNum(RALREVANDeskInfo dinfo)
        {
            // Only sites 0 and 1 are accepted, and they index the two labels directly. Site 0 is
            // therefore the right-top label, not the local seat.
            if (dinfo.Nsite < 0 || dinfo.Nsite > 1)
            {
                return;
            }
            else
            {
                // A count of -1 clears the label. Any other value is shown as its number, so a
                // count of 17 shows "17".
                if (dinfo.Pokernum == -1)
                {
                    _pokernum[dinfo.Nsite].text = string.Empty;
                }
                else
                {
                    _pokernum[dinfo.Nsite].text = dinfo.Pokernum.ToString();
                }
            }

        }

        /// <summary>
        /// 可以重写
        /// </summary>
        /// <param name="dinfo"></param>
        public virtual void SetUsername(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            // Sites outside 0..2 are ignored, as in the other seat setters.
            _username[dinfo.Nsite].GetComponent<UILabel>().text = dinfo.Username;
        }


        /// <summary>
        /// Writes the given text as is. UpdateMyBean instead reads the value from GameClient.
        /// </summary>
        public void SetMyGold(string gold)
        {
            _myGold.GetComponent<UILabel>().text = gold;
        }
        public void SetMyPangxie(string pangxie)
        {
            _mypangxie.GetComponent<UILabel>().text = pangxie;
        }




        /// <summary>
        /// Nsite is not range-checked here, and a type at or past the clip list length falls back
        /// to 0. For example, type 7 becomes 0: idle plays once and the hand card is hidden. Type 2
        /// plays chupai once at half speed with the hand card shown. Types 4 and 5 also start a
        /// wait that switches back to idle.
        /// </summary>
        public void PlayHeroAnmi(RALREVANDeskInfo dinfo)
        {
            if (dinfo.NAnmitype >= sAnmi.Length)
            {
                dinfo.NAnmitype = 0;
            }
            // The clip is played before its wrap mode and speed are set, so those settings change
            // the state that has just started.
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

            if (dinfo.NAnmitype == 2)
            {
                // The speed is set on the state named "chupai", so that name must match sAnmi[2].
                manArm[dinfo.Nsite].GetComponent<Animation>()["chupai"].speed = 0.5f;
            }

            if (dinfo.NAnmitype == 4 || dinfo.NAnmitype == 5)
            {
                // The coroutine runs on Main.instance. It waits for the clip's length and then
                // plays idle.
                Main.instance.StartCoroutine(CheckIsPlayFinsh(dinfo));
            }

        }

        IEnumerator CheckIsPlayFinsh(RALREVANDeskInfo dinfo)
        {
            float curTime = 0.0f;
            try
            {
                // The clip length is taken from the clip just started by name. If the lookup
                // throws, the wait is zero and idle starts on the next frame.
                curTime = manArm[dinfo.Nsite].GetComponent<Animation>()[sAnmi[dinfo.NAnmitype]].length;
            }
            catch
            {
            }

            // When the wait ends, idle is started on the same seat. Any exception is swallowed, so
            // a missing model or clip leaves the seat as it was.
            yield return new WaitForSeconds(curTime);

            try
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().Play(sAnmi[0]);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 变身
        /// </summary>
        /// <param name="site"></param>
        public void ChangeEffect(int site)
        {
            // The shared change effect moves to this seat's head, with its position, scale and
            // rotation reset. Site is not range-checked.
            GameObject effect = _changeEffect;
            effect.SetActive(true);
            effect.transform.parent = _head[site].transform;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;


            effect.transform.localRotation = Quaternion.Euler(Vector3.zero);



            _head[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";

            // Turning the head off and on, and its Animator off and on, restarts the head
            // animation from the beginning. InitUI had left these Animators disabled.
            _head[site].gameObject.SetActive(false);
            _head[site].gameObject.SetActive(true);
            _head[site].GetComponent<Animator>().enabled = false;
            _head[site].GetComponent<Animator>().enabled = true;

            // The change-hero script's head-scale wait starts only if the script instance exists.
            if (DalroRiaChangeHeroScript.Instance != null)
            {
                DalroRiaChangeHeroScript.Instance.StartWaitheadScale(site);
            }



        }

        /// <summary>
        /// Marks the given seat's head with one sprite and gives every other seat the other sprite.
        /// Each inner Sprite is set to alpha 0.01, almost invisible. For example, site 1 gives seat
        /// 1 ddz-513 and seats 0 and 2 ddz-512. A site outside 0..2 gives every seat ddz-512.
        /// </summary>
        public void SetHeroHeroNoAnmation(int site)
        {
            if (_view == null)
            {
                return;
            }
            if (DalroRiaChangeHeroScript.Instance != null)
            {
                // Any pending head-scale wait that ChangeEffect started is stopped before the
                // sprites are reset.
                DalroRiaChangeHeroScript.Instance.StopWaitheadScale();
            }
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

        public void SetNongminHead(int site)
        {
            if (_view == null)
            {
                return;
            }

            _head[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _head[site].GetComponent<UISprite>().MakePixelPerfect();
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
            // An alpha of 1 out of 255 leaves the inner sprite almost transparent.
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().color = new Color32(255, 255, 255, 1);
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().MakePixelPerfect();
        }


        /// <summary>
        /// 摇头
        /// </summary>
        /// <param name="hinfo"></param>
        public void PlayLookAnimation(HeroInfo hinfo)
        {
            if (_view == null)
            {
                return;
            }
            // Nsite is used unchecked as an index. It must be 0..2 and the head must carry the
            // animation component added in InitUI.
            _head[hinfo.Nsite].GetComponent<SSWYHeadAnimation>().Play(hinfo.Targetsite);
        }

        /// <summary>
        /// 播放搞怪表情
        /// </summary>
        /// <param name="hinfo"></param>
        public void PlayHeroYaotou(HeroInfo hinfo)
        {
            // Plays head_no only when Active is set. Nsite is used as an index without a check.
            if (hinfo.Active)
            {
                _headAnimitation[hinfo.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("head_no");
            }
        }

        /// <summary>
        /// Ignores targets outside 0..2. It plays head_chuai and then runs PlayHeroAnmi for the
        /// target with the bianshen entry. An exception from either step is swallowed.
        /// </summary>
        private void PlayHeroInChuai(int target)
        {
            if (target < 0 || target > 2)
            {
                return;
            }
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
        /// 踹的位置
        /// </summary>
        /// <param name="target"></param>
        private List<UnityEngine.Vector3> UpdateTransformbyScreen(int nSouse, int target)
        {
            // Picks three vectors for the source and target pair, depending on the device type. A
            // pair that is not listed, such as a seat with itself, returns an empty list. The
            // iPhone4 branch and the fallback branch hold the same values.
            List<UnityEngine.Vector3> tmp = new List<UnityEngine.Vector3>();
            if (RALREVANEntry.MobileType == RALREVANMobileType.iPhone5_android)
            {
                if (nSouse == 0 && target == 1)
                {
                    tmp.Add(new UnityEngine.Vector3(-330f, 54f, 0f));
                    tmp.Add(new UnityEngine.Vector3(415f, 187f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -180f, -80));
                }
                else if (nSouse == 0 && target == 2)
                {
                    tmp.Add(new UnityEngine.Vector3(0f, -3f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-418f, 179f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, -80f));
                }
                else if (nSouse == 1 && target == 0)
                {
                    tmp.Add(new UnityEngine.Vector3(341, 157f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-398f, 8f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, -30f));
                }
                else if (nSouse == 1 && target == 2)
                {
                    tmp.Add(new UnityEngine.Vector3(321f, 200f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-387f, 190f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, -42f));
                }
                else if (nSouse == 2 && target == 0)
                {
                    tmp.Add(new UnityEngine.Vector3(-315f, 160f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-37f, -16f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -180f, 0f));
                }
                else if (nSouse == 2 && target == 1)
                {
                    tmp.Add(new UnityEngine.Vector3(-315f, 190f, 0f));
                    tmp.Add(new UnityEngine.Vector3(375f, 213f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0, -180f, -42f));
                }

            }
            else if (RALREVANEntry.MobileType == RALREVANMobileType.iPhone4)
            {
                if (nSouse == 0 && target == 1)
                {
                    tmp.Add(new UnityEngine.Vector3(-236f, 42f, 0f));
                    tmp.Add(new UnityEngine.Vector3(333, 187f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -180f, -80));
                }
                else if (nSouse == 0 && target == 2)
                {
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-323f, 185f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, -80f));
                }
                else if (nSouse == 1 && target == 0)
                {
                    tmp.Add(new UnityEngine.Vector3(245f, 165f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-318f, 8f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, -25f));
                }
                else if (nSouse == 1 && target == 2)
                {
                    tmp.Add(new UnityEngine.Vector3(230f, 197f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-314f, 230f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, -41f));
                }
                else if (nSouse == 2 && target == 0)
                {
                    tmp.Add(new UnityEngine.Vector3(-234f, 167f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -19f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -180f, 0f));
                }
                else if (nSouse == 2 && target == 1)
                {
                    tmp.Add(new UnityEngine.Vector3(-224f, 217f, 0f));
                    tmp.Add(new UnityEngine.Vector3(311, 227f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -180f, -50));
                }

            }
            else
            {
                if (nSouse == 0 && target == 1)
                {
                    tmp.Add(new UnityEngine.Vector3(-236f, 42f, 0f));
                    tmp.Add(new UnityEngine.Vector3(333, 187f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -180f, -80));
                }
                else if (nSouse == 0 && target == 2)
                {
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-323f, 185f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, -80f));
                }
                else if (nSouse == 1 && target == 0)
                {
                    tmp.Add(new UnityEngine.Vector3(245f, 165f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-318f, 8f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, -25f));
                }
                else if (nSouse == 1 && target == 2)
                {
                    tmp.Add(new UnityEngine.Vector3(230f, 197f, 0f));
                    tmp.Add(new UnityEngine.Vector3(-314f, 230f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, 0f, -41f));
                }
                else if (nSouse == 2 && target == 0)
                {
                    tmp.Add(new UnityEngine.Vector3(-234f, 167f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -19f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -180f, 0f));
                }
                else if (nSouse == 2 && target == 1)
                {
                    tmp.Add(new UnityEngine.Vector3(-224f, 217f, 0f));
                    tmp.Add(new UnityEngine.Vector3(311, 227f, 0f));
                    tmp.Add(new UnityEngine.Vector3(0f, -180f, -50));
                }

            }
            return tmp;
        }

        /// <summary>
        /// 农名踹地主动画
        /// </summary>
        /// <param name="hinfo"></param>
        public void ChuaiDizhuAnmition(HeroInfo hinfo)
        {
            try
            {
                // Both seats must be in 0..2, or nothing happens. Any exception, such as a missing
                // start or end child, is swallowed, which can leave the animation object active.
                int souse = hinfo.Nsite;
                int target = hinfo.Targetsite;
                if (souse < 0 || souse > 2 || target < 0 || target > 2)
                {
                    return;
                }
                _chuaiAnmition.SetActive(true);

                TweenPosition chuaiTween = _chuaiAnmition.GetComponent<TweenPosition>();
                // The tween factor is reset to 0 and world space is used before from and to are
                // set. The tween therefore restarts from the start point each time, in the same
                // coordinates as the positions read below.
                chuaiTween.tweenFactor = 0.0f;
                chuaiTween.worldSpace = true;
                // Child names combine both seats. For example, source 1 and target 2 read
                // start/chuaiPosi1_2 under seat 1 and end/chuaiPosi1_2 under seat 2.
                _chuaiAnmition.transform.position = chuaiTrans[souse].Find("start/chuaiPosi" + souse + "_" + target).position;
                chuaiTween.from = chuaiTrans[souse].Find("start/chuaiPosi" + souse + "_" + target).position;
                chuaiTween.to = chuaiTrans[target].Find("end/chuaiPosi" + souse + "_" + target).position;
                chuaiTween.PlayForward();
                _chuaiAnmition.transform.rotation = chuaiTrans[target].Find("end/chuaiPosi" + souse + "_" + target).rotation;
                Main.instance.StartCoroutine(ChuaiFinish(target));
            }
            catch
            {

            }

        }

        IEnumerator ChuaiFinish(int target)
        {
            // After 0.35 seconds the sound plays. After another 0.15 seconds, half a second in
            // all, the target's reaction starts and the chuai object is hidden.
            yield return new WaitForSeconds(0.35f);
            DalroRiaSoundHelper.instance.PlayEffectSound("01");
            yield return new WaitForSeconds(0.15f);
            PlayHeroInChuai(target);
            _chuaiAnmition.SetActive(false);
        }

        /// <summary>
        /// 显示报警灯
        /// </summary>
        /// <param name="dinfo"></param>
        public void ShowBaoJingDeng(RALREVANDeskInfo dinfo)
        {
            // Seat 0 returns at once.
            int index = 0;
            if (dinfo.Nsite == 0)
            {
                return;
            }

            // Seat numbers are shifted down by one here: seat 1 uses label 0 and seat 2 uses label
            // 1. Seat 0 has no warning light. This mapping differs from SetPokerNum, which
            // uses the site unshifted.
            index = dinfo.Nsite - 1;
            // Sites above 2 give an index past the two labels and are ignored.
            if (index < _pokernum.Length)
            {
                _pokernum[index].transform.parent.Find("last").gameObject.SetActive(dinfo.Acticve);
            }
        }

        public virtual void SetBtnInstertingActive(bool active)
        {
            // A new Color32 starts with every channel at 0. Only when the button is disabled is
            // alpha set to 102 out of 255 and the result stored as DisableColor. Enabling the
            // button leaves the last DisableColor in place.
            Color32 disColor = new Color32();
            disColor.r = 255;
            disColor.g = 255;
            disColor.b = 255;
            if (active)
            {

            }
            else
            {
                disColor.a = 102;
                _btnInterting.GetComponent<ButtonEvent>().DisableColor = disColor;
            }
            _btnInterting.GetComponent<ButtonEvent>().isEnabled = active;
        }

        /// <summary>
        /// Reads the current money from GameClient again, so the label follows the client's value,
        /// not a value passed in.
        /// </summary>
        public void UpdateMyBean()
        {
            UILabel l1 = _myGold.GetComponent<UILabel>();
            int tmp = GameClient.GetMyCurMoney();
            l1.text = tmp.ToString();
        }

        public void UpdateMyCrab()
        {
            // Fetches the player proxy again instead of using the proxy field, then shows its
            // current PangXie.
            RALREVANPlayerPController pp = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            UILabel l2 = _mypangxie.GetComponent<UILabel>();
            int tmp = pp.MyInfo.PangXie;
            l2.text = tmp.ToString();
        }
        /// <summary>
        /// Reports the three card positions to listeners in seat order 0, 1, 2. oncoordinate
        /// must be assigned before this is called.
        /// </summary>
        public virtual void InitPlayerCardPosition()
        {
            List<Transform> present = new List<Transform>();
            present.Add(playercardpos0);
            present.Add(playercardpos1);
            present.Add(playercardpos2);
            oncoordinate("playerCard", present);
        }


        /// <summary>
        /// Works like InitPlayerCardPosition, but with the "PlayerProp" key and the prop positions.
        /// Listeners tell the two lists apart by the key, and the keys differ in letter case.
        /// </summary>
        public virtual void InitPlayerPropPosition()
        {
            List<Transform> present = new List<Transform>();
            present.Add(playerPropPos0);
            present.Add(playerPropPos1);
            present.Add(playerPropPos2);
            oncoordinate("PlayerProp", present);
        }
        public virtual void ShowFtableScore()
        {

        }

        /// <summary>
        /// 设置玩法 圈数
        /// </summary>
        public virtual void SetFtableJuShu()
        {
            // The base version only hides the round-count display. Overrides decide what it shows.
            _ftableJushu.SetActive(false);
        }
        //显示聊天信息
        public virtual void ShowPlayerChattips(ChatInfo info)
        {
        }
        #endregion


        #endregion

        #region Procedures Proc

        #endregion

        #region Other


        #endregion



    }
}
