using UnityEngine;
namespace BririBex
{

    /// <summary>
    /// One prefab holds two panels, the purchase panel MonthcardCz and the claim panel
    /// monthcardget. Only one is active at a time.
    /// </summary>
    public class RALREVANMonthCardVController : RALREVANViewBase
    {

        Transform mMonthcardCzVriSuf;
        Transform mMonthcardgetVriSuf;

        Transform _effectVriSuf;

        RALREVANMonthCardPController mProxyVriSuf;

        public System.Action<GameObject> function;
        /// <summary> 构造函数 </summary>
        /// <param name="asset">资源</param>
        public RALREVANMonthCardVController(SSWYUIAsset asset) : base(asset)
        {

        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            mProxyVriSuf = GameFacade.Instance.RetrieveProxy(RALREVANMonthCardPController.NAME) as RALREVANMonthCardPController;
            mMonthcardCzVriSuf = _view.transform.Find("MonthcardCz");
            mMonthcardgetVriSuf =_view.transform.Find("monthcardget");
            // Both panels start hidden. A show method turns one of them on.
            mMonthcardCzVriSuf.gameObject.SetActive(false);
            mMonthcardgetVriSuf.gameObject.SetActive(false);

            _effectVriSuf = _view.transform.Find("effect");

        }


        public void Prog_ShowMonthCardCz()
        {
            // Without card data the screen stays as it is and no button is wired.
            if (mProxyVriSuf.Vipcard != null)
            {
                // Turning the effect off and back on makes it restart each time a panel is shown.
                _effectVriSuf.gameObject.SetActive(false);
                _effectVriSuf.gameObject.SetActive(true);

                mMonthcardgetVriSuf.gameObject.SetActive(false);
                mMonthcardCzVriSuf.gameObject.SetActive(true);
                mMonthcardCzVriSuf.Find("buyInfo/left").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110092", mProxyVriSuf.Vipcard.buy_price.ToString());
                mMonthcardCzVriSuf.Find("buyInfo/center").GetComponent<UILabel>().text = mProxyVriSuf.TarnsFormNum(mProxyVriSuf.Vipcard.all_money);
                mMonthcardCzVriSuf.Find("buyInfo/right").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110094");

                mMonthcardCzVriSuf.Find("monthCardInfo/bgtop/leftinfo").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110095");
                mMonthcardCzVriSuf.Find("monthCardInfo/bgtop/rightinfo/count").GetComponent<UILabel>().text = mProxyVriSuf.TarnsFormNum(mProxyVriSuf.Vipcard.first_money);
                mMonthcardCzVriSuf.Find("monthCardInfo/bgtop/rightinfo/dou").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110097");

                mMonthcardCzVriSuf.Find("monthCardInfo/bgdown/leftinfo").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110098", mProxyVriSuf.Vipcard.vip_days.ToString());
                mMonthcardCzVriSuf.Find("monthCardInfo/bgdown/rightinfo/count").GetComponent<UILabel>().text = mProxyVriSuf.TarnsFormNum(mProxyVriSuf.Vipcard.day_money);
                mMonthcardCzVriSuf.Find("monthCardInfo/bgdown/rightinfo/dou").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110097");
                GameObject btncz = mMonthcardCzVriSuf.Find("btnCz").gameObject;
                // The purchase button reports after its tween finishes and forwards to function,
                // which dispatches by the name btnCz.
                EffectButtonEvent.Get(btncz).SetTarget(btncz, btncz);
                EffectButtonEvent.Get(btncz).SetPlayTweenFinishCallBackWithObj(Prog_PressBtnChange);

                GameObject btnExit = mMonthcardCzVriSuf.Find("btnExit").gameObject;

                // Clearing onPress first stops handlers from stacking when the panel is shown more
                // than once.
                UIEventListener.Get(btnExit).onPress = null;
                UIEventListener.Get(btnExit).onPress += Prog_PressExit;
                // The exit button is also registered with the input manager, which receives the
                // same function delegate.
                RALREVANInputMng.instance.Add(btnExit, function);

            }
        }

        private void Prog_PressBtnChange(GameObject go)
        {
                // function must be assigned before any button fires. The mediator assigns it in
                // Prog_Init.
                function(go);
        }
        private void Prog_PressExit(GameObject go, bool flag)
        {
            // NGUI passes true on press-down and false on release, so exit fires only on
            // press-down.
            if (flag)
            {
                function(go);
            }
        }
        public void Prog_ShowMonthCardGetMoney()
        {
            if (mProxyVriSuf.Vipcard != null)
            {
                _effectVriSuf.gameObject.SetActive(false);
                _effectVriSuf.gameObject.SetActive(true);

                mMonthcardCzVriSuf.gameObject.SetActive(false);
                mMonthcardgetVriSuf.gameObject.SetActive(true);

                mMonthcardgetVriSuf.Find("getInfo/left").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110100");
                mMonthcardgetVriSuf.Find("getInfo/center").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110101", mProxyVriSuf.TarnsFormNum(mProxyVriSuf.Vipcard.day_money));
                mMonthcardgetVriSuf.Find("getInfo/right").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110102");

                mMonthcardgetVriSuf.Find("mcardtime/left").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110103");
                mMonthcardgetVriSuf.Find("mcardtime/center").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110104", mProxyVriSuf.Vipcard.left_day.ToString());
                mMonthcardgetVriSuf.Find("mcardtime/right").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110105");


                GameObject btnExit = mMonthcardgetVriSuf.Find("btnExit").gameObject;
                UIEventListener.Get(btnExit).onPress = null;
                UIEventListener.Get(btnExit).onPress += Prog_PressExit;
                RALREVANInputMng.instance.Add(btnExit, function);

                GameObject btnget = mMonthcardgetVriSuf.Find("btnget").gameObject;
                GameObject backmask = mMonthcardgetVriSuf.Find("getIcon").gameObject;
                EffectButtonEvent.Get(btnget).SetTarget(btnget, btnget);
                EffectButtonEvent.Get(btnget).SetPlayTweenFinishCallBackWithObj(Prog_PressBtnGet);
                // When today_money is 0 the getIcon shows and btnget is hidden. When it is nonzero
                // only the button shows.
                backmask.SetActive(mProxyVriSuf.Vipcard.today_money == 0);
                btnget.SetActive(mProxyVriSuf.Vipcard.today_money != 0);

            }
        }
        private void Prog_PressBtnGet(GameObject go)
        {
                function(go);
        }
    }
}
