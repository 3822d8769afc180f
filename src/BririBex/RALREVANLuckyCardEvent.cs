/*
 * Wraps one card GameObject and drives its look through a lucky-card round. The constructor finds
 * the card's child objects and resets them to a face-up, unclickable state. Shuffle flings the
 * card out to shufflePosition and back, then starts a slow random wander, lights the background
 * glow and enables the collider. onClick or TurnBack plays the "turncard" animation, while the
 * face swap itself is done by ChangeFrontOrBack, handed to the card's
 * RALREVANLuckyCardOnAnimCallBack component. Timing lives outside the card, in coroutines on
 * Main.instance and a handler hooked into Main.updateEvent, so the wander runs until StopMove
 * unhooks it.
 */
using UnityEngine;
using System.Collections;
using System;
namespace BririBex
{
    public class RALREVANLuckyCardEvent
    {
        /// <summary>
        /// Root object of the card; every other GameObject field is looked up under it in init.
        /// </summary>
        public GameObject card;
        private GameObject bgRoot;
        private GameObject front;
        private GameObject back;
        private GameObject commonEffect;
        private GameObject commonLight;
        private GameObject particle;
        private GameObject huawen;
        private GameObject clickEffect;
        private GameObject boomlight;
        private GameObject clickLight;
        private GameObject awardRoot;
        private GameObject bean;
        private GameObject crab;
        private GameObject phoneFees;
        /// <summary>
        /// Shared by the shuffle and the wander; each use overwrites from, to and duration before
        /// replaying, so a new use cuts off whatever tween was running.
        /// </summary>
        private TweenPosition tPosition;
        private TweenRotation tRotation;
        /// <summary>
        /// Target of the last wander step, which the next step starts from; init sets it to
        /// originalPosition.
        /// </summary>
        private Vector3 position;
        //左上角开始停止移动时的原始位置
        private Vector3 originalPosition;
        // 方形摇摆的半边长 
        private float x;

        /// <summary>
        /// Half side of the wander square: a step moves at most delta on each axis, and the clamp
        /// in setNewPosition keeps the card within delta of originalPosition.
        /// </summary>
        private float delta = 4.0f;

        /// <summary>
        /// PI值 
        /// </summary>
        private float pi = 3.1415927f;

        /// <summary>
        /// 卡牌是否是正面朝上
        /// true：正面朝上   false：反面朝上
        /// </summary>
        private bool isFrontFace = true;

        /// <summary>
        /// 是否已翻牌
        /// </summary>
        public bool isSelected = false;

        /// <summary>
        /// 洗牌后的位置
        /// </summary>
        public Vector3 shufflePosition;

        /// <summary>
        /// 洗牌完成后的回调方法
        /// </summary>
        public Action onShuffleFinish;

        /// <summary>
        /// 播放洗牌撕纸音效,第一段的音效和洗牌同时发生
        /// </summary>
        public Action playShuffleSound1;

        /// <summary>
        /// 播放洗牌撕纸音效,第二段的音效是洗牌返回原位时发生
        /// </summary>
        public Action playShuffleSound2;


        #region 排队计时器
        /// <summary>
        /// Countdown in seconds to the next wander step; it starts at 0, so the first update after
        /// Move takes a step at once.
        /// </summary>
        private float curFloatSec;

        private int curIntSec;
        #endregion 排队计时器

        #region LUA

        /// <summary>
        /// init runs immediately, so card must already carry every named child and the BoxCollider,
        /// tween, Animation and callback components, or the lookups fail here.
        /// </summary>
        public RALREVANLuckyCardEvent(GameObject card) 
        {
            this.card = card;
            init();
        }

        void init()
        {
            // The collider stays off until shuffleInCoroutine turns it on after the card is back
            // in place.
            card.GetComponent<BoxCollider>().enabled = false;
            bgRoot = card.transform.Find("bg").gameObject;
            bgRoot.SetActive(true);

            // Start face up, front shown and back hidden, matching isFrontFace = true set below.
            front = card.transform.Find("bg/front").gameObject;
            front.SetActive(true);
            back = card.transform.Find("bg/back").gameObject;
            back.SetActive(false);

            // All glow, click and prize objects start hidden; later calls switch them on one by
            // one.
            commonEffect = card.transform.Find("commonEffect").gameObject;
            commonEffect.SetActive(false);
            commonLight = commonEffect.transform.Find("commonLight").gameObject;
            commonLight.SetActive(false);
            particle = commonEffect.transform.Find("Particle System").gameObject;
            particle.SetActive(false);
            huawen = commonEffect.transform.Find("huawen").gameObject;
            huawen.SetActive(false);

            clickEffect = card.transform.Find("clickEffect").gameObject;
            clickEffect.SetActive(false);
            boomlight = clickEffect.transform.Find("boomlight").gameObject;
            boomlight.SetActive(false);
            clickLight = clickEffect.transform.Find("clickLight").gameObject;
            clickLight.SetActive(false);

            awardRoot = card.transform.Find("item").gameObject;
            awardRoot.SetActive(false);
            bean = awardRoot.transform.Find("kuailedou").gameObject;
            bean.SetActive(false);
            crab = awardRoot.transform.Find("pangxie").gameObject;
            crab.SetActive(false);
            phoneFees = awardRoot.transform.Find("huafei").gameObject;
            phoneFees.SetActive(false);


            // Must come after the award lookups, since setCardColor also tints bean, crab and
            // phoneFees; white leaves the textures untinted.
            setCardColor(new Color(1, 1, 1));

            tPosition = card.GetComponent<TweenPosition>();
            tRotation = card.GetComponent<TweenRotation>();

            // Captured once here, so the shuffle's return point and the wander clamp ignore any
            // later move of the transform.
            originalPosition = card.transform.localPosition;
            position = originalPosition;


            isFrontFace = true;
            // Face swaps happen only when that component invokes onTurnHalfCallBack; this class
            // never calls ChangeFrontOrBack itself.
            card.GetComponent<RALREVANLuckyCardOnAnimCallBack>().onTurnHalfCallBack = ChangeFrontOrBack;
        }

        public void SetCallBackOnTurnFinish(Action action)
        {
            // Replaces any earlier onTurnFinishCallBack on the component instead of adding to it.
            card.GetComponent<RALREVANLuckyCardOnAnimCallBack>().onTurnFinishCallBack = action;
        }

        public void SetCallBackOnShuffleFinish(Action action)
        {
            // onShuffleFinish is cleared after it fires, so it has to be set again before each
            // Shuffle that should report back.
            onShuffleFinish = action;
        }

        /// <summary>
        /// 洗牌
        /// </summary>
        public void Shuffle()
        {
            // The coroutine runs on Main.instance because this class is not a MonoBehaviour and
            // cannot start one itself.
            Main.instance.StartCoroutine(shuffleInCoroutine());
        }

        /// <summary>
        /// 洗牌实现
        /// 随机定洗牌时间
        /// 最后发送洗牌完毕的回调
        /// </summary>
        /// <returns>The in coroutine.</returns>
        IEnumerator shuffleInCoroutine()
        {
            // Each card waits its own random 0.5 to 0.7 seconds, so cards shuffled together start
            // their flings at slightly different moments.
            float randomIdle = UnityEngine.Random.Range(0.5f, 0.7f);
            yield return new WaitForSeconds(randomIdle);

            // Both sound actions are called without a null check, so they must be assigned before
            // Shuffle runs.
            playShuffleSound1();

            float time = UnityEngine.Random.Range(0.2f, 0.4f);
            // The fling always starts from originalPosition, not from where the card
            // currently is.
            tPosition.from = originalPosition;
            tPosition.to = shufflePosition;
            tPosition.duration = time;
            tPosition.ResetToBeginning();
            tPosition.PlayForward();

            // 720 degrees on z is two full turns, so the card ends the spin at the orientation it
            // started with.
            tRotation.from = new Vector3(0, 0, 0);
            tRotation.to = new Vector3(0, 0, 720);
            tRotation.duration = time;
            tRotation.ResetToBeginning();
            tRotation.PlayForward();

            // Fixed one second counted from the start of the fling; with a fling time of 0.3 the
            // card rests 0.7 seconds at shufflePosition before flying back.
            yield return new WaitForSeconds(1f);

            playShuffleSound2();

            float time2 = UnityEngine.Random.Range(0.2f, 0.4f);
            tPosition.from = shufflePosition;
            tPosition.to = originalPosition;
            tPosition.duration = time2;
            tPosition.ResetToBeginning();
            tPosition.PlayForward();

            tRotation.from = new Vector3(0, 0, 0);
            tRotation.to = new Vector3(0, 0, 720);
            tRotation.duration = time2;
            tRotation.ResetToBeginning();
            tRotation.PlayForward();

            // Waiting out the return tween matters because Move reuses tPosition, and a wander
            // step started earlier would replace the flight back.
            yield return new WaitForSeconds(time2);

            // Wander, glow and clickability all start only after the card is back at
            // originalPosition.
            Move();
            enableCommonEffect();
            enableBoxCollider();

            if (onShuffleFinish != null)
            {
                onShuffleFinish();
                onShuffleFinish = null;
            }

        }

        //可以点击cardClick
        void enableBoxCollider()
        {
            card.GetComponent<BoxCollider>().enabled = true;
        }
        //禁止cardClick
        public void DisableBoxCollider()
        {
            card.GetComponent<BoxCollider>().enabled = false;
        }


        /// <summary>
        /// 启用背景发光
        /// </summary>
        void enableCommonEffect()
        {
            commonEffect.SetActive(true);
            commonLight.SetActive(true);
            huawen.SetActive(true);
            particle.SetActive(true);
        }

        /// <summary>
        /// 禁用背景发光
        /// </summary>
        public void DisableCommonEffect()
        {
            commonEffect.SetActive(false);
        }

        /// <summary>
        /// 翻牌
        /// </summary>
        public void onClick()
        {
            isSelected = true;
            // Selection is marked before the animation plays; the background glow is swapped for
            // the click effect.
            card.GetComponent<Animation>().Play("turncard");
            commonEffect.SetActive(false);
            clickEffect.SetActive(true);
            boomlight.SetActive(true);
        }

        /// <summary>
        /// 闪电
        /// </summary>
        public void PlayHighSpeedLight()
        {
            clickLight.SetActive(true);
        }

        public void TurnBack()
        {
            // A random 0.1 to 0.5 second delay, so several cards turned back together flip one
            // after another.
            Main.instance.StartCoroutine(delayTurn(UnityEngine.Random.Range(0.1f, 0.5f)));
        }

        IEnumerator delayTurn(float sec)
        {
            yield return new WaitForSeconds(sec);
            card.GetComponent<Animation>().Play("turncard");
        }

        /// <summary>
        /// 交换正面和反面
        /// </summary>
        public void ChangeFrontOrBack()
        {
            // A plain toggle: each call flips the face, so two calls return to the start; the
            // front side shows the prize, the back side shows huawen.
            if (isFrontFace == true)
            {
                back.SetActive(true);
                front.SetActive(false);
                huawen.SetActive(true);
                awardRoot.SetActive(false);
                isFrontFace = false;
            }
            else
            {
                back.SetActive(false);
                front.SetActive(true);
                huawen.SetActive(false);
                awardRoot.SetActive(true);
                isFrontFace = true;
            }
        }

        public void EnableAward()
        {
            // Shows the prize without changing isFrontFace, so a later ChangeFrontOrBack still
            // toggles from the recorded face.
            awardRoot.SetActive(true);
        }

        /// <summary>
        /// 设置奖品UI
        /// </summary>
        /// <param name="awardInfo">Award info.</param>
        public void SetAwardUI(RALREVANLuckyCardAwardInfo awardInfo)
        {
            // Exactly one prize object is shown per known type; any other type leaves all three
            // untouched.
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

        void setBean(RALREVANLuckyCardAwardInfo awardInfo)
        {
            // Level Null leaves the icons as they were, but the label below is still written.
            switch (awardInfo.level)
            {
                case AwardCountLevel.Null:
                    break;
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
            // The label is the count followed by a fixed suffix, for example a count of 500 gives
            // "500" plus that suffix.
            bean.transform.Find("Label").gameObject.GetComponent<UILabel>().text = awardInfo.count.ToString() + "快乐豆";
        }

        void setCrab(RALREVANLuckyCardAwardInfo awardInfo)
        {
            switch (awardInfo.level)
            {
                case AwardCountLevel.Null:
                    break;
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

            // The suffix is looked up by text ID through RALREVANTextManager instead of being
            // written here.
            crab.transform.Find("Label").gameObject.GetComponent<UILabel>().text = awardInfo.count.ToString() + RALREVANTextManager.Instance.GetByID("260009");
        }

        void setPhoneFees(RALREVANLuckyCardAwardInfo awardInfo)
        {
            // Only two icon levels exist here; Level3 or Null leaves both icons unchanged, though
            // the label is still set.
            switch (awardInfo.level)
            {
                case AwardCountLevel.Null:
                    break;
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

        /// <summary>
        /// 设置卡牌的主题颜色
        /// </summary>
        /// <param name="color">Color.</param>
        public void setCardColor(Color color)
        {
            // The same tint goes to both faces and to all three prizes, whether or not they are
            // showing.
            front.GetComponent<UITexture>().color = color;
            back.GetComponent<UITexture>().color = color;
            setSingleAwardColor(bean, color);
            setSingleAwardColor(crab, color);
            setSingleAwardColor(phoneFees, color);
        }

        void setSingleAwardColor(GameObject award, Color color)
        {
            award.transform.Find("icon0").gameObject.GetComponent<UITexture>().color = color;
            award.transform.Find("icon1").gameObject.GetComponent<UITexture>().color = color;
            // Any exception from the icon2 lookup is swallowed, so an award without an icon2 child
            // still gets its label tinted below.
            try
            {
                award.transform.Find("icon2").gameObject.GetComponent<UITexture>().color = color;
            }
            catch
            {

            }
            award.transform.Find("Label").gameObject.GetComponent<UILabel>().color = color;
        }

        //===============================

        public void Move()
        {
            // Each call adds one more subscription; calling Move twice makes update run twice per
            // frame until StopMove is called twice.
            Main.updateEvent += update;
        }

        /// <summary>
        /// 停止移动
        /// </summary>
        public void StopMove()
        {
            Main.updateEvent -= update;
        }

        private void update()
        {
            // Example: curFloatSec starts at 0 and drops to about -0.016 after one frame, so
            // curIntSec becomes -1 and a step fires. After the reset to 2, the next step fires
            // just over 2 seconds later, once the countdown goes below 0.
            curFloatSec -= Time.deltaTime;
            curIntSec = Mathf.FloorToInt(curFloatSec);
            if (curIntSec < 0)
            {
                setNewPosition();
                curFloatSec = 2f;
                curIntSec = 2;
            }
        }



        private void setNewPosition()
        {
            //弧度
            float radians = UnityEngine.Random.Range(0.0f, 2.0f) * pi;
            // The angle is uniform over 0 to 2π, and each of the eight 45-degree branches below
            // projects it onto the square of half side delta around position. One axis moves by
            // exactly delta and the other by delta times a tangent between 0 and 1. Example:
            // radians = π/6 takes the first branch and gives x + 4 and y + 4·tan(π/6) ≈ y + 2.31.
            float newPositionX = position.x;
            float newPositionY = position.y;
            if (radians >= 0 && radians <= 0.25f * pi)
            {
                newPositionX = position.x + delta;
                newPositionY = position.y + delta * Mathf.Tan(radians);

            }
            else if (radians > 0.25f * pi && radians <= 0.5f * pi)
            {
                // For angles near π/2 the tangent is very large, so the x offset shrinks toward 0
                // and the step goes almost straight up.
                newPositionX = position.x + delta / Mathf.Tan(radians);
                newPositionY = position.y + delta;

            }
            else if (radians > 0.5f * pi && radians <= 0.75f * pi)
            {
                float aux = radians - 0.5f * pi;

                newPositionX = position.x - delta * Mathf.Tan(aux);
                newPositionY = position.y + delta;


            }
            else if (radians > 0.75f * pi && radians <= pi)
            {
                //弧度的补角（辅助弧度）
                float aux = pi - radians;
                newPositionX = position.x - delta;
                newPositionY = position.y + delta * Mathf.Tan(aux);
            }
            else if (radians > pi && radians <= 1.25f * pi)
            {
                float aux = radians - pi;
                newPositionX = position.x - delta;
                newPositionY = position.y - delta * Mathf.Tan(aux);
            }
            else if (radians > 1.25f * pi && radians <= 1.5f * pi)
            {
                // 求弧度 
                float aux = 1.5f * pi - radians;
                newPositionX = position.x - delta * Mathf.Tan(aux);
                newPositionY = position.y - delta;

            }
            else if (radians > 1.5f * pi && radians <= 1.75f * pi)
            {
                // 求弧度 
                float aux = radians - 1.5f * pi;
                newPositionX = position.x + delta * Mathf.Tan(aux);
                newPositionY = position.y - delta;

            }
            else
            {
                // 求弧度 
                float aux = (2f * pi) - radians;

                newPositionX = position.x + delta;
                newPositionY = position.y - delta * Mathf.Tan(aux);


            }

            // Clamps the step target to the square of half side delta around
            // originalPosition, so repeated steps can never drift further than 4 units from
            // the rest position on either axis.
            if (newPositionX > originalPosition.x + delta)
            {
                // Example: with position already at originalPosition.x + 3, a rightward step gives
                // +7, which is cut back here to +4.
                newPositionX = originalPosition.x + delta;
            }
            else if (newPositionX < originalPosition.x - delta)
            {
                newPositionX = originalPosition.x - delta;
            }
            if (newPositionY > originalPosition.y + delta)
            {
                newPositionY = originalPosition.y + delta;
            }
            else if (newPositionY < originalPosition.y - delta)
            {
                newPositionY = originalPosition.y - delta;
            }

            if (tPosition != null)
            {
                // The tween starts from the previous target rather than the transform and lasts 2
                // seconds, matching the countdown in update, so each step about finishes before
                // the next begins.
                tPosition.from = position;
                tPosition.to = new Vector3(newPositionX, newPositionY);
                tPosition.duration = 2f;
                tPosition.ResetToBeginning();
                tPosition.PlayForward();
            }

            // The two-argument Vector3 sets z to 0, both for the tween target above and for the
            // next starting point.
            position = new Vector3(newPositionX, newPositionY);
        }
        #endregion LUA

    }
}
