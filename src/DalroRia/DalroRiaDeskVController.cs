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
    public class DalroRiaDeskVController : RALREVANViewLocalBase
    {
        #region Variable Vri
        /// <summary>
        /// Clip names for the seat character. The order matters: Prog_PlayHeroAnmi tests indices 0,
        /// 2, 3, 4 and 5 by number, so reordering this list changes which clip loops, hides the
        /// hand card or returns to idle.
        /// </summary>
        private string[] sAnmiVriSuf = { "idle", "chipai", "chupai", "daiji", "shengli", "shibai", "bianshen" };

        public GameObject[] manArmVriSuf = new GameObject[3];
        public GameObject[] lefthandcardVriSuf = new GameObject[3];

        public GameObject[] _manVriSuf = new GameObject[3];
        public GameObject[] _dizhuIconVriSuf = new GameObject[3];
        public GameObject[] _chuaiIconVriSuf = new GameObject[3];
        public GameObject[] _zuodianVriSuf = new GameObject[3];
        public GameObject[] _usernameVriSuf = new GameObject[3];
        /// <summary>
        /// Only two card-count labels exist, for seats 1 and 2. The local player at seat 0 has no
        /// count label.
        /// </summary>
        public UILabel[] _pokernumVriSuf = new UILabel[2];
        public GameObject _myGoldVriSuf;
        public GameObject _mypangxieVriSuf;

        public GameObject _tipsMymoneyInfoVriSuf;
        public GameObject _champininfoVriSuf;

        public GameObject _ftableJushuVriSuf;
        public GameObject _btnIntertingVriSuf;

        public UITexture _bgVriSuf;
        public event Action functionVriSuf;


        #region 球定位- Inspector

        public Transform _anchorlbVriSuf;
        public Transform anchorlbPcVriSuf;
        public Transform _anchorleftbottomVriSuf;
        public Transform _anchorrtVriSuf;
        public Transform _anchorltVriSuf;
        public Transform _anchorrbVriSuf;
        public Transform _anchorcenterVriSuf;

        public GameObject _shineVriSuf;
        public GameObject _myShineVriSuf;
        public GameObject _myHeadVriSuf;
        public Transform[] _shinePatentVriSuf = new Transform[3];

        public GameObject _changeEffectVriSuf;

        public Transform[] _chairVriSuf = new Transform[3];
        public GameObject[] _headVriSuf = new GameObject[3];

        public GameObject[] _headAnimitationVriSuf = new GameObject[3];
        public GameObject _chuaiAnmitionVriSuf;
        public GameObject[] _baojingdengVriSuf = new GameObject[2];
        public GameObject[] _stoneVriSuf = new GameObject[3];
        public RALREVANPlayerPController proxyVriSuf;

        public Transform threePeopleVriSuf;
        public Transform threePeopleFTableVriSuf;
        public Transform fivePeopleVriSuf;
        public Transform fouPeopleVriSuf;
        public Transform baseParentVriSuf;
        public Transform commonVriSuf;

        public Transform chuaiPosi0VriSuf;
        public Transform chuaiPosi1VriSuf;
        public Transform chuaiPosi2VriSuf;
        public Transform[] chuaiTransVriSuf = new Transform[3];

        public Transform playerPropPos0VriSuf;
        public Transform playerPropPos1VriSuf;
        public Transform playerPropPos2VriSuf;

        public Transform playercardpos0VriSuf;
        public Transform playercardpos1VriSuf;
        public Transform playercardpos2VriSuf;

        /// <summary>
        /// 点击好友桌头像的函数
        /// </summary>
        public Action<int> onPressFTableHeadVriSuf;

        public Action<string, List<Transform>> oncoordinateVriSuf;

        public GameObject lastCardBaojingVriSuf;

        #endregion



        #endregion


        #region Async method Asy


        #endregion

        #region Functions
        #region Constructor/Initializtion Fun


        public DalroRiaDeskVController(SSWYUIAsset asset)
            : base(asset)
        {
            proxyVriSuf = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // All four layouts are looked up and hidden. Only the three-player layout becomes the
            // base parent, and it is shown again at the end of Prog_InitUI. Find returns null for
            // a missing child, so each of these children must exist in the prefab.
            threePeopleVriSuf = _view.transform.Find("ThreePeople");
            threePeopleFTableVriSuf = _view.transform.Find("ThreePeopleFriendTable");
            fivePeopleVriSuf = _view.transform.Find("FivePeople");
            fouPeopleVriSuf = _view.transform.Find("FourPeople");
            commonVriSuf = _view.transform.Find("common");
            threePeopleVriSuf.gameObject.SetActive(false);
            fivePeopleVriSuf.gameObject.SetActive(false);
            threePeopleFTableVriSuf.gameObject.SetActive(false);
            threePeopleVriSuf.gameObject.SetActive(false);
            fouPeopleVriSuf.gameObject.SetActive(false);
            baseParentVriSuf = threePeopleVriSuf;

            // Init UIinfo

            Prog_InitUI();


        }

        /// <summary>
        /// Seat indices across all arrays follow one fixed mapping: 0 is the local player at the
        /// left-bottom anchor, 1 is right-top and 2 is left-top. Every Find below expects this
        /// exact prefab hierarchy and throws on a missing path.
        /// </summary>
        public virtual void Prog_InitUI()
        {


            _anchorlbVriSuf = baseParentVriSuf.transform.Find("anchorlb");
            _anchorrtVriSuf = baseParentVriSuf.transform.Find("anchorrt");
            _anchorltVriSuf = baseParentVriSuf.transform.Find("anchorlt");
            _anchorrbVriSuf = baseParentVriSuf.transform.Find("anchorrb");
            _anchorcenterVriSuf = baseParentVriSuf.transform.Find("anchorCenter");
            _anchorlbVriSuf.gameObject.SetActive(false);

            anchorlbPcVriSuf = baseParentVriSuf.transform.Find("anchorlbpc");
            anchorlbPcVriSuf.gameObject.SetActive(false);
            // The PC left-bottom anchor is used as the local player's anchor. The plain
            // left-bottom anchor stays hidden.
            _anchorleftbottomVriSuf = anchorlbPcVriSuf;
            anchorlbPcVriSuf.gameObject.SetActive(true);

            _anchorleftbottomVriSuf.Find("pangxie/icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");

            _manVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/man").gameObject;
            _manVriSuf[1] = _anchorrtVriSuf.Find("chair/man").gameObject;
            _manVriSuf[2] = _anchorltVriSuf.Find("chair/man").gameObject;

            _chairVriSuf[0] = _anchorleftbottomVriSuf.Find("chair");
            _chairVriSuf[1] = _anchorrtVriSuf.Find("chair");
            _chairVriSuf[2] = _anchorltVriSuf.Find("chair");

            // 单人头像
            _headVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/man/headobj/head").gameObject;
            _headVriSuf[1] = _anchorrtVriSuf.Find("chair/man/headobj/head").gameObject;
            _headVriSuf[2] = _anchorltVriSuf.Find("chair/man/headobj/head").gameObject;
            // 人头动画
            _headAnimitationVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/man/headobj").gameObject;
            _headAnimitationVriSuf[1] = _anchorrtVriSuf.Find("chair/man/headobj").gameObject;
            _headAnimitationVriSuf[2] = _anchorltVriSuf.Find("chair/man/headobj").gameObject;
            // Head animators start disabled. Prog_ChangeEffect re-enables them to replay the head
            // animation.
            foreach (GameObject go in _headVriSuf)
            {
                go.GetComponent<Animator>().enabled = false;
            }
            // Per-seat rotations passed to each head's animation component, in seat order 0, 1, 2.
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
                var anim = _headVriSuf[i].AddComponent<SSWYHeadAnimation>();
                anim.Init(i, _headVriSuf[i], (float[])rotateinfo[i]);
            }

            // Only the local player's character starts visible. The others are shown through
            // Prog_SetManActive.
            foreach (GameObject go in _manVriSuf)
            {
                go.SetActive(false);
            }
            _manVriSuf[0].SetActive(true);


            manArmVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/man/ddz").gameObject;
            manArmVriSuf[1] = _anchorrtVriSuf.Find("chair/man/ddz").gameObject;
            manArmVriSuf[2] = _anchorltVriSuf.Find("chair/man/ddz").gameObject;

            lefthandcardVriSuf[0] = manArmVriSuf[0].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcardVriSuf[1] = manArmVriSuf[1].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcardVriSuf[2] = manArmVriSuf[2].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;

            _dizhuIconVriSuf[0] = _anchorleftbottomVriSuf.Find("dizhupan/dizhu").gameObject;
            _dizhuIconVriSuf[1] = _anchorrtVriSuf.Find("dizhupan/dizhu").gameObject;
            _dizhuIconVriSuf[2] = _anchorltVriSuf.Find("dizhupan/dizhu").gameObject;
            foreach (GameObject go in _dizhuIconVriSuf)
            {
                go.SetActive(false);
            }
            _chuaiIconVriSuf[0] = _anchorleftbottomVriSuf.Find("chuai").gameObject;
            _chuaiIconVriSuf[1] = _anchorrtVriSuf.Find("chuai").gameObject;
            _chuaiIconVriSuf[2] = _anchorltVriSuf.Find("chuai").gameObject;

            foreach (GameObject go in _chuaiIconVriSuf)
            {
                go.SetActive(false);
            }
            _pokernumVriSuf[0] = _anchorrtVriSuf.Find("pokernum/Label").GetComponent<UILabel>();
            _pokernumVriSuf[1] = _anchorltVriSuf.Find("pokernum/Label").GetComponent<UILabel>();
            foreach (UILabel l in _pokernumVriSuf)
            {
                l.text = string.Empty;
            }
            _zuodianVriSuf[0] = _anchorleftbottomVriSuf.Find("chair").gameObject;
            _zuodianVriSuf[1] = _anchorrtVriSuf.Find("chair").gameObject;
            _zuodianVriSuf[2] = _anchorltVriSuf.Find("chair").gameObject;

            _stoneVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/stone").gameObject;
            _stoneVriSuf[1] = _anchorrtVriSuf.Find("chair/stone").gameObject;
            _stoneVriSuf[2] = _anchorltVriSuf.Find("chair/stone").gameObject;
            foreach (GameObject go in _stoneVriSuf)
            {
                go.SetActive(false);
            }


            _usernameVriSuf[0] = _anchorleftbottomVriSuf.Find("name").gameObject;
            _usernameVriSuf[1] = _anchorrtVriSuf.Find("name").gameObject;
            _usernameVriSuf[2] = _anchorltVriSuf.Find("name").gameObject;
            foreach (GameObject go in _usernameVriSuf)
            {
                go.GetComponent<UILabel>().text = string.Empty;
            }
            for (int i = 0; i < 3; i++)
            {
                _usernameVriSuf[i].transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
            }
            // The name label is filled with the local player's nickname only after all labels have
            // been cleared above.
            _usernameVriSuf[0].GetComponent<UILabel>().text = proxyVriSuf.MyInfo.NickVriSuf;
            _tipsMymoneyInfoVriSuf = _anchorleftbottomVriSuf.transform.Find("tips").gameObject;
            _tipsMymoneyInfoVriSuf.SetActive(false);
            _anchorleftbottomVriSuf.transform.Find("tips/crab").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");

            _champininfoVriSuf = _anchorleftbottomVriSuf.transform.Find("champininfo").gameObject;
            _champininfoVriSuf.SetActive(false);

            _myGoldVriSuf = _anchorleftbottomVriSuf.Find("gold/Label").gameObject;
            _myGoldVriSuf.transform.parent.gameObject.SetActive(false);
            _mypangxieVriSuf = _anchorleftbottomVriSuf.Find("pangxie/Label").gameObject;
            _mypangxieVriSuf.transform.parent.gameObject.SetActive(false);

            _myHeadVriSuf = _anchorleftbottomVriSuf.transform.Find("chair/man/headobj/head").gameObject;



            // With no current room, a fixed title is shown. Otherwise the room name is formatted
            // into text entry "250087".
            var room = GameClient.GetCurGameRoom();
            if (room != null)
            {
                _anchorrbVriSuf.Find("scenelevel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250087", room.room_name);
            }
            else
            {
                _anchorrbVriSuf.Find("scenelevel").GetComponent<UILabel>().text = "斗地主";
            }
            _mypangxieVriSuf.transform.parent.gameObject.SetActive(true);
            _myGoldVriSuf.transform.parent.gameObject.SetActive(true);

            UILabel l1 = _mypangxieVriSuf.GetComponent<UILabel>();
            int pangxie = proxyVriSuf.MyInfo.PangXieVriSuf;
            l1.text = pangxie.ToString();
            UILabel l2 = _myGoldVriSuf.GetComponent<UILabel>();
            int mywealth = GameClient.GetMyCurMoney();
            l2.text = mywealth.ToString();
            _btnIntertingVriSuf = _anchorleftbottomVriSuf.Find("btninsterting").gameObject;
            ButtonEvent b_btnIntertingVriSuf = ButtonEvent.Get(_btnIntertingVriSuf);
            // The button action fires when its tween finishes, not on press. Its press sound is
            // turned off.
            b_btnIntertingVriSuf.SetPlayTweenFinishCallBack(Prog_Onpress);
            b_btnIntertingVriSuf.IsPressTruePlaySound = false;


            _shineVriSuf = commonVriSuf.Find("shineAnimition").gameObject;
            _myShineVriSuf = _anchorleftbottomVriSuf.Find("myshine").gameObject;
            _myShineVriSuf.SetActive(false);
            _shinePatentVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/shine");
            _shinePatentVriSuf[1] = _anchorrtVriSuf.Find("chair/shine");
            _shinePatentVriSuf[2] = _anchorltVriSuf.Find("chair/shine");

            _changeEffectVriSuf = commonVriSuf.Find("change_effect").gameObject;

            _chuaiAnmitionVriSuf = commonVriSuf.Find("chuaiAnim").gameObject;
            _chuaiAnmitionVriSuf.SetActive(false);

            _baojingdengVriSuf[0] = _anchorrtVriSuf.Find("jingdeng/jingao").gameObject;
            _baojingdengVriSuf[1] = _anchorltVriSuf.Find("jingdeng/jingao").gameObject;

            // Disabling and re-enabling the panel makes NGUI rebuild it, so the widgets changed
            // above are drawn with their new state.
            _view.GetComponent<UIPanel>().enabled = false;
            _view.GetComponent<UIPanel>().enabled = true;

            if (DalroRiaChangeHeroScript.Instance != null)
            {
                DalroRiaChangeHeroScript.Instance.Set(this);
            }
          
            chuaiPosi0VriSuf = _anchorleftbottomVriSuf.Find("chair/chuaiPosi");
            chuaiPosi1VriSuf = _anchorrtVriSuf.Find("chair/chuaiPosi");
            chuaiPosi2VriSuf = _anchorltVriSuf.Find("chair/chuaiPosi");
            chuaiTransVriSuf[0] = chuaiPosi0VriSuf;
            chuaiTransVriSuf[1] = chuaiPosi1VriSuf;
            chuaiTransVriSuf[2] = chuaiPosi2VriSuf;

            // Only the heads at seats 1 and 2 report taps, on press only (not again on release).
            // onPressFTableHeadVriSuf must be assigned before a tap, or the call throws.
            UIEventListener.Get(_headVriSuf[1]).onPress += Prog_OnPressUserHead1;
            UIEventListener.Get(_headVriSuf[2]).onPress += Prog_OnPressUserHead2;

            playerPropPos0VriSuf = _anchorleftbottomVriSuf.Find("chair/playerPropPos0");
            playerPropPos1VriSuf = _anchorrtVriSuf.Find("chair/man/playerPropPos1");
            playerPropPos2VriSuf = _anchorltVriSuf.Find("chair/man/playerPropPos2");

            playercardpos0VriSuf = _anchorleftbottomVriSuf.Find("playercardpos0");
            playercardpos1VriSuf = _anchorrtVriSuf.Find("playercardpos1");
            playercardpos2VriSuf = _anchorltVriSuf.Find("playercardpos2");

            _ftableJushuVriSuf = _anchorrbVriSuf.Find("totalprogress").gameObject;
            _ftableJushuVriSuf.SetActive(false);

            lastCardBaojingVriSuf = commonVriSuf.Find("shengyupaishu_effect").gameObject;
            lastCardBaojingVriSuf.gameObject.SetActive(false);
            // Each card-count label's parent gets a copy of the remaining-cards effect named
            // "last", created only once. Prog_ShowBaoJingDeng finds it by that name, so the name
            // must not change.
            if (_pokernumVriSuf[0].transform.parent.Find("last") == null)
            {
                GameObject go = NGUITools.AddChild(_pokernumVriSuf[0].transform.parent.gameObject, lastCardBaojingVriSuf);
                go.name = "last";
            }
            if (_pokernumVriSuf[1].transform.parent.Find("last") == null)
            {
                GameObject go = NGUITools.AddChild(_pokernumVriSuf[1].transform.parent.gameObject, lastCardBaojingVriSuf);
                go.name = "last";
            }

            baseParentVriSuf.gameObject.SetActive(true);
        }

        void Prog_OnPressUserHead1(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHeadVriSuf(1);
        }
        void Prog_OnPressUserHead2(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHeadVriSuf(2);
        }
        public virtual void Prog_UpdateMyChampinShipInfo()
        {
        }


        /// <summary>
        /// Returns null once the view has been released.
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
        public void Prog_ShowDeskHuabian(int index)
        {
            bool isAc = false;
            foreach (GameObject go in _stoneVriSuf)
            {
                go.SetActive(isAc);
            }

            _anchorrtVriSuf.Find("chair/huabian").gameObject.SetActive(isAc);
            _anchorltVriSuf.Find("chair/huabian").gameObject.SetActive(isAc);
        }

        /// <summary>
        /// 更换座垫 主背景
        /// </summary>
        /// <param name="index">Index</param>
        public virtual void Prog_UpdateZuodian(int index)
        {
            // Every seat's cushion gets the same sprite, and the index argument is not read.
            // MakePixelPerfect resizes each cushion to the new sprite.
            foreach (Transform t in _chairVriSuf)
            {
                t.GetComponent<UISprite>().spriteName = "坐垫-04";
                t.GetComponent<UISprite>().MakePixelPerfect();
            }
        }

        /// <summary>
        /// 在房间中其他按钮被点击
        /// </summary>
        void Prog_Onpress()
        {
            // functionVriSuf must have a subscriber, or this call throws. Table messages are then
            // delayed by 0.22 seconds.
            functionVriSuf();

            TableMessageEvent.SetMessageDelayTime(0.22f);
        }



        /// <summary>
        /// 显示或隐藏农名
        /// </summary>
        /// <param name="dinfo"></param>
        public void Prog_SetManActive(RALREVANDeskInfo dinfo)
        {
            // Seat indices outside 0..2 are ignored.
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            _manVriSuf[dinfo.NsiteVriSuf].SetActive(dinfo.ActicveVriSuf);
        }

        /// <summary>
        /// 显示地主icon
        /// </summary>
        public void Prog_SetDizhuIconActive(RALREVANDeskInfo dinfo)
        {
            DalroRiaDeskPController desk = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;

            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            Prog_SetAllDizhuIconHide();
            if (dinfo.NsiteVriSuf == desk.NDizhuSite && dinfo.ActicveVriSuf)
            {
                _dizhuIconVriSuf[dinfo.NsiteVriSuf].SetActive(true);
            }
        }

        /// <summary>
        /// 隐藏所有地主icon
        /// </summary>
        public void Prog_SetAllDizhuIconHide()
        {
            for (int i = 0; i < 3; i++)
            {
                _dizhuIconVriSuf[i].SetActive(false);
            }
        }

        /// <summary>
        /// 显示对应位置的踹气icon
        /// </summary>
        /// <param name="dinfo"></param>
        public void Prog_SetChuaiIconActive(RALREVANDeskInfo dinfo)
        {
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            _chuaiIconVriSuf[dinfo.NsiteVriSuf].SetActive(dinfo.ActicveVriSuf);

            if (dinfo.ChuaiTypeVriSuf == 0)
            {
                _chuaiIconVriSuf[dinfo.NsiteVriSuf].GetComponent<UISprite>().spriteName = "踹";
            }
            else
            {
                _chuaiIconVriSuf[dinfo.NsiteVriSuf].GetComponent<UISprite>().spriteName = "反踹";
            }
        }

        /// <summary>
        /// 隐藏所有踹气icon
        /// </summary>
        public void Prog_SetAllChuaiOrFanChuaiIconHide()
        {
            foreach (GameObject go in _chuaiIconVriSuf)
            {
                go.SetActive(false);
            }
        }

        public void Prog_SetShineActive(RALREVANDeskInfo dinfo)
        {
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            // There is one shared shine object. It is re-parented to the given seat each time, so
            // only one seat can show it at once. For seat 0 it is hidden again and the separate
            // local-player shine is used instead.
            GameObject shine_Animition = _shineVriSuf;
            shine_Animition.SetActive(dinfo.ActicveVriSuf);
            shine_Animition.transform.parent = _shinePatentVriSuf[dinfo.NsiteVriSuf];
            shine_Animition.transform.localPosition = Vector3.zero;
            if (dinfo.NsiteVriSuf == 0)
            {
                _myShineVriSuf.SetActive(dinfo.ActicveVriSuf);
                shine_Animition.SetActive(false);
            }
            else
            {
                _myShineVriSuf.SetActive(false);
            }
        }

        /// <summary>
        /// 可以重写
        /// </summary>
        /// <param name="dinfo"></param>
        public virtual void Prog_SetPokerNum(RALREVANDeskInfo dinfo)
        {
            // Card counts are indexed by dinfo site 0..1 directly into the two labels. Seat 0's
            // label is the right-top anchor, seat 1's is the left-top anchor. A count of -1 clears
            // the label.
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 1)
            {
                return;
            }
            else
            {
                if (dinfo.PokernumVriSuf == -1)
                {
                    _pokernumVriSuf[dinfo.NsiteVriSuf].text = string.Empty;
                }
                else
                {
                    _pokernumVriSuf[dinfo.NsiteVriSuf].text = dinfo.PokernumVriSuf.ToString();
                }
            }

        }

        /// <summary>
        /// 可以重写
        /// </summary>
        /// <param name="dinfo"></param>
        public virtual void Prog_SetUsername(RALREVANDeskInfo dinfo)
        {
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            _usernameVriSuf[dinfo.NsiteVriSuf].GetComponent<UILabel>().text = dinfo.UsernameVriSuf;
        }


        public void Prog_SetMyGold(string gold)
        {
            _myGoldVriSuf.GetComponent<UILabel>().text = gold;
        }
        public void Prog_SetMyPangxie(string pangxie)
        {
            _mypangxieVriSuf.GetComponent<UILabel>().text = pangxie;
        }




        public void Prog_PlayHeroAnmi(RALREVANDeskInfo dinfo)
        {
            // Any index past the end of the clip-name table falls back to 0 ("idle"). Negative
            // values are not handled here. The site is not range-checked either, so it must be
            // 0..2.
            if (dinfo.NAnmitypeVriSuf >= sAnmiVriSuf.Length)
            {
                dinfo.NAnmitypeVriSuf = 0;
            }
            manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>().Play(sAnmiVriSuf[dinfo.NAnmitypeVriSuf]);

            // Only index 3 ("daiji") loops. Every other clip plays once.
            if (dinfo.NAnmitypeVriSuf == 3)
            {
                manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            else
            {
                manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>().wrapMode = WrapMode.Once;
            }
            // Indices 0, 4 and 5 ("idle", "shengli", "shibai") hide the card in the left hand. All
            // other animations show it.
            if (dinfo.NAnmitypeVriSuf == 0 || dinfo.NAnmitypeVriSuf == 4 || dinfo.NAnmitypeVriSuf == 5)
            {
                lefthandcardVriSuf[dinfo.NsiteVriSuf].SetActive(false);
            }
            else
            {
                lefthandcardVriSuf[dinfo.NsiteVriSuf].SetActive(true);
            }

            if (dinfo.NAnmitypeVriSuf == 2)
            {
                // "chupai" plays at half speed. The speed is set after Play, on the clip's state.
                manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>()["chupai"].speed = 0.5f;
            }

            if (dinfo.NAnmitypeVriSuf == 4 || dinfo.NAnmitypeVriSuf == 5)
            {
                // Only one-shot clips at index 4 and 5 return to idle afterwards. The other clips
                // either loop (index 3) or stay on their last frame.
                Main.instance.StartCoroutine(Prog_CheckIsPlayFinsh(dinfo));
            }

        }

        IEnumerator Prog_CheckIsPlayFinsh(RALREVANDeskInfo dinfo)
        {
            float curTime = 0.0f;
            try
            {
                // The clip length is taken from the clip just started by name. If the lookup
                // throws, the wait is zero and idle starts on the next frame.
                curTime = manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>()[sAnmiVriSuf[dinfo.NAnmitypeVriSuf]].length;
            }
            catch
            {
            }

            yield return new WaitForSeconds(curTime);

            try
            {
                manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>().Play(sAnmiVriSuf[0]);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 变身
        /// </summary>
        /// <param name="site"></param>
        public void Prog_ChangeEffect(int site)
        {
            GameObject effect = _changeEffectVriSuf;
            effect.SetActive(true);
            // There is one shared change effect, moved under the given seat's head. Scale and
            // rotation are reset because re-parenting keeps the world transform.
            effect.transform.parent = _headVriSuf[site].transform;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;


            effect.transform.localRotation = Quaternion.Euler(Vector3.zero);



            _headVriSuf[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _headVriSuf[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";

            // Toggling the object and the Animator off and on restarts the head animation from the
            // start.
            _headVriSuf[site].gameObject.SetActive(false);
            _headVriSuf[site].gameObject.SetActive(true);
            _headVriSuf[site].GetComponent<Animator>().enabled = false;
            _headVriSuf[site].GetComponent<Animator>().enabled = true;

            if (DalroRiaChangeHeroScript.Instance != null)
            {
                DalroRiaChangeHeroScript.Instance.StartWaitheadScale(site);
            }



        }

        public void Prog_SetHeroHeroNoAnmation(int site)
        {
            if (_view == null)
            {
                return;
            }
            if (DalroRiaChangeHeroScript.Instance != null)
            {
                DalroRiaChangeHeroScript.Instance.StopWaitheadScale();
            }
            // Seat `site` gets sprite "ddz-513" and the other seats get "ddz-512". The overlay
            // sprite is made nearly invisible (alpha 0.01) instead of being deactivated.
            for (int i = 0; i < 3; i++)
            {
                if (i == site)
                {
                    _headVriSuf[i].GetComponent<UISprite>().spriteName = "ddz-513";
                }
                else
                {
                    _headVriSuf[i].GetComponent<UISprite>().spriteName = "ddz-512";
                }
                _headVriSuf[i].transform.Find("Sprite").GetComponent<UISprite>().alpha = 0.01f;
                _headVriSuf[i].GetComponent<UISprite>().MakePixelPerfect();
            }
        }

        public void Prog_SetNongminHead(int site)
        {
            if (_view == null)
            {
                return;
            }

            _headVriSuf[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _headVriSuf[site].GetComponent<UISprite>().MakePixelPerfect();
            _headVriSuf[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
            // An alpha byte of 1 out of 255 leaves the overlay nearly transparent but still
            // active.
            _headVriSuf[site].transform.Find("Sprite").GetComponent<UISprite>().color = new Color32(255, 255, 255, 1);
            _headVriSuf[site].transform.Find("Sprite").GetComponent<UISprite>().MakePixelPerfect();
        }


        /// <summary>
        /// 摇头
        /// </summary>
        /// <param name="hinfo"></param>
        public void Prog_PlayLookAnimation(HeroInfo hinfo)
        {
            if (_view == null)
            {
                return;
            }
            // Nsite is used unchecked as an index. It must be 0..2 and the head must carry the
            // animation component added in Prog_InitUI.
            _headVriSuf[hinfo.Nsite].GetComponent<SSWYHeadAnimation>().Play(hinfo.Targetsite);
        }

        /// <summary>
        /// 播放搞怪表情
        /// </summary>
        /// <param name="hinfo"></param>
        public void Prog_PlayHeroYaotou(HeroInfo hinfo)
        {
            if (hinfo.Active)
            {
                _headAnimitationVriSuf[hinfo.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("head_no");
            }
        }

        /// <summary>
        /// Out-of-range targets are ignored. Exceptions from a missing Animation are swallowed so
        /// the kick coroutine still hides the kick object.
        /// </summary>
        private void Prog_PlayHeroInChuai(int target)
        {
            if (target < 0 || target > 2)
            {
                return;
            }
            try
            {
                _headAnimitationVriSuf[target].GetComponent<Animation>().GetComponent<Animation>().Play("head_chuai");
                Prog_PlayHeroAnmi(new RALREVANDeskInfo(target, AnmiName.bianshen));
            }
            catch
            {

            }
        }

        /// <summary>
        /// 踹的位置
        /// </summary>
        /// <param name="target"></param>
        private List<UnityEngine.Vector3> Prog_UpdateTransformbyScreen(int nSouse, int target)
        {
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
        public void Prog_ChuaiDizhuAnmition(HeroInfo hinfo)
        {
            try
            {
                int souse = hinfo.Nsite;
                int target = hinfo.Targetsite;
                // Both seats must be in 0..2, since they index the three seat transforms.
                if (souse < 0 || souse > 2 || target < 0 || target > 2)
                {
                    return;
                }
                _chuaiAnmitionVriSuf.SetActive(true);

                TweenPosition chuaiTween = _chuaiAnmitionVriSuf.GetComponent<TweenPosition>();
                // Resetting the factor to zero before setting from/to makes each kick start at the
                // kicker, even if the previous tween finished or was cut short. World space is
                // needed because the markers sit under different seat anchors.
                chuaiTween.tweenFactor = 0.0f;
                chuaiTween.worldSpace = true;
                // The start and end markers are looked up by the same name on both seats,
                // "chuaiPosi{source}_{target}", under "start" on the kicker's seat and "end" on
                // the target's seat. For example, seat 2 kicking seat 0 uses "start/chuaiPosi2_0"
                // under seat 2 and "end/chuaiPosi2_0" under seat 0. A missing marker throws, and
                // the catch below swallows it, so the kick silently does not play.
                _chuaiAnmitionVriSuf.transform.position = chuaiTransVriSuf[souse].Find("start/chuaiPosi" + souse + "_" + target).position;
                chuaiTween.from = chuaiTransVriSuf[souse].Find("start/chuaiPosi" + souse + "_" + target).position;
                chuaiTween.to = chuaiTransVriSuf[target].Find("end/chuaiPosi" + souse + "_" + target).position;
                chuaiTween.PlayForward();
                _chuaiAnmitionVriSuf.transform.rotation = chuaiTransVriSuf[target].Find("end/chuaiPosi" + souse + "_" + target).rotation;
                // The coroutine runs on Main.instance rather than on this controller, which is not
                // a MonoBehaviour. It hides the kick object again after 0.5 seconds in total.
                Main.instance.StartCoroutine(Prog_ChuaiFinish(target));
            }
            catch
            {

            }

        }

        IEnumerator Prog_ChuaiFinish(int target)
        {
            // The two waits add up to 0.5 seconds. The sound plays at 0.35 seconds and the
            // target's reaction at 0.5 seconds, so the reaction comes after the kick sound.
            yield return new WaitForSeconds(0.35f);
            DalroRiaSoundHelper.instance.Prog_PlayEffectSound("01");
            yield return new WaitForSeconds(0.15f);
            Prog_PlayHeroInChuai(target);
            _chuaiAnmitionVriSuf.SetActive(false);
        }

        /// <summary>
        /// 显示报警灯
        /// </summary>
        /// <param name="dinfo"></param>
        public void Prog_ShowBaoJingDeng(RALREVANDeskInfo dinfo)
        {
            int index = 0;
            if (dinfo.NsiteVriSuf == 0)
            {
                return;
            }

            // Seat numbers are shifted down by one here: seat 1 uses label 0 and seat 2 uses label
            // 1. Seat 0 has no warning light. This mapping differs from Prog_SetPokerNum, which
            // uses the site unshifted.
            index = dinfo.NsiteVriSuf - 1;
            if (index < _pokernumVriSuf.Length)
            {
                _pokernumVriSuf[index].transform.parent.Find("last").gameObject.SetActive(dinfo.ActicveVriSuf);
            }
        }

        public virtual void Prog_SetBtnInstertingActive(bool active)
        {
            // The colour starts with alpha 0. It is only used as the disabled tint, where alpha
            // 102 (about 40%) is set.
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
                _btnIntertingVriSuf.GetComponent<ButtonEvent>().DisableColor = disColor;
            }
            _btnIntertingVriSuf.GetComponent<ButtonEvent>().isEnabled = active;
        }

        public void Prog_UpdateMyBean()
        {
            UILabel l1 = _myGoldVriSuf.GetComponent<UILabel>();
            int tmp = GameClient.GetMyCurMoney();
            l1.text = tmp.ToString();
        }

        public void Prog_UpdateMyCrab()
        {
            RALREVANPlayerPController pp = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            UILabel l2 = _mypangxieVriSuf.GetComponent<UILabel>();
            int tmp = pp.MyInfo.PangXieVriSuf;
            l2.text = tmp.ToString();
        }
        /// <summary>
        /// Reports the three card positions to listeners in seat order 0, 1, 2. oncoordinateVriSuf
        /// must be assigned before this is called.
        /// </summary>
        public virtual void Prog_InitPlayerCardPosition()
        {
            List<Transform> presentVriSuf = new List<Transform>();
            presentVriSuf.Add(playercardpos0VriSuf);
            presentVriSuf.Add(playercardpos1VriSuf);
            presentVriSuf.Add(playercardpos2VriSuf);
            oncoordinateVriSuf("playerCard", presentVriSuf);
        }


        /// <summary>
        /// Same seat order as the card positions, reported under the key "PlayerProp".
        /// </summary>
        public virtual void Prog_InitPlayerPropPosition()
        {
            List<Transform> presentVriSuf = new List<Transform>();
            presentVriSuf.Add(playerPropPos0VriSuf);
            presentVriSuf.Add(playerPropPos1VriSuf);
            presentVriSuf.Add(playerPropPos2VriSuf);
            oncoordinateVriSuf("PlayerProp", presentVriSuf);
        }
        public virtual void Prog_ShowFtableScore()
        {

        }

        /// <summary>
        /// 设置玩法 圈数
        /// </summary>
        public virtual void Prog_SetFtableJuShu()
        {
            _ftableJushuVriSuf.SetActive(false);
        }
        //显示聊天信息
        public virtual void Prog_ShowPlayerChattips(ChatInfo info)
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
