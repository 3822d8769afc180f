/*
 * A luck box view variant that replaces the base box button with "BtnBox_dwkp" and drives a
 * progress bar from the luck wheel's cur_value and gamecount plus a locally accumulated nextValue.
 * SetNextValue adds increments (or resets on zero) and calls UpdateProcess. UpdateProcess plays a
 * pooled "+N" label for the gain since the last displayed total, then updates the slider and
 * labels, or switches to the "end" object once the ratio reaches 1, and records the displayed
 * total in preValue. Count labels are cloned from the "count" template, reused when inactive, and
 * hidden by Play after the clip length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
namespace BririBex
{
    /// <summary>
    /// 类说明:幸运宝箱 UI展示器
    /// </summary>
    public class RALREVANLuckBoxDwkpVController : RALREVANLuckBoxBaseVController
    {
        private GameObject progressObj;
        private UISlider progressSlider;
        private UILabel lbProgressLeftNumber;
        private UILabel lbProgressrightNumber;
        private GameObject end;
        private GameObject countTarget;
        /// <summary>
        /// Last displayed total (cur_value + nextValue), seeded from cur_value in InitSet;
        /// UpdateProcess subtracts it to find the gain to animate.
        /// </summary>
        private int preValue;  //上面值
        /// <summary>
        /// Running sum of increments shown on top of cur_value; SetNextValue(0) clears it.
        /// </summary>
        private int nextValue; //下个值
        private List<GameObject> countObjs;


        public RALREVANLuckBoxDwkpVController(SSWYUIAsset asset) : base(asset)
        {

        }
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            countObjs = new List<GameObject>();
            // The base button is hidden before _btnBox is re-pointed, so only this variant's
            // button can appear.
            _btnBox.gameObject.SetActive(false);
            _btnBox = _btnPanel.Find("BtnBox_dwkp").gameObject;
            // StartAt makes this panel's widgets draw from render queue 500 upward.
            _btnBox.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            _btnBox.GetComponent<UIPanel>().startingRenderQueue = 500;
            _btnBox.transform.Find("end").localPosition=new Vector3(420f,20f,0f);
            end = _btnBox.transform.Find("end").gameObject;
            UIEventListener.Get(_btnBox).onPress += PressBtnBoxEvent;
            progressObj = _btnBox.transform.Find("Progress Bar").gameObject;
            progressSlider = progressObj.GetComponent<UISlider>();
            lbProgressLeftNumber = _btnBox.transform.Find("Progress Bar/left").GetComponent<UILabel>();
            lbProgressrightNumber = _btnBox.transform.Find("Progress Bar/right").GetComponent<UILabel>();
            _effectbox = _endpanel.Find("chest/chest_effect_animalrun").gameObject;
            _effectbox.SetActive(false);
            countTarget = _btnBox.transform.Find("count").gameObject;
            // Ten count labels are pre-created; GetCountObj adds more only when all are
            // active.
            CreateCounts();
            InitSet();
        }
        /// <summary>
        /// 进度条显示初始化
        /// </summary>
        public override void InitSet()
        {
            base.InitSet();
            LuckWheel luckwheel = GameClient.GetLuckWheel();
            if (luckwheel != null)
            {
                // Seeding here means the first UpdateProcess animates only the gain made after
                // initialisation.
                preValue = luckwheel.cur_value;
            }
            else
            {
                preValue = 0; //不在牌局中
            }
        }
        /// <summary>
        /// 创建进度条中的  几
        /// </summary>
        void CreateCounts()
        {
            for (int i = 0; i < 10; i++)
            {
                Create();
            }
        }
        GameObject Create()
        {
            // Each clone sits under the button at unit scale and local origin, inactive until Play
            // uses it.
            GameObject g = GameObject.Instantiate(countTarget);
            g.transform.parent = _btnBox.transform;
            g.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
            g.transform.localPosition=new Vector3(0.0f,0.0f,0.0f);
            countObjs.Add(g);
            return g;
        }

        /// <summary>
        /// 获取可以可以复用的对象
        /// </summary>
        /// <returns>The count object.</returns>
        GameObject GetCountObj()
        {
            // Returns the first inactive label; Play activates it before its first yield, so the
            // next search skips it.
            for (int i = 0; i < countObjs.Count; i++)
            {
                if (!countObjs[i].activeSelf)
                {
                    return countObjs[i];
                }
            }
            return Create();
        }
        /// <summary>
        /// 播放动画
        /// </summary>
        /// <param name="g">G.</param>
        /// <param name="count">Count.</param>
        IEnumerator Play(GameObject g, int count)
        {
            g.SetActive(true);
            Animation anim = g.GetComponent<Animation>();
            g.transform.Find("Label").GetComponent<UILabel>().text = "+" + count;
            // The clip is sampled at time 0 and rewound so a reused label always starts from its
            // first frame.
            float waitTime = anim["luckbox_num"].length;
            Main.instance.AnimationSample(anim, "luckbox_num", 0);
            anim["luckbox_num"].normalizedTime = 0;
            anim.Play("luckbox_num");
            // The object is hidden only after the clip's full length, which frees it for reuse by
            // GetCountObj.
            yield return new WaitForSeconds(waitTime);
            // A label destroyed during the wait compares equal to null in Unity, so it is skipped.
            if (g != null)
            {
                g.SetActive(false);
            }
        }
        /// <summary>
        /// 进度条更新
        /// </summary>
        public override void UpdateProcess()
        {
            if (_view == null)
            {
                return;
            }
            _view.SetActive(true);
            LuckWheel luckwheel = GameClient.GetLuckWheel();
            if (luckwheel != null)
            {
                _btnBox.gameObject.SetActive(true);
                // A zero gamecount returns before any division, leaving the slider and labels as
                // they were.
                if (luckwheel.gamecount == 0)
                {
                    return;
                }
                // E.g. cur_value 3, nextValue 2, preValue 4 gives addValue 1 and shows "+1"; zero
                // or a drop shows nothing.
                int addValue = luckwheel.cur_value + nextValue - preValue;
                if (addValue > 0)
                {
                    Main.instance.StartCoroutine(Play(GetCountObj(), addValue));
                }

                // Float division: 5 of 10 games gives 0.5; a ratio of 1 or more shows "end"
                // instead of the bar.
                progressSlider.value = (luckwheel.cur_value+nextValue) * 1f / luckwheel.gamecount;
                if ((luckwheel.cur_value + nextValue) * 1f / luckwheel.gamecount >= 1.0f)
                {
                    end.SetActive(true);
                    progressObj.SetActive(false);
                }
                else
                {
                    progressObj.SetActive(true);
                    end.SetActive(false);
                    lbProgressLeftNumber.text = (luckwheel.cur_value + nextValue).ToString();
                    lbProgressrightNumber.text = "/ " + luckwheel.gamecount.ToString() + "局";
                }

                // Storing the shown total makes the next call animate only new progress.
                SetPreValue(luckwheel.cur_value + nextValue);
            }
            else
            {
                _btnBox.gameObject.SetActive(false);
            }
        }
        private void SetPreValue(int val)
        {
            preValue = val;
        }
        /// <summary>
        /// 因为多局时后台一次传的是和，所以前端为了实现动画效果自己处理了该值
        /// </summary>
        public override void SetNextValue(int val)
        {
            // E.g. SetNextValue(1) then SetNextValue(2) leaves nextValue at 3, and each call
            // redraws.
            if (val == 0)
            {
                nextValue = 0; //当为0时，就是更新动画的结束
            }
            else
            {
                nextValue += val;
            }
            UpdateProcess();
        }
    }
}
