/*
 * Drives the view of a lucky-box feature built on Unity and NGUI. Prog_InitView looks up child
 * objects by fixed hierarchy paths and caches them in fields. The other methods switch those
 * objects on and off, set label text from RALREVANTextManager IDs, and read state from
 * GameClient.GetLuckWheel and from proxies fetched through GameFacade. Opening a box runs as a
 * chain of coroutines on Main.instance: PlayEffect starts WaitForFirstOver and PlayLuckBoxSound
 * together, WaitForFirstOver calls PlayNext to start WaitForSecondOver, and that one fills the
 * prize display through UpdateRward before invoking PlayBoxEffectFinish. Most methods use the
 * cached fields, so Prog_InitView must run before them.
 */
namespace BririBex
{
    using ElteNo.CBase;
    using System;
    using System.Collections;
    using UnityEngine;

    /// <summary>
    /// Base view for the lucky-box button and the box-opening animation. Several members are
    /// virtual and either empty or general, so a screen can change one part of the behaviour and
    /// keep the rest.
    /// </summary>
    public class RALREVANLuckBoxBaseVController : RALREVANViewBase
    {
        protected Transform _panel;
        protected Transform _btnPanel;
        protected Transform _boxpanel;
        protected Transform _endpanel;
        protected Transform _boxpanelAnimalRun;
        protected GameObject _btnBox;
        protected GameObject _btnDuihuan;
        protected GameObject _ftableBtnBox;
        /// <summary>
        /// Read only by UpdateHuafeiProgress, which checks it for null and skips the bar update
        /// when it is unset.
        /// </summary>
        protected Transform _ProgressBar;
        protected Transform _pop;
        protected UILabel _progressinfo;
        protected UILabel _rewardlable;
        /// <summary>
        /// Chest object animated in the first phase of the opening effect. WaitForFirstOver waits
        /// for the length of its current Animator state.
        /// </summary>
        protected GameObject _effectbox;
        /// <summary>
        /// Chest UI shown in the second phase. It holds the prize icons and particles, and
        /// WaitForSecondOver waits for the length of its Animator state.
        /// </summary>
        protected GameObject _effectbg;
        protected GameObject _effectPangxie;
        protected GameObject _effectcoin;
        protected GameObject _effectBisaipai;
        protected GameObject _effectLpA;
        protected GameObject _effectLpB;
        protected GameObject _effectBlueDiamond;
        protected GameObject _effectRedDiamond;
        protected GameObject _rewardPx;
        protected GameObject _rewardCoin;
        protected GameObject _rewardbisaipai;
        protected GameObject _rewardLpA;
        protected GameObject _rewardLpB;
        protected GameObject _rewardRedDiamond;
        protected GameObject _rewardBlueDiamond;
        protected GameObject _rewardShiwu;
        /// <summary>
        /// Invoked once at the end of WaitForSecondOver, after the second animation's length has
        /// elapsed. It is null-checked, so leaving it unset is allowed.
        /// </summary>
        public Action PlayBoxEffectFinish;
        /// <summary>
        /// Raised by PressBtnBoxEvent for both the press-down and the release of the box button.
        /// </summary>
        public event PressBtnBox pressBtnBox;
        public Action checkDuiHuanHuaFei;

        public RALREVANLuckBoxBaseVController(SSWYUIAsset asset) : base(asset)
        {
        }

        public virtual void HideFriendTableBox()
        {
        }

        public virtual void InitFriendTableBox(bool flag)
        {
        }

        /// <summary>
        /// Hides every prize icon so that only the one picked in UpdateRward stays visible.
        /// </summary>
        public void InitReward()
        {
            this._rewardCoin.gameObject.SetActive(false);
            this._rewardPx.gameObject.SetActive(false);
            this._rewardbisaipai.SetActive(false);
            this._rewardLpA.SetActive(false);
            this._rewardLpB.SetActive(false);
            this._rewardBlueDiamond.SetActive(false);
            this._rewardRedDiamond.SetActive(false);
            this._rewardShiwu.gameObject.SetActive(false);
        }

        /// <summary>
        /// Hides all seven particle objects, so that SetRewardpartical can then turn on at most one
        /// of them.
        /// </summary>
        public void InitRewardPartial()
        {
            this._effectcoin.SetActive(false);
            this._effectPangxie.SetActive(false);
            this._effectBisaipai.SetActive(false);
            this._effectLpA.SetActive(false);
            this._effectLpB.SetActive(false);
            this._effectBlueDiamond.SetActive(false);
            this._effectRedDiamond.SetActive(false);
        }

        /// <summary>
        /// Each Find path must exist in the view's hierarchy. Transform.Find returns null for a
        /// missing child, and the chained GetComponent, gameObject or SetActive call then throws,
        /// which stops initialisation partway with the later fields left unset.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            this._panel = this._view.transform;
            this._btnPanel = this._panel.Find("right/panelBtn");
            this._btnPanel.gameObject.SetActive(true);
            this._boxpanel = this._panel.Find("panelBox");
            this._boxpanel.Find("text/huafeiquan").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            this._boxpanel.Find("text/dou").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_03");
            this._boxpanel.transform.Find("text/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("290015");
            this._boxpanelAnimalRun = this._panel.Find("panelBoxAnimalRun");
            this._boxpanelAnimalRun.Find("text/huafeiquan").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            this._boxpanelAnimalRun.Find("text/dou").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_03");
            // Only the animal-run panel's two icons are repositioned here. The regular box panel
            // keeps its layout as authored.
            this._boxpanelAnimalRun.Find("text/huafeiquan").transform.localPosition = new Vector3(50f, 18f, 0f);
            this._boxpanelAnimalRun.Find("text/dou").transform.localPosition = new Vector3(155f, 18f, 0f);
            this._endpanel = this._panel.Find("panelend");
            this._endpanel.gameObject.SetActive(false);
            this._btnBox = this._btnPanel.Find("BtnBox").gameObject;
            this._ftableBtnBox = this._btnPanel.Find("ftableBtnBox").gameObject;
            this._ftableBtnBox.gameObject.SetActive(false);
            // The handler is added with +=, so running Prog_InitView twice on the same view would
            // invoke PressBtnBoxEvent twice for each press.
            UIEventListener.Get(this._btnBox).onPress += new UIEventListener.BoolDelegate(this.PressBtnBoxEvent);
            this._progressinfo = this._btnBox.transform.Find("info").GetComponent<UILabel>();
            this._rewardlable = this._endpanel.Find("chest/chest_ui/Reward/count").GetComponent<UILabel>();
            this._rewardPx = this._endpanel.Find("chest/chest_ui/Reward/pangxie").gameObject;
            this._rewardCoin = this._endpanel.Find("chest/chest_ui/Reward/coin").gameObject;
            this._rewardbisaipai = this._endpanel.Find("chest/chest_ui/Reward/bisaiquan").gameObject;
            this._rewardLpA = this._endpanel.Find("chest/chest_ui/Reward/lpA").gameObject;
            this._rewardLpB = this._endpanel.Find("chest/chest_ui/Reward/lpB").gameObject;
            this._rewardPx.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            this._rewardRedDiamond = this._endpanel.Find("chest/chest_ui/Reward/reddiam").gameObject;
            this._rewardBlueDiamond = this._endpanel.Find("chest/chest_ui/Reward/bluediam").gameObject;
            this._rewardShiwu = this._endpanel.Find("chest/chest_ui/Reward/shiwuAward").gameObject;
            this._rewardCoin.gameObject.SetActive(false);
            this._rewardPx.gameObject.SetActive(false);
            this._rewardbisaipai.SetActive(false);
            this._rewardLpA.SetActive(false);
            this._rewardLpB.SetActive(false);
            this._effectbox = this._endpanel.Find("chest/chest_effect").gameObject;
            this._effectbg = this._endpanel.Find("chest/chest_ui").gameObject;
            this._effectPangxie = this._endpanel.Find("chest/chest_ui/Reward_partical/PX").gameObject;
            this._effectcoin = this._endpanel.Find("chest/chest_ui/Reward_partical/coin").gameObject;
            this._effectBisaipai = this._endpanel.Find("chest/chest_ui/Reward_partical/bsq").gameObject;
            this._effectLpA = this._endpanel.Find("chest/chest_ui/Reward_partical/lpA").gameObject;
            this._effectLpB = this._endpanel.Find("chest/chest_ui/Reward_partical/lpB").gameObject;
            this._effectBlueDiamond = this._endpanel.Find("chest/chest_ui/Reward_partical/bluedia").gameObject;
            this._effectRedDiamond = this._endpanel.Find("chest/chest_ui/Reward_partical/reddia").gameObject;
            // The crab particle gets the same "common_01" texture as the _rewardPx icon set above,
            // so the effect and the icon match.
            this._effectPangxie.GetComponent<ParticleSystem>().GetComponent<Renderer>().material.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            this._effectcoin.SetActive(false);
            this._effectPangxie.SetActive(false);
            this._effectBisaipai.SetActive(false);
            this._effectbox.SetActive(false);
            this._effectbg.SetActive(false);
            this._effectLpA.SetActive(false);
            this._effectLpB.SetActive(false);
            this._endpanel.gameObject.SetActive(false);
            // The button panel is hidden at the end even though it was enabled above, so only a
            // later call such as ShowUI reveals it.
            this._btnPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// NGUI calls onPress with true when the button goes down and false when it is released.
        /// Both calls are forwarded unchanged.
        /// </summary>
        protected void PressBtnBoxEvent(GameObject go, bool press)
        {
            if (go != null)
            {
                this.pressBtnBox(go, press);
            }
        }

        /// <summary>
        /// The whole view is activated even when flag is false. Callers that only want to hide the
        /// box panel, such as HideEffect and the coroutines, therefore also make the view visible.
        /// </summary>
        public virtual void ShowBoxPanel(bool flag)
        {
            if (this._view != null)
            {
                this._view.SetActive(true);
                this._boxpanel.gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// Returns the screen to its idle state. The effect objects and the end panel are switched
        /// off and the button panel is re-enabled before Hide runs, so the next time the view is
        /// shown it starts without the leftover chest.
        /// </summary>
        public void HideEffect()
        {
            this.ShowBoxPanel(false);
            this._btnPanel.gameObject.SetActive(true);
            this._effectbox.SetActive(false);
            this._effectbg.SetActive(false);
            this._endpanel.gameObject.SetActive(false);
            this.Hide();
        }

        public virtual void InitSet()
        {
        }

        /// <summary>
        /// Remaining count = gamecount - cur_value. For example, gamecount 10 and cur_value 7 give
        /// 3, and outside a game this shows text 270003 formatted with "3". A count of exactly 0
        /// uses 270001 or 270002, which take no argument. A negative count (cur_value above
        /// gamecount) takes the formatted branch and shows the negative number.
        /// </summary>
        public virtual void LuckBoxMisson(LuckWheel luckwheel, bool isGame)
        {
            this._btnBox.gameObject.SetActive(true);
            this._progressinfo.gameObject.SetActive(true);
            int num = luckwheel.gamecount - luckwheel.cur_value;
            if (num == 0)
            {
                if (!isGame)
                {
                    this._progressinfo.text = RALREVANTextManager.Instance.GetByID("270001");
                }
                else
                {
                    this._progressinfo.text = RALREVANTextManager.Instance.GetByID("270002");
                }
            }
            else if (!isGame)
            {
                this._progressinfo.text = RALREVANTextManager.Instance.GetByID("270003", num.ToString());
            }
            else
            {
                this._progressinfo.text = RALREVANTextManager.Instance.GetByID("270004", num.ToString());
            }
        }

        /// <summary>
        /// Same layout as the other overload, but the count is passed in and a separate set of text
        /// IDs (270005 to 270008) is used. UpdateProcess computes lastCount the same way, so the
        /// two overloads differ only in wording.
        /// </summary>
        public virtual void LuckBoxMisson(LuckWheel luckwheel, int lastCount, bool isGame)
        {
            this._btnBox.gameObject.SetActive(true);
            this._progressinfo.gameObject.SetActive(true);
            if (lastCount == 0)
            {
                if (!isGame)
                {
                    this._progressinfo.text = RALREVANTextManager.Instance.GetByID("270005");
                }
                else
                {
                    this._progressinfo.text = RALREVANTextManager.Instance.GetByID("270006");
                }
            }
            else if (!isGame)
            {
                this._progressinfo.text = RALREVANTextManager.Instance.GetByID("270007", lastCount.ToString());
            }
            else
            {
                this._progressinfo.text = RALREVANTextManager.Instance.GetByID("270008", lastCount.ToString());
            }
        }

        /// <summary>
        /// Any exception, including one from the luck-wheel lookup, is swallowed. A missing luck
        /// wheel simply means no animation and no sound start.
        /// </summary>
        public virtual void PlayEffect()
        {
            try
            {
                LuckWheel luckWheel = GameClient.GetLuckWheel();
                if (luckWheel != null)
                {
                    this.ShowBoxPanel(false);
                    this._btnPanel.gameObject.SetActive(false);
                    // Both coroutines run on Main.instance rather than on this view, so they start
                    // concurrently and do not depend on this view's object.
                    Main.instance.StartCoroutine(this.WaitForFirstOver());
                    Main.instance.StartCoroutine(this.PlayLuckBoxSound());
                }
            }
            catch
            {
            }
        }

        public void PlayNext()
        {
            Main.instance.StartCoroutine(this.WaitForSecondOver());
        }

        /// <summary>
        /// Not clickable means 40% alpha, the collider disabled so presses stop reaching
        /// PressBtnBoxEvent, and the box panel hidden.
        /// </summary>
        public virtual void SetBtnBoxAlpha(bool isCanClick)
        {
            float num = 1f;
            if (!isCanClick)
            {
                num = 0.4f;
                this.ShowBoxPanel(false);
            }
            // The alpha is set on the whole _btnPanel widget, which SetBtnDuihuanHuafeiAlpha also
            // writes. Whichever of the two runs last decides the panel's transparency.
            this._btnPanel.GetComponent<UIWidget>().alpha = num;
            this._btnBox.GetComponent<Collider>().enabled = isCanClick;
        }

        public virtual void SetBtnDuihuanHuafeiAlpha(bool isCanClick)
        {
            float num = 1f;
            if (!isCanClick)
            {
                num = 0.4f;
                this.SetDuiHuaFeiPopActive(false);
            }
            this._btnPanel.GetComponent<UIWidget>().alpha = num;
            this.SetBtnDuihuanHuafeiEnable(isCanClick);
        }

        public virtual void SetBtnDuihuanHuafeiEnable(bool isCanClick)
        {
            this._btnDuihuan.GetComponent<Collider>().enabled = isCanClick;
        }

        /// <summary>
        /// The animation is first sampled at time 0 so that the pop restarts from its first frame.
        /// It is then played only when it is being shown, and the label is refreshed in both cases.
        /// </summary>
        public virtual void SetDuiHuaFeiPopActive(bool isactive)
        {
            if (this._view != null)
            {
                this._pop.gameObject.SetActive(isactive);
                Main.instance.AnimationSample(this._pop.GetComponent<Animation>(), "btnDuihuan_pop_appear", 0f);
                if (isactive)
                {
                    this._pop.GetComponent<Animation>().Play("btnDuihuan_pop_appear");
                }
                this.UpdateHuafeiPopLabel();
            }
        }

        public virtual void SetDuiHuanHuafeiPanelActive(bool active)
        {
        }

        public virtual void SetFtableBtnBox(Transform par)
        {
        }

        /// <summary>
        /// The default offset is (-0.05, 0.3). For the Gamehall and NiuNiu game types it is
        /// overwritten with (-0.05, -0.04).
        /// </summary>
        public virtual void SetHuafeiAchorData()
        {
            if (this._view != null)
            {
                this._btnDuihuan.GetComponent<UIAnchor>().relativeOffset = new Vector2(-0.05f, 0.3f);
                if ((GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.Gamehall) || (GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.NiuNiu))
                {
                    this._btnDuihuan.GetComponent<UIAnchor>().relativeOffset = new Vector2(-0.05f, -0.04f);
                }
            }
        }

        /// <summary>
        /// Both this method and SetLuckBoxButtonRenderQ act on the UIPanel of the "right" child,
        /// which is the parent of _btnPanel, so they change the layering of the whole button area.
        /// </summary>
        public virtual void SetLuckBoxButtonPanelDepth(int depth)
        {
            this._panel.Find("right").GetComponent<UIPanel>().depth = depth;
        }

        public virtual void SetLuckBoxButtonRenderQ(int renderQ)
        {
            this._panel.Find("right").GetComponent<UIPanel>().startingRenderQueue = renderQ;
        }

        public virtual void SetNextValue(int val)
        {
        }

        /// <summary>
        /// challebgB and dizmondBox share the lpB particle. Any kind not listed leaves every
        /// particle hidden after InitRewardPartial.
        /// </summary>
        public virtual void SetRewardpartical(AwardKinds kinds)
        {
            this.InitRewardPartial();
            switch (kinds)
            {
                case AwardKinds.crab:
                    this._effectPangxie.SetActive(true);
                    return;

                case AwardKinds.coin:
                    this._effectcoin.SetActive(true);
                    return;

                case AwardKinds.bisaijuan:
                    this._effectBisaipai.SetActive(true);
                    return;

                case AwardKinds.challengA:
                    this._effectLpA.SetActive(true);
                    return;

                case AwardKinds.challebgB:
                case AwardKinds.dizmondBox:
                    this._effectLpB.SetActive(true);
                    return;
            }
        }

        public virtual void ShowBoxPanelAnimalRun(bool flag)
        {
            if (this._view != null)
            {
                this._view.SetActive(true);
                this._boxpanelAnimalRun.gameObject.SetActive(flag);
            }
        }

        public void ShowUI()
        {
            this._btnPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// When there is no luck wheel, the button is hidden whatever flag says, and the box panel
        /// is hidden too.
        /// </summary>
        public virtual void UpdateButton(bool flag)
        {
            if (this._view != null)
            {
                LuckWheel luckWheel = GameClient.GetLuckWheel();
                if (luckWheel == null)
                {
                    this.ShowBoxPanel(false);
                    this._btnBox.gameObject.SetActive(false);
                }
                else
                {
                    this._btnBox.gameObject.SetActive(flag);
                }
            }
        }

        public virtual void UpdateHuafeiPopLabel()
        {
            if (this._view != null)
            {
                string byID = RALREVANTextManager.Instance.GetByID("240103");
                this._pop.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("240104", byID);
            }
        }

        /// <summary>
        /// The "240103" text is parsed as the divisor; float.Parse throws if that text is not
        /// numeric. For example, PangXie 150 with a divisor of 300 gives a bar value of 0.5 and a
        /// label of "50%". The label is clamped to 100, but the bar value is not clamped here.
        /// </summary>
        public virtual void UpdateHuafeiProgress()
        {
            if (this._view != null)
            {
                RALREVANPlayerPController controller = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                int pangXie = controller.MyInfo.PangXie;
                float num2 = float.Parse(RALREVANTextManager.Instance.GetByID("240103"));
                float num3 = (pangXie / num2) * 100f;
                if (this._ProgressBar != null)
                {
                    this._ProgressBar.GetComponent<UIProgressBar>().value = pangXie / num2;
                    this._ProgressBar.Find("Label").GetComponent<UILabel>().text = ((num3 > 100f) ? 100 : ((int) num3)) + "%";
                }
            }
        }

        /// <summary>
        /// wh_type 0 and 2 use the lastCount overload, and 1 and 3 use the luckwheel-only overload.
        /// Types 2 and 3 pass isGame true. Any other wh_type leaves the button shown with its
        /// previous text.
        /// </summary>
        public virtual void UpdateProcess()
        {
            if (this._view != null)
            {
                LuckWheel luckWheel = GameClient.GetLuckWheel();
                if (luckWheel != null)
                {
                    this._view.SetActive(true);
                    this._btnBox.gameObject.SetActive(true);
                    int lastCount = luckWheel.gamecount - luckWheel.cur_value;
                    if (luckWheel.wh_type == 0)
                    {
                        this.LuckBoxMisson(luckWheel, lastCount, false);
                    }
                    else if (luckWheel.wh_type == 1)
                    {
                        this.LuckBoxMisson(luckWheel, false);
                    }
                    else if (luckWheel.wh_type == 2)
                    {
                        this.LuckBoxMisson(luckWheel, lastCount, true);
                    }
                    else if (luckWheel.wh_type == 3)
                    {
                        this.LuckBoxMisson(luckWheel, true);
                    }
                }
                else
                {
                    this._btnBox.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The icon is chosen from the LuckBoxProxy's AwardType, whereas SetRewardpartical is given
        /// luckWheel.award_type. The two sources must agree for the icon and the particle to match.
        /// </summary>
        public virtual void UpdateRward()
        {
            LuckWheel luckWheel = GameClient.GetLuckWheel();
            RALREVANLuckBoxPController controller = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
            this.InitReward();
            switch ((AwardKinds) controller.AwardType)
            {
                case AwardKinds.crab:
                    this._rewardPx.SetActive(true);
                    break;

                case AwardKinds.coin:
                    this._rewardCoin.SetActive(true);
                    break;

                case AwardKinds.bisaijuan:
                    this._rewardbisaipai.SetActive(true);
                    break;

                case AwardKinds.challengA:
                    this._rewardLpA.SetActive(true);
                    break;

                case AwardKinds.challebgB:
                case AwardKinds.dizmondBox:
                    this._rewardLpB.SetActive(true);
                    break;
            }
            string str = string.Empty;
            // The "0,000" format is only used from 1000 (0x3e8) upward, because below that it
            // would pad with zeros (5 would become "0,005"). From 1000, 12345 becomes "x12,345"
            // with the current culture's group separator; smaller values print plainly, such as
            // "x250".
            if (controller.FinalAward >= 0x3e8)
            {
                str = "x" + controller.FinalAward.ToString("0,000");
            }
            else
            {
                str = "x" + controller.FinalAward;
            }
            this._rewardlable.text = str;
        }

        /// <summary>
        /// The delays place the four sounds at about 0.5 s, 0.95 s, 1.45 s and 1.46 s after
        /// PlayEffect, so the last two start almost together.
        /// </summary>
        public virtual IEnumerator PlayLuckBoxSound()
        {
            LuckWheel luckwheel = GameClient.GetLuckWheel();
            yield return new WaitForSeconds(0.5f);
            string musicName1 = "049000102";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(musicName1), false);
            yield return new WaitForSeconds(0.45f);
            string musicName2 = "049000103";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(musicName2), false);
            yield return new WaitForSeconds(0.5f);
            string musicName3 = "049000100";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(musicName3), false);
            yield return new WaitForSeconds(0.01f);
            string musicName4 = "049000101";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(musicName4), false);
        }

        public virtual void PopFtableBoxTips(bool active)
        {
        }

        /// <summary>
        /// The yields sit outside the try blocks because C# does not allow yield return inside a
        /// try that has a catch clause. Each step is wrapped separately so that a failure in one
        /// step does not stop the chain.
        /// </summary>
        public virtual IEnumerator WaitForFirstOver()
        {
            try
            {
                LuckWheel luckWheel = GameClient.GetLuckWheel();
                this.SetRewardpartical((AwardKinds) luckWheel.award_type);
                this._endpanel.gameObject.SetActive(true);
                this._endpanel.transform.Find("chest").gameObject.SetActive(true);
                this._effectbox.SetActive(true);
                this._btnPanel.gameObject.SetActive(true);
            }
            catch
            {
            }
            // Waiting one frame lets the newly activated Animator enter its state before its
            // length is read.
            yield return 0;
            float time = 0f;
            try
            {
                this.ShowBoxPanel(false);
                // If this read throws, time stays 0 and the next wait passes at once, so the
                // second phase still runs.
                time = this._effectbox.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            }
            catch
            {
            }
            yield return new WaitForSeconds(time);
            try
            {
                this.ShowBoxPanel(false);
                this._btnPanel.gameObject.SetActive(false);
            }
            catch
            {
            }
            // PlayNext is called outside any try block. It runs even when every step above failed,
            // which keeps the chain going to PlayBoxEffectFinish.
            this.PlayNext();
        }

        public virtual IEnumerator WaitForSecondOver()
        {
            try
            {
                // The chest effect is swapped for the chest UI, so the two phases never show
                // together.
                this._effectbox.SetActive(false);
                this._effectbg.SetActive(true);
            }
            catch
            {
            }
            yield return 0;
            float time = 0f;
            try
            {
                this.ShowBoxPanel(false);
                time = this._effectbg.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
                // The prize icon and amount are filled in only now, after the chest UI is active,
                // so they appear with the second animation and not before.
                this.UpdateRward();
            }
            catch
            {
            }
            yield return new WaitForSeconds(time);
            try
            {
                this.ShowBoxPanel(false);
                if (this.PlayBoxEffectFinish != null)
                {
                    this.PlayBoxEffectFinish();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Signature of the pressBtnBox event: the pressed object and whether the press is going
        /// down (true) or being released (false).
        /// </summary>
        public delegate void PressBtnBox(GameObject go, bool ispress);
    }
}
