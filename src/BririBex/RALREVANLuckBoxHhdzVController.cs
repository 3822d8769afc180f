/*
 * A luck box view variant that replaces the base box button with "BtnBox_hhdz" and shows the luck
 * wheel's cur_value out of gamecount on a slider with text labels. It switches to the "end" object
 * when cur_value is exactly one below gamecount. It also builds the same reusable "+N" label pool
 * and Play coroutine as the other variants. preValue tracks the last cur_value seen through
 * InitSet and UpdateProcess.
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
    public class RALREVANLuckBoxHhdzVController : RALREVANLuckBoxBaseVController
    {
        private GameObject progressObj;
        private UISlider progressSlider;
        private UILabel lbProgressLeftNumber;
        private UILabel lbProgressrightNumber;
        private GameObject end;
        private GameObject countTarget;
        /// <summary>
        /// Last cur_value seen; written through SetPreValue by InitSet and UpdateProcess.
        /// </summary>
        private int preValue;
        private List<GameObject> countObjs;


        public RALREVANLuckBoxHhdzVController(SSWYUIAsset asset) : base(asset)
        {
        }
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            countObjs = new List<GameObject>();
            // The base button is hidden before _btnBox is re-pointed to this variant's button.
            _btnBox.gameObject.SetActive(false);
            _btnBox = _btnPanel.Find("BtnBox_hhdz").gameObject;
            end = _btnBox.transform.Find("end").gameObject;
            UIEventListener.Get(_btnBox).onPress += PressBtnBoxEvent;
            progressObj = _btnBox.transform.Find("Progress Bar").gameObject;
            progressSlider = progressObj.GetComponent<UISlider>();
            lbProgressLeftNumber = _btnBox.transform.Find("Progress Bar/left").GetComponent<UILabel>();
            lbProgressrightNumber = _btnBox.transform.Find("Progress Bar/right").GetComponent<UILabel>();
            _effectbox = _endpanel.Find("chest/chest_effect_hhdz").gameObject;
            _effectbox.SetActive(false);
            countTarget = _btnBox.transform.Find("count").gameObject;
            // Ten labels are cloned up front; GetCountObj creates more only when all are active.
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
                SetPreValue(luckwheel.cur_value);
                
            }
            else
            {
                SetPreValue(0); //不在牌局中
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
            // Each clone sits under the button at unit scale and local origin, and is added to the
            // pool.
            GameObject g = GameObject.Instantiate(countTarget);
            g.transform.parent = _btnBox.transform;
            g.transform.localScale = Vector3.one;
            g.transform.localPosition = Vector3.zero;
            countObjs.Add(g);
            return g;
        }

        /// <summary>
        /// 获取可以可以复用的对象
        /// </summary>
        /// <returns>The count object.</returns>
        GameObject GetCountObj()
        {
            // Returns the first inactive label; otherwise a new one is created and pooled.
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
            float waitTime = anim["luckbox_num"].length;
            // Rewinding to time 0 makes a reused label replay from the first frame; after the clip
            // length it is hidden unless destroyed.
            Main.instance.AnimationSample(anim, "luckbox_num", 0);
            anim["luckbox_num"].normalizedTime = 0;
            anim.Play("luckbox_num");
            yield return new WaitForSeconds(waitTime);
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
                // A zero gamecount returns before dividing, leaving the previous display.
                if (luckwheel.gamecount == 0)
                {
                    return;
                }
                // E.g. cur_value 4 with gamecount 10 gives a slider value of 0.4.
                progressSlider.value = luckwheel.cur_value * 1f / luckwheel.gamecount;
                // With gamecount 10, "end" shows only at cur_value 9, where the slider reads 0.9;
                // any other value shows the bar and labels.
                if (luckwheel.cur_value == luckwheel.gamecount - 1)
                {
                    end.SetActive(true);
                    progressObj.SetActive(false);
                }
                else
                {
                    progressObj.SetActive(true);
                    end.SetActive(false);
                    lbProgressLeftNumber.text = luckwheel.cur_value.ToString();
                    lbProgressrightNumber.text = "/ " + luckwheel.gamecount.ToString() + " 局";
                }
                SetPreValue(luckwheel.cur_value);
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
    }
}
