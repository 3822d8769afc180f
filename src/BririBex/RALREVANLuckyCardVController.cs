/*
 * Runs a ten-card prize draw on an NGUI view, from the result popup and lantern rows to the cards
 * and a per-frame countdown. Prog_InitView caches the view's objects. initData then turns the
 * server prize list into "kind_count" strings, lays out the ten cards and waits for the hall to
 * report init complete. Each phase is chained through callbacks: a 6-second timer, then turning
 * and shuffling the cards, then a 10-second timer that picks a random card if the player has not.
 * A picked card always reveals itemStrSelected, and the result popup then offers close or
 * go-to-award.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using UnityEngine;

namespace BririBex
{
    public class RALREVANLuckyCardVController : RALREVANViewBase
    {
        public RALREVANLuckyCardVController(SSWYUIAsset asset) : base(asset)
        {
        }

        /// <summary>
        /// Twenty lantern slots: left-side lanterns 0 to 9 go to indexes 0 to 9, and right-side
        /// lanterns go to indexes 10 to 19.
        /// </summary>
        public GameObject[] lanternArr;
        public float frequency = 0.4f;
        public RALREVANLuckyCardEvent[] cardEventArr;
        GameObject msgTexture;
        GameObject timeLabel;
        public GameObject alertResultRoot;
        GameObject jiangpin;
        GameObject bean;
        GameObject crab;
        GameObject phoneFees;
        public GameObject alertResultOthers;
        GameObject closeBtn;
        GameObject gotoGetAwardBtn;
        /// <summary>
        /// Invoked when the countdown passes zero, then cleared. It can be multicast, as
        /// LuckyCardStart makes it.
        /// </summary>
        Action onTimeFinishCallBack;
        Action onAlertMediatorFinish;   
        /// <summary>
        /// Counts cards that have finished shuffling. It is reset to zero once all ten report in.
        /// </summary>
        public int readyCardCount;
        /// <summary>
        /// Both result buttons call this with the clicked object, so it must be assigned before
        /// either can be clicked.
        /// </summary>
        public Action<GameObject> closeView;
        private bool _hasClicked;
        /// <summary>
        /// Each entry has the form kind_count, split on the underscore by getAwardInfo. initData
        /// replaces these defaults with strings built from the server list.
        /// </summary>
        public string[] itemStrArr = new string[10] {
            "kuailedou_2000",
            "kuailedou_10000",
            "kuailedou_20000",
            "pangxie_5",
            "pangxie_10",
            "pangxie_30",
            "pangxie_50",
            "huafei_10",
            "huafei_50",
            "huafei_100"
        };
        /// <summary>
        /// The prize every picked card reveals. initData overwrites this default.
        /// </summary>
        public string itemStrSelected = "pangxie_30";

        #region 初始化UI

        private LuckyCardScript luckyCardScript;
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // A LuckyCardScript is added and bound only when the view has none yet.
            if (_view.GetComponent<LuckyCardScript>() == null)
            {
               
                luckyCardScript = _view.AddComponent<LuckyCardScript>();
                luckyCardScript.Set(this);
            }

            msgTexture = _view.transform.Find("msg/msgTexture").gameObject;
            msgTexture.SetActive(false);
            timeLabel = _view.transform.Find("msg/timer").gameObject;
            timeLabel.SetActive(false);
            //关项弹窗属性初始化
            alertResultRoot = _view.transform.Find("alertResultRoot").gameObject;
            alertResultRoot.SetActive(false);
            jiangpin = alertResultRoot.transform.Find("jiangpin").gameObject;
            jiangpin.SetActive(true);
            bean = alertResultRoot.transform.Find("jiangpin/iconbk/item/kuailedou").gameObject;
            bean.SetActive(false);
            crab = alertResultRoot.transform.Find("jiangpin/iconbk/item/pangxie").gameObject;
            crab.SetActive(false);
            phoneFees = alertResultRoot.transform.Find("jiangpin/iconbk/item/huafei").gameObject;
            phoneFees.SetActive(false);
            alertResultOthers = alertResultRoot.transform.Find("others").gameObject;
            alertResultOthers.SetActive(false);
            closeBtn = alertResultRoot.transform.Find("others/CloseBtn").gameObject;
            closeBtn.SetActive(false);
            gotoGetAwardBtn = alertResultRoot.transform.Find("others/gotoGetAwardBtn").gameObject;
            gotoGetAwardBtn.SetActive(true);
            UIEventListener.Get(closeBtn).onClick = onCloseBtnClick;
            EffectButtonEvent.SetButtonCallBack(gotoGetAwardBtn, true, onGotoGetAwardBtnClick);
            // The twenty lanterns are found by name under left and right, and each starts with its
            // "off" child shown.
            lanternArr = new GameObject[20];
            var lanternRoot = _view.transform.Find("lanternRoot").gameObject;
            for (int i = 0; i < 10; i++)
            {
                lanternArr[i] = lanternRoot.transform.Find("left/lantern" + i).gameObject;
                lanternArr[i + 10] = lanternRoot.transform.Find("right/lantern" + i).gameObject;
                lanternSetOff(lanternArr[i]);
                lanternSetOff(lanternArr[i + 10]);
            }
            // These textures are set on the card template, which initCardEventArr later clones.
            // Clones made after this point carry the same textures.
            _view.transform.Find("cardRoot/item/card/item/pangxie/icon0").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_05");
            _view.transform.Find("cardRoot/item/card/item/pangxie/icon1").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_06");
            _view.transform.Find("cardRoot/item/card/item/pangxie/icon2").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_07");
            _view.transform.Find("alertResultRoot/jiangpin/iconbk/item/pangxie/icon0").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_05");
  
            _view.transform.Find("alertResultRoot/jiangpin/iconbk/item/pangxie/icon1").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_06");
            _view.transform.Find("alertResultRoot/jiangpin/iconbk/item/pangxie/icon2").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_07");
            SSWYUIMask.Instance.Lock("LuckyCardMediator", 29);
            _hasClicked = false;
        }
        /// <summary>
        /// Slots 0 to 9 read luckcardList through itemStrArr, so the list needs at least ten
        /// entries. The card animation starts only after the hall reports its init is complete.
        /// </summary>
        public void initData(List<LuckCardItem> luckcardList, LuckCardItem itemSelected, Action callBack)
        {
            // Kept for the result flow. The shown methods of this class never invoke it.
            onAlertMediatorFinish = callBack;
            var itemStrList = new List<string>();
            foreach (var item in luckcardList)
            {
                string itemStr = analyseAwardStr(item);
                itemStrList.Add(itemStr);
            }
            // itemStrArr takes the list's length. initCardEventArr still reads exactly ten entries
            // from it.
            itemStrArr = itemStrList.ToArray();
            itemStrSelected = analyseAwardStr(itemSelected);
            // The result popup is filled with the selected prize now, before any card is picked.
            setAwardUI(getAwardInfo(itemStrSelected));
            initCardEventArr();
            // Removing before adding keeps the poll registered once, even if initData runs again.
            Main.updateEvent -= checkIsGameHallInitComplete;
            Main.updateEvent += checkIsGameHallInitComplete;
        }

        /// <summary>
        /// Polled every frame. It starts the draw once and then unhooks itself, so LuckyCardStart
        /// runs a single time per registration.
        /// </summary>
        private void checkIsGameHallInitComplete()
        {
            if (ClientMessageEvent.InitComplete)
            {
                LuckyCardStart();
                Main.updateEvent -= checkIsGameHallInitComplete;
            }
        }

        /// <summary>
        /// Example: item_type 2 with item_value 30 gives "pangxie_30". Type 3 ignores item_value
        /// and gives "kuailedou_0". Any other type returns an empty string.
        /// </summary>
        private string analyseAwardStr(LuckCardItem item)
        {
            var itemStr = string.Empty;
            switch (item.item_type)
            {
                case 0:
                    {
                        itemStr = "huafei_" + item.item_value.ToString();
                    }
                    break;
                case 1:
                    {
                        itemStr = "kuailedou_" + item.item_value.ToString();
                    }
                    break;
                case 2:
                    {
                        itemStr = "pangxie_" + item.item_value.ToString();
                    }
                    break;
                case 3:
                    {
                        itemStr = "kuailedou_0";
                    }
                    break;
                default:
                    break;
            }
            return itemStr;
        }

        private void initCardEventArr()
        {
            // The hidden template under cardRoot/item/card is cloned as a child of each slot
            // cardRoot/card0 to card9.
            cardEventArr = new RALREVANLuckyCardEvent[10];
            var eventer = _view.transform.Find("cardRoot/item/card").gameObject;
            // The template is hidden so only its clones appear. Each clone is activated explicitly
            // because it copies the template's inactive state.
            eventer.SetActive(false);
            for (int i = 0; i < 10; i++)
            {
                var cardtransform = _view.transform.Find("cardRoot/card" + i.ToString()).gameObject;
                var card = NGUITools.AddChild(cardtransform, eventer);
                card.name = "card" + i.ToString();
                card.SetActive(true);
                card.AddComponent<UIEventListener>();
                // All ten clones share cardOnClick. The card is told apart by its name, set just
                // above.
                UIEventListener.Get(card).onClick = cardOnClick;
                cardEventArr[i] = new RALREVANLuckyCardEvent(card);
                // Stored negated. cardOnClick negates it back to get the slot position.
                cardEventArr[i].shufflePosition = -1 * cardtransform.transform.localPosition;
                // Card i shows prize itemStrArr[i]. This is only the face shown before the pick;
                // cardOnClick overwrites the picked card's prize.
                cardEventArr[i].SetAwardUI(getAwardInfo(itemStrArr[i]));
                cardEventArr[i].EnableAward();
            }
        }
        #endregion

        #region UI控件回调处理

        private void onCloseBtnClick(GameObject go)
        {
            // closeView runs only for a real button object. The sound swap below runs either way.
            if (go != null)
            {
                closeView(go);
            }
            RALREVANAudioClipManager.Instance.StopSound(49000202);
            RALREVANAudioClipManager.Instance.PlayBKSoundStart(49000001, true);
        }

        private void onGotoGetAwardBtnClick(GameObject go)
        {
            if (go != null)
            {
                closeView(go);
            }
            // The mediator is fetched by name and cast with as. A missing or differently typed
            // mediator gives null here.
            var awardMediator = GameFacade.Instance.RetrieveMediator("AwardMediator") as RALREVANAwardMController;
            // Detaching before attaching means repeated clicks leave DealCallBack subscribed once.
            awardMediator.finish -= DealCallBack;
            awardMediator.finish += DealCallBack;
            GameFacade.Instance.SendNotification("opengetaward");
            
            RALREVANAudioClipManager.Instance.StopSound(49000202);
            RALREVANAudioClipManager.Instance.PlayBKSoundStart(49000001, true);

        }

        /// <summary>
        /// The flag is ignored. Every finish, whatever its result, sends the same notification.
        /// </summary>
        private void DealCallBack(bool flag)
        {
            GameFacade.Instance.SendNotification("AlertMediatordealfinishcallback");
        }

        #endregion

        #region 抽奖业务逻辑处理

        /// <summary>
        /// 移除所有反复执行的动画和update,防止计时器2次执行紊乱
        /// </summary>
        public void RemoveAllUpdateEventAndCoroutine()
        {
            // Only the countdown is detached here. The coroutines stopped are those run on
            // luckyCardScript.
            Main.updateEvent -= timeCountDown;
            luckyCardScript.StopAllCoroutines();
        }
        /// <summary>
        /// 发牌开始的动画
        /// </summary>
        public void LuckyCardStart()
        {
            // Delegates run in the order added. When the 6-second countdown expires,
            // showAwardsAtFirst runs first and then stopTimeCountDown hides the label and detaches
            // the timer.
            onTimeFinishCallBack = showAwardsAtFirst;
            onTimeFinishCallBack += stopTimeCountDown;
            startTimeCountDown(6);
        }
        /// <summary>
        /// 发牌之后立即执行效果
        /// </summary>
        private void showAwardsAtFirst()
        {
            LanternFlash();

            // Every card gets the same chain: turn back, then Shuffle once the turn ends, then
            // clickRandomCardAfterTenSec once the shuffle ends. The callbacks are set before
            // TurnBack so they are ready when the turn finishes.
            foreach (var item in cardEventArr)
            {
                // All ten cards share the two flags below. Each shuffle sound plays at most once
                // per controller, whichever card triggers it first.
                item.playShuffleSound1 = () =>
                    {
                        if (!hasPlayedShuffleSound1)
                        {
                            RALREVANAudioClipManager.Instance.PlaySoundStart(49000204);
                            hasPlayedShuffleSound1 = true;
                        }
                    };
                item.playShuffleSound2 = () =>
                {
                    if (!hasPlayedShuffleSound2)
                    {
                        RALREVANAudioClipManager.Instance.PlaySoundStart(49000204);
                        hasPlayedShuffleSound2 = true;
                    }
                };
                item.SetCallBackOnTurnFinish(item.Shuffle);
                item.SetCallBackOnShuffleFinish(clickRandomCardAfterTenSec);
                item.TurnBack();
            }
            RALREVANAudioClipManager.Instance.PlaySoundStart(49000205);

        }

        /// <summary>
        /// Only ever set to true in this class, so the guarded sounds never replay on this
        /// instance.
        /// </summary>
        private bool hasPlayedShuffleSound1 = false;
        private bool hasPlayedShuffleSound2 = false;

        /// <summary>
        /// 十秒后随机点击牌之后执行效果
        /// </summary>
        private void clickRandomCardAfterTenSec()
        {
            readyCardCount++;
            // The random-pick phase starts only after all ten cards have reported a finished
            // shuffle. For example, nine reports do nothing, and the tenth shows the message and
            // starts a 10-second timer.
            if (readyCardCount == cardEventArr.Length)
            {
                msgTexture.SetActive(true);
                // Timer callbacks are replaced here rather than added, so only the random pick is
                // left for this phase. The timer is stopped later by cardOnClick.
                onTimeFinishCallBack = clickRandomCard;
                startTimeCountDown(10);
                readyCardCount = 0;
            }

        }

        private void clickRandomCard()
        {
            // The int overload of Random.Range excludes its upper bound, so id is 0 to 9 for ten
            // cards.
            var id = UnityEngine.Random.Range(0, cardEventArr.Length);
            cardOnClick(cardEventArr[id].card);
        }

        /// <summary>
        /// 玩家点击牌之后事件
        /// </summary>
        /// <param name="card"></param>
        private void cardOnClick(GameObject card)
        {
            // Only the first pick counts, whether it comes from the player or from the random
            // timer. Later clicks return here.
            if (_hasClicked)
            {
                return;
            }
            _hasClicked = true;
            RALREVANAudioClipManager.Instance.PlaySoundStart(49000200);
            RALREVANAudioClipManager.Instance.PlaySoundStart(49000201);


            // The countdown is stopped before anything else, so a player click made before the
            // timer ends keeps clickRandomCard from firing.
            stopTimeCountDown();
            msgTexture.SetActive(false);
            foreach (var item in cardEventArr)
            {
                // Matching is by name. This relies on the clones being named card0 to card9 in
                // initCardEventArr, so each name must stay unique.
                if (item.card.name == card.name)
                {
                    // Only the picked card gets this turn-finish callback, so the other cards are
                    // turned front after it finishes.
                    item.SetCallBackOnTurnFinish(turnFrontOtherCards);
                    // Whichever card is picked, it is given the selected prize before it flips. So
                    // the revealed prize is always itemStrSelected, not the prize that card
                    // showed earlier.
                    item.SetAwardUI(getAwardInfo(itemStrSelected));
                    item.onClick();
                    // shufflePosition holds the slot position negated, so negating it again
                    // gives the slot's own local position. The result panel then tweens in from
                    // the picked card's spot.
                    jiangpin.GetComponent<TweenPosition>().from = -1 * item.shufflePosition;

                }
                // isSelected is read after onClick has run for the picked card in this same pass.
                if (!item.isSelected)
                {
                    item.DisableCommonEffect();
                }
                // Every card, picked or not, loses its collider and stops moving, so no further
                // input reaches the cards.
                item.DisableBoxCollider();
                item.StopMove();
            }
        }

        /// <summary>
        /// 翻转其他卡牌
        /// </summary>
        private void turnFrontOtherCards()
        {
            luckyCardScript.TurnFrontOtherCards();
        }

        #endregion

        #region 计时器倒计时

        private void startTimeCountDown(int sec)
        {
            timeLabel.SetActive(true);
            // Setting persecone to 0 makes the first frame draw the label. For example, sec 6
            // gives expectTime 5.98 after one frame, which floors to 5 and differs from 0.
            expectTime = sec; currsecond = 0; persecone = 0;

            // Removing before adding means restarting the timer never leaves two ticks per frame.
            Main.updateEvent -= timeCountDown;
            Main.updateEvent += timeCountDown;
        }

        private void stopTimeCountDown()
        {
            timeLabel.SetActive(false);
            Main.updateEvent -= timeCountDown;
        }
        /// <summary>
        /// Starts at 10 but is overwritten by startTimeCountDown before the timer is attached.
        /// </summary>
        float expectTime = 10;
        int currsecond;
        int persecone;
        /// <summary>
        /// With sec 6 the label shows 5, 4, 3, 2, 1, 0 with six ticks. Once expectTime drops below
        /// 0 it floors to -1, so the label reads -1 with no tick, and the callback fires once.
        /// </summary>
        private void timeCountDown()
        {
            expectTime -= Time.deltaTime;
            currsecond = Mathf.FloorToInt(expectTime);
            UILabel timerLabel = null;
            // If the label object has been destroyed, the timer detaches itself instead of
            // touching it.
            if (timeLabel == null)
            {
                Main.updateEvent -= timeCountDown;
                return;
            }
            else
            {
                timerLabel = timeLabel.GetComponent<UILabel>();
                if(currsecond != persecone)
                {
                    timerLabel.text = currsecond.ToString();
                    persecone = currsecond;
                    // The tick plays only for the seconds 0 and above, never for the first
                    // negative value.
                    if(persecone >= 0)
                    {
                        RALREVANAudioClipManager.Instance.SetSoundVal(1.0f);
                        RALREVANAudioClipManager.Instance.PlaySoundStart(49000206); 
                    }
                }
           
            }
            // onTimeFinishCallBack is cleared after one call. If the timer keeps running past
            // zero, later frames only update the label.
            if (persecone < 0)
            {
                if (onTimeFinishCallBack != null)
                {
                    onTimeFinishCallBack();
                    onTimeFinishCallBack = null;

                }
            }
        }

        #endregion

        #region  处理奖品关心及显示

        /// <summary>
        /// Example: "pangxie_30" splits into "pangxie" and "30", giving Crab with count 30. An
        /// unknown prefix keeps Bean. A string with no underscore, such as the empty one, has no
        /// arr[1], which throws here. A non-numeric count makes Convert.ToInt32 throw.
        /// </summary>
        private RALREVANLuckyCardAwardInfo getAwardInfo(string awardStr)
        {
            RALREVANAwardType type = RALREVANAwardType.Bean;
            int count = 0;
            //按照"_"分割格式取出类型和数量
            var arr = awardStr.Split('_');
            //取出奖券类型
            switch (arr[0])
            {

                case "kuailedou":
                    type = RALREVANAwardType.Bean; break;
                case "pangxie":
                    type = RALREVANAwardType.Crab; break;
                case "huafei":
                    type = RALREVANAwardType.PhoneFees; break;
            }
            //取出数量
            count = Convert.ToInt32(arr[1]);
            var info = new RALREVANLuckyCardAwardInfo(type, count);
            return info;
        }

        /// <summary>
        /// This fills only the result popup. Each card gets its own UI through
        /// RALREVANLuckyCardEvent.SetAwardUI.
        /// </summary>
        private void setAwardUI(RALREVANLuckyCardAwardInfo awardInfo)
        {
            // Exactly one of the three prize groups is shown. A type outside these three cases
            // leaves all three as they were.
            switch (awardInfo.type)
            {
                case RALREVANAwardType.Bean:
                    bean.SetActive(true);
                    crab.SetActive(false);
                    phoneFees.SetActive(false);
                    setBean(awardInfo);
                    break;
                case RALREVANAwardType.Crab:
                    bean.SetActive(false);
                    crab.SetActive(true);
                    phoneFees.SetActive(false);
                    setCrab(awardInfo);
                    break;
                case RALREVANAwardType.PhoneFees:
                    bean.SetActive(false);
                    crab.SetActive(false);
                    phoneFees.SetActive(true);
                    setPhoneFees(awardInfo);
                    break;
            }
        }

        private void setBean(RALREVANLuckyCardAwardInfo awardInfo)
        {
            // The level comes from RALREVANLuckyCardAwardInfo, not from this class. Null leaves
            // the icons untouched, but the label below is set for every level.
            switch (awardInfo.level)
            {
                case AwardCountLevel.Null: break;
                case AwardCountLevel.Level1:
                    bean.transform.Find("icon0").gameObject.SetActive(true);
                    bean.transform.Find("icon1").gameObject.SetActive(false);
                    bean.transform.Find("icon2").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level2:
                    bean.transform.Find("icon0").gameObject.SetActive(false);
                    bean.transform.Find("icon1").gameObject.SetActive(true);
                    bean.transform.Find("icon2").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level3:

                    bean.transform.Find("icon0").gameObject.SetActive(false);
                    bean.transform.Find("icon1").gameObject.SetActive(false);
                    bean.transform.Find("icon2").gameObject.SetActive(true);
                    break;
            }
            bean.transform.Find("Label").gameObject.GetComponent<UILabel>().text = awardInfo.count.ToString() + "快乐豆";
        }

        private void setCrab(RALREVANLuckyCardAwardInfo awardInfo)
        {
            switch (awardInfo.level)
            {
                case AwardCountLevel.Null: break;
                case AwardCountLevel.Level1:
                    crab.transform.Find("icon0").gameObject.SetActive(true);
                    crab.transform.Find("icon1").gameObject.SetActive(false);
                    crab.transform.Find("icon2").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level2:
                    crab.transform.Find("icon0").gameObject.SetActive(false);
                    crab.transform.Find("icon1").gameObject.SetActive(true);
                    crab.transform.Find("icon2").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level3:
                    crab.transform.Find("icon0").gameObject.SetActive(false);
                    crab.transform.Find("icon1").gameObject.SetActive(false);
                    crab.transform.Find("icon2").gameObject.SetActive(true);
                    break;
            }
            // The unit suffix comes from the text manager by id, rather than being written
            // literally as in setBean.
            crab.transform.Find("Label").gameObject.GetComponent<UILabel>().text = awardInfo.count.ToString() +RALREVANTextManager.Instance.GetByID("260009");
        }

        private void setPhoneFees(RALREVANLuckyCardAwardInfo awardInfo)
        {
            // Only two icons exist for this prize. Level1 and Level2 pick one of them, and any
            // other level leaves both as they were.
            switch (awardInfo.level)
            {
                case AwardCountLevel.Null: break;
                case AwardCountLevel.Level1:
                    phoneFees.transform.Find("icon0").gameObject.SetActive(true);
                    phoneFees.transform.Find("icon1").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level2:
                    phoneFees.transform.Find("icon0").gameObject.SetActive(false);
                    phoneFees.transform.Find("icon1").gameObject.SetActive(true);
                    break;
            }
            phoneFees.transform.Find("Label").gameObject.GetComponent<UILabel>().text = awardInfo.count.ToString() + "元 话费";
        }

        #endregion

        #region 灯笼效果处理

        public void LanternFlash()
        {
            luckyCardScript.LanternFlash();
        }

        /// <summary>
        /// 灯笼设置为熄灭状态
        /// </summary>
        /// <param name="lantern"></param>
        private void lanternSetOff(GameObject lantern)
        {
            // The lanterns come from the view, so with no view nothing is changed.
            if (_view != null)
            {
                lantern.transform.Find("off").gameObject.SetActive(true);
                lantern.transform.Find("on").gameObject.SetActive(false);
            }
        }
        #endregion

        #region 非定义函数

        public void ShowA(int a)
        {
            // The int argument is widened to float.
            this.frequency = a;
        }
        #endregion
    }
}
