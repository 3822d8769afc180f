/*
 * The view for choosing between two pay options. After initialisation it finds the left, right and
 * close buttons under UseBoxPanel and registers a callback that runs after each button's click
 * tween. A close click reports the button's object name to the mediator through the function
 * event. Left and right clicks hide the panel and go through ShowStore with index 0 or 1. When
 * RechargeItem_Yh.next_step is 5 or 6, ShowStore sends "open store" with a fixed body. Otherwise
 * it shows the store, sets ids and czType on the store proxy, then sends "StoreMediatorpaytype".
 */
using UnityEngine;
using ElteNo.CBase;

namespace BririBex
{
    /// <summary>
    /// 选择支付类型界面
    /// </summary>
    public class RALREVANChoosePayTypeVController : RALREVANViewBase
    {
        private bool _isShow = false;

        public event System.Action<string> function;
        private GameObject _mainBtns;

        //左右某个支付
        private GameObject leftBtn;
        private GameObject rightBtn;

        //关闭支付界面
        private GameObject closeBtn;

        //构造方法
        public RALREVANChoosePayTypeVController(SSWYUIAsset asset)
            : base(asset)
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();


            //左边2个按钮
            leftBtn = this._view.transform.Find("UseBoxPanel/group/0/button").gameObject;
            // SetTarget binds the button as the object handed to the callback, which is how
            // OnClick can pass its name on.
            EffectButtonEvent.Get(leftBtn).SetTarget(leftBtn);
            EffectButtonEvent.Get(leftBtn).SetPlayTweenFinishCallBackWithObj(OnClickLeft);

            rightBtn = this._view.transform.Find("UseBoxPanel/group/1/button").gameObject;
            EffectButtonEvent.Get(rightBtn).SetTarget(rightBtn);
            EffectButtonEvent.Get(rightBtn).SetPlayTweenFinishCallBackWithObj(OnClickRight);


            //关闭支付按钮
            closeBtn = this._view.transform.Find("UseBoxPanel/btnClose").gameObject;
            EffectButtonEvent.Get(closeBtn).SetTarget(closeBtn);
            // The object passed here is named btnClose, the exact string the mediator's Function
            // matches.
            EffectButtonEvent.Get(closeBtn).SetPlayTweenFinishCallBackWithObj(OnClick);

        }

        // 显示说明
        public void ShowChooseUi()
        {
            // Show and hide toggle only UseBoxPanel; the view itself stays alive, so the
            // mediator's SHOW can bring the panel back.
            this._view.transform.Find("UseBoxPanel").gameObject.SetActive(true);
        }

        //隐藏说明
        public void HideChooseUi()
        {
            this._view.transform.Find("UseBoxPanel").gameObject.SetActive(false);
        }

        //点击关闭按钮
        private void OnClick(GameObject go)
        {
            // Invoking an event with no subscribers throws, hence the null check.
            if (function != null)
            {
                function(go.name);
            }
        }


        /// <summary>
        /// //点击左边钻石
        /// </summary>
        private void OnClickLeft(GameObject go)
        {
            // Index 0 is the left (diamond) option and 1 the right (phone credit) option; the same
            // split picks both the store page and czType.
            ShowStore(0);
        }

        //点击右边的话费
        private void  OnClickRight(GameObject go)
        {
            ShowStore(1);
        }

        //打开商城界面
        void ShowStore(int iIndex)
        {
            // The panel is hidden before either store route, so it does not stay on top of the
            // store.
            HideChooseUi();

            // Steps 5 and 6 bypass the store proxy setup entirely: only an "open store"
            // notification is sent, with body -10 for the left option and -11 for the right.
            if (RechargeItem_Yh.next_step == 5
                || RechargeItem_Yh.next_step == 6
                )
            {
                if (iIndex == 0)
                    GameFacade.Instance.SendNotification("open store", -10);
                else
                    GameFacade.Instance.SendNotification("open store", -11);
            }
            else
            {
                // On this route the store is shown first, with body 0, before its proxy fields are
                // filled.
                GameFacade.Instance.SendNotification("StoreMediatorshow", 0); //显示商城
                int ids = 0;
                RALREVANStorePController storePController = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
                // ids tracks the position in the list. For pay_values [6, 30, 98] and cz_price 30,
                // the first item fails and ids becomes 1, then the second matches and sets
                // storePController.ids = 1. The break means the first match wins.
                foreach (var item in RechargeItemList.diamond_rechargeItemList)
                {
                    if (item.pay_value == RechargeItem_Yh.cz_price)
                    {
                        // If no item matches, ids keeps its previous value.
                        storePController.ids = ids;
                        break;
                    }
                    ids += 1;
                }
                // czType follows the clicked side: 0 for left, 1 for right.
                if (iIndex == 0)
                    storePController.czType = 0;
                else
                    storePController.czType = 1;

                // Sent last, after ids and czType are set, so the store reads the new
                // values.
                GameFacade.Instance.SendNotification("StoreMediatorpaytype");

            }
        }

    }
}
