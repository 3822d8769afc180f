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
        protected string[] sAnmiVriSuf = new string[] { "idle", "chipai", "chupai", "daiji", "shengli", "shibai","bianshen" };
        protected GameObject[] manArmVriSuf = new GameObject[3];
        protected GameObject[] lefthandcardVriSuf = new GameObject[3];
        protected GameObject[] _manVriSuf = new GameObject[3];
        protected GameObject[] _dizhuIconVriSuf = new GameObject[3];
        protected GameObject[] _chuaiIconVriSuf = new GameObject[3];
        protected GameObject[] _zuodianVriSuf = new GameObject[3];
        public GameObject[] _usernameVriSuf = new GameObject[3];
        protected UILabel[] _pokernumVriSuf = new UILabel[2];
        public GameObject _myGoldVriSuf;
        public GameObject _mypangxieVriSuf;
        public GameObject _tipsMymoneyInfoVriSuf;
        public GameObject _champininfoVriSuf;
        public GameObject _ftableJushuVriSuf;
        public GameObject _btnIntertingVriSuf;
        UITexture _bgVriSuf;
        public event Action functionVriSuf;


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
        protected Transform[] _shinePatentVriSuf = new Transform[3];

        public GameObject _changeEffectVriSuf;

        //头像
        public Transform[] _chairVriSuf = new Transform[3];
        public GameObject[] _headVriSuf = new GameObject[3];
        protected GameObject[] _headAnimitationVriSuf = new GameObject[3];
        //踹动画
        public GameObject _chuaiAnmitionVriSuf;

        //报警灯
        protected GameObject[] _baojingdengVriSuf = new GameObject[2];

        //石头
        protected GameObject[] _stoneVriSuf = new GameObject[3];

        //黑桃4动画
        public GameObject _heitao4AnmitationVriSuf;

        public PririRexDeskPController jzdproxyVriSuf;
        public BririBex.RALREVANPlayerPController proxyVriSuf;

        public Action onPressMyHeadVriSuf;
        public Action<int> onPressFTableHeadVriSuf;

        public Action<string, List<Transform>> oncoordinateVriSuf;

        public Transform threePeopleVriSuf;
        public Transform threePeopleFTableVriSuf;
        public Transform fourPeopleVriSuf;
        public Transform fivePeopleVriSuf;
        public Transform baseParentVriSuf;
        public Transform commonVriSuf;

        public Transform chuaiPosi0VriSuf;
        public Transform chuaiPosi1VriSuf;
        public Transform chuaiPosi2VriSuf;
        public Transform chuaiPosi3VriSuf;
        public Transform chuaiPosi4VriSuf;
        public Transform[] chuaiTransVriSuf = new Transform[3];

        Transform playerPropPos0VriSuf;
        Transform playerPropPos1VriSuf;
        Transform playerPropPos2VriSuf;
        Transform playercardpos0VriSuf;
        Transform playercardpos1VriSuf;
        Transform playercardpos2VriSuf;

        public GameObject lastCardBaojingVriSuf;

        public PririRexDeskBaseVController(SSWYUIAsset asset) : base(asset)
        {
            jzdproxyVriSuf = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            proxyVriSuf = GameFacade.Instance.RetrieveProxy("PlayerProxy") as BririBex.RALREVANPlayerPController;
        }
        
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            threePeopleVriSuf = _view.transform.Find("ThreePeople");
            fivePeopleVriSuf = _view.transform.Find("FivePeople");
            fourPeopleVriSuf = _view.transform.Find("FourPeople");
            threePeopleFTableVriSuf = _view.transform.Find("ThreePeopleFriendTable");
            commonVriSuf = _view.transform.Find("common");

            threePeopleVriSuf.gameObject.SetActive(false);
            fivePeopleVriSuf.gameObject.SetActive(false);
            threePeopleFTableVriSuf.gameObject.SetActive(false);
            fourPeopleVriSuf.gameObject.SetActive(false);
            Prog_InitUI();
        }


        public virtual void Prog_InitUI()
        {
            baseParentVriSuf = threePeopleVriSuf;
            _anchorlbVriSuf = baseParentVriSuf.transform.Find("anchorlb");

            _anchorrtVriSuf = baseParentVriSuf.transform.Find("anchorrt");
            _anchorltVriSuf = baseParentVriSuf.transform.Find("anchorlt");
            _anchorrbVriSuf = baseParentVriSuf.transform.Find("anchorrb");
            _anchorcenterVriSuf = baseParentVriSuf.transform.Find("anchorCenter");

            _anchorlbVriSuf.gameObject.SetActive(false);

            anchorlbPcVriSuf = baseParentVriSuf.transform.Find("anchorlbpc");
            anchorlbPcVriSuf.gameObject.SetActive(false);

            //指定主GUI
            _anchorleftbottomVriSuf = anchorlbPcVriSuf;

            anchorlbPcVriSuf.gameObject.SetActive(true);

            _anchorleftbottomVriSuf.transform.Find("pangxie/icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");

            //人物
            _manVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/man").gameObject;
            _manVriSuf[1] = _anchorrtVriSuf.Find("chair/man").gameObject;
            _manVriSuf[2] = _anchorltVriSuf.Find("chair/man").gameObject;

            _chairVriSuf[0] = _anchorleftbottomVriSuf.Find("chair");
            _chairVriSuf[1] = _anchorrtVriSuf.Find("chair");
            _chairVriSuf[2] = _anchorltVriSuf.Find("chair");


            //头像
            _headVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/man/headobj/head").gameObject;
            _headVriSuf[1] = _anchorrtVriSuf.Find("chair/man/headobj/head").gameObject;
            _headVriSuf[2] = _anchorltVriSuf.Find("chair/man/headobj/head").gameObject;

            //头像动画体
            _headAnimitationVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/man/headobj").gameObject;
            _headAnimitationVriSuf[1] = _anchorrtVriSuf.Find("chair/man/headobj").gameObject;
            _headAnimitationVriSuf[2] = _anchorltVriSuf.Find("chair/man/headobj").gameObject;


            // Head animators start off; Prog_ChangeEffect turns them on briefly and
            // Prog_WaitheadScale turns them off again.
            foreach (GameObject go in _headVriSuf)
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
                AltaNex.SSWYHeadAnimation red = _headVriSuf[i].AddComponent<AltaNex.SSWYHeadAnimation>();
                red.Init(i, _headVriSuf[i], (float[])obj[i]);
            }

            //头像牌皮
            for (int i = 0; i < _manVriSuf.Length; i++)
            {
                if (i == 0)
                {
                    _manVriSuf[i].SetActive(true);
                }
                else
                {
                    _manVriSuf[i].SetActive(false);
                }
            }



            //农民胳膊纸牌
            this.manArmVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/man/ddz").gameObject;
            this.manArmVriSuf[1] = _anchorrtVriSuf.Find("chair/man/ddz").gameObject;
            this.manArmVriSuf[2] = _anchorltVriSuf.Find("chair/man/ddz").gameObject;

            this.lefthandcardVriSuf[0] = manArmVriSuf[0].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            this.lefthandcardVriSuf[1] = manArmVriSuf[1].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            this.lefthandcardVriSuf[2] = manArmVriSuf[2].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;


            //地主icon
            _dizhuIconVriSuf[0] = _anchorleftbottomVriSuf.Find("dizhupan/dizhu").gameObject;
            _dizhuIconVriSuf[1] = _anchorrtVriSuf.Find("dizhupan/dizhu").gameObject;
            _dizhuIconVriSuf[2] = _anchorltVriSuf.Find("dizhupan/dizhu").gameObject;
            foreach (GameObject go in _dizhuIconVriSuf)
            {
                go.SetActive(false);
            }



            //踹icon
            _chuaiIconVriSuf[0] = _anchorleftbottomVriSuf.Find("chuai").gameObject;
            _chuaiIconVriSuf[1] = _anchorrtVriSuf.Find("chuai").gameObject;
            _chuaiIconVriSuf[2] = _anchorltVriSuf.Find("chuai").gameObject;
            foreach (GameObject go in _chuaiIconVriSuf)
            {
                go.SetActive(false);
            }

            //纸牌
            _pokernumVriSuf[0] = _anchorrtVriSuf.Find("pokernum/Label").GetComponent<UILabel>();
            _pokernumVriSuf[1] = _anchorltVriSuf.Find("pokernum/Label").GetComponent<UILabel>();
            foreach (UILabel l in _pokernumVriSuf)
            {
                l.text = string.Empty;
            }


            //座位
            _zuodianVriSuf[0] = _anchorleftbottomVriSuf.Find("chair").gameObject;
            _zuodianVriSuf[1] = _anchorrtVriSuf.Find("chair").gameObject;
            _zuodianVriSuf[2] = _anchorltVriSuf.Find("chair").gameObject;

            //石头
            _stoneVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/stone").gameObject;
            _stoneVriSuf[1] = _anchorrtVriSuf.Find("chair/stone").gameObject;
            _stoneVriSuf[2] = _anchorltVriSuf.Find("chair/stone").gameObject;

            foreach (var item in _stoneVriSuf)
            {
                item.SetActive(false);
            }

            //名字
            _usernameVriSuf[0] = _anchorleftbottomVriSuf.Find("name").gameObject;
            _usernameVriSuf[1] = _anchorrtVriSuf.Find("name").gameObject;
            _usernameVriSuf[2] = _anchorltVriSuf.Find("name").gameObject;

            for (int i = 0; i < 3; i++)
            {
                _usernameVriSuf[i].transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
            }

            foreach (GameObject item in this._usernameVriSuf)
            {
                item.GetComponent<UILabel>().text = string.Empty;
            }


            //背景
            _anchorleftbottomVriSuf.transform.Find("tips/crab").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");

            this._tipsMymoneyInfoVriSuf = _anchorleftbottomVriSuf.transform.Find("tips").gameObject;
            _tipsMymoneyInfoVriSuf.SetActive(false);

            _champininfoVriSuf = _anchorleftbottomVriSuf.transform.Find("champininfo").gameObject;
            _champininfoVriSuf.SetActive(false);
            _myGoldVriSuf = _anchorleftbottomVriSuf.Find("gold/Label").gameObject;
            _myGoldVriSuf.transform.parent.gameObject.SetActive(false);

            _mypangxieVriSuf = _anchorleftbottomVriSuf.Find("pangxie/Label").gameObject;
            _mypangxieVriSuf.transform.parent.gameObject.SetActive(false);

            _myHeadVriSuf = _anchorleftbottomVriSuf.transform.Find("chair/man/headobj/head").gameObject;
            

            _btnIntertingVriSuf = _anchorleftbottomVriSuf.Find("btninsterting").gameObject;
            ButtonEvent btnIntertingEvent = ButtonEvent.Get(_btnIntertingVriSuf);
            btnIntertingEvent.SetPlayTweenFinishCallBack(this.Prog_Onpress);
            btnIntertingEvent.IsPressTruePlaySound = false;

            

            //光效
            _shineVriSuf = commonVriSuf.Find("shineAnimition").gameObject;

            _myShineVriSuf = _anchorleftbottomVriSuf.Find("myshine").gameObject;
            _myShineVriSuf.SetActive(false);

            //光效挂点
            _shinePatentVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/shine");
            _shinePatentVriSuf[1] = _anchorrtVriSuf.Find("chair/shine");
            _shinePatentVriSuf[2] = _anchorltVriSuf.Find("chair/shine");

            //换头像动画
            _changeEffectVriSuf = commonVriSuf.Find("change_effect").gameObject;

            _chuaiAnmitionVriSuf = commonVriSuf.Find("chuaiAnim").gameObject;
            _chuaiAnmitionVriSuf.SetActive(false);

            _baojingdengVriSuf[0] = _anchorrtVriSuf.Find("jingdeng/jingao").gameObject;
            _baojingdengVriSuf[1] = _anchorltVriSuf.Find("jingdeng/jingao").gameObject;

            // Turning the panel off and on again makes NGUI rebuild it after all the activations
            // above.
            _view.GetComponent<UIPanel>().enabled = false;
            _view.GetComponent<UIPanel>().enabled = true;

            _ftableJushuVriSuf = _anchorrbVriSuf.Find("totalprogress").gameObject;
            _ftableJushuVriSuf.SetActive(false);

            _heitao4AnmitationVriSuf = baseParentVriSuf.transform.Find("s_4").gameObject;
            _heitao4AnmitationVriSuf.SetActive(false);

            UIEventListener.Get(_headVriSuf[1]).onPress += Prog_OnPressUserHead1;
            UIEventListener.Get(_headVriSuf[2]).onPress += Prog_OnPressUserHead2;

            playerPropPos0VriSuf = _anchorleftbottomVriSuf.Find("chair/playerPropPos0");
            playerPropPos1VriSuf = _anchorrtVriSuf.Find("chair/man/playerPropPos1");
            playerPropPos2VriSuf = _anchorltVriSuf.Find("chair/man/playerPropPos2");
            playercardpos0VriSuf = _anchorleftbottomVriSuf.Find("playercardpos0");
            playercardpos1VriSuf = _anchorrtVriSuf.Find("playercardpos1");
            playercardpos2VriSuf = _anchorltVriSuf.Find("playercardpos2");

            chuaiPosi0VriSuf = _anchorleftbottomVriSuf.Find("chair/chuaiPosi");
            chuaiPosi1VriSuf = _anchorrtVriSuf.Find("chair/chuaiPosi");
            chuaiPosi2VriSuf = _anchorltVriSuf.Find("chair/chuaiPosi");

            chuaiTransVriSuf[0] = chuaiPosi0VriSuf;
            chuaiTransVriSuf[1] = chuaiPosi1VriSuf;
            chuaiTransVriSuf[2] = chuaiPosi2VriSuf;

            lastCardBaojingVriSuf = commonVriSuf.Find("shengyupaishu_effect").GetComponent<Transform>().gameObject;
            lastCardBaojingVriSuf.gameObject.SetActive(false);

            // Clone the remaining-cards effect under each opponent's card-count parent once, named
            // "last" so Prog_ShowBaoJingDeng can find it. The name check keeps a second
            // Prog_InitUI call from adding duplicates.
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

            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.Prog_Set(this);
            }
        }

        /// <summary>
        /// The callback fires on press only, not again on release.
        /// </summary>
        private void Prog_OnPressUserHead1(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHeadVriSuf(1);
        }

        private void Prog_OnPressUserHead2(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHeadVriSuf(2);
        }

        public virtual void Prog_UpdateMyChampinShipInfo()
        {
        }


        public Transform Prog_GetSceneTransform()
        {
            if (_view != null)
            {
                return _view.transform;
            }
            return null;
        }
        

        public virtual void Prog_ShowDeskHuabian(int index)
        {
            // Stones and the "huabian" frames are always hidden here, whatever index is passed.
            bool sf = false;
            foreach (GameObject go in _stoneVriSuf)
            {
                go.SetActive(sf);
            }
            _anchorrtVriSuf.Find("chair/huabian").gameObject.SetActive(sf);
            _anchorltVriSuf.Find("chair/huabian").gameObject.SetActive(sf);
        }

        public virtual void Prog_UpdateZuodian(int index)
        {
        }
        /// <summary>
        /// functionVriSuf must have a subscriber; calling the event with none would throw.
        /// </summary>
        public void Prog_Onpress()
        {
            this.functionVriSuf();
            ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(0.22f);
        }
        /// <summary>
        /// 显示或隐藏人物
        /// </summary>
        /// <param name="dinfo"></param>
        public virtual void Prog_SetManActive(RALREVANDeskInfo dinfo)
        {
            // Seats are limited to 0..2 because the per-seat arrays hold three entries.
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            _manVriSuf[dinfo.NsiteVriSuf].SetActive(dinfo.ActicveVriSuf);
        }

        public virtual void Prog_SetDizhuIconActive(RALREVANDeskInfo dinfo)
        {
            PririRexDeskPController pririRexVProxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            // All three icons are hidden first, so at most the landlord's icon is shown afterwards.
            Prog_SetAllDizhuIconHide();
            if (dinfo.NsiteVriSuf == pririRexVProxy.NDizhuSiteVriSuf && dinfo.ActicveVriSuf)
            {
                _dizhuIconVriSuf[dinfo.NsiteVriSuf].SetActive(true);
            }
        }
        public virtual void Prog_SetAllDizhuIconHide()
        {
            for (int i = 0; i < 3; i++)
            {
                _dizhuIconVriSuf[i].SetActive(false);
            }
        }

        public virtual void Prog_SetEventIconActive(RALREVANDeskInfo dinfo)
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
        public virtual void Prog_SetAllEventIconHide()
        {
            foreach (GameObject go in _chuaiIconVriSuf)
            {
                go.SetActive(false);
            }
        }

        public virtual void Prog_SetShineActive(RALREVANDeskInfo dinfo)
        {
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            // One shared shine object is moved under the chosen seat's mount point and reset to
            // its local origin.
            GameObject go = _shineVriSuf;
            go.SetActive(dinfo.ActicveVriSuf);
            go.transform.parent = _shinePatentVriSuf[dinfo.NsiteVriSuf];
            go.transform.localPosition = Vector3.zero;
            // The local player gets its own shine instead, so the shared one is hidden again right
            // after it is moved.
            if (dinfo.NsiteVriSuf == 0)
            {
                _myShineVriSuf.SetActive(dinfo.ActicveVriSuf);
                go.SetActive(false);
            }
            else
            {
                _myShineVriSuf.SetActive(false);
            }

        }

        //显示纸牌数量
        public virtual void Prog_SetPokerNum(RALREVANDeskInfo dinfo)
        {
            if (dinfo.NsiteVriSuf < 0)
            {
                return;
            }
            // A count of -1 clears the label instead of showing a number. The index is the site
            // itself: the senders pass the opponent's seat less one, so site 0 is the right-top
            // label and site 1 the left-top one.
            if (dinfo.PokernumVriSuf == -1)
            {
                _pokernumVriSuf[dinfo.NsiteVriSuf].text = string.Empty;
            }
            else
            {
                _pokernumVriSuf[dinfo.NsiteVriSuf].text = dinfo.PokernumVriSuf.ToString();
            }
        }

        public virtual void Prog_SetUsername(RALREVANDeskInfo dinfo)
        {
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            _usernameVriSuf[dinfo.NsiteVriSuf].GetComponent<UILabel>().text = dinfo.UsernameVriSuf;
            _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("uid").gameObject.SetActive(false);
        }

        public void Prog_SetMyGold(string gold)
        {
            _myGoldVriSuf.GetComponent<UILabel>().text = gold;
        }

        public void Prog_SetMyPangxie(string pangxie)
        {
            _mypangxieVriSuf.GetComponent<UILabel>().text = pangxie;
        }

        public virtual void Prog_PlayHeroAnmi(RALREVANDeskInfo dinfo)
        {
            // Types above 6 fall back to 0 ("idle"), since sAnmiVriSuf has seven entries (0..6).
            // Negative values are not caught and would throw on the array index.
            if (dinfo.NAnmitypeVriSuf > 6)
            {
                dinfo.NAnmitypeVriSuf = 0;
            }
            manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>().Play(sAnmiVriSuf[dinfo.NAnmitypeVriSuf]);

            // Only type 3 ("daiji") loops; every other clip plays once.
            if (dinfo.NAnmitypeVriSuf == 3)
            {
                manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            else
            {
                manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>().wrapMode = WrapMode.Once;
            }
            // Types 0, 4 and 5 ("idle", "shengli", "shibai") hide the card held in the left hand;
            // all other types show it.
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
                // "chupai" runs at half speed, so a one-second clip takes two seconds.
                manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>()["chupai"].speed = 0.5f;
            }
            // Win and lose clips play once, so a coroutine waits out the clip and then returns the
            // arm to idle.
            if (dinfo.NAnmitypeVriSuf == 4 || dinfo.NAnmitypeVriSuf == 5)
            {
                Main.instance.StartCoroutine(Prog_CheckIsPlayFinsh(dinfo));
            }
        }

        public virtual IEnumerator Prog_CheckIsPlayFinsh(RALREVANDeskInfo dinfo)
        {
            float fdelayTimeVriSuf = 0f;
            try
            {
                // If the lookup fails, the delay stays 0 and idle is requested on the next frame.
                // The empty catches keep a destroyed or missing object from stopping the
                // coroutine.
                fdelayTimeVriSuf = manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>()[sAnmiVriSuf[dinfo.NAnmitypeVriSuf]].length;
            }
            catch { }

            yield return new WaitForSeconds(fdelayTimeVriSuf);
            try
            {
                manArmVriSuf[dinfo.NsiteVriSuf].GetComponent<Animation>().Play(sAnmiVriSuf[0]);
            }
            catch { }
        }

        public virtual void Prog_ChangeEffect(int site)
        {
            GameObject brust = _changeEffectVriSuf;
            brust.SetActive(true);
            // The shared change effect is parented to the target head. It is switched off again in
            // the second step of Prog_WaitheadScale.
            brust.transform.parent = _headVriSuf[site].transform;
            brust.transform.localPosition = Vector3.zero;
            brust.transform.localScale = Vector3.one;
            brust.transform.localRotation = Quaternion.Euler(Vector3.zero);
            _headVriSuf[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _headVriSuf[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
            // Turning the head off and on, and then the Animator off and on, restarts the head
            // animation from its first frame.
            _headVriSuf[site].gameObject.SetActive(false);
            _headVriSuf[site].gameObject.SetActive(true);
            _headVriSuf[site].GetComponent<Animator>().enabled = false;
            _headVriSuf[site].GetComponent<Animator>().enabled = true;

            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.Prog_StartWaitheadScale(site);
            }
        }

        IEnumerator Prog_WaitheadScale(int site)
        {
            // The three 0.25 s waits make a fixed sequence: the sprite swap and transform
            // animation at 0.25 s, the effect cleanup at 0.5 s, and the Animator turned off once
            // more at 0.75 s.
            yield return new WaitForSeconds(0.25f);
            try
            {
                _headVriSuf[site].GetComponent<UISprite>().spriteName = "ddz-513";
                _headVriSuf[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "dizhu_shiine";
                _headVriSuf[site].GetComponent<UISprite>().MakePixelPerfect();
                this.Prog_PlayHeroAnmi(new RALREVANDeskInfo(site, AnmiName.bianshen));
            }
            catch
            { }

            yield return new WaitForSeconds(0.25f);
            try
            {
                _changeEffectVriSuf.SetActive(false);
                _headVriSuf[site].transform.localScale = Vector3.one;
                _headVriSuf[site].GetComponent<Animator>().enabled = false;
            }
            catch (System.Exception)
            {
            }

            yield return new WaitForSeconds(0.25f);
            try
            {
                _headVriSuf[site].GetComponent<Animator>().enabled = false;
            }
            catch
            { }

            yield break;
        }

        public virtual void Prog_SetHeroHeroNoAnmation(int site)
        {
            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.Prog_StopWaitheadScale();
            }

            // Every head gets its final sprite at once: the given site gets "ddz-513" and the
            // others "ddz-512". Any ongoing head-change coroutine is stopped first so it cannot
            // overwrite these sprites.
            try
            {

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
                    // An alpha of 0.01 keeps the overlay sprite nearly invisible while it stays
                    // active.
                    _headVriSuf[i].transform.Find("Sprite").GetComponent<UISprite>().alpha = 0.01f;
                    _headVriSuf[i].GetComponent<UISprite>().MakePixelPerfect();
                }
            }
            catch
            { }
        }

        public virtual void Prog_SetNongminHead(int site)
        {
            _headVriSuf[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _headVriSuf[site].GetComponent<UISprite>().MakePixelPerfect();
            _headVriSuf[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
            // The overlay's alpha byte is 1 out of 255, so it is practically transparent.
            _headVriSuf[site].transform.Find("Sprite").GetComponent<UISprite>().color = new Color32(255, 255, 255, 1);
            _headVriSuf[site].transform.Find("Sprite").GetComponent<UISprite>().MakePixelPerfect();
        }

        public virtual void Prog_PlayLookAnimation(HeroInfo hinfo)
        {
            _headVriSuf[hinfo.Nsite].GetComponent<AltaNex.SSWYHeadAnimation>().Play(hinfo.Targetsite);
        }

        public void Prog_PlayHeroYaotou(HeroInfo hinfo)
        {
            if (hinfo.Active)
            {
                _headAnimitationVriSuf[hinfo.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("head_no");
            }
        }

        public virtual void Prog_PlayHeroInChuai(int target)
        {
            try
            {
                _headAnimitationVriSuf[target].GetComponent<Animation>().GetComponent<Animation>().Play("head_chuai");
                this.Prog_PlayHeroAnmi(new RALREVANDeskInfo(target, AnmiName.bianshen));
            }
            catch
            { }
        }
        /// <summary>
        /// Returns three vectors for a kick from seat nSouse to seat target: start, end and an
        /// Euler rotation, per screen type. Same-seat or out-of-range pairs return an empty list.
        /// The final branch reuses the iPhone4 values.
        /// </summary>
        List<Vector3> Prog_UpdateTransformbyScreen(int nSouse, int target)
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

        public virtual void Prog_ChuaiDizhuAnmition(HeroInfo hinfo)
        {
            try
            {
                int nSouse = hinfo.Nsite;
                int target = hinfo.Targetsite;
                // Sites outside 0..2 would index past chuaiTransVriSuf, so the kick is skipped.
                if (nSouse < 0 || nSouse > 2 || target < 0 || target > 2)
                {
                    return;
                }

                _chuaiAnmitionVriSuf.SetActive(true);
                TweenPosition tp = _chuaiAnmitionVriSuf.GetComponent<TweenPosition>();
                // Resetting tweenFactor and setting worldSpace before assigning from/to makes the
                // tween restart from the start marker in world coordinates. The markers are looked
                // up by name as "chuaiPosi{source}_{target}", e.g. "chuaiPosi0_2".
                tp.tweenFactor = 0;
                tp.worldSpace = true;
                _chuaiAnmitionVriSuf.transform.position = chuaiTransVriSuf[nSouse].Find("start/" + "chuaiPosi" + nSouse + "_" + target).position;
                tp.from = chuaiTransVriSuf[nSouse].Find("start/" + "chuaiPosi" + nSouse + "_" + target).position;
                tp.to = chuaiTransVriSuf[target].Find("end/" + "chuaiPosi" + nSouse + "_" + target).position;
                tp.PlayForward();
                _chuaiAnmitionVriSuf.transform.rotation = chuaiTransVriSuf[target].Find("end/" + "chuaiPosi" + nSouse + "_" + target).rotation;
                // Prog_ChuaiFinish's two waits add up to 0.5 s: the sound plays at 0.35 s, and the
                // hit reaction plus hiding the effect come at 0.5 s.
                Main.instance.StartCoroutine(Prog_ChuaiFinish(target));
            }
            catch
            {
            }
        }
        public virtual IEnumerator Prog_ChuaiFinish(int target)
        {
            yield return new WaitForSeconds(0.35f);
            PririRexSoundHelper.instance.Prog_PlayEffectSound("01");
            yield return new WaitForSeconds(0.15f);
            Prog_PlayHeroInChuai(target);
            _chuaiAnmitionVriSuf.SetActive(false);
        }
        public virtual void Prog_ShowBaoJingDeng(RALREVANDeskInfo dinfo)
        {
            int site = 0;
            if (dinfo.NsiteVriSuf == 0)
            {
                return;
            }
            // Warning lamps exist only for the two opponents, so site 1 maps to slot 0 and site 2
            // to slot 1; site 0 returns early because the local player has no lamp.
            site = dinfo.NsiteVriSuf - 1;
            if (site < _pokernumVriSuf.Length)
            {
                // The "last" child is the copy of the remaining-cards effect that Prog_InitUI
                // clones under each card-count parent, so this relies on Prog_InitUI having run
                // first.
                _pokernumVriSuf[site].transform.parent.Find("last").gameObject.SetActive(dinfo.ActicveVriSuf);
            }

        }

        public virtual void Prog_SetBtnInstertingActive(bool active)
        {
            Color32 c = new Color32();
            c.r = 255;
            c.g = 255;
            c.b = 255;
            // With active true, the disable color is left as before. When the button is disabled,
            // its color becomes white at alpha 102 of 255 (about 40%).
            if (active)
            {
            }
            else
            {
                c.a = 102;
                _btnIntertingVriSuf.GetComponent<ButtonEvent>().DisableColor = c;
            }
            _btnIntertingVriSuf.GetComponent<ButtonEvent>().isEnabled = active;

        }

        public virtual void Prog_ShowHeiTao4(int site)
        {
            _heitao4AnmitationVriSuf.SetActive(true);
            // All three per-seat markers are hidden first, so only the chosen seat's marker shows.
            // The prompt is sent 0.5 s after that marker appears.
            for (int i = 0; i < 3; i++)
            {
                _heitao4AnmitationVriSuf.transform.Find(i.ToString()).gameObject.SetActive(false);
            }
            Main.instance.StartCoroutine(Prog_PlayHeiTao4Anmitation(site));
        }
        public IEnumerator Prog_PlayHeiTao4Anmitation(int site)
        {
            _heitao4AnmitationVriSuf.transform.Find(site.ToString()).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            GameFacade.Instance.SendNotification("JzdMenuMediatorshowintertinglabel", new HeroInfo(site, "我先出"));
        }

        public void Prog_SetHeitao4Hide()
        {
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    _heitao4AnmitationVriSuf.transform.Find(i.ToString()).gameObject.SetActive(false);
                }
                _heitao4AnmitationVriSuf.SetActive(false);
            }
            catch { }
        }

        public virtual void Prog_UpdateMyBean()
        {
            int curBean = ElteNo.CBase.GameClient.GetMyCurMoney();
            _myGoldVriSuf.GetComponent<UILabel>().text = curBean.ToString();
        }
        public virtual void Prog_UpdateMyCrab()
        {
            BririBex.RALREVANPlayerPController proxyVriSuf = GameFacade.Instance.RetrieveProxy("PlayerProxy") as BririBex.RALREVANPlayerPController;
            int msg = proxyVriSuf.MyInfo.PangXieVriSuf;
            _mypangxieVriSuf.GetComponent<UILabel>().text = msg.ToString();

        }

        public virtual void Prog_InitPlayerCardPosition()
        {
            List<Transform> l = new List<Transform>();
            l.Add(playercardpos0VriSuf);
            l.Add(playercardpos1VriSuf);
            l.Add(playercardpos2VriSuf);
            oncoordinateVriSuf("playerCard", l);
        }

        public virtual void Prog_InitPlayerPropPosition()
        {
            List<Transform> l = new List<Transform>();
            l.Add(playerPropPos0VriSuf);
            l.Add(playerPropPos1VriSuf);
            l.Add(playerPropPos2VriSuf);
            oncoordinateVriSuf("PlayerProp", l);
        }

        public virtual void Prog_ShowPlayerChattips(ChatInfo info)
        {
        }

        public virtual void Prog_SetFtableJuShu()
        {
            _ftableJushuVriSuf.SetActive(false);

        }


        public virtual void Prog_ShowSpecialBgEffect()
        {

        }

        public virtual void Prog_ShowJzdFiveFtableScore()
        {

        }

        public virtual void Prog_StopUpdateTime()
        {

        }
        /// <summary>
        /// Puts back the three-seat kick anchors captured in Prog_InitUI, undoing any remapping
        /// that subclasses make.
        /// </summary>
        public virtual void Prog_InitChuaiPosition()
        {
            chuaiTransVriSuf[0] = chuaiPosi0VriSuf;
            chuaiTransVriSuf[1] = chuaiPosi1VriSuf;
            chuaiTransVriSuf[2] = chuaiPosi2VriSuf;
        }

        public virtual void Prog_ShowFriendRoomId()
        {

        }
    }
}
