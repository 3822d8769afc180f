/*
 * Serves as the championship settlement mediator, changing only which view is built: the
 * championship settlement view, from the DdzSettlement UI asset.
 */
using PureMVC.Interfaces;

namespace DalroRia
{
	[XLua.Hotfix]
	public class DalroRiaChampSettmentMController : DalroRiaSettlementMController
	{
		public new DalroRiaChampSettmentVController ViewComponent {
			get {
				return (DalroRiaChampSettmentVController)m_viewComponent;
			}

			set {
				m_viewComponent = value;
			}
		}

		public override void InitViewComponent ()
		{
			ViewComponent = new DalroRiaChampSettmentVController (BririBex.RALREVANAssetsManager.Instance.GetUIAsset (BririBex.SSWYUILib.DdzSettlement));
		}
	}
}
