/*
 * Runs a betting round on six racing animals: it wires up the prefab's UI, collects bets, sends
 * them through TableWin and then plays a ten-second race whose speeds come from TableWin and whose
 * winner comes from Start's data. StartBet resets the round and plays the countdown, ClickStart
 * submits the bets, and Start loads the winner and speeds. A chain of animation-finish events and
 * delayed calls then leads through the race into the payout count-up and Restart. Per-frame work
 * is done by handlers on Main.updateEvent that share fCurrentFrameTime, fCurrentDistance and
 * fCurrentTime, and all of them pause while DaltaTiaPController.bIsShowTip is set by the error
 * dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using ElteNo.Animal;
using TableWin = ElteNo.Animal.TableWin;

namespace DaltaTia
{
    /// <summary>
    /// Every method after construction relies on the components and lists cached by Prog_InitView,
    /// so that setup must have run before any round, click or server call reaches this controller.
    /// </summary>
    public class DaltaTiaVController : RALREVANViewBase
    {
        /// <summary>
        /// Callback run by ClickExit after the screen lock; the owner must assign it before the
        /// exit button, a kick-out or a data error can reach ClickExit.
        /// </summary>
        public Action exit;
        /// <summary>
        /// Main track scroll view and three background layers; Reset puts all four back at position
        /// zero and FloorMove and BackgroundMove scroll them.
        /// </summary>
        private UIScrollView uisvMain;
        private UIScrollView uisvTop0;
        private UIScrollView uisvTop1;
        private UIScrollView uisvTop2;
        /// <summary>
        /// Main race speed in units per second, 4000 / 10 = 400, set in InitData; it drives
        /// fCurrentDistance, the line and number movement, and the animals' relative speed once the
        /// scene scrolls.
        /// </summary>
        private decimal fSpeedMainSV;
        /// <summary>
        /// Parallax speeds set in InitData: 87.5, 175 and 340 for the three top layers, with 340
        /// also used to scroll the main floor; fSpeedTopSV3 is set to the main speed.
        /// </summary>
        private decimal fSpeedTopSV0;
        private decimal fSpeedTopSV1;
        private decimal fSpeedTopSV2;
        private decimal fSpeedTopSV3;
        /// <summary>
        /// Start button; ClickAnimal shows it once any bet exists, and ClickClean, Start and Reset
        /// hide or show it depending on the bets left.
        /// </summary>
        private GameObject goStartNow;
        private GameObject goExit;
        private GameObject goShadowTop;
        private GameObject goShadowBottom;
        private GameObject goReady;
        private GameObject goStart;
        private GameObject goSmallCoins;
        private GameObject goBigCoins;
        private Transform tLine;
        private Transform tNumber;
        private Transform tUIPart;
        private Transform tCenter;
        /// <summary>
        /// Ten win-board rows, one per past result, filled from TableWin.GetGameReco in StartBet.
        /// </summary>
        private Transform[] tRound;
        /// <summary>
        /// Race length 4000 and duration 10 s, held as decimals. Each frame adds 400 × dt to
        /// distance and dt to time, so distance stays exactly 400 times time and both limits trip
        /// in the same frame.
        /// </summary>
        private decimal iMaxDistance;
        private decimal iMaxTime;
        private decimal fCurrentDistance;
        private decimal fCurrentTime;
        /// <summary>
        /// Frame delta captured by CurrentState and reused by the other race handlers in the same
        /// frame.
        /// </summary>
        private decimal fCurrentFrameTime;
        /// <summary>
        /// Distance 568 after which the line, floor and backgrounds start to scroll (checked
        /// against fCurrentDistance) and AnimalRun switches to relative movement (checked against
        /// fWinDistance).
        /// </summary>
        private int iCameraStartMovePoint;
        private List<GameObject> lAnimalMove;
        private List<GameObject> lAnimalStand;
        /// <summary>
        /// Speed of each animal (row 0..5) in each whole second of the race (column 0..9), filled
        /// by SetData and reworked for the winner by GetNewArray.
        /// </summary>
        private decimal[,] fArrayDistance;
        /// <summary>
        /// Sprite animation frames per second for the same animal and second cells, applied by
        /// AnimalRun every frame.
        /// </summary>
        private int[,] iArrayFrame;
        private Animation aReadyToStart;
        private Animation aMainAnimation;
        private Animation aAnimation;
        /// <summary>
        /// One number panel animation per animal; the winner's panel plays the fly-up and disappear
        /// clips around the small-win count-up.
        /// </summary>
        private Animation[] aWin;
        private Animation aWinBoard;
        private Transform tWinEffect;
        private GameObject goSecondMenu;
        private GameObject goSign;
        private UILabel uilTipText;
        private GameObject goOneButton;
        private GameObject goTwoButton;
        private UIButton uibClose;
        private UILabel uilGoldSign;
        private UILabel uilBet;
        private UILabel uilWin;
        private UILabel uilBigWin;
        private UILabel uilGold;
        private UILabel uilPangxie;
        /// <summary>
        /// iGold is the balance from getCurMoney, iBetReady the sum of this round's bets, and
        /// iSurplus = iGold - iBetReady is what the gold label shows and what the bet checks test.
        /// </summary>
        private int iGold;
        private int iPangxie;
        private int iBetReady;
        private int iSurplus;
        private UILabel[] uilArrayBet;
        private UILabel[] uilArrayAnimalBet;
        private UIButton[] uibArray;
        private UIButton uibADD;
        private UIButton uibSUB;
        private UIButton uibAuto;
        private UIButton uibClean;
        private GameObject goAutoSign;
        private GameObject goLightPoiont;
        /// <summary>
        /// Bet amount on each of the six animals; sent as it stands to TableWin.ClickGameStart, and
        /// carried into the next round only when auto mode survives Reset.
        /// </summary>
        private int[] iArray;
        private int bet;
        /// <summary>
        /// Bet step values parsed from lConfig[2]; iBetArrayIndex picks the current step and
        /// iTempBet holds its value, which is what one animal click adds.
        /// </summary>
        private int[] iBetArray;
        private int iBetArrayIndex;
        private int iTempBet;
        /// <summary>
        /// Set from Start: a non-zero iBigWin selects the big-win count-up, and iWinCount is the
        /// payout that the count-ups climb to.
        /// </summary>
        private int iBigWin;
        private int iWinCount;
        private string sBet;
        /// <summary>
        /// Second comma field of each config line, in order: [0] frame-rate scale with its last
        /// character dropped, [1] bet label prefix, [2] semicolon-separated bet steps, [3] kick-out
        /// threshold, [4] semicolon list whose odd entries are win-board alpha percentages.
        /// </summary>
        private List<string> lConfig;
        private int iCurrentID;
        /// <summary>
        /// Countdown position from StartBet's data; ReadyToStart starts at normalized time (20 -
        /// iFrame) × 0.05.
        /// </summary>
        private int iFrame;
        private float fWait;
        private float fWaitTime;
        /// <summary>
        /// Index 0..5 of the winning animal from Start; it selects the row GetNewArray rewrites,
        /// the lane the win effect follows and the UI pieces lit up after the race.
        /// </summary>
        private int iWinAnimal;
        /// <summary>
        /// Table settings as used here: [0] default bet step, [1] minimum balance to bet, [2] cap
        /// on a round's total bet, [5] limit on how many animals can carry a bet. jetonodds values
        /// are shown on the buttons and tips as "x" followed by the value.
        /// </summary>
        private int[] jetonset;
        private int[] jetonodds;
        /// <summary>
        /// Set by Start and cleared by Reset; WaitToStart plays the ready-out clip only while it is
        /// true.
        /// </summary>
        private bool isStart;
        private bool isAuto;
        private System.Random random;
        /// <summary>
        /// Running value of the count-ups and the gold target; WinGold climbs from the shown gold
        /// to gold plus iWinCount.
        /// </summary>
        private int iRandom;
        private int iRandomMax;
        private RALREVANPlayerPController ppProxy;
        private ElteNo.CBase.TableSite ts;
        /// <summary>
        /// Consecutive rounds started with no bet; once it reaches lConfig[3], StartBet stops
        /// setting up rounds and RestartAction, the dialog close and the one-button dialog exit the
        /// game.
        /// </summary>
        private int iKickOut;
        private GameObject[] goArrayWinLabelPanel;
        /// <summary>
        /// Time.time of the last bet warning; ClickAnimal shows at most one warning per 4 seconds
        /// and drops refused clicks silently in between.
        /// </summary>
        private float fWarningTime;
        /// <summary>
        /// bIsBetError makes the dialog's button retry SetReadyJeton and bIsDATAError makes it
        /// exit; ShowTips and failed or unconnected TableWin calls set them.
        /// </summary>
        private bool bIsBetError;
        private bool bIsDATAError;
        /// <summary>
        /// Distance the winner has run this race, summed in AnimalRun's first phase until it
        /// reaches 568.
        /// </summary>
        private decimal fWinDistance;
        /// <summary>
        /// Decimal copy of the winner's x position, written back each frame so the winner's
        /// position follows the decimal sum rather than accumulated float values.
        /// </summary>
        private decimal dProtectData;
        /// <summary>
        /// Limit and count of distinct animals bet on this round; the constructor default of 6 is
        /// replaced by jetonset[5] in InitSetData.
        /// </summary>
        private int iMaxBetCount;
        private int iCurrentBetCount;

        /// <summary>
        /// Allocates the fixed-size tables for six animals and ten seconds or win-board rows; no
        /// components are looked up until Prog_InitView.
        /// </summary>
        public DaltaTiaVController(SSWYUIAsset asset) : base(asset)
        {
            tRound = new Transform[10];
            fArrayDistance = new decimal[6, 10];
            iArrayFrame = new int[6, 10];
            uilArrayBet = new UILabel[6];
            uilArrayAnimalBet = new UILabel[6];
            uibArray = new UIButton[6];
            iArray = new int[6];
            lConfig = new List<string>();
            jetonset = new int[6];
            jetonodds = new int[6];
            random = new System.Random();
            iMaxBetCount = 6;
        }

        /*得到组件*/
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            BririBex.DaltaTiaPController proxy = GameFacade.Instance.RetrieveProxy("AnimalRunProxy") as BririBex.DaltaTiaPController;
            // Config must be loaded into the proxy before its data is copied, and lConfig is read
            // further down here and in InitData.
            proxy.InitConfig(108000030);
            InitConfig(proxy.GetAnimalRunData());
            _view.SetActive(true);
            
            uisvMain = _view.transform.Find("Main/ScrollView").GetComponent<UIScrollView>();
            tLine = _view.transform.Find("Main/Floor/Line");
            tNumber = _view.transform.Find("Main/Floor/Number");
            uisvTop0 = _view.transform.Find("Top/ScrollView0").GetComponent<UIScrollView>();
            uisvTop1 = _view.transform.Find("Top/ScrollView1").GetComponent<UIScrollView>();
            uisvTop2 = _view.transform.Find("Top/ScrollView2").GetComponent<UIScrollView>();
            tUIPart = _view.transform.Find("UIPart");
            tCenter = tUIPart.Find("Center");
            goStartNow = tCenter.Find("BeforeStart/StartNow").gameObject;

            // Every listener is removed before it is added, so running this setup again does not
            // fire a handler twice.
            UIEventListener.Get(goStartNow).onClick -= ClickStart;
            UIEventListener.Get(goStartNow).onClick += ClickStart;

            goExit = tUIPart.Find("Top/Back").gameObject;
            UIEventListener.Get(goExit).onClick -= ClickExit;
            UIEventListener.Get(goExit).onClick += ClickExit;

            // Every delayed call in this class goes through CoroutineManager.Instance, so one is
            // added to the view if none exists.
            if (CoroutineManager.Instance == null)
            {
                _view.AddComponent<CoroutineManager>();
            }

            // The view's own Animation plays ReadyToStart; its finish event calls Animationfinish,
            // which submits the bets.
            aReadyToStart = _view.GetComponent<Animation>();
            _view.GetComponent<AnimationEventListener>().finish += Animationfinish;

            // The end-of-race highlight; when it finishes, WinEffectfinish plays the winner's clip
            // on the main animation.
            tWinEffect = _view.transform.Find("effect/overmask/root");
            tWinEffect.GetComponent<AnimationEventListener>().finish += WinEffectfinish;

            // When the main animation finishes, MainAnimationfinish decides between restart, small
            // win and big win.
            aMainAnimation = _view.transform.Find("Main").GetComponent<Animation>();
            aMainAnimation.transform.GetComponent<AnimationEventListener>().finish += MainAnimationfinish;

            //按钮之类的初始化
            if (uilArrayBet == null)
            {
                uilArrayBet = new UILabel[6];
            }
            if (uilArrayAnimalBet == null)
            {
                uilArrayAnimalBet = new UILabel[6];
            }
            if (uibArray == null)
            {
                uibArray = new UIButton[6];
            }
            if (goArrayWinLabelPanel == null)
            {
                goArrayWinLabelPanel = new GameObject[6];
            }

            uibADD = tUIPart.Find("Bottom/Button/Add").GetComponent<UIButton>();
            uibSUB = tUIPart.Find("Bottom/Button/Sub").GetComponent<UIButton>();

            UIEventListener.Get(uibADD.gameObject).onClick -= ClickADD;
            UIEventListener.Get(uibADD.gameObject).onClick += ClickADD;

            UIEventListener.Get(uibSUB.gameObject).onClick -= ClickSUB;
            UIEventListener.Get(uibSUB.gameObject).onClick += ClickSUB;

            goShadowTop = tUIPart.Find("Top/Panel/Shadow").gameObject;
            goShadowBottom = tUIPart.Find("Bottom/Panel/Shadow").gameObject;

            goShadowTop.SetActive(true);
            goShadowBottom.SetActive(true);

            // When an animal's number panel animation finishes, WinEndAnimation starts the
            // small-win count-up.
            aWin = new Animation[6];
            for (int i = 0; i < aWin.Length; i++)
            {
                aWin[i] = tUIPart.Find("Bottom/Number/Number" + i + "/Panel").GetComponent<Animation>();
                aWin[i].transform.GetComponent<AnimationEventListener>().finish += WinEndAnimation;
                tWinEffect.Find(i + "/Texture").GetComponent<UITexture>().depth = 3;
            }

            // The centre win animation leads into the same count-up when it finishes.
            aAnimation = tUIPart.Find("Center/Win/Animation").GetComponent<Animation>();
            aAnimation.transform.GetComponent<AnimationEventListener>().finish += WinAnimation;

            // goReady's finish leads to Ready after 0.5 s, which swaps to goStart; goStart's
            // finish starts the race in StartFinish.
            goReady = tUIPart.Find("Center/Ready").gameObject;
            goStart = tUIPart.Find("Center/Start").gameObject;
            goReady.transform.GetComponent<AnimationEventListener>().finish += ReadyFinish;
            goStart.transform.GetComponent<AnimationEventListener>().finish += StartFinish;

            uilBigWin = tUIPart.Find("Center/Settlement/Label").GetComponent<UILabel>();

            //本地数据
            ppProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

            // Gold shows 0 until InitSetData reads the balance.
            iGold = 0;
            uilGold = tUIPart.Find("Top/Gold/Label").GetComponent<UILabel>();
            uilGold.text = "" + iGold;

            // The PangXie value is read again in every Reset.
            iPangxie = ppProxy.MyInfo.PangXie;
            tUIPart.Find("Top/Daimond/Sign").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            uilPangxie = tUIPart.Find("Top/Daimond/Label").GetComponent<UILabel>();
            uilPangxie.text = "" + iPangxie;

            // Round i uses entry i × 2 + 1 of lConfig[4] as a percentage alpha for all six animal
            // icons, so the list needs at least 20 entries. For example, an entry of 60 gives
            // alpha 0.6.
            string[] tempArray = lConfig[4].Split(';');
            float f = 0.0f;
            double result = 0.0;

            for (int i = 0; i < 10; i++)
            {
                tRound[i] = tUIPart.Find("WinBoard/Round" + i);

                tRound[i].Find("Back").GetComponent<UISprite>().spriteName = "back" + i;

                for (int j = 0; j < 6; j++)
                {
                    result = Convert.ToDouble(tempArray[i * 2 + 1]);
                    f = (float)(0.01 * result);
                    tRound[i].Find("Panel/Animal" + j).GetComponent<UISprite>().color = new Color(1, 1, 1, f);
                }
            }
            aWinBoard = tUIPart.Find("WinBoard").GetComponent<Animation>();

            uibAuto = tUIPart.Find("Bottom/Button/Auto").GetComponent<UIButton>();
            uibClean = tUIPart.Find("Bottom/Button/Clean").GetComponent<UIButton>();

            UIEventListener.Get(uibAuto.gameObject).onClick -= ClickAuto;
            UIEventListener.Get(uibAuto.gameObject).onClick += ClickAuto;

            UIEventListener.Get(uibClean.gameObject).onClick -= ClickClean;
            UIEventListener.Get(uibClean.gameObject).onClick += ClickClean;

            goAutoSign = uibAuto.transform.Find("Sign").gameObject;
            // Auto mode starts off on every setup.
            isAuto = false;
            goAutoSign.SetActive(isAuto);

            uilGoldSign = tUIPart.Find("Bottom/GoldSign").GetComponent<UILabel>();
            uilGoldSign.gameObject.SetActive(false);

            goSecondMenu = tUIPart.Find("SecondMenu").gameObject;
            goSign = goSecondMenu.transform.Find("Sign").gameObject;
            goSecondMenu.SetActive(false);
            goSign.SetActive(false);

            uilTipText = tUIPart.Find("SecondMenu/Sign/Label").GetComponent<UILabel>();
            goOneButton = tUIPart.Find("SecondMenu/Sign/OneButton").gameObject;
            goTwoButton = tUIPart.Find("SecondMenu/Sign/TwoButton").gameObject;
            uibClose = tUIPart.Find("SecondMenu/Sign/Close").GetComponent<UIButton>();

            UIButton button = goOneButton.transform.Find("Button").GetComponent<UIButton>();
            UIEventListener.Get(button.gameObject).onClick -= ClickOneButton;
            UIEventListener.Get(button.gameObject).onClick += ClickOneButton;

            button = goTwoButton.transform.Find("Button").GetComponent<UIButton>();
            UIEventListener.Get(button.gameObject).onClick -= ClickGreenButton;
            UIEventListener.Get(button.gameObject).onClick += ClickGreenButton;

            button = goTwoButton.transform.Find("RedButton").GetComponent<UIButton>();
            UIEventListener.Get(button.gameObject).onClick -= ClickRedButton;
            UIEventListener.Get(button.gameObject).onClick += ClickRedButton;

            UIEventListener.Get(uibClose.gameObject).onClick -= ClickSecondMenuClose;
            UIEventListener.Get(uibClose.gameObject).onClick += ClickSecondMenuClose;

            uibClose.gameObject.SetActive(false);
            // iWinAnimal is still 0 here, so this points at animal 0 until a win sets it
            // again.
            uilWin = aWin[iWinAnimal].transform.Find("num").GetComponent<UILabel>();

            goSmallCoins = _view.transform.Find("effect/coins/coins").gameObject;
            goBigCoins = _view.transform.Find("effect/bigCoins/coins").gameObject;

            tUIPart.Find("Center/Win").gameObject.SetActive(false);

            // InitData must run before the loop below because it creates lAnimalMove and
            // lAnimalStand, and it fills iBetArray, which the bet label reads.
            InitData();

            // Each lane has a Move and a Stand object: StartFinish shows Move, while Reset and
            // ClickStart show Stand.
            for (int i = 0; i < 6; i++)
            {
                lAnimalMove.Add(_view.transform.Find("Main/Animal/Animal" + i + "/Animal" + i + "Move").gameObject);
                lAnimalStand.Add(_view.transform.Find("Main/Animal/Animal" + i + "/Animal" + i + "Stand").gameObject);
            }

            //初始化动物的押注情况,并且绑定按钮的事件
            for (int i = 0; i < 6; i++)
            {
                uilArrayBet[i] = tUIPart.Find("Bottom/Number/Number" + i + "/Label").GetComponent<UILabel>();
                uilArrayAnimalBet[i] = tUIPart.Find("Bottom/Button/AnimalGroup/Animal" + i + "/Panel/Label").GetComponent<UILabel>();
                uilArrayBet[i].text = "0";
                goArrayWinLabelPanel[i] = tUIPart.Find("Bottom/Number/Number" + i + "/Panel").gameObject;
                goArrayWinLabelPanel[i].SetActive(false);
                // Until InitSetData loads and redraws them, the odds come from the constructor's
                // zero-filled jetonodds and read x0.
                uilArrayAnimalBet[i].text = "x" + jetonodds[i];

                uibArray[i] = tUIPart.Find("Bottom/Button/AnimalGroup/Animal" + i).GetComponent<UIButton>();
                iArray[i] = 0;
                uibArray[i].transform.Find("Avatar").gameObject.SetActive(false);

                UIEventListener.Get(uibArray[i].gameObject).onClick -= ClickAnimal;
                UIEventListener.Get(uibArray[i].gameObject).onClick += ClickAnimal;

                // The tutorial overlay's animal icons act as the same bet buttons through
                // ClickAnimalTip.
                UIEventListener.Get(_view.transform.Find("effect/tips/AnimalGroup/Animal" + i).gameObject).onClick -= ClickAnimalTip;
                UIEventListener.Get(_view.transform.Find("effect/tips/AnimalGroup/Animal" + i).gameObject).onClick += ClickAnimalTip;

                uibArray[i].GetComponent<UIButton>().pressedSprite = "头像-光";
            }

            //初始化押注, bet写死,betarray从策划文档里来,清空文字
            uilBet = tUIPart.Find("Bottom/Number/Number/Label").GetComponent<UILabel>();
            // The first bet step is used until InitSetData moves the index to the step equal to
            // jetonset[0].
            iBetArrayIndex = 0;
            iTempBet = iBetArray[iBetArrayIndex];
            sBet = lConfig[1];
            uilBet.text = sBet + iTempBet;

            goLightPoiont = _view.transform.Find("effect/lightPoit").gameObject;

            // Shared playing flag: StartBet sets it, while ClickStart and RestartAction clear it.
            BririBex.DaltaTiaPController.isGameAnimationPlay = false;
            _view.transform.Find("Main/Floor/Number/BackGround").GetComponent<UISprite>().color = new Color(1, 1, 1, 0.8f);
            _view.transform.Find("Main/Floor/Line/Number/BackGround").GetComponent<UISprite>().color = new Color(1, 1, 1, 0.8f);

            // The auto button moves under effect/overmask with its local coordinates captured
            // before the parent change; the exit button then moves under the top panel and is
            // given the same captured coordinates.
            Vector3 vec = uibAuto.transform.localPosition;
            uibAuto.transform.parent = _view.transform.Find("effect/overmask");
            uibAuto.transform.localScale = Vector3.one;
            uibAuto.transform.localPosition = new Vector3(vec.x, vec.y, vec.z);

            // The tips overlay gets its own panel at depth 10 with a render queue starting at
            // 2999, far above the 11, 18 and 30 used for the other panels in this class.
            _view.transform.Find("effect/tips").gameObject.AddComponent<UIPanel>();
            _view.transform.Find("effect/tips").GetComponent<UIPanel>().depth = 10;
            _view.transform.Find("effect/tips").GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            _view.transform.Find("effect/tips").GetComponent<UIPanel>().startingRenderQueue = 2999;

            goExit.GetComponent<UISprite>().depth = 150;
            goExit.transform.parent = tUIPart.transform.Find("Top/Panel");
            goExit.transform.localScale = Vector3.one;
            goExit.transform.localPosition = new Vector3(vec.x, vec.y, vec.z);
        }

        /// <summary>
        /// Hides the tutorial overlay and stores a non-zero "AnimalRun new player" preference,
        /// which makes StartBet skip the overlay in later rounds; StartBet schedules this 4 s after
        /// showing it.
        /// </summary>
        private void CloseTeach()
        {
            _view.transform.Find("effect/tips").gameObject.SetActive(false);
            PlayerPrefs.SetInt("AnimalRun new player", 1);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Added as a one-shot delegate on a coin tween, so it runs once per payout; it starts the
        /// gold count-up after 0.05 s.
        /// </summary>
        private void WinEnd()
        {
            CoroutineManager.Instance.Play(0.05f, WinEndRestart);
        }

        private void WinEndRestart()
        {
            //clear all
            goSmallCoins.transform.parent.gameObject.SetActive(false);
            goBigCoins.transform.parent.gameObject.SetActive(false);

            // The count-up starts from the gold label's text, which must hold a plain integer, and
            // ends at that value plus the payout.
            iRandom = Convert.ToInt32(uilGold.text);
            iRandomMax = iRandom + iWinCount;
            Main.updateEvent -= WinGold;
            Main.updateEvent += WinGold;

            RALREVANAudioClipManager.Instance.PlaySoundStart(26411000);
        }

        /// <summary>
        /// Per-frame gold count-up; frames skipped while the dialog is open leave iRandom where it
        /// was.
        /// </summary>
        private void WinGold()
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
            iRandom = random.Next(iRandom + 1, iRandom + iWinCount / 25 + 1);
            // Example: gold 5000 and a win of 1000 give steps of 1 to 40 per frame toward 6000.
            // The overshoot on the last step is clamped to 6000, the handler removes itself and
            // Restart follows 1 s later.
            if (iRandom >= iRandomMax)
            {
                iRandom = iRandomMax;
                Main.updateEvent -= WinGold;
                CoroutineManager.Instance.Play(1.0f, Restart);
            }

            uilGold.text = "" + iRandom;
        }

        /// <summary>
        /// Resets the race constants and per-round counters and parses the bet steps. It creates
        /// fresh lAnimalMove and lAnimalStand lists, so calling it after Prog_InitView has filled
        /// them would leave them empty.
        /// </summary>
        private void InitData()
        {
            isStart = false;
            fWinDistance = 0.0m;
            iBetReady = 0;
            iSurplus = 0;

            // These decimal values drive both the end-of-race check in CurrentState and the
            // per-second speed table index.
            iMaxDistance = 4000.0m;
            iMaxTime = 10.0m;
            fCurrentDistance = 0.0m;

            fWait = 1.5f;
            fWaitTime = 0;
            iCameraStartMovePoint = 568;

            // 4000 units over 10 seconds gives 400 units per second. This is the scroll speed, and
            // it is the value GetNewArray balances the winner's speeds against.
            fSpeedMainSV = (decimal)iMaxDistance / (decimal)iMaxTime;

            //设置bet
            string[] tempArray = lConfig[2].Split(';');
            // Each entry of lConfig[2] must be an integer, since Convert.ToInt32 throws otherwise;
            // entries keep their order, and ClickADD and ClickSUB walk them by index.
            iBetArray = new int[tempArray.Length];
            for (int i = 0; i < tempArray.Length; i++)
            {
                iBetArray[i] = Convert.ToInt32(tempArray[i]);
            }

            fSpeedTopSV0 = 87.5m;
            fSpeedTopSV1 = 175.0m;
            fSpeedTopSV2 = 340.0m;
            fSpeedTopSV3 = fSpeedMainSV;

            lAnimalMove = new List<GameObject>();
            lAnimalStand = new List<GameObject>();
        }

        /// <summary>
        /// Public entry that loads table settings, odds and the gold balance. A TableWin call is
        /// tried only when GameClient reports a connection; a failure or missing connection sets
        /// bIsDATAError and opens the one-button dialog, whose button then exits. A failed settings
        /// call leaves jetonset and jetonodds as zero arrays.
        /// </summary>
        public void InitSetData()
        {
            if (GameClient.IsConnectionOk())
            {
                try
                {
                    jetonset = TableWin.GetJetonSetting();
                    jetonodds = TableWin.GetJetonOdds();
                }
                catch (SystemException e)
                {
                    jetonset = new int[6];
                    jetonodds = new int[6];
                    bIsDATAError = true;
                    ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                jetonset = new int[6];
                jetonodds = new int[6];
                bIsDATAError = true;
                ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }
            // Odds labels on the bet buttons and on the tutorial icons are both refreshed, so
            // after a failure they read x0.
            for (int i = 0; i < 6; i++)
            {
                uilArrayAnimalBet[i].text = "x" + jetonodds[i];
                _view.transform.Find("effect/tips/AnimalGroup/Animal" + i + "/Panel/Label").GetComponent<UILabel>().text = "x" + jetonodds[i];
            }
            if (GameClient.IsConnectionOk())
            {
                try
                {
                    ts = ElteNo.GameHall.GameClient.getMyPlaySite();
                    iGold = ts.getCurMoney();
                }
                catch (SystemException e)
                {
                    bIsDATAError = true;
                    ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                bIsDATAError = true;
                ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }
            // The balance shown is gold minus bets already placed this round.
            iSurplus = iGold - iBetReady;
            uilGold.text = "" + iSurplus;

            uilBet.text = sBet + jetonset[0];

            // The index moves to the last step equal to jetonset[0]; if no step matches, the
            // previous index is kept while the label still shows jetonset[0].
            for (int i = 0; i < iBetArray.Length; i++)
            {
                if (Convert.ToInt32(jetonset[0]) == iBetArray[i])
                {
                    iBetArrayIndex = i;
                }
            }
            iTempBet = iBetArray[iBetArrayIndex];
            // From here on, ClickAnimal limits the number of distinct animals to jetonset[5].
            iMaxBetCount = jetonset[5];
        }

        /// <summary>
        /// Keeps field 1 of each comma-separated entry in order, so "x,25" adds "25"; an entry
        /// without a comma throws IndexOutOfRangeException.
        /// </summary>
        private void InitConfig(List<string> lString)
        {
            lConfig = new List<string>();

            for (int i = 0; i < lString.Count; i++)
            {
                string[] strings = lString[i].Split(',');

                lConfig.Add(strings[1]);
            }

        }

        /// <summary>
        /// Fills both race tables from TableWin.get_animal_range_speed for round iCurrentID, one
        /// call per animal and second (60 calls), then lets GetNewArray rework the winner's row. It
        /// must run after iWinAnimal is set, which Start does just before calling it.
        /// </summary>
        private void SetData()
        {
            int iRow = 0;
            int iCol = 0;

            // lConfig[0] with its last character removed must parse as a number; it scales every
            // frame rate below.
            string tempString = lConfig[0].Substring(0, lConfig[0].Length - 1);
            for (int i = 0; i < 6; i++)
            {
                iRow = i;
                for (int j = 0; j < 10; j++)
                {
                    if (GameClient.IsConnectionOk())
                    {
                        iCol = j;

                        float[] ff = new float[2];
                        try
                        {
                            ff = TableWin.get_animal_range_speed(iCurrentID, iRow, iCol);
                        }
                        catch (SystemException e)
                        {
                            bIsDATAError = true;
                            ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                        }

                        fArrayDistance[i, j] = (decimal)ff[0];
                        // Element 0 is the speed, and element 1 becomes frames per second as (1 /
                        // ff[1]) × scale, truncated. Example: ff[1] = 0.5 and scale 12 give 24. If
                        // the call throws, ff keeps its zero-filled array, and the speed written
                        // is 0.
                        iArrayFrame[i, j] = (int)((1 / ff[1]) * Convert.ToDouble(tempString));
                    }
                    else
                    {
                        bIsDATAError = true;
                        ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                    }
                }
            }

            GetNewArray(fArrayDistance);//在这个函数里进行了平均数切割如果10秒快了或者慢了可去掉
        }

        //true or false controlls the button start groups saturation.
        //no logical feedings. Just to make it looks more saturated
        private void setBetAnimalCount(bool isAllFalse)
        {
            //each round might set it
            for (int i = 0; i < 6; i++)
            {
                // Each call looks the masks up by name. With true every mask is hidden; with false
                // a mask shows only over animals with no bet. ClickAnimal passes false once the
                // distinct-animal limit is reached, and ClickClean passes true.
                GameObject StartButton = tUIPart.Find("Bottom/Button/AnimalGroup/mengban" + i).gameObject;
                if (isAllFalse)
                {
                    //just for reset and init data
                    StartButton.SetActive(false);
                    continue;
                }

                if (iArray[i] > 0)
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
        /// seconds) lined up with the other lanes. Only the row of iWinAnimal is touched;
        /// other animals keep the server values.
        /// </summary>
        private void GetNewArray(decimal[,] f)
        {
            // The branch below is chosen by how many of the winner's ten speeds equal exactly 400;
            // iWinHaxValueSpeed also collects the row's sum.
            decimal iWinHaxValueSpeed;
            decimal dDEcimalTempWinHaxValueSpeed;
            int iWInBig400 = 0;
            int iBest = 0;
            int iCurrentFinishCount = 0;
            decimal iTemWinLocationSpeed = 0;

            iWinHaxValueSpeed = new decimal(0);

            decimal[] dSourceArray;
            decimal[] dTempArray;

            for (int i = 0; i < 10; i++)
            {
                iWinHaxValueSpeed = iWinHaxValueSpeed + f[iWinAnimal, i];

                if (f[iWinAnimal, i] == 400.0m)
                {
                    iWInBig400++;
                }
            }

            // No 400 in the row: seconds 0 and 1 are forced to 400, and their offsets d0 = s0 -
            // 400 and d1 = s1 - 400 are cancelled against later seconds. If d0 + d1 is already 0,
            // the row total is unchanged and nothing else moves.
            if (iWInBig400 == 0)
            {
                dSourceArray = new decimal[10];
                for (int i = 0; i < 10; i++)
                {
                    dSourceArray[i] = f[iWinAnimal, i];
                }

                if (dSourceArray[0] > 400)
                {
                    dDEcimalTempWinHaxValueSpeed = dSourceArray[0] - 400;
                }
                else
                {
                    // Both branches give the same signed offset, s0 - 400; the same holds for s1
                    // below.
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

                if (dDEcimalTempWinHaxValueSpeed + iTemWinLocationSpeed == 0)
                {
                    dSourceArray[0] = 400;
                    dSourceArray[1] = 400;
                }
                else
                {
                    dSourceArray[0] = 400;
                    dSourceArray[1] = 400;

                    // Scanning seconds 9 down to 2, the first slot equal to 400 - d0 becomes 400
                    // and clears d0, and likewise for 400 - d1, so the total is kept. Example:
                    // [450, 380, 350, 420, …] gives d0 = 50 and d1 = -20; the 420 takes d1, the
                    // 350 takes d0, and 450 + 380 + 350 + 420 = 1600 = 4 × 400.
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
                    // If either offset found no partner, the whole row becomes 400, so the winner
                    // runs at the main speed for all ten seconds.
                    if (dDEcimalTempWinHaxValueSpeed != 0 || iTemWinLocationSpeed != 0)
                    {
                        dSourceArray = new decimal[] { 400, 400, 400, 400, 400, 400, 400, 400, 400, 400 };
                    }
                }

                for (int i = 0; i < 10; i++)
                {
                    f[iWinAnimal, i] = dSourceArray[i];
                }
            }
            else if (iWInBig400 == 1)
            {
                // One 400 in the row: it moves to second 0, and the other nine speeds follow in
                // their original order.
                dSourceArray = new decimal[10];
                dTempArray = new decimal[10];
                dTempArray[iBest] = 400;
                iBest++;

                for (int i = 0; i < 10; i++)
                {
                    if (f[iWinAnimal, i] == 400 && iCurrentFinishCount < 1)
                    {
                        iCurrentFinishCount++;
                    }
                    else
                    {
                        dTempArray[iBest] = f[iWinAnimal, i];
                        iBest++;
                    }
                }

                // Second 1 keeps its speed. The highest-numbered second, from 9 down to 2, whose
                // speed equals 400 minus that offset is set to 400. Example: a second-1 speed of
                // 380 has offset -20, so a 420 is looked for. If there is no match, the row
                // becomes all 400.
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
                    f[iWinAnimal, i] = dTempArray[i];
                }
            }
            else
            {
                // Two or more 400s: the first two move to seconds 0 and 1 and the rest keep their
                // order, so the total is unchanged. Example: [350, 400, 450, 400, 400, …] becomes
                // [400, 400, 350, 450, 400, …].
                dSourceArray = new decimal[10];
                dSourceArray[iBest] = 400;
                iBest++;

                dSourceArray[iBest] = 400;
                iBest++;
                for (int i = 0; i < 10; i++)
                {
                    if (f[iWinAnimal, i] == 400 && iCurrentFinishCount < 2)
                    {
                        iCurrentFinishCount++;
                    }
                    else
                    {
                        dSourceArray[iBest] = f[iWinAnimal, i];
                        iBest++;
                    }
                }
                for (int i = 0; i < 10; i++)
                {
                    f[iWinAnimal, i] = dSourceArray[i];
                }
            }
        }

        //beginning anim first frame
        private void Animationfinish()
        {
            // Reached from the view's animation finish event and, in auto mode, 2 s after
            // StartBet; either way it submits the round through ClickStart(null).
            ClickStart(null);
        }

        //最后跑圈圈动画播放完,其他过程事件直接传导给animalrun
        private void WinEffectfinish()
        {
            // Runs when the end-of-race highlight finishes. It plays the winner's clip on the main
            // animation, whose finish calls MainAnimationfinish, and moves the winner's button and
            // label panels to queues 30 and 18, while Reset sets 11 and 18.
            tWinEffect.gameObject.SetActive(false);
            aMainAnimation.Play("winAnimal" + iWinAnimal);

            //把赢的动物的按钮下面的红圈去掉
            uibArray[iWinAnimal].transform.Find("Panel").GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            uibArray[iWinAnimal].transform.Find("Panel").GetComponent<UIPanel>().startingRenderQueue = 30;

            //底部押注panel变为恒等 和index一样
            goArrayWinLabelPanel[iWinAnimal].GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            goArrayWinLabelPanel[iWinAnimal].GetComponent<UIPanel>().startingRenderQueue = 18;
            goArrayWinLabelPanel[iWinAnimal].SetActive(true);
            //winindex的结算数字放到底部Panel的Label里
            goArrayWinLabelPanel[iWinAnimal].transform.Find("Label").GetComponent<UILabel>().text = uilArrayBet[iWinAnimal].text;

            uibArray[iWinAnimal].transform.Find("Avatar").gameObject.SetActive(true);
            // The winner's icon effect shows again only if that animal carried a bet.
            if (iArray[iWinAnimal] != 0)
            {
                //如果下注了的话,这里的icon又激活
                uibArray[iWinAnimal].transform.Find("icon_effect").gameObject.SetActive(true);
            }
            RALREVANAudioClipManager.Instance.PlaySoundStart(26404000);
        }

        //跑跑跑过程中找到的最近的那个动物的事件,形成延迟,等待固定时间派发给Animalrun继续播放
        private void MainAnimationfinish()
        {
            //如果未中奖,直接等及开始结束
            if (iWinCount == 0)
            {
                // No payout: a 2 s pause, then Restart.
                CoroutineManager.Instance.Play(2.0f, Restart);
            }
            else
            {
                BririBex.DaltaTiaPController.isGameWin = true;
                // Small win: the fly-up label starts at the bet placed on the winner, and after
                // the panel animation WinLabelAndFinish counts from that value to iWinCount, for
                // example 100 up to 500.
                if (iBigWin == 0)
                {
                    aWin[iWinAnimal].transform.Find("Label").GetComponent<UILabel>().text = "" + iArray[iWinAnimal];
                    uilWin = aWin[iWinAnimal].transform.Find("num").GetComponent<UILabel>();
                    uilWin.text = "" + iArray[iWinAnimal];
                    uilWin.gameObject.SetActive(true);
                    aWin[iWinAnimal].Play("win_num_flyup");
                    iRandom = iArray[iWinAnimal];
                }
                else
                {
                    // Big win: the settlement label counts up per frame from the current iRandom
                    // through BigWinAnimation.
                    uilBigWin.transform.parent.gameObject.SetActive(true);
                    Main.updateEvent -= BigWinAnimation;
                    Main.updateEvent += BigWinAnimation;
                    RALREVANAudioClipManager.Instance.PlaySoundStart(26406000);
                }
            }
        }

        /// <summary>
        /// Waits 0.5 s after goReady reports finish before Ready swaps to the start animation.
        /// </summary>
        private void ReadyFinish()
        {
            CoroutineManager.Instance.Play(0.5f, Ready);
        }

        private void Ready()
        {
            RALREVANAudioClipManager.Instance.PlaySoundStart(26408000);
            goReady.SetActive(false);
            goStart.SetActive(true);
            goStart.GetComponent<Animation>().Play();
        }

        //开始阶段结束,开始撒金币and跑跑跑,一些初始化状态
        private void StartFinish()
        {
            // Switches every lane to its running sprite and re-adds the five race handlers;
            // releasing them first keeps a repeated StartFinish from subscribing them twice.
            for (int i = 0; i < 6; i++)
            {
                lAnimalMove[i].SetActive(true);
                lAnimalStand[i].SetActive(false);
            }
            ReleaseUpdateEvent();
            CreateUpdateEvent();
            RALREVANAudioClipManager.Instance.PlayBKSoundStart(26210000, false);
            goReady.SetActive(false);
            goStart.SetActive(false);
        }

        /// <summary>
        /// The panel animation finish and the centre win animation both lead into the same
        /// count-up.
        /// </summary>
        private void WinEndAnimation()
        {
            WinAnimation();
        }

        private void WinAnimation()
        {
            RALREVANAudioClipManager.Instance.PlaySoundStart(26410000);

            // The sound plays on every call, but the handler is removed before it is added, so it
            // runs at most once per frame.
            Main.updateEvent -= WinLabelAndFinish;
            Main.updateEvent += WinLabelAndFinish;
        }

        private void WinLabelAndFinish()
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
            iRandom = random.Next(iRandom + 1, iRandom + iWinCount / 49 + 1);
            // Example: a win of 980 gives 980 / 49 = 20, so steps of 1 to 20 per frame from the
            // bet shown; on reaching 980 it clamps, and StartCoinFly runs 1 s later.
            if (iRandom >= iWinCount)
            {
                iRandom = iWinCount;
                Main.updateEvent -= WinLabelAndFinish;
                CoroutineManager.Instance.Play(1.0f, StartCoinFly);
            }
            uilWin.text = "" + iRandom;
        }

        /// <summary>
        /// Hides the win number and flies the small coins from the winner's column at x = 286 - 120
        /// × index, so animal 2 starts at 46. The one-shot onFinished delegate calls WinEnd, which
        /// starts the gold count-up.
        /// </summary>
        private void StartCoinFly()
        {
            aWin[iWinAnimal].Play("win_num_disappear");
            Vector3 v3Temp = goSmallCoins.transform.localPosition;

            goSmallCoins.transform.parent.GetComponent<TweenScale>().ResetToBeginning();
            goSmallCoins.transform.parent.localPosition = new Vector3(286 - 120 * iWinAnimal, -128, 0);
            goSmallCoins.transform.parent.GetComponent<TweenPosition>().from = goSmallCoins.transform.parent.localPosition;
            goSmallCoins.transform.parent.gameObject.SetActive(true);
            goSmallCoins.transform.parent.GetComponent<TweenPosition>().tweenFactor = 0;
            goSmallCoins.transform.parent.GetComponent<TweenPosition>().PlayForward();
            goSmallCoins.transform.parent.GetComponent<TweenScale>().tweenFactor = 0;
            goSmallCoins.transform.parent.GetComponent<TweenScale>().PlayForward();
            RALREVANAudioClipManager.Instance.PlaySoundStart(26409000);
            EventDelegate.Add(goSmallCoins.transform.parent.GetComponent<TweenPosition>().onFinished, WinEnd, true);
        }

        /// <summary>
        /// Same stepping as WinLabelAndFinish, but it writes to the big-win label and hands over to
        /// BigWinFinish 1 s after reaching iWinCount.
        /// </summary>
        private void BigWinAnimation()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (_view == null)
            {
                return;
            }

            iRandom = random.Next(iRandom + 1, iRandom + iWinCount / 49 + 1);
            if (iRandom >= iWinCount)
            {
                iRandom = iWinCount;
                Main.updateEvent -= BigWinAnimation;
                CoroutineManager.Instance.Play(1.0f, BigWinFinish);
            }

            uilBigWin.text = "" + iRandom;
        }

        /// <summary>
        /// Writes the full payout into the win label, hides the settlement panel and plays the big
        /// coin effect from a fixed centre point with enlarged particles. Its TweenPosition finish
        /// calls WinEnd once.
        /// </summary>
        private void BigWinFinish()
        {
            uilWin.text = "" + iWinCount;
            uilBigWin.transform.parent.gameObject.SetActive(false);
            Vector3 v3Temp = goBigCoins.transform.localPosition;
            goBigCoins.transform.parent.GetComponent<TweenScale>().ResetToBeginning();
            goBigCoins.transform.parent.localPosition = new Vector3(-0.5f, 16, 0);
            goBigCoins.transform.parent.gameObject.SetActive(true);

            EventDelegate.Add(goBigCoins.transform.parent.GetComponent<TweenPosition>().onFinished, WinEnd, true);
            goBigCoins.transform.parent.GetComponent<TweenPosition>().tweenFactor = 0;
            goBigCoins.transform.parent.GetComponent<TweenPosition>().PlayForward();
            goBigCoins.transform.parent.GetComponent<TweenScale>().tweenFactor = 0;
            goBigCoins.transform.parent.GetComponent<TweenScale>().PlayForward();
            goBigCoins.transform.Find("Particle System").transform.localScale = new Vector3(2.4f, 2.4f, 2.4f);
            goBigCoins.transform.Find("Particle System/Particle System").transform.localScale = new Vector3(2f, 2f, 2f);
            goBigCoins.transform.Find("Particle System/Particle System (1)").transform.localScale = new Vector3(2f, 2f, 2f);
            goBigCoins.transform.Find("Particle System").GetComponent<TweenScale>().tweenFactor = 0;
            goBigCoins.transform.Find("Particle System").GetComponent<TweenScale>().PlayForward();
            goBigCoins.transform.Find("Particle System/Particle System").GetComponent<TweenScale>().tweenFactor = 0;
            goBigCoins.transform.Find("Particle System/Particle System").GetComponent<TweenScale>().PlayForward();
            goBigCoins.transform.Find("Particle System/Particle System (1)").GetComponent<TweenScale>().tweenFactor = 0;
            goBigCoins.transform.Find("Particle System/Particle System (1)").GetComponent<TweenScale>().PlayForward();
            RALREVANAudioClipManager.Instance.PlaySoundStart(26409000);
        }

        //mouse clicked on the start button
        private void ClickStart(GameObject go)
        {
            // Submits iArray through TableWin.ClickGameStart and shows the ready animation;
            // Animationfinish calls it with null and the StartNow button calls it directly. A
            // round with iBetReady 0 increases iKickOut, and any bet resets it to 0.
            BririBex.DaltaTiaPController.isGameAnimationPlay = false;
            aWinBoard["winboard_out"].normalizedTime = 0;
            aWinBoard.Play("winboard_out");
            goReady.SetActive(true);

            RALREVANAudioClipManager.Instance.PlaySoundStart(26403000);
            goReady.GetComponent<Animation>().Play("game_ready_in");

            if (GameClient.IsConnectionOk())
            {
                try
                {
                    TableWin.ClickGameStart(iArray);
                }
                catch (SystemException e)
                {
                    bIsDATAError = true;
                    ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                bIsDATAError = true;
                ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }

            if (iBetReady == 0)
            {
                iKickOut++;
            }
            else
            {
                iKickOut = 0;
            }

            goShadowTop.SetActive(true);
            goShadowBottom.SetActive(true);

            // Lanes go back to standing sprites and the floor number markers are hidden while the
            // round waits for Start.
            if (aReadyToStart != null)
            {
                aReadyToStart.Stop();
                goStartNow.transform.parent.gameObject.SetActive(false);

                for (int i = 0; i < 6; i++)
                {
                    lAnimalMove[i].SetActive(false);
                    lAnimalStand[i].SetActive(true);
                    uisvMain.transform.parent.Find("Floor/Number/" + (i + 1)).gameObject.SetActive(false);
                }
            }

            RALREVANAudioClipManager.Instance.StopBKSound();
        }

        /*离开按钮*/
        private void ClickExit(GameObject go)
        {
            // Clears the static win and dialog flags, which outlive this view, before locking the
            // screen and calling exit.
            BririBex.DaltaTiaPController.isGameWin = false;
            BririBex.DaltaTiaPController.bIsShowTip = false;

            // The screen is locked before the exit callback; exit must be assigned or this
            // throws.
            SSWYUIMask.Instance.Lock("AnimalrunMediatordestroy", MaskDepthEnum.LockDepth);
            exit();
        }

        /*押注事件*/
        private void ClickADD(GameObject go)
        {
            // Moves one bet step up only when not already at the last step and when the remaining
            // gold covers the next step. Example: with steps 10, 50 and 100 and 60 left, 10 to 50
            // is allowed and 50 to 100 is refused.
            if(iBetArrayIndex == iBetArray.Length - 1)
            {
                return;
            }
            if(iSurplus < iBetArray[iBetArrayIndex + 1])
            {
                return;
            }

            RALREVANAudioClipManager.Instance.PlaySoundStart(49000000);
            iBetArrayIndex++;
            iTempBet = iBetArray[iBetArrayIndex];
            uilBet.text = sBet + iTempBet;
        }

        //substraction
        private void ClickSUB(GameObject go)
        {
            // Stepping down needs no balance check and stops at the first step.
            if(iBetArrayIndex == 0)
            {
                return;
            }

            RALREVANAudioClipManager.Instance.PlaySoundStart(49000000);
            iBetArrayIndex--;
            iTempBet = iBetArray[iBetArrayIndex];
            uilBet.text = sBet + iTempBet;
        }

        //点击底部指示,代码位置表达与点击按钮一致
        private void ClickAnimalTip(GameObject go)
        {
            // Object names are "Animal" followed by the index, so Substring(6) of "Animal3" gives
            // 3, and the tip then acts as a click on bet button 3.
            int index = Convert.ToInt32(go.name.Substring(6));
            ClickAnimal(uibArray[index].gameObject);
        }

        //增加一个光点,tween完成后destroy自己
        private void AddLightPoint(int iIndex)
        {
            // Clones the light point at x = 280 - 120 × index (index 2 gives 40), starts its tween
            // from there and destroys the clone when the tween finishes.
            GameObject goTemp = GameObject.Instantiate(goLightPoiont);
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

        /// <summary>
        /// Forwards a progress value to the luck box notification; ob must be a boxed int, or the
        /// cast throws.
        /// </summary>
        private void DelLightPoint(object ob)
        {
            GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", (int)ob);
        }

        //押注事件
        private void ClickAnimal(GameObject go)
        {
            // The guards run in order, and each refusal shows at most one warning per 4 s: too
            // many distinct animals, balance under jetonset[1], balance under the current step,
            // round total over jetonset[2], and a new animal once the limit is reached.
            if (iCurrentBetCount > iMaxBetCount)
            {
                if (Time.time - fWarningTime >= 4.0f)
                {
                    fWarningTime = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("300014", SSWYUnitConvert.TransformTextUnit(jetonset[5])), 2, MsgType.Nomal));
                return;
            }
            if (iSurplus < jetonset[1])
            {
                if (Time.time - fWarningTime >= 4.0f)
                {
                    fWarningTime = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("290009", SSWYUnitConvert.TransformTextUnit(jetonset[1])), 2, MsgType.Nomal));
                RALREVANAudioClipManager.Instance.PlaySoundStart(26401000);
                return;
            }
            if (iSurplus < iTempBet)
            {
                if (Time.time - fWarningTime >= 4.0f)
                {
                    fWarningTime = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("290009", SSWYUnitConvert.TransformTextUnit(jetonset[1])), 2, MsgType.Nomal));
                RALREVANAudioClipManager.Instance.PlaySoundStart(26401000);
                return;
            }
            // Example: with a cap of 1000, 950 already bet and a step of 100, 950 + 100 = 1050 >
            // 1000, so the click is refused.
            if (iBetReady >= jetonset[2] || iBetReady + iTempBet > jetonset[2])
            {
                if (Time.time - fWarningTime >= 4.0f)
                {
                    fWarningTime = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("300010"), 2, MsgType.Nomal));
                RALREVANAudioClipManager.Instance.PlaySoundStart(26401000);
                return;
            }
            int index = Convert.ToInt32(go.name.Substring(6));

            // At the limit, adding to an animal that already has a bet is still allowed. Example:
            // with a limit of 3 and bets on animals 0, 1 and 2, animal 1 can take more and animal
            // 4 cannot.
            if (iCurrentBetCount == iMaxBetCount && iArray[index] == 0)
            {
                if (Time.time - fWarningTime >= 4.0f)
                {
                    fWarningTime = Time.time;
                }
                else
                {
                    return;
                }
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("300014", SSWYUnitConvert.TransformTextUnit(jetonset[5])), 2, MsgType.Nomal));
                return;
            }
            // The round's first bet sends progress 1 to the luck box.
            if (iBetReady == 0)
            {
                GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", 1);
            }

            // iCurrentBetCount counts animals, not clicks, so it rises only on an animal's first
            // bet.
            if (iArray[index] == 0)
            {
                iCurrentBetCount++;
            }
            iBetReady = iBetReady + iTempBet;
            iArray[index] = iArray[index] + iTempBet;
            uilArrayBet[index].text = "" + iArray[index];
            iSurplus = iGold - iBetReady;
            uilGold.text = "" + iSurplus;

            if (iBetReady != 0 && goStartNow.activeSelf == false)
            {
                // StartNow appears once any bet exists; ClickClean hides it again.
                goStartNow.SetActive(true);
            }

            RALREVANAudioClipManager.Instance.PlaySoundStart(26402000);

            // Reaching the limit masks every animal without a bet.
            if (iCurrentBetCount == iMaxBetCount)
            {
                setBetAnimalCount(false);
            }
        }

        /// <summary>
        /// A null sender means a call from code, such as ClickClean, which toggles auto mode
        /// without the click sound.
        /// </summary>
        private void ClickAuto(GameObject go)
        {
            if(go != null)
            {
                RALREVANAudioClipManager.Instance.PlaySoundStart(49000000);
            }
            isAuto = !isAuto;
            goAutoSign.SetActive(isAuto);
        }

        /// <summary>
        /// Drops every bet, restores the shown balance to iGold, hides StartNow and the masks and
        /// turns auto mode off, so a cleared round is never resubmitted automatically.
        /// </summary>
        private void ClickClean(GameObject go)
        {
            if(go != null)
            {
                RALREVANAudioClipManager.Instance.PlaySoundStart(49000000);
            }
            for (int i = 0; i < 6; i++)
            {
                iArray[i] = 0;
                uilArrayBet[i].text = "" + iArray[i];
            }

            iBetReady = 0;
            iCurrentBetCount = 0;
            iSurplus = iGold - iBetReady;
            uilGold.text = "" + (iGold - iBetReady);

            if (iBetReady == 0 && goStartNow.activeSelf == true)
            {
                goStartNow.SetActive(false);
            }

            if(isAuto)
            {
                ClickAuto(null);
            }

            GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", 0);

            setBetAnimalCount(true);
        }

        /// <summary>
        /// Closes the dialog and clears bIsShowTip, which resumes every per-frame handler. Then a
        /// kick-out exits, a bet error retries SetReadyJeton, and a data error exits.
        /// </summary>
        private void ClickOneButton(GameObject go)
        {
            goSecondMenu.SetActive(false);
            BririBex.DaltaTiaPController.bIsShowTip = false;
            if(iKickOut >= Convert.ToInt32(lConfig[3]))
            {
                ClickExit(null);
            }
            if(bIsBetError)
            {
                if (GameClient.IsConnectionOk())
                {
                    try
                    {
                        TableWin.SetReadyJeton();
                        bIsBetError = false;
                    }
                    catch (SystemException e)
                    {
                        bIsDATAError = true;
                        ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                    }
                }
                else
                {
                    bIsDATAError = true;
                    ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            if(bIsDATAError)
            {
                ClickExit(null);
                bIsDATAError = false;
            }
        }

        private void ClickGreenButton(GameObject go)
        {
            goSecondMenu.SetActive(false);
        }

        private void ClickRedButton(GameObject go)
        {
            goSecondMenu.SetActive(false);
        }

        /// <summary>
        /// Closing the dialog exits once the kick-out count has reached lConfig[3].
        /// </summary>
        private void ClickSecondMenuClose(GameObject go)
        {
            goSecondMenu.SetActive(false);
            if (iKickOut >= Convert.ToInt32(lConfig[3]))
            {
                ClickExit(null);
            }
        }

        /// <summary>
        /// Public entry that opens a new round from sData. It shows the tutorial once, stops after
        /// too many empty rounds, resets the scene and fills the win board. It then plays the
        /// countdown or, in auto mode with bets kept, submits after 2 s.
        /// </summary>
        public void StartBet(string sData)
        {
            BririBex.DaltaTiaPController.isGameAnimationPlay = true;
            // The overlay shows until the "AnimalRun new player" preference holds a non-zero
            // value, which CloseTeach writes 4 s later.
            if (PlayerPrefs.HasKey("AnimalRun new player") && PlayerPrefs.GetInt("AnimalRun new player") != 0)
            {
                _view.transform.Find("effect/tips").gameObject.SetActive(false);
            }
            else
            {
                _view.transform.Find("effect/tips").gameObject.SetActive(true);
                CoroutineManager.Instance.Play(4f, CloseTeach);
            }
            // Past the kick-out limit nothing else is set up for this round.
            if (iKickOut >= Convert.ToInt32(lConfig[3]))
            {
                return;
            }

            Reset();
            ReleaseUpdateEvent();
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
                    bIsDATAError = true;
                    ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                bIsDATAError = true;
                ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }
            // A null or empty history leaves the board as it was.
            if (lPrincess != null && lPrincess.Count != 0)
            {

                // Only the last ten results are drawn. Example: 13 results give iStart 3, so rows
                // 0..9 show results 3..12; with fewer than ten, the remaining rows show no animal.
                // Each result is an animal index from 0 to 5.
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
                            tRound[i].Find("Panel/" + "Animal" + j).gameObject.SetActive(true);
                        }
                        else
                        {
                            tRound[i].Find("Panel/" + "Animal" + j).gameObject.SetActive(false);
                        }
                    }
                }
            }
            aWinBoard.Play("winboard_in");

            // Two formats are read: "D" plus id;field;frame, where the middle field is not read,
            // or id,frame. Example: "D12;a;15" and "12,15" both give id 12 and frame 15.
            if (sData.Substring(0, 1).Equals("D"))
            {
                string[] tempArray = sData.Split(';');
                iCurrentID = Convert.ToInt32(tempArray[0].Substring(1));
                iFrame = Convert.ToInt32(tempArray[2]);
            }
            else
            {
                string[] tempArray = sData.Split(',');
                iCurrentID = Convert.ToInt32(tempArray[0]);
                iFrame = Convert.ToInt32(tempArray[1]);
            }

            // Auto mode with kept bets skips the countdown and submits after 2 s.
            if (isAuto == true && iBetReady != 0)
            {
                CoroutineManager.Instance.Play(2f, Animationfinish);
            }
            else
            {
                // Example: iFrame 10 starts ReadyToStart at (20 - 10) × 0.05 = 0.5, halfway
                // through, and iFrame 20 starts it from the beginning.
                aReadyToStart["ReadyToStart"].normalizedTime = (20 - iFrame) * 0.05f;

                if (isAuto == true && iBetReady != 0)
                {
                    aReadyToStart["ReadyToStart"].normalizedTime = 0.99f;
                }

                aReadyToStart.Play("ReadyToStart");
                RALREVANAudioClipManager.Instance.PlayBKSoundStart(26200000, true);
            }

            RALREVANAudioClipManager.Instance.PlaySoundStart(26407000);
        }

        /// <summary>
        /// sWinData is comma-separated: field 1 is the winning animal, field 2 a big-win flag
        /// (non-zero means big win), field 3 the payout. Speeds are loaded right after so
        /// GetNewArray knows the winner.
        /// </summary>
        public void Start(string sWinData)
        {
            // Field 0 is not read. WaitToStart is re-added with a zeroed timer and plays the
            // ready-out clip 1.5 s later; goReady's finish then leads through Ready and goStart to
            // the race.
            isStart = true;
            Main.updateEvent -= WaitToStart;
            Main.updateEvent += WaitToStart;
            fWaitTime = 0;
            string[] tempSourceArray = sWinData.Split(',');

            iWinAnimal = Convert.ToInt32(tempSourceArray[1]);
            iBigWin = Convert.ToInt32(tempSourceArray[2]);
            iWinCount = Convert.ToInt32(tempSourceArray[3]);

            SetData();
            goStartNow.SetActive(false);
        }

        /// <summary>
        /// Time counts only while no dialog is open, so an error dialog holds the race back.
        /// </summary>
        private void WaitToStart()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (_view == null)
            {
                return;
            }
            fWaitTime += Time.deltaTime;

            if (isStart && fWaitTime > fWait)
            {
                goReady.GetComponent<Animation>().Play("game_ready_out");
                Main.updateEvent -= WaitToStart;
            }
        }

        /// <summary>
        /// Adds the five race handlers in the order they run each frame. It does not remove them
        /// first, so callers release them beforehand, as StartFinish does.
        /// </summary>
        private void CreateUpdateEvent()
        {
            Main.updateEvent += CurrentState;
            Main.updateEvent += FloorMove;
            Main.updateEvent += BackgroundMove;
            Main.updateEvent += AnimalRun;
            Main.updateEvent += LineMove;
        }

        //setUpdateCurrentState
        private void CurrentState()
        {
            // Ends the race when distance or time reaches its limit. It removes the five handlers,
            // freezes the sprite animations and places the win effect at the winner's x plus its
            // parent's x; the effect's finish calls WinEffectfinish.
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (fCurrentDistance >= iMaxDistance || fCurrentTime >= iMaxTime)
            {
                ReleaseUpdateEvent();
                for(int i=0; i< 6; i++)
                {
                    lAnimalMove[i].GetComponent<UISpriteAnimation>().enabled = false;
                }

                //location 指注获胜动物动画效果 EFFECT
                Vector3 tempVector = lAnimalMove[iWinAnimal].transform.localPosition;
                Vector3 tempVector2 = lAnimalMove[iWinAnimal].transform.parent.localPosition;

                tWinEffect.localPosition = new Vector3(tempVector.x + tempVector2.x, tempVector2.y, 0);
                tWinEffect.gameObject.SetActive(true);

                RALREVANAudioClipManager.Instance.PlaySoundStart(26405000);
                RALREVANAudioClipManager.Instance.StopBKSound();

                return;
            }

            // Frame delta is stored once so all five update handlers use the same step;
            // CurrentState is subscribed first in CreateUpdateEvent so it sets the step
            // before the others read it.
            fCurrentFrameTime = (decimal)Time.deltaTime;

            // With distance growing by 400 × dt and time by dt, both reach 4000 and 10 in the same
            // frame after 10 s; AnimalRun's speed index (int)fCurrentTime follows this time.
            fCurrentDistance = fCurrentDistance + fSpeedMainSV * fCurrentFrameTime;
            fCurrentTime = fCurrentTime + fCurrentFrameTime;
        }

        /// <summary>
        /// Public entry for the next round. Past the kick-out limit it exits and shows an alert;
        /// otherwise it clears the playing flag and calls TableWin.SetReadyJeton, clearing
        /// bIsBetError on success.
        /// </summary>
        public void RestartAction()
        {
            if (iKickOut >= Convert.ToInt32(lConfig[3]))
            {
                ClickExit(null);
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),RALREVANTextManager.Instance.GetByID("300008"),RALREVANTextManager.Instance.GetByID("290011"), true));
                return;
            }
            BririBex.DaltaTiaPController.isGameAnimationPlay = false;
            if (GameClient.IsConnectionOk())
            {
                try
                {
                    TableWin.SetReadyJeton();
                    bIsBetError = false;
                }
                catch (SystemException e)
                {
                    bIsDATAError = true;
                    ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            else
            {
                //对话框无法继续游戏返回youxidating
                bIsDATAError = true;
                ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
            }
        }

        /// <summary>
        /// Last step of each round's flow: sends the openluckybox notification with ToPlayEffect.
        /// </summary>
        private void Restart()
        {
           GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);//动物奔跑特意设置
        }

        //大到小的重置事件
        private void Reset()
        {
            // Returns the scene and counters to the start of a round: scroll views, line and
            // animals at 0, highlights off, render queues back to 11 and 18. Bets are kept only in
            // auto mode when the fresh balance covers both jetonset[1] and the bets; otherwise
            // ClickClean clears them and turns auto off.
            BririBex.DaltaTiaPController.isGameWin = false;

            isStart = false;
            fCurrentDistance = 0.0m;
            fCurrentTime = 0.0m;
            fWaitTime = 0;
            fWinDistance = 0.0m;
            dProtectData = 0;
            uisvMain.transform.localPosition = Vector3.zero;
            uisvMain.GetComponent<UIPanel>().clipOffset = Vector2.one;
            uisvMain.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            uisvTop0.transform.localPosition = Vector3.zero;
            uisvTop0.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            uisvTop1.transform.localPosition = Vector3.zero;
            uisvTop1.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            uisvTop2.transform.localPosition = Vector3.zero;
            uisvTop2.GetComponent<UIPanel>().clipOffset = Vector2.zero;

            tLine.localPosition = Vector3.zero;
            tNumber.localPosition = Vector3.zero;

            for (int i = 0; i < 6; i++)
            {
                lAnimalMove[i].transform.localPosition = Vector3.zero;
                lAnimalMove[i].GetComponent<UISpriteAnimation>().enabled = true;
                lAnimalMove[i].SetActive(false);
                lAnimalStand[i].SetActive(true);
                _view.transform.Find("Main/Floor/Line/Number/" + (i + 1)).gameObject.SetActive(false);//去掉左边动物左边跑道线
                uibArray[i].transform.Find("icon_effect").gameObject.SetActive(false);

                uibArray[i].transform.Find("Panel").GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
                uibArray[i].transform.Find("Panel").GetComponent<UIPanel>().startingRenderQueue = 11;
                goArrayWinLabelPanel[i].GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
                goArrayWinLabelPanel[i].GetComponent<UIPanel>().startingRenderQueue = 18;
                goArrayWinLabelPanel[i].SetActive(false);

                uilArrayBet[i].depth = 10;
                uibArray[i].transform.Find("Avatar").gameObject.SetActive(false);
            }

            iRandom = 0;
            uilWin.text = "" + iRandom;
            uilBigWin.text = "" + iRandom;

            goShadowTop.SetActive(false);
            goShadowBottom.SetActive(false);

            // Gold is refreshed before the auto check, so the check sees the balance left after
            // the last round.
            if (ts != null)
            {
                iGold = ts.getCurMoney();
            }


            if (isAuto == true && iBetReady != 0)
            {
                if (iGold < jetonset[1])
                {
                    GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("290009", SSWYUnitConvert.TransformTextUnit(jetonset[1])), 2, MsgType.Nomal));//额度不足
                    ClickClean(null);
                }
                else if (iGold < iBetReady)
                {
                    GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("300005"), 2, MsgType.Nomal));//金币不足
                    ClickClean(null);
                }
                else
                {
                    GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", 0);
                    GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress local", 1);
                    goStartNow.SetActive(true);
                }
            }
            else
            {
                ClickClean(null);
            }

            // If ts was never obtained, it is fetched here, after the auto check and ClickClean
            // have already used iGold.
            if (ts == null)
            {
                if (GameClient.IsConnectionOk())
                {
                    try
                    {
                        ts = ElteNo.GameHall.GameClient.getMyPlaySite();
                        iGold = ts.getCurMoney();
                    }
                    catch (SystemException e)
                    {
                        bIsDATAError = true;
                        ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                    }
                }
                else
                {
                    bIsDATAError = true;
                    ShowTip(RALREVANTextManager.Instance.GetByID("300012"), 1, RALREVANTextManager.Instance.GetByID("300013"), "");
                }
            }
            iSurplus = iGold - iBetReady;
            uilGold.text = "" + iSurplus;

            iPangxie = ppProxy.MyInfo.PangXie;
            uilPangxie.text = "" + iPangxie;
            goReady.SetActive(false);
            goStart.SetActive(false);
            uilBigWin.transform.parent.gameObject.SetActive(false);

            goSmallCoins.transform.parent.gameObject.SetActive(false);
            goBigCoins.transform.parent.gameObject.SetActive(false);
        }

        /// <summary>
        /// Moves the finish line and the distance number at the main speed once distance passes
        /// 568. The line stops at x = 3432, which is 4000 - 568, the distance left when it starts;
        /// the number keeps moving.
        /// </summary>
        private void LineMove()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (fCurrentDistance < (decimal)iCameraStartMovePoint)
            {
                return;
            }
            Vector3 tempVector = tLine.localPosition;
            decimal iDistance = fSpeedMainSV * fCurrentFrameTime;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);

            if (tempVector.x > 3432)
            {
                tempVector.x = 3432;
            }
            tLine.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);

            tempVector = tNumber.localPosition;
            iDistance = fSpeedMainSV * fCurrentFrameTime;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);
            tNumber.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
        }

        /// <summary>
        /// Scrolls the main track at fSpeedTopSV2 (340 units/s), not the 400 main speed, once
        /// distance passes 568, and sets the panel clip offset to the negated x.
        /// </summary>
        private void FloorMove()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (fCurrentDistance < (decimal)iCameraStartMovePoint)
            {
                return;
            }

            Vector3 tempVector = uisvMain.transform.localPosition;
            decimal iDistance = fSpeedTopSV2 * fCurrentFrameTime;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);
            uisvMain.transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
            uisvMain.GetComponent<UIPanel>().clipOffset = new Vector2(-tempVector.x, 0);
        }

        /// <summary>
        /// Three parallax layers at 87.5, 175 and 340 units/s once distance passes 568; each sets
        /// its clip offset to its negated x, as FloorMove does.
        /// </summary>
        private void BackgroundMove()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }
            if (fCurrentDistance < (decimal)iCameraStartMovePoint)
            {
                return;
            }
            Vector3 tempVector = uisvTop0.transform.localPosition;
            decimal iDistance = fSpeedTopSV0 * fCurrentFrameTime;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);

            uisvTop0.transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
            uisvTop0.GetComponent<UIPanel>().clipOffset = new Vector2(-tempVector.x, 0);


            tempVector = uisvTop1.transform.localPosition;
            iDistance = fSpeedTopSV1 * fCurrentFrameTime;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);

            uisvTop1.transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
            uisvTop1.GetComponent<UIPanel>().clipOffset = new Vector2(-tempVector.x, 0);

            tempVector = uisvTop2.transform.localPosition;
            iDistance = fSpeedTopSV2 * fCurrentFrameTime;

            tempVector.x = (float)((decimal)tempVector.x + iDistance);

            uisvTop2.transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
            uisvTop2.GetComponent<UIPanel>().clipOffset = new Vector2(-tempVector.x, 0);
        }

        /// <summary>
        /// Moves each lane by its speed for the current whole second and sets its sprite frame rate
        /// from the same cell.
        /// </summary>
        private void AnimalRun()
        {
            if (BririBex.DaltaTiaPController.bIsShowTip)
            {
                return;
            }

            if (fCurrentTime >= iMaxTime)
            {
                return;
            }

            // Until the winner has run iCameraStartMovePoint (568) units the camera is still
            // and animals move by their full speed; after that the background scrolls at the main
            // speed and animals move only by the difference.
            if (fWinDistance < iCameraStartMovePoint)
            {
                for (int i = 0; i < 6; i++)
                {
                    Vector3 tempVector = lAnimalMove[i].transform.localPosition;

                    // The winner's x is restored from dProtectData each frame, so any
                    // outside change to its position is overwritten and its distance stays exactly
                    // the decimal sum.
                    if (i == iWinAnimal)
                    { //위치조절
                        if (dProtectData != (decimal)tempVector.x)
                        {
                            tempVector.x = (float)dProtectData;
                        }

                    }

                    // The speed table is indexed by whole seconds elapsed, so
                    // (int)fCurrentTime must stay in 0..9; AnimalRun returns once time
                    // reaches iMaxTime (10) to keep this index in range.
                    decimal iDistance = fArrayDistance[i, (int)fCurrentTime] * fCurrentFrameTime;

                    // Running subtracts from x, so every lane moves toward negative x as it covers
                    // distance.
                    tempVector.x = (float)((decimal)tempVector.x - iDistance);

                    if (i == iWinAnimal)
                    {
                        dProtectData = (decimal)tempVector.x;

                        if (tempVector.x > iCameraStartMovePoint)
                        {   
                            tempVector.x = iCameraStartMovePoint;
                            dProtectData = iCameraStartMovePoint;
                        }
                        // Only the winner's travel counts toward the phase switch; while its speed
                        // is 400, it grows by the same 400 × dt per frame as fCurrentDistance.
                        fWinDistance += iDistance;
                    }
					lAnimalMove[i].transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
					lAnimalMove[i].GetComponent<UISpriteAnimation>().framesPerSecond = iArrayFrame[i, (int)fCurrentTime];
                }
            }
            else
            { //找到该进入后走到特定位置了
                for (int i = 0; i < 6; i++)
                {
                    Vector3 tempVector = lAnimalMove[i].transform.localPosition;

                    if (i == iWinAnimal)
                    {
                        if (dProtectData != (decimal)tempVector.x)
                        {
                            tempVector.x = (float)dProtectData;
                        }
                    }

                    // Relative speed once the scene scrolls: an animal at exactly
                    // fSpeedMainSV (400) stands still on screen, faster ones move left and
                    // slower ones drift right.
                    decimal iDistance = (fArrayDistance[i, (int)fCurrentTime] - fSpeedMainSV) * fCurrentFrameTime;

                    tempVector.x = (float)((decimal)tempVector.x - iDistance);

                    if (i == iWinAnimal)
                    {
                        dProtectData = (decimal)tempVector.x;
                    }

					lAnimalMove[i].transform.localPosition = new Vector3(tempVector.x, tempVector.y, tempVector.z);
					lAnimalMove[i].GetComponent<UISpriteAnimation>().framesPerSecond = iArrayFrame[i, (int)fCurrentTime];
                }
            }
        }

        /// <summary>
        /// Removing a handler that is not subscribed does nothing, so this can be called whether or
        /// not the race is running.
        /// </summary>
        private void ReleaseUpdateEvent()
        {
            Main.updateEvent -= CurrentState;
            Main.updateEvent -= FloorMove;
            Main.updateEvent -= BackgroundMove;
            Main.updateEvent -= AnimalRun;
            Main.updateEvent -= LineMove;
        }

        /// <summary>
        /// Root object of the view, for callers outside this class.
        /// </summary>
        public GameObject SceneView
        {
            get { return _view; }
        }

        /// <summary>
        /// Public error entry for a failed bet. Modes 1 to 5 all choose the same text id, and any
        /// other mode keeps the built-in default text. It sets bIsBetError, so the dialog button
        /// retries SetReadyJeton.
        /// </summary>
        public void ShowTips(int iMode)
        {
            string sTemp = "押注失败，数据异常请重试";
            switch (iMode)
            {
                case 1:
                    sTemp = RALREVANTextManager.Instance.GetByID("300012");
                    break;
                case 2:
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
            bIsBetError = true;
            ShowTip(sTemp,1,RALREVANTextManager.Instance.GetByID("300013"),"");
        }

        /// <summary>
        /// Mode 2 shows two buttons labelled uibText1 and uibText2, and any other mode shows one
        /// button labelled uibText1. Setting bIsShowTip pauses every per-frame handler of this
        /// class, and only ClickOneButton and ClickExit clear it here.
        /// </summary>
        private void ShowTip(string sText, int iMode, string uibText1, string uibText2)
        {
            uilTipText.text = sText;
            goOneButton.transform.Find("Button/Label").GetComponent<UILabel>().text = uibText1;
            goOneButton.SetActive(true);
            goTwoButton.SetActive(false);
            if (iMode == 2)
            {
                goTwoButton.transform.Find("Button/Label").GetComponent<UILabel>().text = uibText1;
                goTwoButton.transform.Find("RedButton/Label").GetComponent<UILabel>().text = uibText2;
                goOneButton.SetActive(false);
                goTwoButton.SetActive(true);
            }
            goSign.SetActive(true);
            goSecondMenu.SetActive(true);

            BririBex.DaltaTiaPController.bIsShowTip = true;
        }

        /// <summary>
        /// Only the five race handlers are removed here; WaitToStart and the count-up handlers
        /// remove themselves when they finish, and each returns early once _view is null.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();

            ReleaseUpdateEvent();
        }
    }
}
