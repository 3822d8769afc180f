/*
 * Adapts the in-game menu to championship mode, where the exit toggle stays hidden and a ranking
 * button and an exit-match button are used instead. InitUI sets the starting visibility and hooks
 * both buttons' press events, while the overridden setters let callers show, hide, dim or disable
 * them later.
 */
using TordaTia;
using DalroRia;
using BririBex;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;

namespace PririRex
{
    public class PririRexChampMenuVController : PririRexMenubaseVController
    {
        public PririRexChampMenuVController(SSWYUIAsset asset) : base(asset) { }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

        }
        public override void InitUI()
        {
            base.InitUI();

            _btnExitToogle.SetActive(false);
            _btnRanking.SetActive(true);
            UIEventListener.Get(_btnRanking).onPress += OnPressRankIng;
            _btnExitBisai.SetActive(true);
            UIEventListener.Get(_btnExitBisai).onPress += Onpress;

            baseParent = threePeople;
            baseParent.gameObject.SetActive(true);
        }


        //排行
        void OnPressRankIng(GameObject go, bool pressed)
        {
            if (go != null)
            {
                // The pressed flag is passed through unchanged, so onPressRanking sees both the
                // press and the release.
                onPressRanking(pressed);
            }
        }
        public override void SetBtnExitBiSaiActive(bool flag)
        {
            if (flag)
            {
                // Showing the exit-match button also hides the toggle; hiding it leaves the toggle
                // as it is.
                _btnExitToogle.SetActive(false);
                _btnExitBisai.SetActive(true);
            }
            else
            {
                _btnExitBisai.SetActive(false);
            }
        }

        public override void SetBtnExitBiSaiState(bool canPressed)
        {
            if (_view == null)
                return;
            float alpha = 1f;
            // A disabled button is dimmed to 0.4 alpha and its collider turned off so it takes no
            // presses; canPressed true restores alpha 1.
            if (!canPressed)
            {
                alpha = 0.4f;
            }
            _btnExitBisai.GetComponent<UISprite>().alpha = alpha;
            _btnExitBisai.GetComponent<Collider>().enabled = canPressed;
        }

        public override void ShowExitToggleButton(bool active)
        {
            // The active argument is ignored, so the toggle is hidden whatever the caller asks.
            _btnExitToogle.SetActive(false);
        }

        public override void SetBtnRankIngActive(bool actived)
        {
            _btnRanking.SetActive(actived);
        }

        public override void SetBtnRankIngState(bool canPressed)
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

        public override void ShowWaiting(string msg)
        {
            var proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            base.ShowWaiting(msg);
            // The base waiting display runs first, then _waitting is hidden again and the proxy's
            // waitingState cleared, so no waiting indicator stays up in this mode.
            _waitting.SetActive(false);
            proxy.waitingState = false;
        }

    }
}
