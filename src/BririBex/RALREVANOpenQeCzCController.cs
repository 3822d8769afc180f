/*
 * Locks the UI mask at level 99 and shows the loading indicator under the "StoreProxy" key, but
 * only when the notification body's text is non-empty.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace BririBex
{
		public class RALREVANOpenQeCzCController : SimpleCommand
		{
			public override void Execute(INotification notification)
			{
				// ToString is called on Body directly, so a notification sent with a null body
				// throws here.
				string text = notification.Body.ToString ();
				RALREVANStorePController roomByID = Facade.RetrieveProxy ("StoreProxy") as RALREVANStorePController;
				if (!string.IsNullOrEmpty (text)) {
					SSWYUIMask.Instance.Lock ("StoreProxy", 99);
					SSWYUILoading.Instance.Show ("StoreProxy");
				}
			}
		}
}
