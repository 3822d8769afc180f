/*
 * Shows loading and locks the mask under "OpenVIPCmd", then sends the VIP-rights query to the
 * support server. Its callback releases both. It then either alerts with the returned message or
 * opens the VIP view.
 */
using ElteNo.GameHall;
using ElteNo.CBase;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace BririBex
{
	public class RALREVANOpenVIPCController:SimpleCommand
	{
		public override void Execute (INotification notification)
		{
			SSWYUILoading.Instance.Show("OpenVIPCmd");
			SSWYUIMask.Instance.Lock("OpenVIPCmd",MaskDepthEnum.LockDepth);
			SupportConnect.SendToSupportServer (DataCommand.GAMEHALL_VIPRIGHT_QUERY_COMMAND,null, OnGetHallMessage);
		}
		// 游戏大厅备注接口回调
		public void OnGetHallMessage(char result, string msg) {
			SSWYUILoading.Instance.Hide("OpenVIPCmd");
			SSWYUIMask.Instance.UnLock("OpenVIPCmd");
			// Result '0' shows msg in an alert titled with text 260008. Any other result code
			// opens the VIP view.
			if (result == '0' ) { 
				SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), msg));
			} else {
				SendNotification ("VipMediatorshow");
			}
		}
	}
}
