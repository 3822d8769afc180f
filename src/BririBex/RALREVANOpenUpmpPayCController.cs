/*
 * Reads a store order from the notification body. When its Upmptn is non-empty and not "-", it
 * locks the UI mask and shows loading under "StoreMediatorUpmpPaysdk".
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace BririBex
{
		public class RALREVANOpenUpmpPayCController : SimpleCommand
		{
			public override void Execute(INotification notification)
			{
				// The as-cast gives null for a body of another type, so such notifications do
				// nothing.
				RALREVANStoreOrder ralrevanStoreOrder = notification.Body as RALREVANStoreOrder;
				string text = "00";
				if (ralrevanStoreOrder != null) {
					if (!string.IsNullOrEmpty (ralrevanStoreOrder.Upmptn) && ralrevanStoreOrder.Upmptn != "-") {
						SSWYUIMask.Instance.Lock ("StoreMediatorUpmpPaysdk", 99);
						SSWYUILoading.Instance.Show ("StoreMediatorUpmpPaysdk");
					}
				}
			}
		}
}
