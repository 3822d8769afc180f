/*
 * Drives the friend-table variant of the luck box screen: a button box whose info label counts the
 * games left, a prize panel showing the first award on the left and the others on the right, and
 * the reward reveal after a draw. Each method reads the current LuckWheel from
 * GameClient.GetLuckWheel at call time; many of them hide the button box or do nothing when that
 * wheel is null or its can_show is false. Prog_InitView has to run before the rest, because it
 * caches ftableBox and popFtableTips and hooks the button press. A draw goes through PlayEffect,
 * which stores awardItem and awardType from the proxy's FinalAward. WaitForSecondOver and
 * fTableUpdateRward then read those two fields to pick the reward view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MGlobalVar = ElteNo.CBase.GlobalVar;
using MGameClient = ElteNo.CBase.GameClient;
using LuckWheel = ElteNo.CBase.LuckWheel;
using FrdTaskBoxItem = ElteNo.CBase.FrdTaskBoxItem;

namespace BririBex
{
    /// <summary>
    /// 好友房抽宝箱界面
    /// </summary>
    public class RALREVANFtableLuckBoxVController : RALREVANLuckBoxBaseVController
    {
        /// <summary>
        /// Cached in Prog_InitView; InitFriendTableBox fills its labels and prize images by child
        /// path.
        /// </summary>
        private Transform ftableBox;            //好友房翻牌提示
        private Transform popFtableTips;            //好友房提示板子

        /// <summary>
        /// Copied from awardItem.aw_type in PlayEffect; WaitForSecondOver checks it for 7 to choose
        /// the longer, paused timing.
        /// </summary>
        private int awardType;                //中奖类型
        /// <summary>
        /// The drawn item, chosen in PlayEffect by FinalAward; fTableUpdateRward reads it without a
        /// null check in its switch, so PlayEffect has to have set it first.
        /// </summary>
        private FrdTaskBoxItem awardItem;
     
        public RALREVANFtableLuckBoxVController(SSWYUIAsset asset)
            : base(asset)
        {

        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            this.ftableBox = _view.transform.Find("FtableBox");
            //前提按钮
            _btnPanel.gameObject.SetActive(true);

            _btnBox.SetActive(false);

            // These values set the drawing order for the reveal: the chest material draws at 3500,
            // star and particles at 4507, and the Reward panel starts at 4510, so the particles
            // draw over the chest but under the reward labels.
            _endpanel.GetComponent<UIPanel>().depth = 40;
            _endpanel.GetComponent<UIPanel>().startingRenderQueue = 4500;
            _endpanel.Find("chest/chest_ui/Reward").GetComponent<UIPanel>().startingRenderQueue = 4510;

            _endpanel.Find("chest").GetComponent<MaterialRenderQuene>().RenderQuene = 3500;
            _endpanel.Find("chest/chest_ui/star").GetComponent<MaterialRenderQuene>().RenderQuene = 4507;
            _endpanel.Find("chest/chest_ui/Reward_partical").GetComponent<MaterialRenderQuene>().RenderQuene = 4507;

            _ftableBtnBox.gameObject.SetActive(false);
            // Cached once here so PopFtableBoxTips can toggle the tip without looking it up again.
            popFtableTips = _ftableBtnBox.transform.Find("popRoot");
            _ftableBtnBox.transform.Find("popRoot/tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270054");
            popFtableTips.gameObject.SetActive(false);
            
            // Checked before adding, so a repeated init does not stack a second component on the
            // same object.
            if (_ftableBtnBox.GetComponent<LuckBoxButtonEvent>() == null)
            {
                _ftableBtnBox.AddComponent<LuckBoxButtonEvent>();
            }
            // The handler is added with += on each init. A second init without removing it would
            // call PressBtnBoxEvent twice per press.
            UIEventListener.Get(_ftableBtnBox).onPress += PressBtnBoxEvent;
        }

        /// <summary>
        /// Moves the button box under the given parent and resets its local position and scale, so
        /// it sits at the parent's origin at unit size. When there is no wheel, nothing is moved.
        /// </summary>
        public override void SetFtableBtnBox(Transform par)
        {
            LuckWheel luckwheel = MGameClient.GetLuckWheel();
            if (luckwheel != null)
            {
                _ftableBtnBox.transform.parent = par;
                _ftableBtnBox.transform.localPosition = Vector3.zero;
                _ftableBtnBox.transform.localScale = Vector3.one;
                _ftableBtnBox.gameObject.SetActive(luckwheel.can_show);
                
            }
        }

        public override void ShowBoxPanel(bool flag)
        {
            if (this._view == null)
            {
                return;
            }

            this.InitFriendTableBox(flag);
        }

        /// <summary>
        /// Fills the prize panel from the wheel's item list and then shows or hides it according to
        /// flag. The mask lock under the "FtableBox" key is released first and taken again only
        /// when flag is true. When the item list is null, the labels are left as they were, but the
        /// panel's visibility still follows flag.
        /// </summary>
        public override void InitFriendTableBox(bool flag)
        {
            LuckWheel luckwheel = MGameClient.GetLuckWheel();
            if (luckwheel != null)
            {
                string gameName = MGlobalVar.GetGameName(MGlobalVar.GAME_ID);
                int gamecount = luckwheel.gamecount;
                int cur_value = luckwheel.cur_value;

                List<FrdTaskBoxItem> itemList = luckwheel.GetFrdTaskBoxItemList();
                if (itemList != null)
                {
                    SSWYUIMask.Instance.UnLock("FtableBox");
                    if (flag == true)
                    {
                        SSWYUIMask.Instance.Lock("FtableBox", 32);
                    }

                    this.ftableBox.Find("parent/Topinfo/Label1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270047");
                    this.ftableBox.Find("parent/Topinfo/jushu").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270048", gamecount.ToString());
                    this.ftableBox.Find("parent/Topinfo/gameneme").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270049", gameName);
                    this.ftableBox.Find("parent/Topinfo/cishu").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270050");
                    this.ftableBox.Find("parent/center/right/title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270052");
                    this.ftableBox.Find("parent/center/right/tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270053");
                    // Item 0 is the headline prize, shown with its name, odds text and a web
                    // texture. Every later item i goes into slot award(i-1) on the right: with
                    // four items, items 1 to 3 fill award0, award1 and award2.
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        FrdTaskBoxItem item = itemList[i];
                        if(i==0)
                        {
                            this.ftableBox.Find("parent/center/left/awardLable").GetComponent<UILabel>().text = item.aw_name;
                            // Here aw_odds is passed to the text manager as an ID, while the
                            // right-hand items format aw_odds with a "%" through text 270051.
                            this.ftableBox.Find("parent/center/left/rateLabel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID(item.aw_odds.ToString());
                            if(item.aw_image !=null)
                            {
                                string path = RALREVANEntry.getIconPath + "/jpImg/" + item.aw_goodsid +"/"+ item.aw_image;
                                GameObject awardTexture = this.ftableBox.Find("parent/center/left/awardTexture").gameObject;
                                // The child Sprite stays visible while the texture loads;
                                // LoadImageCallBack hides it once the load reports back.
                                awardTexture.transform.Find("Sprite").gameObject.SetActive(true);
                                RALREVANLoadWebTexture.Instance.LoadTexture2D(awardTexture, path, item.img_version, LoadImageCallBack);

                            }
                            
                        }
                        else
                        {
                            if(item.aw_image!=null)
                            {
                                string path =RALREVANEntry.getIconPath +"/jpImg/"+ item.aw_goodsid +"/"+ item.aw_image;
                                // Items on the right show no image here; their textures are only
                                // downloaded in the background with the same path and img_version
                                // as the headline prize.
                                RALREVANLoadWebTexture.Instance.SilentDownLoadTexture2D(path, item.img_version);
                            }
                            this.ftableBox.Find("parent/center/right/otheraward/award" + (i - 1) + "/award").GetComponent<UILabel>().text = item.aw_name;
                            this.ftableBox.Find("parent/center/right/otheraward/award" + (i - 1) + "/rate").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270051", item.aw_odds + "%");
                        }
                    }
                }

                this._view.transform.Find("FtableBox").gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// Hides the loading sprite turned on in InitFriendTableBox, unless the view has been
        /// released in the meantime.
        /// </summary>
        private void LoadImageCallBack(int finish)
        {
            if (this._view != null)
            {
                this.ftableBox.Find("parent/center/left/awardTexture/Sprite").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Releases the mask lock taken by InitFriendTableBox and then hides the prize panel.
        /// </summary>
        public override void HideFriendTableBox()
        {
            SSWYUIMask.Instance.UnLock("FtableBox");
            this._view.transform.Find("FtableBox").gameObject.SetActive(false);
        }

        /// <summary>
        /// Starts the reveal once the proxy reports a winning index. FinalAward is 1-based: a value
        /// of 3 picks list item 2, and 0 or less leaves the screen unchanged. Any exception in
        /// these steps is caught and dropped, so the screen stays as it was at the step that threw.
        /// </summary>
        public override void PlayEffect()
        {
            try
            {
                LuckWheel luckwheel = MGameClient.GetLuckWheel();
                if (luckwheel != null)
                {
                    RALREVANLuckBoxPController luckBoxProxy = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
                    int fa = luckBoxProxy.FinalAward;
                    if (fa > 0)
                    {
                        List<FrdTaskBoxItem> ftblist = luckwheel.GetFrdTaskBoxItemList();
                        awardItem = ftblist[fa - 1];
                        awardType = awardItem.aw_type;
                        HideFriendTableBox();
                        _btnPanel.gameObject.SetActive(false);
                        // The sound coroutine is started on Main.instance instead of on this
                        // controller.
                        Main.instance.StartCoroutine(PlayLuckBoxSound());
                        // The particle effect is chosen before PlayNext, so it is already active
                        // when the next step runs.
                        FtaleSetRewardpartical(awardItem.aw_type);
                        PlayNext();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 播放宝盒音效
        /// </summary>
        public override IEnumerator PlayLuckBoxSound()
        {
            // Plays two sound IDs 0.01 seconds apart. The IDs are written as strings and parsed to
            // uint.
            LuckWheel luckwheel = MGameClient.GetLuckWheel();
            string gameControll = "049000100";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(gameControll), false);
            yield return new WaitForSeconds(0.01f);
            string awardSrting = "049000101";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(awardSrting), false);
        }

        /// <summary>
        /// Shows the end panel and restarts the background effect, then waits for its animation
        /// before raising PlayBoxEffectFinish. Each try block swallows its own exceptions, so a
        /// failure in one step does not stop the waits that follow.
        /// </summary>
        public override IEnumerator WaitForSecondOver()
        {
            try
            {
                _endpanel.gameObject.SetActive(true);
                _endpanel.transform.Find("chest").gameObject.SetActive(true);
                _effectbox.SetActive(false);
                // Turning the object off and on again makes its Animator start from its default
                // state for this reveal.
                _effectbg.SetActive(false);
                _effectbg.SetActive(true);
            }
            catch
            {
            }
            // Waits one frame so the state info read next belongs to the restarted animation.
            yield return 0;
            float slength = 0;
            try
            {
                slength = _effectbg.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
                HideFriendTableBox();
                fTableUpdateRward();
            }
            catch
            {
            }
            // For a type-7 prize the animation is frozen 1.5 seconds in for 3 seconds and then
            // resumes. With a clip length of 4 seconds, the waits are 1.5 + 3 + 2.5, about 7
            // seconds in all, against 4 for the other types.
            if (awardType == 7)
            {
                yield return new WaitForSeconds(1.5f);
                // The view can be released during a wait, so it is checked again before each use
                // of the Animator.
                if (_view != null)
                {
                    _effectbg.GetComponent<Animator>().speed = 0;
                }
                yield return new WaitForSeconds(3);
                if (_view != null)
                {
                    _effectbg.GetComponent<Animator>().speed = 1;
                }
                yield return new WaitForSeconds(slength - 1.5f);
            }
            else
            {
                yield return new WaitForSeconds(slength);
            }
            try
            {
                HideFriendTableBox();
                if (PlayBoxEffectFinish != null)
                {
                    PlayBoxEffectFinish();
                }
            }
            catch
            {
            }
        }    
        /// <summary>
        /// Shows one reward object chosen by awardItem.aw_type, after InitReward, and sets the
        /// amount label. Type 7 is the only case that loads an image and fills a name and the tip
        /// text 270055; unknown types show no reward object.
        /// </summary>
        public void  fTableUpdateRward()
        {
            LuckWheel luckwheel = MGameClient.GetLuckWheel();
            InitReward();
            switch (awardItem.aw_type)
            {
                case 1:
                {
                    this._rewardPx.SetActive(true);
                    break;
                }
                case 0:
                {
                    this._rewardCoin.SetActive(true);
                    break;
                }
                case 4:
                {
                    this._rewardbisaipai.SetActive(true);
                    break;
                }
                case 2:
                {
                    this._rewardLpA.SetActive(true);
                    break;
                }
                case 5:
                {
                    this._rewardBlueDiamond.SetActive(true);
                    break;
                }
                case 6:
                {
                    this._rewardRedDiamond.SetActive(true);
                    break; 
                }
                case 7:
                {
                    string path = RALREVANEntry.getIconPath +"/jpImg/"+ awardItem.aw_goodsid +"/"+ awardItem.aw_image;
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(this._rewardShiwu, path, awardItem.img_version);
                    this._rewardShiwu.transform.Find("AwardName").GetComponent<UILabel>().text = awardItem.aw_name;
                    this._rewardShiwu.transform.Find("AwardTips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270055");
                    this._rewardShiwu.SetActive(true);
                    break;
                }
                case 3:
                {
                    this._rewardLpB.SetActive(true);
                    break;
                }
                default:
                {
                    break;
                }
            }

            string d = string.Empty;
            if (awardItem != null && awardItem.aw_type != 7)
            {
                d = "x" + awardItem.aw_num;
                // From 1000 up, the amount gets thousands separators: 1500 becomes "x1,500" and
                // 12000 becomes "x12,000", while 50 stays "x50". Type 7 shows no amount label.
                if (awardItem.aw_num >= 1000)
                {
                    d = "x" + awardItem.aw_num.ToString("0,000");
                }
                this._rewardlable.text = d;
                this._rewardlable.gameObject.SetActive(true);
            }
            else
            {
                this._rewardlable.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Turns on the particle effect that matches aw_type after InitRewardPartial. Types 0 to 6
        /// follow the same order as the reward objects in fTableUpdateRward; type 7 and anything
        /// else fall to default, so no particle effect is shown.
        /// </summary>
        public void FtaleSetRewardpartical(int aw_type)
        {
            InitRewardPartial();
            switch (aw_type)
            {
                case 0:
                {
                    this._effectcoin.SetActive(true);
                    break;
                }
                case 1:
                {
                     this._effectPangxie.SetActive(true);
                    break;
                }
                case 2:
                {
                     this._effectLpA.SetActive(true);
                    break;
                }
                case 3:
                {
                     this._effectLpB.SetActive(true);
                    break;
                }
                case 4:
                {
                    this._effectBisaipai.SetActive(true);
                    break;
                }
                case 5:
                 {
                     this._effectBlueDiamond.SetActive(true);
                    break;
                 }
                case 6:
                {
                    this._effectRedDiamond.SetActive(true);
                    break; 
                }
                default:
                {
                    break;
                }  
            }
        }
        /// <summary>
        /// The huafei members are empty in this variant, so calls to them have no effect here.
        /// </summary>
        public override void SetDuiHuaFeiPopActive(bool isactive)
        {
           
        }

        public override void UpdateHuafeiProgress()
        {
            
        }

        public override void UpdateHuafeiPopLabel()
        {
            
        }

        public override void SetHuafeiAchorData()
        {
            
        }

        public override void SetBtnDuihuanHuafeiEnable(bool isCanClick)
        {
            
        }

        /// <summary>
        /// When the wheel is missing or can_show is false, the prize panel and the button box are
        /// both hidden and flag is ignored. Otherwise the button box follows flag.
        /// </summary>
        public override void UpdateButton(bool flag)
        {
            if (this._view != null)
            {
                LuckWheel luckwheel = MGameClient.GetLuckWheel();
                if (luckwheel == null)
                {
                    this.HideFriendTableBox();
                    _ftableBtnBox.SetActive(false);
                }
                else
                {
                    if (luckwheel.can_show == false)
                    {
                        this.HideFriendTableBox();
                        _ftableBtnBox.SetActive(false);
                    }
                    else
                    {
                        _ftableBtnBox.SetActive(flag);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the view and sets the info text by wh_type. With gamecount 10 and cur_value 7,
        /// lastCount is 3. Types 0 and 2 pass that count, while types 1 and 3 use the overload that
        /// works it out again; types 2 and 3 pass true for isGame. For any other wh_type, only the
        /// button visibility is updated.
        /// </summary>
        public override void UpdateProcess()
        {
            if (this._view == null)
            {
                return;
            }

            LuckWheel luckwheel = MGameClient.GetLuckWheel();
            if (luckwheel != null)
            {
                this._view.SetActive(true);
                _ftableBtnBox.gameObject.SetActive(luckwheel.can_show);
                int lastCount = luckwheel.gamecount - luckwheel.cur_value;
                if (luckwheel.wh_type == 0)
                {
                    this.LuckBoxMisson(luckwheel, lastCount, false);
                }
                else if (luckwheel.wh_type == 1)
                {
                    this.LuckBoxMisson(luckwheel, false);
                }
                else if (luckwheel.wh_type == 2)
                {
                    this.LuckBoxMisson(luckwheel, lastCount, true);
                }
                else if (luckwheel.wh_type == 3)
                {
                    this.LuckBoxMisson(luckwheel, true);
                }
            }
            else
            {
                _ftableBtnBox.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Works out lastCount itself and picks one of four text IDs from whether it is zero and
        /// from isGame. With a count left, that count is passed in as the text argument. luckwheel
        /// is read for the count without a null check.
        /// </summary>
        public override void LuckBoxMisson(LuckWheel luckwheel, bool isGame)
        {
            _ftableBtnBox.gameObject.SetActive(luckwheel != null ? luckwheel.can_show : false);
            UILabel glabel = _ftableBtnBox.transform.Find("info").GetComponent<UILabel>();
            glabel.gameObject.SetActive(true);
            int lastCount = luckwheel.gamecount - luckwheel.cur_value;
            if (lastCount == 0)
            {
                if (!isGame)
                {
                    glabel.text = RALREVANTextManager.Instance.GetByID("270001");
                }
                else
                {
                    glabel.text = RALREVANTextManager.Instance.GetByID("270002");
                }
            }
            else
            {
                if (!isGame)
                {
                    glabel.text = RALREVANTextManager.Instance.GetByID("270003", lastCount.ToString());
                }
                else
                {
                    glabel.text = RALREVANTextManager.Instance.GetByID("270004", lastCount.ToString());
                }
            }
        }

        /// <summary>
        /// Same four-way choice as the other overload, but it takes the count from the caller and
        /// uses texts 270005 to 270008.
        /// </summary>
        public override void LuckBoxMisson(LuckWheel luckwheel, int lastCount, bool isGame)
        {
            _ftableBtnBox.gameObject.SetActive(luckwheel != null ? luckwheel.can_show : false);
            UILabel glabel = _ftableBtnBox.transform.Find("info").GetComponent<UILabel>();
            glabel.gameObject.SetActive(true);
            if (lastCount == 0)
            {
                if (!isGame)
                {
                    glabel.text = RALREVANTextManager.Instance.GetByID("270005");
                }
                else
                {
                    glabel.text = RALREVANTextManager.Instance.GetByID("270006");
                }
                
            }
            else
            {
                if (!isGame)
                {
                    glabel.text = RALREVANTextManager.Instance.GetByID("270007", lastCount.ToString());
                }
                else
                {
                    glabel.text = RALREVANTextManager.Instance.GetByID("270008", lastCount.ToString());
                }
            }
        }
        /// <summary>
        /// Before playing, the pop animation is sampled at time 0, so the tip starts from its first
        /// frame. When hiding, it is left on that frame and no animation is played.
        /// </summary>
        public override void PopFtableBoxTips(bool active)
        {
            if (_view != null)
            {
                popFtableTips.gameObject.SetActive(active);
                Main.instance.AnimationSample(popFtableTips.GetComponent<Animation>(), "ftabbtnbox_pop_appear", 0);
                if (active)
                {
                    popFtableTips.GetComponent<Animation>().Play("ftabbtnbox_pop_appear");
                }
            }
        }

        /// <summary>
        /// A box that cannot be clicked is dimmed to 0.4 alpha, its collider is turned off so
        /// presses are not received, and any open prize panel is hidden. With isCanClick true,
        /// alpha goes back to 1 and the collider is turned on again.
        /// </summary>
        public override void SetBtnBoxAlpha(bool isCanClick)
        {
            float alpha = 1; 
            if (!isCanClick)
            {
                alpha = 0.4f;
                this.HideFriendTableBox();
            }

            _btnPanel.GetComponent<UIWidget>().alpha = alpha;
            _ftableBtnBox.transform.Find("bg").GetComponent<UISprite>().alpha = alpha;
            _ftableBtnBox.transform.Find("info").GetComponent<UILabel>().alpha = alpha;
            _ftableBtnBox.GetComponent<Collider>().enabled = isCanClick;
        }
    }
}
