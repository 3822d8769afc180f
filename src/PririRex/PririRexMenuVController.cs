/*
 * Specializes the menu view controller: view setup makes threePeople the visible base parent,
 * shows the exit toggle and hooks Onpress to its presses, while the overrides keep the toggle's
 * checkmark in step with dproxy.IsSelecteExit.
 */
using BririBex;

namespace PririRex
{
	public class PririRexMenuVController : PririRexMenubaseVController
	{
		[XLua.BlackList]
		public PririRexMenuVController (SSWYUIAsset asset)
		: base (asset)
		{
		}
		[XLua.DoNotGen]
		protected override void Prog_InitView ()
		{
			base.Prog_InitView ();
			baseParent = threePeople;
			baseParent.gameObject.SetActive (true);
			_btnExitToogle.SetActive (true);
			// Uses += so every extra run of this setup adds another Onpress call per press.
			UIEventListener.Get (_btnExitToogle).onPress += Onpress;
		}

		public override void SetBtnToogleExitState (bool state)
		{
			dproxy.IsSelecteExit = state;
			_btnExitToogle.transform.Find ("Checkmark").gameObject.SetActive (state);
		}

		public override void ShowExitToggleButton (bool active)
		{
			_btnExitToogle.SetActive (active);
		}

		public override void SetBtnExitBiSaiActive (bool flag)
		{
			// Both branches hide _btnExitBisai; false leaves the toggle's visibility unchanged.
			if (flag) {
				_btnExitToogle.SetActive (true);
				_btnExitBisai.SetActive (false);

			} else {
				_btnExitBisai.SetActive (false);
			}
		}
	}
}
