/*
 * Default luck box view that adds the btnDuihuan button, its progress bar and popup to the base
 * view, wiring its press to the popup.
 */
using UnityEngine;
using ElteNo.CBase;
namespace BririBex
{
	public class RALREVANLuckBoxVController : RALREVANLuckBoxBaseVController
	{

		public RALREVANLuckBoxVController (SSWYUIAsset asset) : base (asset)
		{
		}

		/// <summary>
		/// The exchange button starts hidden; only SetDuiHuanHuafeiPanelActive shows it.
		/// </summary>
		protected override void Prog_InitView ()
		{
			base.Prog_InitView ();
			//兑换话费按钮
			_btnDuihuan = _btnPanel.Find ("btnDuihuan").gameObject;
			//换话费进度条
			_ProgressBar = _btnDuihuan.transform.Find ("Progress Bar");

			_pop = _btnDuihuan.transform.Find ("popRoot");
			UpdateHuafeiProgress ();
			SetHuafeiAchorData();
			UpdateHuafeiPopLabel ();
			// Removing before adding keeps a single subscription if Prog_InitView runs again on
			// the same button.
			UIEventListener.Get (_btnDuihuan).onPress -= OnpressBtnDuiHuafei;
			UIEventListener.Get (_btnDuihuan).onPress += OnpressBtnDuiHuafei;
			_btnDuihuan.SetActive (false);
		}

		public void OnpressBtnDuiHuafei(GameObject go,bool flag)
		{
			if (_view != null)
			{
				// The press state drives the popup: pressing passes true, releasing passes false.
				SetDuiHuaFeiPopActive (flag);
			}
		}

		/// <summary>
		/// 设置兑换话费按钮是否可用
		/// </summary>
		public override void SetDuiHuanHuafeiPanelActive(bool active)
		{
			base.SetDuiHuanHuafeiPanelActive (active);

			if (_view != null) {
				// Shown only when active is true and GameClient.has_exchange_reco is false;
				// otherwise the button is hidden.
				if (active && !GameClient.has_exchange_reco) {
					Transform tf = _btnDuihuan.transform.Find ("Sprite/Label");
					tf.GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID ("240106");
					// The parent is activated too, because a child stays invisible under an
					// inactive parent.
					_btnDuihuan.transform.parent.gameObject.SetActive (true);
					_btnDuihuan.SetActive (true);
				} else {
					_btnDuihuan.SetActive (false);
				}
			}
		}
	}
}
