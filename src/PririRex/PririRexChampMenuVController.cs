using TordaTia;
using DalroRia;
using BririBex;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;

namespace PririRex
{
    /// <summary>
    /// Tournament menu: replaces the exit toggle with ranking and leave-match buttons.
    /// </summary>
    public class PririRexChampMenuVController : PririRexMenubaseVController
    {
        public PririRexChampMenuVController(SSWYUIAsset asset) : base(asset) { }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

        }
        public override void Prog_InitUI()
        {
            base.Prog_InitUI();

            _btnExitToogle.SetActive(false);
            _btnRanking.SetActive(true);
            // This uses += without a prior -=, so each call of this method adds another handler.
            UIEventListener.Get(_btnRanking).onPress += Prog_OnPressRankIng;
            _btnExitBisai.SetActive(true);
            UIEventListener.Get(_btnExitBisai).onPress += Prog_Onpress;

            baseParent = threePeople;
            baseParent.gameObject.SetActive(true);
        }


        //排行
        void Prog_OnPressRankIng(GameObject go, bool pressed)
        {
            if (go != null)
            {
                onPressRanking(pressed);
            }
        }
        public override void Prog_SetBtnExitBiSaiActive(bool flag)
        {
            // Showing the leave-match button always hides the exit toggle, so the two never appear
            // together.
            if (flag)
            {
                _btnExitToogle.SetActive(false);
                _btnExitBisai.SetActive(true);
            }
            else
            {
                _btnExitBisai.SetActive(false);
            }
        }

        public override void Prog_SetBtnExitBiSaiState(bool canPressed)
        {
            if (_view == null)
                return;
            // A disabled button is drawn at 0.4 alpha and its collider is turned off, so it looks
            // dimmed and takes no presses.
            float alpha = 1f;
            if (!canPressed)
            {
                alpha = 0.4f;
            }
            _btnExitBisai.GetComponent<UISprite>().alpha = alpha;
            _btnExitBisai.GetComponent<Collider>().enabled = canPressed;
        }

        /// <summary>
        /// The argument is ignored; the exit toggle stays hidden in tournament mode.
        /// </summary>
        public override void Prog_ShowExitToggleButton(bool active)
        {
            _btnExitToogle.SetActive(false);
        }

        public override void Prog_SetBtnRankIngActive(bool actived)
        {
            _btnRanking.SetActive(actived);
        }

        public override void Prog_SetBtnRankIngState(bool canPressed)
        {
            if (_view == null)
                return;
            float alpha = 1f;
            if (!canPressed)
            {
                alpha = 0.4f;
            }
            _btnRanking.GetComponent<UISprite>().alpha = alpha;
            _btnRanking.GetComponent<UnityEngine.Collider>().enabled = canPressed;
        }

        public override void Prog_ShowWaiting(string msg)
        {
            // Base waiting display runs, then its indicator is hidden and the proxy's waiting flag
            // is cleared, so tournaments never show a waiting overlay.
            var proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            base.Prog_ShowWaiting(msg);
            _waitting.SetActive(false);
            proxy.waitingState = false;
        }

    }
}
