using System;
using System.Collections.Generic;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using ElteNo.Animal;
using TableWin = ElteNo.Animal.TableWin;

namespace DaltaTia
{
    public class DaltaTiaVController : RALREVANViewBase
    {
        public Action exitVriSuf;
        private UIScrollView uisvMainVriSuf;
        private UIScrollView uisvTop0VriSuf;
        private UIScrollView uisvTop1VriSuf;
        private UIScrollView uisvTop2VriSuf;
        private decimal fSpeedMainSVVriSuf;
        private decimal fSpeedTopSV0VriSuf;
        private decimal fSpeedTopSV1VriSuf;
        private decimal fSpeedTopSV2VriSuf;
        private decimal fSpeedTopSV3VriSuf;
        private GameObject goStartNowVriSuf;
        private GameObject goExitVriSuf;
        private GameObject goShadowTopVriSuf;
        private GameObject goShadowBottomVriSuf;
        private GameObject goReadyVriSuf;
        private GameObject goStartVriSuf;
        private GameObject goSmallCoinsVriSuf;
        private GameObject goBigCoinsVriSuf;
        private Transform tLineVriSuf;
        private Transform tNumberVriSuf;
        private Transform tUIPartVriSuf;
        private Transform tCenterVriSuf;
        private Transform[] tRoundVriSuf;
        private decimal iMaxDistanceVriSuf;
        private decimal iMaxTimeVriSuf;
        private decimal fCurrentDistanceVriSuf;
        private decimal fCurrentTimeVriSuf;
        private decimal fCurrentFrameTimeVriSuf;
        private int iCameraStartMovePointVriSuf;
        private List<GameObject> lAnimalMoveVriSuf;
        private List<GameObject> lAnimalStandVriSuf;
        private decimal[,] fArrayDistanceVriSuf;
        private int[,] iArrayFrameVriSuf;
        private Animation aReadyToStartVriSuf;
        private Animation aMainAnimationVriSuf;
        private Animation aAnimationVriSuf;
        private Animation[] aWinVriSuf;
        private Animation aWinBoardVriSuf;
        private Transform tWinEffectVriSuf;
        private GameObject goSecondMenuVriSuf;
        private GameObject goSignVriSuf;
        private UILabel uilTipTextVriSuf;
        private GameObject goOneButtonVriSuf;
        private GameObject goTwoButtonVriSuf;
        private UIButton uibCloseVriSuf;
        private UILabel uilGoldSignVriSuf;
        private UILabel uilBetVriSuf;
        private UILabel uilWinVriSuf;
        private UILabel uilBigWinVriSuf;
        private UILabel uilGoldVriSuf;
        private UILabel uilPangxieVriSuf;
        private int iGoldVriSuf;
        private int iPangxieVriSuf;
        private int iBetReadyVriSuf;
        private int iSurplusVriSuf;
        private UILabel[] uilArrayBetVriSuf;
        private UILabel[] uilArrayAnimalBetVriSuf;
        private UIButton[] uibArrayVriSuf;
        private UIButton uibADDVriSuf;
        private UIButton uibSUBVriSuf;
        private UIButton uibAutoVriSuf;
        private UIButton uibCleanVriSuf;
        private GameObject goAutoSignVriSuf;
        private GameObject goLightPoiontVriSuf;
        private int[] iArrayVriSuf;
        private int betVriSuf;
        private int[] iBetArrayVriSuf;
        private int iBetArrayIndexVriSuf;
        private int iTempBetVriSuf;
        private int iBigWinVriSuf;
        private int iWinCountVriSuf;
        private string sBetVriSuf;
        private List<string> lConfigVriSuf;
        private int iCurrentIDVriSuf;
        private int iFrameVriSuf;
        private float fWaitVriSuf;
        private float fWaitTimeVriSuf;
        private int iWinAnimalVriSuf;
        private int[] jetonsetVriSuf;
        private int[] jetonoddsVriSuf;
        private bool isStartVriSuf;
        private bool isAutoVriSuf;
        private System.Random randomVriSuf;
        private int iRandomVriSuf;
        private int iRandomMaxVriSuf;
        private RALREVANPlayerPController ppProxyVriSuf;
        private ElteNo.CBase.TableSite ts;
        private int iKickOutVriSuf;
        private GameObject[] goArrayWinLabelPanelVriSuf;
        private float fWarningTimeVriSuf;
        private bool bIsBetErrorVriSuf;
        private bool bIsDATAErrorVriSuf;
        private decimal fWinDistanceVriSuf;
        private decimal dProtectDataVriSuf;
        private int iMaxBetCountVriSuf;
        private int iCurrentBetCountVriSuf;

        public DaltaTiaVController(SSWYUIAsset asset) : base(asset)
        {
            tRoundVriSuf = new Transform[10];
            fArrayDistanceVriSuf = new decimal[6, 10];
            iArrayFrameVriSuf = new int[6, 10];
            uilArrayBetVriSuf = new UILabel[6];
            uilArrayAnimalBetVriSuf = new UILabel[6];
            uibArrayVriSuf = new UIButton[6];
            iArrayVriSuf = new int[6];
            lConfigVriSuf = new List<string>();
            jetonsetVriSuf = new int[6];
            jetonoddsVriSuf = new int[6];
            randomVriSuf = new System.Random();
            iMaxBetCountVriSuf = 6;
        }

        /*得到组件*/
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            BririBex.DaltaTiaPController proxy = GameFacade.Instance.RetrieveProxy("AnimalRunProxy") as BririBex.DaltaTiaPController;
            proxy.Prog_InitConfig(108000030);
            Prog_InitConfig(proxy.Prog_GetAnimalRunData());
            _view.SetActive(true);
            
            uisvMainVriSuf = _view.transform.Find("Main/ScrollView").GetComponent<UIScrollView>();
            tLineVriSuf = _view.transform.Find("Main/Floor/Line");
            tNumberVriSuf = _view.transform.Find("Main/Floor/Number");
            uisvTop0VriSuf = _view.transform.Find("Top/ScrollView0").GetComponent<UIScrollView>();
            uisvTop1VriSuf = _view.transform.Find("Top/ScrollView1").GetComponent<UIScrollView>();
            uisvTop2VriSuf = _view.transform.Find("Top/ScrollView2").GetComponent<UIScrollView>();
            tUIPartVriSuf = _view.transform.Find("UIPart");
            tCenterVriSuf = tUIPartVriSuf.Find("Center");
            goStartNowVriSuf = tCenterVriSuf.Find("BeforeStart/StartNow").gameObject;

            UIEventListener.Get(goStartNowVriSuf).onClick -= Prog_ClickStart;
            UIEventListener.Get(goStartNowVriSuf).onClick += Prog_ClickStart;

            goExitVriSuf = tUIPartVriSuf.Find("Top/Back").gameObject;
            UIEventListener.Get(goExitVriSuf).onClick -= Prog_ClickExit;
            UIEventListener.Get(goExitVriSuf).onClick += Prog_ClickExit;

            if (CoroutineManager.Instance == null)
            {
                _view.AddComponent<CoroutineManager>();
            }

            aReadyToStartVriSuf = _view.GetComponent<Animation>();
            _view.GetComponent<AnimationEventListener>().finish += Prog_Animationfinish;

            tWinEffectVriSuf = _view.transform.Find("effect/overmask/root");
            tWinEffectVriSuf.GetComponent<AnimationEventListener>().finish += Prog_WinEffectfinish;

            aMainAnimationVriSuf = _view.transform.Find("Main").GetComponent<Animation>();
            aMainAnimationVriSuf.transform.GetComponent<AnimationEventListener>().finish += Prog_MainAnimationfinish;

            //按钮之类的初始化
            if (uilArrayBetVriSuf == null)
            {
                uilArrayBetVriSuf = new UILabel[6];
            }
            if (uilArrayAnimalBetVriSuf == null)
            {
                uilArrayAnimalBetVriSuf = new UILabel[6];
            }
            if (uibArrayVriSuf == null)
            {
                uibArrayVriSuf = new UIButton[6];
            }
            if (goArrayWinLabelPanelVriSuf == null)
            {
                goArrayWinLabelPanelVriSuf = new GameObject[6];
            }

            uibADDVriSuf = tUIPartVriSuf.Find("Bottom/Button/Add").GetComponent<UIButton>();
            uibSUBVriSuf = tUIPartVriSuf.Find("Bottom/Button/Sub").GetComponent<UIButton>();

            UIEventListener.Get(uibADDVriSuf.gameObject).onClick -= Prog_ClickADD;
            UIEventListener.Get(uibADDVriSuf.gameObject).onClick += Prog_ClickADD;

            UIEventListener.Get(uibSUBVriSuf.gameObject).onClick -= Prog_ClickSUB;
            UIEventListener.Get(uibSUBVriSuf.gameObject).onClick += Prog_ClickSUB;

            goShadowTopVriSuf = tUIPartVriSuf.Find("Top/Panel/Shadow").gameObject;
            goShadowBottomVriSuf = tUIPartVriSuf.Find("Bottom/Panel/Shadow").gameObject;

            goShadowTopVriSuf.SetActive(true);
            goShadowBottomVriSuf.SetActive(true);

            aWinVriSuf = new Animation[6];
            for (int i = 0; i < aWinVriSuf.Length; i++)
            {
                aWinVriSuf[i] = tUIPartVriSuf.Find("Bottom/Number/Number" + i + "/Panel").GetComponent<Animation>();
                aWinVriSuf[i].transform.GetComponent<AnimationEventListener>().finish += Prog_WinEndAnimation;
                tWinEffectVriSuf.Find(i + "/Texture").GetComponent<UITexture>().depth = 3;
            }

            aAnimationVriSuf = tUIPartVriSuf.Find("Center/Win/Animation").GetComponent<Animation>();
            aAnimationVriSuf.transform.GetComponent<AnimationEventListener>().finish += Prog_WinAnimation;

            goReadyVriSuf = tUIPartVriSuf.Find("Center/Ready").gameObject;
            goStartVriSuf = tUIPartVriSuf.Find("Center/Start").gameObject;
            goReadyVriSuf.transform.GetComponent<AnimationEventListener>().finish += Prog_ReadyFinish;
            goStartVriSuf.transform.GetComponent<AnimationEventListener>().finish += Prog_StartFinish;

            uilBigWinVriSuf = tUIPartVriSuf.Find("Center/Settlement/Label").GetComponent<UILabel>();

            //本地数据
            ppProxyVriSuf = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

            iGoldVriSuf = 0;
            uilGoldVriSuf = tUIPartVriSuf.Find("Top/Gold/Label").GetComponent<UILabel>();
            uilGoldVriSuf.text = "" + iGoldVriSuf;

            iPangxieVriSuf = ppProxyVriSuf.MyInfo.PangXieVriSuf;
            tUIPartVriSuf.Find("Top/Daimond/Sign").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");
            uilPangxieVriSuf = tUIPartVriSuf.Find("Top/Daimond/Label").GetComponent<UILabel>();
            uilPangxieVriSuf.text = "" + iPangxieVriSuf;

            string[] tempArray = lConfigVriSuf[4].Split(';');
            float f = 0.0f;
            double result = 0.0;

            for (int i = 0; i < 10; i++)
            {
                tRoundVriSuf[i] = tUIPartVriSuf.Find("WinBoard/Round" + i);

                tRoundVriSuf[i].Find("Back").GetComponent<UISprite>().spriteName = "back" + i;

                for (int j = 0; j < 6; j++)
                {
                    // Alpha for round i is taken from the odd-indexed fields of config entry 4 as
                    // a percentage; all six animals in a round share it.
                    result = Convert.ToDouble(tempArray[i * 2 + 1]);
                    f = (float)(0.01 * result);
                    tRoundVriSuf[i].Find("Panel/Animal" + j).GetComponent<UISprite>().color = new Color(1, 1, 1, f);
                }
            }
            aWinBoardVriSuf = tUIPartVriSuf.Find("WinBoard").GetComponent<Animation>();

            uibAutoVriSuf = tUIPartVriSuf.Find("Bottom/Button/Auto").GetComponent<UIButton>();
            uibCleanVriSuf = tUIPartVriSuf.Find("Bottom/Button/Clean").GetComponent<UIButton>();

            UIEventListener.Get(uibAutoVriSuf.gameObject).onClick -= Prog_ClickAuto;
            UIEventListener.Get(uibAutoVriSuf.gameObject).onClick += Prog_ClickAuto;

            UIEventListener.Get(uibCleanVriSuf.gameObject).onClick -= Prog_ClickClean;
            UIEventListener.Get(uibCleanVriSuf.gameObject).onClick += Prog_ClickClean;

            goAutoSignVriSuf = uibAutoVriSuf.transform.Find("Sign").gameObject;
            isAutoVriSuf = false;
            goAutoSignVriSuf.SetActive(isAutoVriSuf);

            uilGoldSignVriSuf = tUIPartVriSuf.Find("Bottom/GoldSign").GetComponent<UILabel>();
            uilGoldSignVriSuf.gameObject.SetActive(false);

            goSecondMenuVriSuf = tUIPartVriSuf.Find("SecondMenu").gameObject;
            goSignVriSuf = goSecondMenuVriSuf.transform.Find("Sign").gameObject;
            goSecondMenuVriSuf.SetActive(false);
            goSignVriSuf.SetActive(false);

            uilTipTextVriSuf = tUIPartVriSuf.Find("SecondMenu/Sign/Label").GetComponent<UILabel>();
            goOneButtonVriSuf = tUIPartVriSuf.Find("SecondMenu/Sign/OneButton").gameObject;
            goTwoButtonVriSuf = tUIPartVriSuf.Find("SecondMenu/Sign/TwoButton").gameObject;
            uibCloseVriSuf = tUIPartVriSuf.Find("SecondMenu/Sign/Close").GetComponent<UIButton>();

            UIButton button = goOneButtonVriSuf.transform.Find("Button").GetComponent<UIButton>();
            UIEventListener.Get(button.gameObject).onClick -= Prog_ClickOneButton;
            UIEventListener.Get(button.gameObject).onClick += Prog_ClickOneButton;

            button = goTwoButtonVriSuf.transform.Find("Button").GetComponent<UIButton>();
            UIEventListener.Get(button.gameObject).onClick -= Prog_ClickGreenButton;
            UIEventListener.Get(button.gameObject).onClick += Prog_ClickGreenButton;

            button = goTwoButtonVriSuf.transform.Find("RedButton").GetComponent<UIButton>();
            UIEventListener.Get(button.gameObject).onClick -= Prog_ClickRedButton;
            UIEventListener.Get(button.gameObject).onClick += Prog_ClickRedButton;

            UIEventListener.Get(uibCloseVriSuf.gameObject).onClick -= Prog_ClickSecondMenuClose;
            UIEventListener.Get(uibCloseVriSuf.gameObject).onClick += Prog_ClickSecondMenuClose;

            uibCloseVriSuf.gameObject.SetActive(false);
            // iWinAnimalVriSuf is still 0 here, so this points at animal 0 until a win sets it
            // again.
            uilWinVriSuf = aWinVriSuf[iWinAnimalVriSuf].transform.Find("num").GetComponent<UILabel>();

            goSmallCoinsVriSuf = _view.transform.Find("effect/coins/coins").gameObject;
            goBigCoinsVriSuf = _view.transform.Find("effect/bigCoins/coins").gameObject;

            tUIPartVriSuf.Find("Center/Win").gameObject.SetActive(false);

            Prog_InitData();

            for (int i = 0; i < 6; i++)
            {
                lAnimalMoveVriSuf.Add(_view.transform.Find("Main/Animal/Animal" + i + "/Animal" + i + "Move").gameObject);
                lAnimalStandVriSuf.Add(_view.transform.Find("Main/Animal/Animal" + i + "/Animal" + i + "Stand").gameObject);
            }

            //初始化动物的押注情况,并且绑定按钮的事件
            for (int i = 0; i < 6; i++)
            {
                uilArrayBetVriSuf[i] = tUIPartVriSuf.Find("Bottom/Number/Number" + i + "/Label").GetComponent<UILabel>();
                uilArrayAnimalBetVriSuf[i] = tUIPartVriSuf.Find("Bottom/Button/AnimalGroup/Animal" + i + "/Panel/Label").GetComponent<UILabel>();
                uilArrayBetVriSuf[i].text = "0";
                goArrayWinLabelPanelVriSuf[i] = tUIPartVriSuf.Find("Bottom/Number/Number" + i + "/Panel").gameObject;
                goArrayWinLabelPanelVriSuf[i].SetActive(false);
                uilArrayAnimalBetVriSuf[i].text = "x" + jetonoddsVriSuf[i];

                uibArrayVriSuf[i] = tUIPartVriSuf.Find("Bottom/Button/AnimalGroup/Animal" + i).GetComponent<UIButton>();
                iArrayVriSuf[i] = 0;
                uibArrayVriSuf[i].transform.Find("Avatar").gameObject.SetActive(false);

                UIEventListener.Get(uibArrayVriSuf[i].gameObject).onClick -= Prog_ClickAnimal;
                UIEventListener.Get(uibArrayVriSuf[i].gameObject).onClick += Prog_ClickAnimal;

                UIEventListener.Get(_view.transform.Find("effect/tips/AnimalGroup/Animal" + i).gameObject).onClick -= Prog_ClickAnimalTip;
                UIEventListener.Get(_view.transform.Find("effect/tips/AnimalGroup/Animal" + i).gameObject).onClick += Prog_ClickAnimalTip;

                uibArrayVriSuf[i].GetComponent<UIButton>().pressedSprite = "头像-光";
            }

            //初始化押注, bet写死,betarray从策划文档里来,清空文字
            uilBetVriSuf = tUIPartVriSuf.Find("Bottom/Number/Number/Label").GetComponent<UILabel>();
            iBetArrayIndexVriSuf = 0;
            iTempBetVriSuf = iBetArrayVriSuf[iBetArrayIndexVriSuf];
            sBetVriSuf = lConfigVriSuf[1];
            uilBetVriSuf.text = sBetVriSuf + iTempBetVriSuf;

            goLightPoiontVriSuf = _view.transform.Find("effect/lightPoit").gameObject;

            BririBex.DaltaTiaPController.isGameAnimationPlay = false;
            _view.transform.Find("Main/Floor/Number/BackGround").GetComponent<UISprite>().color = new Color(1, 1, 1, 0.8f);
            _view.transform.Find("Main/Floor/Line/Number/BackGround").GetComponent<UISprite>().color = new Color(1, 1, 1, 0.8f);

            Vector3 vec = uibAutoVriSuf.transform.localPosition;
            uibAutoVriSuf.transform.parent = _view.transform.Find("effect/overmask");
            uibAutoVriSuf.transform.localScale = Vector3.one;
            uibAutoVriSuf.transform.localPosition = new Vector3(vec.x, vec.y, vec.z);

            // The tutorial panel is drawn from render queue 2999 so it sits above the race panels.
            _view.transform.Find("effect/tips").gameObject.AddComponent<UIPanel>();
            _view.transform.Find("effect/tips").GetComponent<UIPanel>().depth = 10;
            _view.transform.Find("effect/tips").GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            _view.transform.Find("effect/tips").GetComponent<UIPanel>().startingRenderQueue = 2999;

            goExitVriSuf.GetComponent<UISprite>().depth = 150;
            goExitVriSuf.transform.parent = tUIPartVriSuf.transform.Find("Top/Panel");
            goExitVriSuf.transform.localScale = Vector3.one;
            goExitVriSuf.transform.localPosition = new Vector3(vec.x, vec.y, vec.z);
        }

        private void Prog_CloseTeach()
        {
            _view.transform.Find("effect/tips").gameObject.SetActive(false);
            PlayerPrefs.SetInt("AnimalRun new player", 1);
            PlayerPrefs.Save();
        }

        private void Prog_WinEnd()
        {
            CoroutineManager.Instance.Play(0.05f, Prog_WinEndRestart);
        }

        private void Prog_WinEndRestart()
        {
            //clear all
            goSmallCoinsVriSuf.transform.parent.gameObject.SetActive(false);
            goBigCoinsVriSuf.transform.parent.gameObject.SetActive(false);

            iRandomVriSuf = Convert.ToInt32(uilGoldVriSuf.text);
            iRandomMaxVriSuf = iRandomVriSuf + iWinCountVriSuf;
            Main.updateEvent -= Prog_WinGold;
            Main.updateEvent += Prog_WinGold;

            RALREVANAudioClipManager.Instance.PlaySoundStart(26411000);
        }

        private void Prog_WinGold()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (_view == null)
            {
                return;
            }

            // Counts gold up by random steps of 1 up to 1/25 of the win each frame (a win under 50
            // steps by 1), clamps at the final total and then schedules the restart.
            iRandomVriSuf = randomVriSuf.Next(iRandomVriSuf + 1, iRandomVriSuf + iWinCountVriSuf / 25 + 1);
            if (iRandomVriSuf >= iRandomMaxVriSuf)
            {
                iRandomVriSuf = iRandomMaxVriSuf;
                Main.updateEvent -= Prog_WinGold;
                CoroutineManager.Instance.Play(1.0f, Prog_Restart);
            }

            uilGoldVriSuf.text = "" + iRandomVriSuf;
        }

        private void Prog_InitData()
        {
            isStartVriSuf = false;
            fWinDistanceVriSuf = 0.0m;
            iBetReadyVriSuf = 0;
            iSurplusVriSuf = 0;

            // These decimal values drive both the end-of-race check in Prog_CurrentState and the
            // per-second speed table index.
            iMaxDistanceVriSuf = 4000.0m;
            iMaxTimeVriSuf = 10.0m;
            fCurrentDistanceVriSuf = 0.0m;

            fWaitVriSuf = 1.5f;
            fWaitTimeVriSuf = 0;
            // Distance after which the floor, background and lines start scrolling and the animals
            // switch to relative motion.
            iCameraStartMovePointVriSuf = 568;

            // 4000 units over 10 seconds gives 400 units per second. This is the scroll speed, and
            // it is the value Prog_GetNewArray balances the winner's speeds against.
            fSpeedMainSVVriSuf = (decimal)iMaxDistanceVriSuf / (decimal)iMaxTimeVriSuf;

            //设置bet
            string[] tempArray = lConfigVriSuf[2].Split(';');
            iBetArrayVriSuf = new int[tempArray.Length];
            for (int i = 0; i < tempArray.Length; i++)
            {
                iBetArrayVriSuf[i] = Convert.ToInt32(tempArray[i]);
            }

            // Parallax layer speeds: far layers move slower than the main speed of 400. The floor
            // uses the 340 speed of layer 2, not the main speed.
            fSpeedTopSV0VriSuf = 87.5m;
            fSpeedTopSV1VriSuf = 175.0m;
            fSpeedTopSV2VriSuf = 340.0m;
            fSpeedTopSV3VriSuf = fSpeedMainSVVriSuf;

            lAnimalMoveVriSuf = new List<GameObject>();
            lAnimalStandVriSuf = new List<GameObject>();
        }

        public void Prog_InitSetData()
        {
            if (GameClient.IsConnectionOk())
            {
                try
                {
                    // On failure both tables fall back to six zeros, so the odds show "x0" and
                    // every limit check compares against 0.
                    jetonsetVriSuf = TableWin.GetJetonSetting();
                    jetonoddsVriSuf = TableWin.GetJetonOdds();
                }
                catch (SystemException e)
                {
                    jetonsetVriSuf = new int[6];
                    jetonoddsVriSuf = new int[6];
                    bIsDATAErrorVriSuf = true;
                    Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                jetonsetVriSuf = new int[6];
                jetonoddsVriSuf = new int[6];
                bIsDATAErrorVriSuf = true;
                Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }
            for (int i = 0; i < 6; i++)
            {
                uilArrayAnimalBetVriSuf[i].text = "x" + jetonoddsVriSuf[i];
                _view.transform.Find("effect/tips/AnimalGroup/Animal" + i + "/Panel/Label").GetComponent<UILabel>().text = "x" + jetonoddsVriSuf[i];
            }
            if (GameClient.IsConnectionOk())
            {
                try
                {
                    ts = ElteNo.GameHall.GameClient.getMyPlaySite();
                    iGoldVriSuf = ts.getCurMoney();
                }
                catch (SystemException e)
                {
                    bIsDATAErrorVriSuf = true;
                    Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                bIsDATAErrorVriSuf = true;
                Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }
            iSurplusVriSuf = iGoldVriSuf - iBetReadyVriSuf;
            uilGoldVriSuf.text = "" + iSurplusVriSuf;

            uilBetVriSuf.text = sBetVriSuf + jetonsetVriSuf[0];

            // Picks the chip list index that matches the server's default chip. If none matches,
            // the index keeps its previous value.
            for (int i = 0; i < iBetArrayVriSuf.Length; i++)
            {
                if (Convert.ToInt32(jetonsetVriSuf[0]) == iBetArrayVriSuf[i])
                {
                    iBetArrayIndexVriSuf = i;
                }
            }
            iTempBetVriSuf = iBetArrayVriSuf[iBetArrayIndexVriSuf];
            // jetonset[5] sets how many distinct animals may be bet on per round, replacing the
            // default of 6.
            iMaxBetCountVriSuf = jetonsetVriSuf[5];
        }

        private void Prog_InitConfig(List<string> lString)
        {
            lConfigVriSuf = new List<string>();

            for (int i = 0; i < lString.Count; i++)
            {
                string[] strings = lString[i].Split(',');

                lConfigVriSuf.Add(strings[1]);
            }

        }

        private void Prog_SetData()
        {
            int iRow = 0;
            int iCol = 0;

            // The last character of config entry 0 is cut off before it is parsed as a number.
            string tempString = lConfigVriSuf[0].Substring(0, lConfigVriSuf[0].Length - 1);
            for (int i = 0; i < 6; i++)
            {
                iRow = i;
                for (int j = 0; j < 10; j++)
                {
                    if (GameClient.IsConnectionOk())
                    {
                        iCol = j;

                        // If the server call throws, ff stays {0,0}. The distance becomes 0, and
                        // the frame value comes from dividing by zero.
                        float[] ff = new float[2];
                        try
                        {
                            ff = TableWin.get_animal_range_speed(iCurrentIDVriSuf, iRow, iCol);
                        }
                        catch (SystemException e)
                        {
                            bIsDATAErrorVriSuf = true;
                            Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                        }

                        fArrayDistanceVriSuf[i, j] = (decimal)ff[0];
                        // Frames per second = config value / second speed factor. Example: config
                        // 60 and factor 0.5 give 120. A factor of 0 makes this division produce
                        // infinity before the int cast.
                        iArrayFrameVriSuf[i, j] = (int)((1 / ff[1]) * Convert.ToDouble(tempString));
                    }
                    else
                    {
                        bIsDATAErrorVriSuf = true;
                        Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                    }
                }
            }

            Prog_GetNewArray(fArrayDistanceVriSuf);//在这个函数里进行了平均数切割如果10秒快了或者慢了可去掉
        }

        //true or false controlls the button start groups saturation.
        //no logical feedings. Just to make it looks more saturated
        private void Prog_setBetAnimalCount(bool isAllFalse)
        {
            //each round might set it
            for (int i = 0; i < 6; i++)
            {
                GameObject StartButton = tUIPartVriSuf.Find("Bottom/Button/AnimalGroup/mengban" + i).gameObject;
                if (isAllFalse)
                {
                    //just for reset and init data
                    StartButton.SetActive(false);
                    continue;
                }

                if (iArrayVriSuf[i] > 0)
                {
                    StartButton.SetActive(false);
                    //current animal has value bet , startButton remain saturated
                    continue;
                }
                else
                {
                    //current animal has no bet at all, startButton off
                    StartButton.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Rewrites the winner's per-second speed row in place so that its ten speeds are made up
        /// of 400s and pairs that cancel out, keeping the total (and so the distance covered in ten
        /// seconds) lined up with the other lanes. Only the row of iWinAnimalVriSuf is touched;
        /// other animals keep the server values.
        /// </summary>
        private void Prog_GetNewArray(decimal[,] f)
        {
            decimal iWinHaxValueSpeed;
            decimal dDEcimalTempWinHaxValueSpeed;
            int iWInBig400 = 0;
            int iBest = 0;
            int iCurrentFinishCount = 0;
            decimal iTemWinLocationSpeed = 0;

            iWinHaxValueSpeed = new decimal(0);

            decimal[] dSourceArray;
            decimal[] dTempArray;

            // Sums the winner's row and counts how many seconds already run at exactly 400; the
            // branch below depends on that count being 0, 1 or 2+.
            for (int i = 0; i < 10; i++)
            {
                iWinHaxValueSpeed = iWinHaxValueSpeed + f[iWinAnimalVriSuf, i];

                if (f[iWinAnimalVriSuf, i] == 400.0m)
                {
                    iWInBig400++;
                }
            }

            // No 400 yet: slots 0 and 1 are forced to 400, and their deviations from 400 are
            // carried and cancelled against later slots. Example: speeds 380 and 430 give offsets
            // -20 and +30; a later 420 cancels -20 and a later 370 cancels +30.
            if (iWInBig400 == 0)
            {
                dSourceArray = new decimal[10];
                for (int i = 0; i < 10; i++)
                {
                    dSourceArray[i] = f[iWinAnimalVriSuf, i];
                }

                if (dSourceArray[0] > 400)
                {
                    dDEcimalTempWinHaxValueSpeed = dSourceArray[0] - 400;
                }
                else
                {
                    dDEcimalTempWinHaxValueSpeed = 0 - (400 - dSourceArray[0]);
                }

                if (dSourceArray[1] > 400)
                {
                    iTemWinLocationSpeed = dSourceArray[1] - 400;
                }
                else
                {
                    iTemWinLocationSpeed = 0 - (400 - dSourceArray[1]);
                }

                // Offsets that already cancel each other (e.g. 390 and 410) need no further
                // search.
                if (dDEcimalTempWinHaxValueSpeed + iTemWinLocationSpeed == 0)
                {
                    dSourceArray[0] = 400;
                    dSourceArray[1] = 400;
                }
                else
                {
                    dSourceArray[0] = 400;
                    dSourceArray[1] = 400;

                    // Searches from the last second backwards, skipping slots 0 and 1, for a speed
                    // that the remaining offset turns into exactly 400.
                    for (int i = 9; i > 1; i--)
                    {
                        if (dSourceArray[i] + dDEcimalTempWinHaxValueSpeed == 400)
                        {
                            dSourceArray[i] = 400;
                            dDEcimalTempWinHaxValueSpeed = 0;
                        }
                        else if (dSourceArray[i] + iTemWinLocationSpeed == 400)
                        {
                            dSourceArray[i] = 400;
                            iTemWinLocationSpeed = 0;
                        }
                        else
                        {
                            if (dDEcimalTempWinHaxValueSpeed == 0 && iTemWinLocationSpeed == 0)
                            {
                                break;
                            }
                        }
                    }
                    // If any offset could not be absorbed, the whole row falls back to a flat 400
                    // so the winner still ends with a predictable total.
                    if (dDEcimalTempWinHaxValueSpeed != 0 || iTemWinLocationSpeed != 0)
                    {
                        dSourceArray = new decimal[] { 400, 400, 400, 400, 400, 400, 400, 400, 400, 400 };
                    }
                }

                for (int i = 0; i < 10; i++)
                {
                    f[iWinAnimalVriSuf, i] = dSourceArray[i];
                }
            }
            else if (iWInBig400 == 1)
            {
                dSourceArray = new decimal[10];
                dTempArray = new decimal[10];
                dTempArray[iBest] = 400;
                iBest++;

                for (int i = 0; i < 10; i++)
                {
                    if (f[iWinAnimalVriSuf, i] == 400 && iCurrentFinishCount < 1)
                    {
                        iCurrentFinishCount++;
                    }
                    else
                    {
                        dTempArray[iBest] = f[iWinAnimalVriSuf, i];
                        iBest++;
                    }
                }

                if (dTempArray[1] > 400)
                {
                    dDEcimalTempWinHaxValueSpeed = dTempArray[1] - 400;
                }
                else
                {
                    dDEcimalTempWinHaxValueSpeed = 0 - (400 - dTempArray[1]);
                }
                for (int i = 9; i > 1; i--)
                {
                    if (dTempArray[i] + dDEcimalTempWinHaxValueSpeed == 400)
                    {
                        dTempArray[i] = 400;
                        dDEcimalTempWinHaxValueSpeed = 0;
                    }
                }
                if (dDEcimalTempWinHaxValueSpeed != 0)
                {
                    dTempArray = new decimal[] { 400, 400, 400, 400, 400, 400, 400, 400, 400, 400 };
                }
                for (int i = 0; i < 10; i++)
                {
                    f[iWinAnimalVriSuf, i] = dTempArray[i];
                }
            }
            else
            {
                dSourceArray = new decimal[10];
                dSourceArray[iBest] = 400;
                iBest++;

                dSourceArray[iBest] = 400;
                iBest++;
                for (int i = 0; i < 10; i++)
                {
                    if (f[iWinAnimalVriSuf, i] == 400 && iCurrentFinishCount < 2)
                    {
                        iCurrentFinishCount++;
                    }
                    else
                    {
                        dSourceArray[iBest] = f[iWinAnimalVriSuf, i];
                        iBest++;
                    }
                }
                for (int i = 0; i < 10; i++)
                {
                    f[iWinAnimalVriSuf, i] = dSourceArray[i];
                }
            }
        }

        //beginning anim first frame
        private void Prog_Animationfinish()
        {
            Prog_ClickStart(null);
        }

        //最后跑圈圈动画播放完,其他过程事件直接传导给animalrun
        private void Prog_WinEffectfinish()
        {
            tWinEffectVriSuf.gameObject.SetActive(false);
            aMainAnimationVriSuf.Play("winAnimal" + iWinAnimalVriSuf);

            //把赢的动物的按钮下面的红圈去掉
            uibArrayVriSuf[iWinAnimalVriSuf].transform.Find("Panel").GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            uibArrayVriSuf[iWinAnimalVriSuf].transform.Find("Panel").GetComponent<UIPanel>().startingRenderQueue = 30;

            //底部押注panel变为恒等 和index一样
            goArrayWinLabelPanelVriSuf[iWinAnimalVriSuf].GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            goArrayWinLabelPanelVriSuf[iWinAnimalVriSuf].GetComponent<UIPanel>().startingRenderQueue = 18;
            goArrayWinLabelPanelVriSuf[iWinAnimalVriSuf].SetActive(true);
            //winindex的结算数字放到底部Panel的Label里
            goArrayWinLabelPanelVriSuf[iWinAnimalVriSuf].transform.Find("Label").GetComponent<UILabel>().text = uilArrayBetVriSuf[iWinAnimalVriSuf].text;

            uibArrayVriSuf[iWinAnimalVriSuf].transform.Find("Avatar").gameObject.SetActive(true);
            if (iArrayVriSuf[iWinAnimalVriSuf] != 0)
            {
                //如果下注了的话,这里的icon又激活
                uibArrayVriSuf[iWinAnimalVriSuf].transform.Find("icon_effect").gameObject.SetActive(true);
            }
            RALREVANAudioClipManager.Instance.PlaySoundStart(26404000);
        }

        //跑跑跑过程中找到的最近的那个动物的事件,形成延迟,等待固定时间派发给Animalrun继续播放
        private void Prog_MainAnimationfinish()
        {
            //如果未中奖,直接等及开始结束
            if (iWinCountVriSuf == 0)
            {
                CoroutineManager.Instance.Play(2.0f, Prog_Restart);
            }
            else
            {
                BririBex.DaltaTiaPController.isGameWin = true;
                if (iBigWinVriSuf == 0)
                {
                    aWinVriSuf[iWinAnimalVriSuf].transform.Find("Label").GetComponent<UILabel>().text = "" + iArrayVriSuf[iWinAnimalVriSuf];
                    uilWinVriSuf = aWinVriSuf[iWinAnimalVriSuf].transform.Find("num").GetComponent<UILabel>();
                    uilWinVriSuf.text = "" + iArrayVriSuf[iWinAnimalVriSuf];
                    uilWinVriSuf.gameObject.SetActive(true);
                    aWinVriSuf[iWinAnimalVriSuf].Play("win_num_flyup");
                    iRandomVriSuf = iArrayVriSuf[iWinAnimalVriSuf];
                }
                else
                {
                    uilBigWinVriSuf.transform.parent.gameObject.SetActive(true);
                    Main.updateEvent -= Prog_BigWinAnimation;
                    Main.updateEvent += Prog_BigWinAnimation;
                    RALREVANAudioClipManager.Instance.PlaySoundStart(26406000);
                }
            }
        }

        private void Prog_ReadyFinish()
        {
            CoroutineManager.Instance.Play(0.5f, Prog_Ready);
        }

        private void Prog_Ready()
        {
            RALREVANAudioClipManager.Instance.PlaySoundStart(26408000);
            goReadyVriSuf.SetActive(false);
            goStartVriSuf.SetActive(true);
            goStartVriSuf.GetComponent<Animation>().Play();
        }

        //开始阶段结束,开始撒金币and跑跑跑,一些初始化状态
        private void Prog_StartFinish()
        {
            for (int i = 0; i < 6; i++)
            {
                lAnimalMoveVriSuf[i].SetActive(true);
                lAnimalStandVriSuf[i].SetActive(false);
            }
            Prog_ReleaseUpdateEvent();
            Prog_CreateUpdateEvent();
            RALREVANAudioClipManager.Instance.PlayBKSoundStart(26210000, false);
            goReadyVriSuf.SetActive(false);
            goStartVriSuf.SetActive(false);
        }

        private void Prog_WinEndAnimation()
        {
            Prog_WinAnimation();
        }

        private void Prog_WinAnimation()
        {
            RALREVANAudioClipManager.Instance.PlaySoundStart(26410000);

            Main.updateEvent -= Prog_WinLabelAndFinish;
            Main.updateEvent += Prog_WinLabelAndFinish;
        }

        private void Prog_WinLabelAndFinish()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (_view == null)
            {
                return;
            }
            // Same count-up with steps of 1 up to 1/49 of the win. The target here is the win
            // itself, not gold plus win.
            iRandomVriSuf = randomVriSuf.Next(iRandomVriSuf + 1, iRandomVriSuf + iWinCountVriSuf / 49 + 1);
            if (iRandomVriSuf >= iWinCountVriSuf)
            {
                iRandomVriSuf = iWinCountVriSuf;
                Main.updateEvent -= Prog_WinLabelAndFinish;
                CoroutineManager.Instance.Play(1.0f, Prog_StartCoinFly);
            }
            uilWinVriSuf.text = "" + iRandomVriSuf;
        }

        private void Prog_StartCoinFly()
        {
            aWinVriSuf[iWinAnimalVriSuf].Play("win_num_disappear");
            Vector3 v3Temp = goSmallCoinsVriSuf.transform.localPosition;

            // Coins start above the winner's column. Example: animal 0 sits at x 286 and animal 5
            // at x -314, 120 apart.
            goSmallCoinsVriSuf.transform.parent.GetComponent<TweenScale>().ResetToBeginning();
            goSmallCoinsVriSuf.transform.parent.localPosition = new Vector3(286 - 120 * iWinAnimalVriSuf, -128, 0);
            goSmallCoinsVriSuf.transform.parent.GetComponent<TweenPosition>().from = goSmallCoinsVriSuf.transform.parent.localPosition;
            goSmallCoinsVriSuf.transform.parent.gameObject.SetActive(true);
            goSmallCoinsVriSuf.transform.parent.GetComponent<TweenPosition>().tweenFactor = 0;
            goSmallCoinsVriSuf.transform.parent.GetComponent<TweenPosition>().PlayForward();
            goSmallCoinsVriSuf.transform.parent.GetComponent<TweenScale>().tweenFactor = 0;
            goSmallCoinsVriSuf.transform.parent.GetComponent<TweenScale>().PlayForward();
            RALREVANAudioClipManager.Instance.PlaySoundStart(26409000);
            // The last argument true makes this a one-shot callback, so reusing the tween does not
            // stack restart calls.
            EventDelegate.Add(goSmallCoinsVriSuf.transform.parent.GetComponent<TweenPosition>().onFinished, Prog_WinEnd, true);
        }

        private void Prog_BigWinAnimation()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (_view == null)
            {
                return;
            }

            iRandomVriSuf = randomVriSuf.Next(iRandomVriSuf + 1, iRandomVriSuf + iWinCountVriSuf / 49 + 1);
            if (iRandomVriSuf >= iWinCountVriSuf)
            {
                iRandomVriSuf = iWinCountVriSuf;
                Main.updateEvent -= Prog_BigWinAnimation;
                CoroutineManager.Instance.Play(1.0f, Prog_BigWinFinish);
            }

            uilBigWinVriSuf.text = "" + iRandomVriSuf;
        }

        private void Prog_BigWinFinish()
        {
            uilWinVriSuf.text = "" + iWinCountVriSuf;
            uilBigWinVriSuf.transform.parent.gameObject.SetActive(false);
            Vector3 v3Temp = goBigCoinsVriSuf.transform.localPosition;
            goBigCoinsVriSuf.transform.parent.GetComponent<TweenScale>().ResetToBeginning();
            goBigCoinsVriSuf.transform.parent.localPosition = new Vector3(-0.5f, 16, 0);
            goBigCoinsVriSuf.transform.parent.gameObject.SetActive(true);

            EventDelegate.Add(goBigCoinsVriSuf.transform.parent.GetComponent<TweenPosition>().onFinished, Prog_WinEnd, true);
            goBigCoinsVriSuf.transform.parent.GetComponent<TweenPosition>().tweenFactor = 0;
            goBigCoinsVriSuf.transform.parent.GetComponent<TweenPosition>().PlayForward();
            goBigCoinsVriSuf.transform.parent.GetComponent<TweenScale>().tweenFactor = 0;
            goBigCoinsVriSuf.transform.parent.GetComponent<TweenScale>().PlayForward();
            goBigCoinsVriSuf.transform.Find("Particle System").transform.localScale = new Vector3(2.4f, 2.4f, 2.4f);
            goBigCoinsVriSuf.transform.Find("Particle System/Particle System").transform.localScale = new Vector3(2f, 2f, 2f);
            goBigCoinsVriSuf.transform.Find("Particle System/Particle System (1)").transform.localScale = new Vector3(2f, 2f, 2f);
            goBigCoinsVriSuf.transform.Find("Particle System").GetComponent<TweenScale>().tweenFactor = 0;
            goBigCoinsVriSuf.transform.Find("Particle System").GetComponent<TweenScale>().PlayForward();
            goBigCoinsVriSuf.transform.Find("Particle System/Particle System").GetComponent<TweenScale>().tweenFactor = 0;
            goBigCoinsVriSuf.transform.Find("Particle System/Particle System").GetComponent<TweenScale>().PlayForward();
            goBigCoinsVriSuf.transform.Find("Particle System/Particle System (1)").GetComponent<TweenScale>().tweenFactor = 0;
            goBigCoinsVriSuf.transform.Find("Particle System/Particle System (1)").GetComponent<TweenScale>().PlayForward();
            RALREVANAudioClipManager.Instance.PlaySoundStart(26409000);
        }

        //mouse clicked on the start button
        private void Prog_ClickStart(GameObject go)
        {
            BririBex.DaltaTiaPController.isGameAnimationPlay = false;
            aWinBoardVriSuf["winboard_out"].normalizedTime = 0;
            aWinBoardVriSuf.Play("winboard_out");
            goReadyVriSuf.SetActive(true);

            RALREVANAudioClipManager.Instance.PlaySoundStart(26403000);
            goReadyVriSuf.GetComponent<Animation>().Play("game_ready_in");

            if (GameClient.IsConnectionOk())
            {
                try
                {
                    TableWin.ClickGameStart(iArrayVriSuf);
                }
                catch (SystemException e)
                {
                    bIsDATAErrorVriSuf = true;
                    Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                bIsDATAErrorVriSuf = true;
                Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }

            // Counts consecutive starts with no bet toward the config entry 3 kick-out limit; any
            // bet resets the count.
            if (iBetReadyVriSuf == 0)
            {
                iKickOutVriSuf++;
            }
            else
            {
                iKickOutVriSuf = 0;
            }

            goShadowTopVriSuf.SetActive(true);
            goShadowBottomVriSuf.SetActive(true);

            if (aReadyToStartVriSuf != null)
            {
                aReadyToStartVriSuf.Stop();
                goStartNowVriSuf.transform.parent.gameObject.SetActive(false);

                for (int i = 0; i < 6; i++)
                {
                    lAnimalMoveVriSuf[i].SetActive(false);
                    lAnimalStandVriSuf[i].SetActive(true);
                    uisvMainVriSuf.transform.parent.Find("Floor/Number/" + (i + 1)).gameObject.SetActive(false);
                }
            }

            RALREVANAudioClipManager.Instance.StopBKSound();
        }

        /*离开按钮*/
        private void Prog_ClickExit(GameObject go)
        {
            BririBex.DaltaTiaPController.isGameWin = false;
            BririBex.DaltaTiaPController.bIsShowTip = false;

            // The screen is locked before the exit callback; exitVriSuf must be assigned or this
            // throws.
            SSWYUIMask.InstanceVriSuf.Prog_Lock("AnimalrunMediatordestroy", 99);
            exitVriSuf();
        }

        /*押注事件*/
        private void Prog_ClickADD(GameObject go)
        {
            if(iBetArrayIndexVriSuf == iBetArrayVriSuf.Length - 1)
            {
                return;
            }
            // The chip size can only go up if the balance covers the next chip.
            if(iSurplusVriSuf < iBetArrayVriSuf[iBetArrayIndexVriSuf + 1])
            {
                return;
            }

            RALREVANAudioClipManager.Instance.PlaySoundStart(49000000);
            iBetArrayIndexVriSuf++;
            iTempBetVriSuf = iBetArrayVriSuf[iBetArrayIndexVriSuf];
            uilBetVriSuf.text = sBetVriSuf + iTempBetVriSuf;
        }

        //substraction
        private void Prog_ClickSUB(GameObject go)
        {
            if(iBetArrayIndexVriSuf == 0)
            {
                return;
            }

            RALREVANAudioClipManager.Instance.PlaySoundStart(49000000);
            iBetArrayIndexVriSuf--;
            iTempBetVriSuf = iBetArrayVriSuf[iBetArrayIndexVriSuf];
            uilBetVriSuf.text = sBetVriSuf + iTempBetVriSuf;
        }

        //点击底部指示,代码位置表达与点击按钮一致
        private void Prog_ClickAnimalTip(GameObject go)
        {
            int index = Convert.ToInt32(go.name.Substring(6));
            Prog_ClickAnimal(uibArrayVriSuf[index].gameObject);
        }

        //增加一个光点,tween完成后destroy自己
        private void Prog_AddLightPoint(int iIndex)
        {
            // Light point copies destroy themselves when their tween finishes; the x step of 120
            // per animal matches the bet buttons.
            GameObject goTemp = GameObject.Instantiate(goLightPoiontVriSuf);
            goTemp.transform.parent = _view.transform.Find("effect");
            goTemp.transform.localScale = Vector3.one;
            goTemp.transform.localPosition = new Vector3(280 - iIndex * 120, -268, 0);

            TweenPosition tp = goTemp.GetComponent<TweenPosition>();
            tp.from = new Vector3(280 - iIndex * 120, -268, 0);
            EventDelegate.Add(tp.onFinished, delegate()
            {
                UnityEngine.Object.Destroy(goTemp);
            });

            goTemp.SetActive(true);
        }

        private void Prog_DelLightPoint(object ob)
        {
            GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", (int)ob);
        }

        //押注事件
        private void Prog_ClickAnimal(GameObject go)
        {
            // The bet checks run in this order: too many animals already, balance below the
            // minimum chip (jetonset[1]), balance below the current chip, then the total cap
            // (jetonset[2]). Each warning is throttled to once per 4 seconds; a click inside that
            // window is dropped silently.
            if (iCurrentBetCountVriSuf > iMaxBetCountVriSuf)
            {
                if (Time.time - fWarningTimeVriSuf >= 4.0f)
                {
                    fWarningTimeVriSuf = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("300014", SSWYUnitConvert.TransformTextUnit(jetonsetVriSuf[5])), 2, MsgType.Nomal));
                return;
            }
            if (iSurplusVriSuf < jetonsetVriSuf[1])
            {
                if (Time.time - fWarningTimeVriSuf >= 4.0f)
                {
                    fWarningTimeVriSuf = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("290009", SSWYUnitConvert.TransformTextUnit(jetonsetVriSuf[1])), 2, MsgType.Nomal));
                RALREVANAudioClipManager.Instance.PlaySoundStart(26401000);
                return;
            }
            if (iSurplusVriSuf < iTempBetVriSuf)
            {
                if (Time.time - fWarningTimeVriSuf >= 4.0f)
                {
                    fWarningTimeVriSuf = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("290009", SSWYUnitConvert.TransformTextUnit(jetonsetVriSuf[1])), 2, MsgType.Nomal));
                RALREVANAudioClipManager.Instance.PlaySoundStart(26401000);
                return;
            }
            if (iBetReadyVriSuf >= jetonsetVriSuf[2] || iBetReadyVriSuf + iTempBetVriSuf > jetonsetVriSuf[2])
            {
                if (Time.time - fWarningTimeVriSuf >= 4.0f)
                {
                    fWarningTimeVriSuf = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("300010"), 2, MsgType.Nomal));
                RALREVANAudioClipManager.Instance.PlaySoundStart(26401000);
                return;
            }
            // Button names are expected as "Animal<n>", so the index is taken from the text after
            // the sixth character.
            int index = Convert.ToInt32(go.name.Substring(6));

            // Adding to an animal that already has a bet is still allowed once the animal limit
            // (jetonset[5]) is reached; only a new animal is refused.
            if (iCurrentBetCountVriSuf == iMaxBetCountVriSuf && iArrayVriSuf[index] == 0)
            {
                if (Time.time - fWarningTimeVriSuf >= 4.0f)
                {
                    fWarningTimeVriSuf = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("300014", SSWYUnitConvert.TransformTextUnit(jetonsetVriSuf[5])), 2, MsgType.Nomal));
                return;
            }
            // The first chip of a round notifies the lucky box progress with 1.
            if (iBetReadyVriSuf == 0)
            {
                GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", 1);
            }

            if (iArrayVriSuf[index] == 0)
            {
                iCurrentBetCountVriSuf++;
            }
            iBetReadyVriSuf = iBetReadyVriSuf + iTempBetVriSuf;
            iArrayVriSuf[index] = iArrayVriSuf[index] + iTempBetVriSuf;
            uilArrayBetVriSuf[index].text = "" + iArrayVriSuf[index];
            // Surplus is always recomputed from gold minus the total bet rather than adjusted step
            // by step.
            iSurplusVriSuf = iGoldVriSuf - iBetReadyVriSuf;
            uilGoldVriSuf.text = "" + iSurplusVriSuf;

            if (iBetReadyVriSuf != 0 && goStartNowVriSuf.activeSelf == false)
            {
                goStartNowVriSuf.SetActive(true);
            }

            RALREVANAudioClipManager.Instance.PlaySoundStart(26402000);

            if (iCurrentBetCountVriSuf == iMaxBetCountVriSuf)
            {
                Prog_setBetAnimalCount(false);
            }
        }

        private void Prog_ClickAuto(GameObject go)
        {
            if(go != null)
            {
                RALREVANAudioClipManager.Instance.PlaySoundStart(49000000);
            }
            isAutoVriSuf = !isAutoVriSuf;
            goAutoSignVriSuf.SetActive(isAutoVriSuf);
        }

        private void Prog_ClickClean(GameObject go)
        {
            if(go != null)
            {
                RALREVANAudioClipManager.Instance.PlaySoundStart(49000000);
            }
            for (int i = 0; i < 6; i++)
            {
                iArrayVriSuf[i] = 0;
                uilArrayBetVriSuf[i].text = "" + iArrayVriSuf[i];
            }

            iBetReadyVriSuf = 0;
            iCurrentBetCountVriSuf = 0;
            iSurplusVriSuf = iGoldVriSuf - iBetReadyVriSuf;
            uilGoldVriSuf.text = "" + (iGoldVriSuf - iBetReadyVriSuf);

            if (iBetReadyVriSuf == 0 && goStartNowVriSuf.activeSelf == true)
            {
                goStartNowVriSuf.SetActive(false);
            }

            // Clearing bets also turns auto off. Passing null skips the click sound.
            if(isAutoVriSuf)
            {
                Prog_ClickAuto(null);
            }

            GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", 0);

            Prog_setBetAnimalCount(true);
        }

        private void Prog_ClickOneButton(GameObject go)
        {
            goSecondMenuVriSuf.SetActive(false);
            BririBex.DaltaTiaPController.bIsShowTip = false;
            // The one-button dialog exits when the kick-out limit is reached, retries the bet
            // state after a bet error, and leaves the screen after any data error.
            if(iKickOutVriSuf >= Convert.ToInt32(lConfigVriSuf[3]))
            {
                Prog_ClickExit(null);
            }
            if(bIsBetErrorVriSuf)
            {
                if (GameClient.IsConnectionOk())
                {
                    try
                    {
                        TableWin.SetReadyJeton();
                        bIsBetErrorVriSuf = false;
                    }
                    catch (SystemException e)
                    {
                        bIsDATAErrorVriSuf = true;
                        Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                    }
                }
                else
                {
                    bIsDATAErrorVriSuf = true;
                    Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            if(bIsDATAErrorVriSuf)
            {
                Prog_ClickExit(null);
                bIsDATAErrorVriSuf = false;
            }
        }

        private void Prog_ClickGreenButton(GameObject go)
        {
            goSecondMenuVriSuf.SetActive(false);
        }

        private void Prog_ClickRedButton(GameObject go)
        {
            goSecondMenuVriSuf.SetActive(false);
        }

        private void Prog_ClickSecondMenuClose(GameObject go)
        {
            goSecondMenuVriSuf.SetActive(false);
            if (iKickOutVriSuf >= Convert.ToInt32(lConfigVriSuf[3]))
            {
                Prog_ClickExit(null);
            }
        }

        public void Prog_StartBet(string sData)
        {
            BririBex.DaltaTiaPController.isGameAnimationPlay = true;
            if (PlayerPrefs.HasKey("AnimalRun new player") && PlayerPrefs.GetInt("AnimalRun new player") != 0)
            {
                _view.transform.Find("effect/tips").gameObject.SetActive(false);
            }
            else
            {
                _view.transform.Find("effect/tips").gameObject.SetActive(true);
                CoroutineManager.Instance.Play(4f, Prog_CloseTeach);
            }
            // Once enough rounds without a bet have passed (config entry 3), no new round is
            // prepared.
            if (iKickOutVriSuf >= Convert.ToInt32(lConfigVriSuf[3]))
            {
                return;
            }

            Prog_Reset();
            Prog_ReleaseUpdateEvent();
            int iStart = 0;
            List<int> lPrincess = new List<int>();
            if (GameClient.IsConnectionOk())
            {
                try
                {
                    lPrincess = TableWin.GetGameReco();
                }
                catch (SystemException e)
                {
                    bIsDATAErrorVriSuf = true;
                    Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                bIsDATAErrorVriSuf = true;
                Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }
            // Shows at most the latest ten results. Example: 14 results give iStart 4, so rounds
            // 0..9 show results 4..13. Lanes with no result hide every animal.
            if (lPrincess != null && lPrincess.Count != 0)
            {

                if(lPrincess.Count > 10)
                {
                    iStart = lPrincess.Count - 10;
                }
                for (int i = 0; i < 10; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        if (i + iStart < lPrincess.Count && j == lPrincess[iStart + i])
                        {
                            tRoundVriSuf[i].Find("Panel/" + "Animal" + j).gameObject.SetActive(true);
                        }
                        else
                        {
                            tRoundVriSuf[i].Find("Panel/" + "Animal" + j).gameObject.SetActive(false);
                        }
                    }
                }
            }
            aWinBoardVriSuf.Play("winboard_in");

            // Two formats arrive from the server: "D<id>;x;<frame>" or "<id>,<frame>". The frame
            // value positions the countdown animation at (20 - frame) * 0.05, so frame 20 starts
            // at 0 and frame 0 starts at the end.
            if (sData.Substring(0, 1).Equals("D"))
            {
                string[] tempArray = sData.Split(';');
                iCurrentIDVriSuf = Convert.ToInt32(tempArray[0].Substring(1));
                iFrameVriSuf = Convert.ToInt32(tempArray[2]);
            }
            else
            {
                string[] tempArray = sData.Split(',');
                iCurrentIDVriSuf = Convert.ToInt32(tempArray[0]);
                iFrameVriSuf = Convert.ToInt32(tempArray[1]);
            }

            // With auto on and a bet kept from the last round, the countdown is skipped and start
            // is clicked after 2 seconds.
            if (isAutoVriSuf == true && iBetReadyVriSuf != 0)
            {
                CoroutineManager.Instance.Play(2f, Prog_Animationfinish);
            }
            else
            {
                aReadyToStartVriSuf["ReadyToStart"].normalizedTime = (20 - iFrameVriSuf) * 0.05f;

                // This condition is the negation of the enclosing else, so the assignment inside
                // it never runs.
                if (isAutoVriSuf == true && iBetReadyVriSuf != 0)
                {
                    aReadyToStartVriSuf["ReadyToStart"].normalizedTime = 0.99f;
                }

                aReadyToStartVriSuf.Play("ReadyToStart");
                RALREVANAudioClipManager.Instance.PlayBKSoundStart(26200000, true);
            }

            RALREVANAudioClipManager.Instance.PlaySoundStart(26407000);
        }

        /// <summary>
        /// sWinData is comma-separated: field 1 is the winning animal, field 2 a big-win flag
        /// (non-zero means big win), field 3 the payout. Speeds are loaded right after so
        /// Prog_GetNewArray knows the winner.
        /// </summary>
        public void Prog_Start(string sWinData)
        {
            isStartVriSuf = true;
            Main.updateEvent -= Prog_WaitToStart;
            Main.updateEvent += Prog_WaitToStart;
            fWaitTimeVriSuf = 0;
            string[] tempSourceArray = sWinData.Split(',');

            iWinAnimalVriSuf = Convert.ToInt32(tempSourceArray[1]);
            iBigWinVriSuf = Convert.ToInt32(tempSourceArray[2]);
            iWinCountVriSuf = Convert.ToInt32(tempSourceArray[3]);

            Prog_SetData();
            goStartNowVriSuf.SetActive(false);
        }

        private void Prog_WaitToStart()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (_view == null)
            {
                return;
            }
            fWaitTimeVriSuf += Time.deltaTime;

            // Waits 1.5 s after the result arrives before playing the ready-out animation. Its
            // finish event leads to the race start.
            if (isStartVriSuf && fWaitTimeVriSuf > fWaitVriSuf)
            {
                goReadyVriSuf.GetComponent<Animation>().Play("game_ready_out");
                Main.updateEvent -= Prog_WaitToStart;
            }
        }

        private void Prog_CreateUpdateEvent()
        {
            Main.updateEvent += Prog_CurrentState;
            Main.updateEvent += Prog_FloorMove;
            Main.updateEvent += Prog_BackgroundMove;
            Main.updateEvent += Prog_AnimalRun;
            Main.updateEvent += Prog_LineMove;
        }

        //setUpdateCurrentState
        private void Prog_CurrentState()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            // The race ends on whichever limit comes first, either 4000 units or 10 seconds.
            // Update events are released before the win effect starts so no lane moves during it.
            if (fCurrentDistanceVriSuf >= iMaxDistanceVriSuf || fCurrentTimeVriSuf >= iMaxTimeVriSuf)
            {
                Prog_ReleaseUpdateEvent();
                for(int i=0; i< 6; i++)
                {
                    lAnimalMoveVriSuf[i].GetComponent<UISpriteAnimation>().enabled = false;
                }

                //location 指注获胜动物动画效果 EFFECT
                Vector3 tempVector = lAnimalMoveVriSuf[iWinAnimalVriSuf].transform.localPosition;
                Vector3 tempVector2 = lAnimalMoveVriSuf[iWinAnimalVriSuf].transform.parent.localPosition;

                tWinEffectVriSuf.localPosition = new Vector3(tempVector.x + tempVector2.x, tempVector2.y, 0);
                tWinEffectVriSuf.gameObject.SetActive(true);

                RALREVANAudioClipManager.Instance.PlaySoundStart(26405000);
                RALREVANAudioClipManager.Instance.StopBKSound();

                return;
            }

            // Frame delta is stored once so all five update handlers use the same step;
            // Prog_CurrentState is subscribed first in Prog_CreateUpdateEvent so it sets the step
            // before the others read it.
            fCurrentFrameTimeVriSuf = (decimal)Time.deltaTime;

            fCurrentDistanceVriSuf = fCurrentDistanceVriSuf + fSpeedMainSVVriSuf * fCurrentFrameTimeVriSuf;
            fCurrentTimeVriSuf = fCurrentTimeVriSuf + fCurrentFrameTimeVriSuf;
        }

        public void Prog_RestartAction()
        {
            if (iKickOutVriSuf >= Convert.ToInt32(lConfigVriSuf[3]))
            {
                Prog_ClickExit(null);
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),RALREVANTextManager.Instance.GetByID("300008"),RALREVANTextManager.Instance.GetByID("290011"), true));
                return;
            }
            BririBex.DaltaTiaPController.isGameAnimationPlay = false;
            if (GameClient.IsConnectionOk())
            {
                try
                {
                    TableWin.SetReadyJeton();
                    bIsBetErrorVriSuf = false;
                }
                catch (SystemException e)
                {
                    bIsDATAErrorVriSuf = true;
                    Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                //对话框无法继续游戏返回youxidating
                bIsDATAErrorVriSuf = true;
                Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }
        }

        private void Prog_Restart()
        {
           GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);//动物奔跑特意设置
        }

        //大到小的重置事件
        private void Prog_Reset()
        {
            BririBex.DaltaTiaPController.isGameWin = false;

            isStartVriSuf = false;
            fCurrentDistanceVriSuf = 0.0m;
            fCurrentTimeVriSuf = 0.0m;
            fWaitTimeVriSuf = 0;
            fWinDistanceVriSuf = 0.0m;
            dProtectDataVriSuf = 0;
            uisvMainVriSuf.transform.localPosition = Vector3.zero;
            // clipOffset is set to one and then to zero, so the panel sees a change even when the
            // offset was already zero.
            uisvMainVriSuf.GetComponent<UIPanel>().clipOffset = Vector2.one;
            uisvMainVriSuf.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            uisvTop0VriSuf.transform.localPosition = Vector3.zero;
            uisvTop0VriSuf.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            uisvTop1VriSuf.transform.localPosition = Vector3.zero;
            uisvTop1VriSuf.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            uisvTop2VriSuf.transform.localPosition = Vector3.zero;
            uisvTop2VriSuf.GetComponent<UIPanel>().clipOffset = Vector2.zero;

            tLineVriSuf.localPosition = Vector3.zero;
            tNumberVriSuf.localPosition = Vector3.zero;

            for (int i = 0; i < 6; i++)
            {
                lAnimalMoveVriSuf[i].transform.localPosition = Vector3.zero;
                lAnimalMoveVriSuf[i].GetComponent<UISpriteAnimation>().enabled = true;
                lAnimalMoveVriSuf[i].SetActive(false);
                lAnimalStandVriSuf[i].SetActive(true);
                _view.transform.Find("Main/Floor/Line/Number/" + (i + 1)).gameObject.SetActive(false);//去掉左边动物左边跑道线
                uibArrayVriSuf[i].transform.Find("icon_effect").gameObject.SetActive(false);

                uibArrayVriSuf[i].transform.Find("Panel").GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
                uibArrayVriSuf[i].transform.Find("Panel").GetComponent<UIPanel>().startingRenderQueue = 11;
                goArrayWinLabelPanelVriSuf[i].GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
                goArrayWinLabelPanelVriSuf[i].GetComponent<UIPanel>().startingRenderQueue = 18;
                goArrayWinLabelPanelVriSuf[i].SetActive(false);

                uilArrayBetVriSuf[i].depth = 10;
                uibArrayVriSuf[i].transform.Find("Avatar").gameObject.SetActive(false);
            }

            iRandomVriSuf = 0;
            uilWinVriSuf.text = "" + iRandomVriSuf;
            uilBigWinVriSuf.text = "" + iRandomVriSuf;

            goShadowTopVriSuf.SetActive(false);
            goShadowBottomVriSuf.SetActive(false);

            if (ts != null)
            {
                iGoldVriSuf = ts.getCurMoney();
            }


            // An auto round keeps the last bets only if gold still covers the minimum chip and the
            // total bet; otherwise they are cleared with a warning. Gold is refreshed from the
            // table site first.
            if (isAutoVriSuf == true && iBetReadyVriSuf != 0)
            {
                if (iGoldVriSuf < jetonsetVriSuf[1])
                {
                    GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("290009", SSWYUnitConvert.TransformTextUnit(jetonsetVriSuf[1])), 2, MsgType.Nomal));//额度不足
                    Prog_ClickClean(null);
                }
                else if (iGoldVriSuf < iBetReadyVriSuf)
                {
                    GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("300005"), 2, MsgType.Nomal));//金币不足
                    Prog_ClickClean(null);
                }
                else
                {
                    // Resets the lucky box progress and then sets it to 1, to match a round that
                    // starts with bets already placed.
                    GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", 0);
                    GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", 1);
                    goStartNowVriSuf.SetActive(true);
                }
            }
            else
            {
                Prog_ClickClean(null);
            }

            if (ts == null)
            {
                if (GameClient.IsConnectionOk())
                {
                    try
                    {
                        ts = ElteNo.GameHall.GameClient.getMyPlaySite();
                        iGoldVriSuf = ts.getCurMoney();
                    }
                    catch (SystemException e)
                    {
                        bIsDATAErrorVriSuf = true;
                        Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                    }
                }
                else
                {
                    bIsDATAErrorVriSuf = true;
                    Prog_ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            iSurplusVriSuf = iGoldVriSuf - iBetReadyVriSuf;
            uilGoldVriSuf.text = "" + iSurplusVriSuf;

            iPangxieVriSuf = ppProxyVriSuf.MyInfo.PangXieVriSuf;
            uilPangxieVriSuf.text = "" + iPangxieVriSuf;
            goReadyVriSuf.SetActive(false);
            goStartVriSuf.SetActive(false);
            uilBigWinVriSuf.transform.parent.gameObject.SetActive(false);

            goSmallCoinsVriSuf.transform.parent.gameObject.SetActive(false);
            goBigCoinsVriSuf.transform.parent.gameObject.SetActive(false);
        }

        private void Prog_LineMove()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            // Line and number markers stay still until the camera starts moving.
            if (fCurrentDistanceVriSuf < (decimal)iCameraStartMovePointVriSuf)
            {
                return;
            }
            Vector3 tempVector = tLineVriSuf.localPosition;
            decimal iDistance = fSpeedMainSVVriSuf * fCurrentFrameTimeVriSuf;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);

            // The line stops at x 3432; the number strip below keeps moving.
            if (tempVector.x > 3432)
            {
                tempVector.x = 3432;
            }
            tLineVriSuf.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);

            tempVector = tNumberVriSuf.localPosition;
            iDistance = fSpeedMainSVVriSuf * fCurrentFrameTimeVriSuf;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);
            tNumberVriSuf.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
        }

        private void Prog_FloorMove()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (fCurrentDistanceVriSuf < (decimal)iCameraStartMovePointVriSuf)
            {
                return;
            }

            Vector3 tempVector = uisvMainVriSuf.transform.localPosition;
            decimal iDistance = fSpeedTopSV2VriSuf * fCurrentFrameTimeVriSuf;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);
            uisvMainVriSuf.transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
            uisvMainVriSuf.GetComponent<UIPanel>().clipOffset = new Vector2(-tempVector.x, 0);
        }

        private void Prog_BackgroundMove()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (fCurrentDistanceVriSuf < (decimal)iCameraStartMovePointVriSuf)
            {
                return;
            }
            Vector3 tempVector = uisvTop0VriSuf.transform.localPosition;
            decimal iDistance = fSpeedTopSV0VriSuf * fCurrentFrameTimeVriSuf;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);

            uisvTop0VriSuf.transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
            uisvTop0VriSuf.GetComponent<UIPanel>().clipOffset = new Vector2(-tempVector.x, 0);


            tempVector = uisvTop1VriSuf.transform.localPosition;
            iDistance = fSpeedTopSV1VriSuf * fCurrentFrameTimeVriSuf;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);

            uisvTop1VriSuf.transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
            uisvTop1VriSuf.GetComponent<UIPanel>().clipOffset = new Vector2(-tempVector.x, 0);

            tempVector = uisvTop2VriSuf.transform.localPosition;
            iDistance = fSpeedTopSV2VriSuf * fCurrentFrameTimeVriSuf;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);

            uisvTop2VriSuf.transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
            uisvTop2VriSuf.GetComponent<UIPanel>().clipOffset = new Vector2(-tempVector.x, 0);
        }

        private void Prog_AnimalRun()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }

            if (fCurrentTimeVriSuf >= iMaxTimeVriSuf)
            {
                return;
            }

            // Until the winner has run iCameraStartMovePointVriSuf (568) units the camera is still
            // and animals move by their full speed; after that the background scrolls at the main
            // speed and animals move only by the difference.
            if (fWinDistanceVriSuf < iCameraStartMovePointVriSuf)
            {
                for (int i = 0; i < 6; i++)
                {
                    Vector3 tempVector = lAnimalMoveVriSuf[i].transform.localPosition;

                    // The winner's x is restored from dProtectDataVriSuf each frame, so any
                    // outside change to its position is overwritten and its distance stays exactly
                    // the decimal sum.
                    if (i == iWinAnimalVriSuf)
                    { //위치조절
                        if (dProtectDataVriSuf != (decimal)tempVector.x)
                        {
                            tempVector.x = (float)dProtectDataVriSuf;
                        }

                    }

                    // The speed table is indexed by whole seconds elapsed, so
                    // (int)fCurrentTimeVriSuf must stay in 0..9; Prog_AnimalRun returns once time
                    // reaches iMaxTimeVriSuf (10) to keep this index in range.
                    decimal iDistance = fArrayDistanceVriSuf[i, (int)fCurrentTimeVriSuf] * fCurrentFrameTimeVriSuf;

                    tempVector.x = (float)((decimal)tempVector.x - iDistance);

                    if (i == iWinAnimalVriSuf)
                    {
                        dProtectDataVriSuf = (decimal)tempVector.x;

                        // Clamps the winner at the camera start point. Because movement subtracts
                        // from x, this only triggers if a slow second pushes x back above 568.
                        if (tempVector.x > iCameraStartMovePointVriSuf)
                        {   
                            tempVector.x = iCameraStartMovePointVriSuf;
                            dProtectDataVriSuf = iCameraStartMovePointVriSuf;
                        }
                        fWinDistanceVriSuf += iDistance;
                    }
					lAnimalMoveVriSuf[i].transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
					// Sprite frame rate follows the same second's entry, so gait animation matches
					// speed.
					lAnimalMoveVriSuf[i].GetComponent<UISpriteAnimation>().framesPerSecond = iArrayFrameVriSuf[i, (int)fCurrentTimeVriSuf];
                }
            }
            else
            { //找到该进入后走到特定位置了
                for (int i = 0; i < 6; i++)
                {
                    Vector3 tempVector = lAnimalMoveVriSuf[i].transform.localPosition;

                    if (i == iWinAnimalVriSuf)
                    {
                        if (dProtectDataVriSuf != (decimal)tempVector.x)
                        {
                            tempVector.x = (float)dProtectDataVriSuf;
                        }
                    }

                    // Relative speed once the scene scrolls: an animal at exactly
                    // fSpeedMainSVVriSuf (400) stands still on screen, faster ones move left and
                    // slower ones drift right.
                    decimal iDistance = (fArrayDistanceVriSuf[i, (int)fCurrentTimeVriSuf] - fSpeedMainSVVriSuf) * fCurrentFrameTimeVriSuf;

                    tempVector.x = (float)((decimal)tempVector.x - iDistance);

                    if (i == iWinAnimalVriSuf)
                    {
                        dProtectDataVriSuf = (decimal)tempVector.x;
                    }

					lAnimalMoveVriSuf[i].transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
					lAnimalMoveVriSuf[i].GetComponent<UISpriteAnimation>().framesPerSecond = iArrayFrameVriSuf[i, (int)fCurrentTimeVriSuf];
                }
            }
        }

        private void Prog_ReleaseUpdateEvent()
        {
            Main.updateEvent -= Prog_CurrentState;
            Main.updateEvent -= Prog_FloorMove;
            Main.updateEvent -= Prog_BackgroundMove;
            Main.updateEvent -= Prog_AnimalRun;
            Main.updateEvent -= Prog_LineMove;
        }

        public GameObject Prog_SceneView
        {
            get { return _view; }
        }

        public void Prog_ShowTips(int iMode)
        {
            string sTemp = "押注失败，数据异常请重试";
            switch (iMode)
            {
                case 1:
                    sTemp = RALREVANTextManager.Instance.GetByID("300012");
                    break;
                case 2:
                    // Every mode shows the same text; the hard-coded string is only used for an
                    // unknown mode. Any mode also sets the bet-error flag.
                    sTemp = RALREVANTextManager.Instance.GetByID("300012");
                    break;
                case 3:
                    sTemp = RALREVANTextManager.Instance.GetByID("300012");
                    break;
                case 4:
                    sTemp = RALREVANTextManager.Instance.GetByID("300012");
                    break;
                case 5:
                    sTemp = RALREVANTextManager.Instance.GetByID("300012");
                    break;
            }
            bIsBetErrorVriSuf = true;
            Prog_ShowTip(sTemp,1,RALREVANTextManager.Instance.GetByID("300013"),"");
        }

        private void Prog_ShowTip(string sText, int iMode, string uibText1, string uibText2)
        {
            uilTipTextVriSuf.text = sText;
            goOneButtonVriSuf.transform.Find("Button/Label").GetComponent<UILabel>().text = uibText1;
            goOneButtonVriSuf.SetActive(true);
            goTwoButtonVriSuf.SetActive(false);
            if (iMode == 2)
            {
                goTwoButtonVriSuf.transform.Find("Button/Label").GetComponent<UILabel>().text = uibText1;
                goTwoButtonVriSuf.transform.Find("RedButton/Label").GetComponent<UILabel>().text = uibText2;
                goOneButtonVriSuf.SetActive(false);
                goTwoButtonVriSuf.SetActive(true);
            }
            goSignVriSuf.SetActive(true);
            goSecondMenuVriSuf.SetActive(true);

            // While this flag is set, every per-frame handler returns early, which pauses the race
            // and the counters until the dialog is closed.
            BririBex.DaltaTiaPController.bIsShowTip = true;
        }

        public override void Prog_Destroy()
        {
            base.Prog_Destroy();

            // Detaches the race update handlers so they stop running on the static event after the
            // view is gone.
            Prog_ReleaseUpdateEvent();
        }
    }
}
