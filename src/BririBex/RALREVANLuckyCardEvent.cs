using UnityEngine;
using System.Collections;
using System;
namespace BririBex
{
    public class RALREVANLuckyCardEvent
    {
        public GameObject cardVriSuf;
        private GameObject bgRootVriSuf;
        private GameObject frontVriSuf;
        private GameObject backVriSuf;
        private GameObject commonEffectVriSuf;
        private GameObject commonLightVriSuf;
        private GameObject particleVriSuf;
        private GameObject huawenVriSuf;
        private GameObject clickEffectVriSuf;
        private GameObject boomlightVriSuf;
        private GameObject clickLightVriSuf;
        private GameObject awardRootVriSuf;
        private GameObject beanVriSuf;
        private GameObject crabVriSuf;
        private GameObject phoneFeesVriSuf;
        private TweenPosition tPositionVriSuf;
        private TweenRotation tRotationVriSuf;
        private Vector3 positionVriSuf;
        //左上角开始停止移动时的原始位置
        private Vector3 originalPositionVriSuf;
        // 方形摇摆的半边长 
        private float x;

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
        public Vector3 shufflePositionVriSuf;

        /// <summary>
        /// 洗牌完成后的回调方法
        /// </summary>
        public Action onShuffleFinishVriSuf;

        /// <summary>
        /// 播放洗牌撕纸音效,第一段的音效和洗牌同时发生
        /// </summary>
        public Action playShuffleSound1VriSuf;

        /// <summary>
        /// 播放洗牌撕纸音效,第二段的音效是洗牌返回原位时发生
        /// </summary>
        public Action playShuffleSound2VriSuf;


        #region 排队计时器
        private float curFloatSec;

        private int curIntSec;
        #endregion 排队计时器

        #region LUA

        public RALREVANLuckyCardEvent(GameObject card) 
        {
            cardVriSuf = card;
            init();
        }

        /// <summary>
        /// Puts the card in its start state: front showing, every effect and prize hidden, and the
        /// collider off so it can't be picked until the shuffle ends. The localPosition captured
        /// here is the rest position that the shuffle returns to and that the drift is clamped
        /// around.
        /// </summary>
        void init()
        {
            cardVriSuf.GetComponent<BoxCollider>().enabled = false;
            bgRootVriSuf = cardVriSuf.transform.Find("bg").gameObject;
            bgRootVriSuf.SetActive(true);

            frontVriSuf = cardVriSuf.transform.Find("bg/front").gameObject;
            frontVriSuf.SetActive(true);
            backVriSuf = cardVriSuf.transform.Find("bg/back").gameObject;
            backVriSuf.SetActive(false);

            commonEffectVriSuf = cardVriSuf.transform.Find("commonEffect").gameObject;
            commonEffectVriSuf.SetActive(false);
            commonLightVriSuf = commonEffectVriSuf.transform.Find("commonLight").gameObject;
            commonLightVriSuf.SetActive(false);
            particleVriSuf = commonEffectVriSuf.transform.Find("Particle System").gameObject;
            particleVriSuf.SetActive(false);
            huawenVriSuf = commonEffectVriSuf.transform.Find("huawen").gameObject;
            huawenVriSuf.SetActive(false);

            clickEffectVriSuf = cardVriSuf.transform.Find("clickEffect").gameObject;
            clickEffectVriSuf.SetActive(false);
            boomlightVriSuf = clickEffectVriSuf.transform.Find("boomlight").gameObject;
            boomlightVriSuf.SetActive(false);
            clickLightVriSuf = clickEffectVriSuf.transform.Find("clickLight").gameObject;
            clickLightVriSuf.SetActive(false);

            awardRootVriSuf = cardVriSuf.transform.Find("item").gameObject;
            awardRootVriSuf.SetActive(false);
            beanVriSuf = awardRootVriSuf.transform.Find("kuailedou").gameObject;
            beanVriSuf.SetActive(false);
            crabVriSuf = awardRootVriSuf.transform.Find("pangxie").gameObject;
            crabVriSuf.SetActive(false);
            phoneFeesVriSuf = awardRootVriSuf.transform.Find("huafei").gameObject;
            phoneFeesVriSuf.SetActive(false);


            // Sets the card and all prize art to plain white. setSingleAwardColor needs icon0,
            // icon1 and Label under each prize object.
            setCardColor(new Color(1, 1, 1));

            tPositionVriSuf = cardVriSuf.GetComponent<TweenPosition>();
            tRotationVriSuf = cardVriSuf.GetComponent<TweenRotation>();

            originalPositionVriSuf = cardVriSuf.transform.localPosition;
            positionVriSuf = originalPositionVriSuf;


            isFrontFace = true;
            // The "turncard" animation calls this at its halfway point to swap the visible face.
            cardVriSuf.GetComponent<RALREVANLuckyCardOnAnimCallBack>().onTurnHalfCallBack = ChangeFrontOrBack;
        }

        public void SetCallBackOnTurnFinish(Action action)
        {
            cardVriSuf.GetComponent<RALREVANLuckyCardOnAnimCallBack>().onTurnFinishCallBack = action;
        }

        public void SetCallBackOnShuffleFinish(Action action)
        {
            onShuffleFinishVriSuf = action;
        }

        /// <summary>
        /// 洗牌
        /// </summary>
        public void Shuffle()
        {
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
            float randomIdle = UnityEngine.Random.Range(0.5f, 0.7f);
            yield return new WaitForSeconds(randomIdle);

            playShuffleSound1VriSuf();

            float time = UnityEngine.Random.Range(0.2f, 0.4f);
            // The fling always starts from originalPositionVriSuf, not from where the card
            // currently is.
            tPositionVriSuf.from = originalPositionVriSuf;
            tPositionVriSuf.to = shufflePositionVriSuf;
            tPositionVriSuf.duration = time;
            tPositionVriSuf.ResetToBeginning();
            tPositionVriSuf.PlayForward();

            tRotationVriSuf.from = new Vector3(0, 0, 0);
            tRotationVriSuf.to = new Vector3(0, 0, 720);
            tRotationVriSuf.duration = time;
            tRotationVriSuf.ResetToBeginning();
            tRotationVriSuf.PlayForward();

            yield return new WaitForSeconds(1f);

            playShuffleSound2VriSuf();

            float time2 = UnityEngine.Random.Range(0.2f, 0.4f);
            tPositionVriSuf.from = shufflePositionVriSuf;
            tPositionVriSuf.to = originalPositionVriSuf;
            tPositionVriSuf.duration = time2;
            tPositionVriSuf.ResetToBeginning();
            tPositionVriSuf.PlayForward();

            tRotationVriSuf.from = new Vector3(0, 0, 0);
            tRotationVriSuf.to = new Vector3(0, 0, 720);
            tRotationVriSuf.duration = time2;
            tRotationVriSuf.ResetToBeginning();
            tRotationVriSuf.PlayForward();

            // This waits exactly as long as the return tween, so Move takes over the same
            // TweenPosition only after the card is back in place.
            yield return new WaitForSeconds(time2);

            Move();
            enableCommonEffect();
            enableBoxCollider();

            // The callback is cleared after it fires, so each Shuffle reports once. A later
            // shuffle needs SetCallBackOnShuffleFinish to be called again.
            if (onShuffleFinishVriSuf != null)
            {
                onShuffleFinishVriSuf();
                onShuffleFinishVriSuf = null;
            }

        }

        //可以点击cardClick
        void enableBoxCollider()
        {
            cardVriSuf.GetComponent<BoxCollider>().enabled = true;
        }
        //禁止cardClick
        public void DisableBoxCollider()
        {
            cardVriSuf.GetComponent<BoxCollider>().enabled = false;
        }


        /// <summary>
        /// 启用背景发光
        /// </summary>
        void enableCommonEffect()
        {
            commonEffectVriSuf.SetActive(true);
            commonLightVriSuf.SetActive(true);
            huawenVriSuf.SetActive(true);
            particleVriSuf.SetActive(true);
        }

        /// <summary>
        /// 禁用背景发光
        /// </summary>
        public void DisableCommonEffect()
        {
            commonEffectVriSuf.SetActive(false);
        }

        /// <summary>
        /// 翻牌
        /// </summary>
        public void onClick()
        {
            // The "turncard" animation flips the card, and the shuffle glow is replaced by the
            // click effect.
            isSelected = true;
            cardVriSuf.GetComponent<Animation>().Play("turncard");
            commonEffectVriSuf.SetActive(false);
            clickEffectVriSuf.SetActive(true);
            boomlightVriSuf.SetActive(true);
        }

        /// <summary>
        /// 闪电
        /// </summary>
        public void PlayHighSpeedLight()
        {
            clickLightVriSuf.SetActive(true);
        }

        public void TurnBack()
        {
            // A random 0.1–0.5 s delay before turning back.
            Main.instance.StartCoroutine(delayTurn(UnityEngine.Random.Range(0.1f, 0.5f)));
        }

        IEnumerator delayTurn(float sec)
        {
            yield return new WaitForSeconds(sec);
            cardVriSuf.GetComponent<Animation>().Play("turncard");
        }

        /// <summary>
        /// 交换正面和反面
        /// </summary>
        public void ChangeFrontOrBack()
        {
            if (isFrontFace == true)
            {
                backVriSuf.SetActive(true);
                frontVriSuf.SetActive(false);
                huawenVriSuf.SetActive(true);
                awardRootVriSuf.SetActive(false);
                isFrontFace = false;
            }
            else
            {
                backVriSuf.SetActive(false);
                frontVriSuf.SetActive(true);
                huawenVriSuf.SetActive(false);
                awardRootVriSuf.SetActive(true);
                isFrontFace = true;
            }
        }

        public void EnableAward()
        {
            awardRootVriSuf.SetActive(true);
        }

        /// <summary>
        /// 设置奖品UI
        /// </summary>
        /// <param name="awardInfo">Award info.</param>
        public void SetAwardUI(RALREVANLuckyCardAwardInfo awardInfo)
        {
            switch (awardInfo.typeVriSuf)
            {
                case RALREVANAwardType.Bean:
                    beanVriSuf.SetActive(true);
                    crabVriSuf.SetActive(false);
                    phoneFeesVriSuf.SetActive(false);
                    setBean(awardInfo);
                    break;
                case RALREVANAwardType.Crab:
                    beanVriSuf.SetActive(false);
                    crabVriSuf.SetActive(true);
                    phoneFeesVriSuf.SetActive(false);
                    setCrab(awardInfo);
                    break;
                case RALREVANAwardType.PhoneFees:
                    beanVriSuf.SetActive(false);
                    crabVriSuf.SetActive(false);
                    phoneFeesVriSuf.SetActive(true);
                    setPhoneFees(awardInfo);
                    break;
            }
        }

        void setBean(RALREVANLuckyCardAwardInfo awardInfo)
        {
            // For AwardCountLevel.Null the icons are left as they were and only the label is
            // updated.
            switch (awardInfo.levelVriSuf)
            {
                case AwardCountLevel.Null:
                    break;
                case AwardCountLevel.Level1:
                    beanVriSuf.transform.Find("icon0").gameObject.SetActive(true);
                    beanVriSuf.transform.Find("icon1").gameObject.SetActive(false);
                    beanVriSuf.transform.Find("icon2").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level2:
                    beanVriSuf.transform.Find("icon0").gameObject.SetActive(false);
                    beanVriSuf.transform.Find("icon1").gameObject.SetActive(true);
                    beanVriSuf.transform.Find("icon2").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level3:
                    beanVriSuf.transform.Find("icon0").gameObject.SetActive(false);
                    beanVriSuf.transform.Find("icon1").gameObject.SetActive(false);
                    beanVriSuf.transform.Find("icon2").gameObject.SetActive(true);
                    break;
            }
            beanVriSuf.transform.Find("Label").gameObject.GetComponent<UILabel>().text = awardInfo.countVriSuf.ToString() + "快乐豆";
        }

        void setCrab(RALREVANLuckyCardAwardInfo awardInfo)
        {
            switch (awardInfo.levelVriSuf)
            {
                case AwardCountLevel.Null:
                    break;
                case AwardCountLevel.Level1:
                    crabVriSuf.transform.Find("icon0").gameObject.SetActive(true);
                    crabVriSuf.transform.Find("icon1").gameObject.SetActive(false);
                    crabVriSuf.transform.Find("icon2").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level2:
                    crabVriSuf.transform.Find("icon0").gameObject.SetActive(false);
                    crabVriSuf.transform.Find("icon1").gameObject.SetActive(true);
                    crabVriSuf.transform.Find("icon2").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level3:
                    crabVriSuf.transform.Find("icon0").gameObject.SetActive(false);
                    crabVriSuf.transform.Find("icon1").gameObject.SetActive(false);
                    crabVriSuf.transform.Find("icon2").gameObject.SetActive(true);
                    break;
            }

            // The crab unit text comes from the text table by id, while the bean and phone credit
            // units are written directly into the code.
            crabVriSuf.transform.Find("Label").gameObject.GetComponent<UILabel>().text = awardInfo.countVriSuf.ToString() + RALREVANTextManager.Instance.GetByID("260009");
        }

        void setPhoneFees(RALREVANLuckyCardAwardInfo awardInfo)
        {
            // Phone credit has only two icon levels. Level3 or Null leave the icons unchanged.
            switch (awardInfo.levelVriSuf)
            {
                case AwardCountLevel.Null:
                    break;
                case AwardCountLevel.Level1:
                    phoneFeesVriSuf.transform.Find("icon0").gameObject.SetActive(true);
                    phoneFeesVriSuf.transform.Find("icon1").gameObject.SetActive(false);
                    break;
                case AwardCountLevel.Level2:
                    phoneFeesVriSuf.transform.Find("icon0").gameObject.SetActive(false);
                    phoneFeesVriSuf.transform.Find("icon1").gameObject.SetActive(true);
                    break;
            }

            phoneFeesVriSuf.transform.Find("Label").gameObject.GetComponent<UILabel>().text = awardInfo.countVriSuf.ToString() + "元 话费";
        }

        /// <summary>
        /// 设置卡牌的主题颜色
        /// </summary>
        /// <param name="color">Color.</param>
        public void setCardColor(Color color)
        {
            frontVriSuf.GetComponent<UITexture>().color = color;
            backVriSuf.GetComponent<UITexture>().color = color;
            setSingleAwardColor(beanVriSuf, color);
            setSingleAwardColor(crabVriSuf, color);
            setSingleAwardColor(phoneFeesVriSuf, color);
        }

        /// <summary>
        /// Prize objects may have no icon2. Phone credit only uses icon0 and icon1, and the
        /// exception from the missing child is caught and ignored.
        /// </summary>
        void setSingleAwardColor(GameObject award, Color color)
        {
            award.transform.Find("icon0").gameObject.GetComponent<UITexture>().color = color;
            award.transform.Find("icon1").gameObject.GetComponent<UITexture>().color = color;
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
            // Each call adds another handler. Calling Move twice without StopMove runs update
            // twice per frame and doubles the drift rate.
            Main.updateEvent += update;
        }

        /// <summary>
        /// 停止移动
        /// </summary>
        public void StopMove()
        {
            // Removes a single subscription, so it must be called once for each Move.
            Main.updateEvent -= update;
        }

        /// <summary>
        /// Runs every frame while subscribed to Main.updateEvent. A new drift step starts once the
        /// countdown falls below zero. curFloatSec begins at 0, so the first step starts on the
        /// first frame, and after that roughly every 3 seconds: the floor only goes negative once
        /// the 2 set here has dropped past 0.
        /// </summary>
        private void update()
        {
            curFloatSec -= Time.deltaTime;
            curIntSec = Mathf.FloorToInt(curFloatSec);
            if (curIntSec < 0)
            {
                setNewPosition();
                curFloatSec = 2f;
                curIntSec = 2;
            }
        }



        /// <summary>
        /// Picks a random direction and moves the current point delta (4) units along it until it
        /// hits a square of half side delta around that point. Example: at 0.1π the step is (+4,
        /// +4·tan(0.1π) ≈ +1.3). Each eighth of the circle uses the tangent of the angle measured
        /// from its nearest axis, so the tangent stays within 0..1 and never blows up near π/2.
        /// </summary>
        private void setNewPosition()
        {
            //弧度
            float radians = UnityEngine.Random.Range(0.0f, 2.0f) * pi;
            float newPositionX = positionVriSuf.x;
            float newPositionY = positionVriSuf.y;
            if (radians >= 0 && radians <= 0.25f * pi)
            {
                newPositionX = positionVriSuf.x + delta;
                newPositionY = positionVriSuf.y + delta * Mathf.Tan(radians);

            }
            else if (radians > 0.25f * pi && radians <= 0.5f * pi)
            {
                newPositionX = positionVriSuf.x + delta / Mathf.Tan(radians);
                newPositionY = positionVriSuf.y + delta;

            }
            else if (radians > 0.5f * pi && radians <= 0.75f * pi)
            {
                float aux = radians - 0.5f * pi;

                newPositionX = positionVriSuf.x - delta * Mathf.Tan(aux);
                newPositionY = positionVriSuf.y + delta;


            }
            else if (radians > 0.75f * pi && radians <= pi)
            {
                //弧度的补角（辅助弧度）
                float aux = pi - radians;
                newPositionX = positionVriSuf.x - delta;
                newPositionY = positionVriSuf.y + delta * Mathf.Tan(aux);
            }
            else if (radians > pi && radians <= 1.25f * pi)
            {
                float aux = radians - pi;
                newPositionX = positionVriSuf.x - delta;
                newPositionY = positionVriSuf.y - delta * Mathf.Tan(aux);
            }
            else if (radians > 1.25f * pi && radians <= 1.5f * pi)
            {
                // 求弧度 
                float aux = 1.5f * pi - radians;
                newPositionX = positionVriSuf.x - delta * Mathf.Tan(aux);
                newPositionY = positionVriSuf.y - delta;

            }
            else if (radians > 1.5f * pi && radians <= 1.75f * pi)
            {
                // 求弧度 
                float aux = radians - 1.5f * pi;
                newPositionX = positionVriSuf.x + delta * Mathf.Tan(aux);
                newPositionY = positionVriSuf.y - delta;

            }
            else
            {
                // 求弧度 
                float aux = (2f * pi) - radians;

                newPositionX = positionVriSuf.x + delta;
                newPositionY = positionVriSuf.y - delta * Mathf.Tan(aux);


            }

            // Clamps the step target to the square of half side delta around
            // originalPositionVriSuf, so repeated steps can never drift further than 4 units from
            // the rest position on either axis.
            if (newPositionX > originalPositionVriSuf.x + delta)
            {
                newPositionX = originalPositionVriSuf.x + delta;
            }
            else if (newPositionX < originalPositionVriSuf.x - delta)
            {
                newPositionX = originalPositionVriSuf.x - delta;
            }
            if (newPositionY > originalPositionVriSuf.y + delta)
            {
                newPositionY = originalPositionVriSuf.y + delta;
            }
            else if (newPositionY < originalPositionVriSuf.y - delta)
            {
                newPositionY = originalPositionVriSuf.y - delta;
            }

            if (tPositionVriSuf != null)
            {
                tPositionVriSuf.from = positionVriSuf;
                // The new Vector3 takes a z of 0, so any z in the rest position is dropped after
                // the first drift step.
                tPositionVriSuf.to = new Vector3(newPositionX, newPositionY);
                tPositionVriSuf.duration = 2f;
                tPositionVriSuf.ResetToBeginning();
                tPositionVriSuf.PlayForward();
            }

            // The next step starts from this target even if the 2 second tween has not reached it
            // yet.
            positionVriSuf = new Vector3(newPositionX, newPositionY);
        }
        #endregion LUA

    }
}
