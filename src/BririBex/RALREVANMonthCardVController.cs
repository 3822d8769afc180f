/*
 * The view for the month-card screen, holding two panels: recharge ("MonthcardCz") and claim
 * ("monthcardget"). Prog_InitView resolves the proxy and both panels and hides them. It must run
 * before either Show method, which dereference those fields. Each Show method fills labels from
 * the proxy's card, restarts the effect object and wires the panel's buttons. Every button press
 * ends in the function delegate with the pressed GameObject, and the mediator attaches its
 * Function there in Init.
 */
using UnityEngine;
namespace BririBex
{

    public class RALREVANMonthCardVController : RALREVANViewBase
    {

        Transform mMonthcardCz;
        Transform mMonthcardget;

        Transform _effect;

        RALREVANMonthCardPController mProxy;

        /// <summary>
        /// This is a public delegate field. The mediator adds its handler with += and removes it in
        /// OnRemove.
        /// </summary>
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
            // Only the proxy is cached. Vipcard itself is read fresh on each access.
            mProxy = GameFacade.Instance.RetrieveProxy(RALREVANMonthCardPController.NAME) as RALREVANMonthCardPController;
            mMonthcardCz = _view.transform.Find("MonthcardCz");
            mMonthcardget =_view.transform.Find("monthcardget");
            // Both panels start hidden, so nothing appears until LoadFinish picks one.
            mMonthcardCz.gameObject.SetActive(false);
            mMonthcardget.gameObject.SetActive(false);

            _effect = _view.transform.Find("effect");

        }


        public void ShowMonthCardCz()
        {
            // With no card, the method does nothing and the recharge panel stays hidden.
            if (mProxy.Vipcard != null)
            {
                // Deactivating and then reactivating the effect object makes its enable handling
                // run again on every show.
                _effect.gameObject.SetActive(false);
                _effect.gameObject.SetActive(true);

                // Turning the other panel off first keeps only one panel visible.
                mMonthcardget.gameObject.SetActive(false);
                mMonthcardCz.gameObject.SetActive(true);
                mMonthcardCz.Find("buyInfo/left").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110092", mProxy.Vipcard.buy_price.ToString());
                mMonthcardCz.Find("buyInfo/center").GetComponent<UILabel>().text = mProxy.TarnsFormNum(mProxy.Vipcard.all_money);
                mMonthcardCz.Find("buyInfo/right").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110094");

                mMonthcardCz.Find("monthCardInfo/bgtop/leftinfo").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110095");
                mMonthcardCz.Find("monthCardInfo/bgtop/rightinfo/count").GetComponent<UILabel>().text = mProxy.TarnsFormNum(mProxy.Vipcard.first_money);
                mMonthcardCz.Find("monthCardInfo/bgtop/rightinfo/dou").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110097");

                mMonthcardCz.Find("monthCardInfo/bgdown/leftinfo").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110098", mProxy.Vipcard.vip_days.ToString());
                mMonthcardCz.Find("monthCardInfo/bgdown/rightinfo/count").GetComponent<UILabel>().text = mProxy.TarnsFormNum(mProxy.Vipcard.day_money);
                mMonthcardCz.Find("monthCardInfo/bgdown/rightinfo/dou").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110097");
                GameObject btncz = mMonthcardCz.Find("btnCz").gameObject;
                // Pressing btnCz reaches function through PressBtnChange once the button's tween
                // finishes.
                EffectButtonEvent.Get(btncz).SetTarget(btncz, btncz);
                EffectButtonEvent.Get(btncz).SetPlayTweenFinishCallBackWithObj(PressBtnChange);

                GameObject btnExit = mMonthcardCz.Find("btnExit").gameObject;

                // onPress is cleared before += so that showing the panel again does not stack a
                // second PressExit.
                UIEventListener.Get(btnExit).onPress = null;
                UIEventListener.Get(btnExit).onPress += PressExit;
                // btnExit is also registered with RALREVANInputMng together with the function
                // delegate.
                RALREVANInputMng.instance.Add(btnExit, function);

            }
        }

        private void PressBtnChange(GameObject go)
        {
                // function must be assigned before any button fires. The mediator assigns it in
                // Init.
                function(go);
        }
        /// <summary>
        /// Only the press-down call (flag true) is forwarded, so a release does not run function a
        /// second time.
        /// </summary>
        private void PressExit(GameObject go, bool flag)
        {
            if (flag)
            {
                function(go);
            }
        }
        public void ShowMonthCardGetMoney()
        {
            // With no card, the method does nothing and the claim panel stays hidden.
            if (mProxy.Vipcard != null)
            {
                _effect.gameObject.SetActive(false);
                _effect.gameObject.SetActive(true);

                mMonthcardCz.gameObject.SetActive(false);
                mMonthcardget.gameObject.SetActive(true);

                mMonthcardget.Find("getInfo/left").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110100");
                mMonthcardget.Find("getInfo/center").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110101", mProxy.TarnsFormNum(mProxy.Vipcard.day_money));
                mMonthcardget.Find("getInfo/right").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110102");

                mMonthcardget.Find("mcardtime/left").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110103");
                // left_day is inserted into text 110104 as the remaining-days count.
                mMonthcardget.Find("mcardtime/center").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110104", mProxy.Vipcard.left_day.ToString());
                mMonthcardget.Find("mcardtime/right").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110105");


                GameObject btnExit = mMonthcardget.Find("btnExit").gameObject;
                // As on the recharge panel, onPress is reset before subscribing so handlers do not
                // pile up.
                UIEventListener.Get(btnExit).onPress = null;
                UIEventListener.Get(btnExit).onPress += PressExit;
                RALREVANInputMng.instance.Add(btnExit, function);

                GameObject btnget = mMonthcardget.Find("btnget").gameObject;
                GameObject backmask = mMonthcardget.Find("getIcon").gameObject;
                // Pressing btnget reaches function through PressBtnGet after the tween, and the
                // mediator's "btnget" case claims the money.
                EffectButtonEvent.Get(btnget).SetTarget(btnget, btnget);
                EffectButtonEvent.Get(btnget).SetPlayTweenFinishCallBackWithObj(PressBtnGet);
                // When today_money is 0 today's money is not claimed yet: only the button shows.
                // Once it is nonzero the getIcon shows and btnget is hidden.
                backmask.SetActive(mProxy.Vipcard.today_money != 0);
                btnget.SetActive(mProxy.Vipcard.today_money == 0);

            }
        }
        /// <summary>
        /// The GameObject is forwarded unchanged, so the mediator dispatches on its name "btnget".
        /// </summary>
        private void PressBtnGet(GameObject go)
        {
                function(go);
        }
    }
}
