/*
 * Builds the championship menu view. InitUI hides the exit toggle, shows the ranking and exit
 * buttons, and forwards their presses through the onPressRanking and functionpress events that the
 * menu mediator subscribes to. The mediator calls the Set methods to show, hide, dim or disable
 * these buttons. ShowWaiting cancels the base waiting indicator.
 */
using System;
using ElteNo.CBase;
using ElteNo.GameHall;
using BririBex;
using UnityEngine;

namespace DalroRia
{
    [XLua.Hotfix]
    public class DalroRiaChampMenuVController : DalroRiaMenuVController
    {
        public DalroRiaChampMenuVController(SSWYUIAsset asset) : base(asset)
        { }

        public event Action<bool> onPressRanking;
        public event Action<string, bool> functionpress;
        #region protected method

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

            // This menu layout always uses threePeople as its parent, which is activated here.
            baseParent = threePeople;
            baseParent.gameObject.SetActive(true);
        }

		void OnPressRankIng (GameObject go, bool pressed)
		{
			if (go != null) {
				// Forwards press-down as true and release as false. The mediator must have
				// subscribed before the first press.
				onPressRanking (pressed);
			}
		}

		public void Onpress (GameObject go, bool ispress)
		{
			if (go != null) {
				// Sends the pressed object's name, which the mediator matches against button names
				// such as btnExitGame.
				functionpress (go.name, ispress);
			}
		}
        public override void SetBtnExitBiSaiActive(bool flag)
        {
            if (flag)
            {
                _btnExitToogle.SetActive(false);
                _btnExitBisai.SetActive(true);
            }
            else
                _btnExitBisai.SetActive(false);
        }
        public override void SetBtnExitBiSaiState(bool canPressed)
        {
            if (_view == null)
                return;
            float alpha = 1f;
            // A disabled button is drawn at 0.4 alpha and loses its collider enabling, so it
            // receives no presses.
            if (!canPressed)
                alpha = 0.4f;
            _btnExitBisai.GetComponent<UISprite>().alpha = alpha;
            _btnExitBisai.GetComponent<Collider>().enabled = canPressed;
        }

        public override void ShowExitToggleButton(bool active)
        {
			// The argument is ignored, so the exit toggle stays hidden in this variant.
			_btnExitToogle.SetActive(false);
		}

		public override void SetBtnRankIngActive (bool actived)
		{
			_btnRanking.SetActive (actived);
		}

		public override void SetBtnRankIngState (bool canPressed)
		{
			if (_view == null)
				return;

            float alpha = 1;
            if (!canPressed)
                alpha = 0.4f;
			_btnRanking.GetComponent<UISprite> ().alpha = alpha;
			_btnRanking.GetComponent<Collider> ().enabled = canPressed;
		}
        
        public override void ShowWaiting(string msg)
        {
            var gameproxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            base.ShowWaiting(msg);
            // After the base shows its waiting state, the indicator is hidden again and the game
            // proxy's waitingState is cleared, so no waiting state remains.
            _waitting.SetActive(false);
            gameproxy.waitingState = false;
        }
        #endregion
    }
}
