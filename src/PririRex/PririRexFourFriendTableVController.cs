/*
 * Four-player friend-table view: setup and the end-of-game settlement display defer to the base
 * controller, while item clearing and hiding the settlement panel are handled here.
 */
using LitJson;
using BririBex;
using UnityEngine;

namespace PririRex
{
	public class PririRexFourFriendTableVController : PririRexFriendTableBaseVController
	{
		public PririRexFourFriendTableVController(SSWYUIAsset asset):base(asset)
		{
		}
				
		protected override void Prog_InitView ()
		{
			base.Prog_InitView ();
		}
		
		protected override void InitUI ()
		{
			base.InitUI ();
		}
		
		/// <summary>
		/// Passes the pressed object's name to the onPressfTableButtons callback, and does nothing
		/// when none is set.
		/// </summary>
		void OnPressfTableButtons(GameObject go){
			if (onPressfTableButtons != null) {
				onPressfTableButtons (go.name);
			}
		}
		
		public override void ShowfTableEndSettleMent (){
			base.ShowfTableEndSettleMent ();
		}
		
		public override void ClearItemView (){
			// Null or empty lists are skipped; each item is destroyed at once and the list is then
			// emptied.
			if (itemView != null && itemView.Count > 0) {
				foreach (GameObject item in itemView) {
					GameObject.DestroyImmediate(item);
				}
				itemView.Clear();
			}
		}
		
		public override void ClosefTableEndSettleMent (){
			totalSetment.gameObject.SetActive(false);
		}
	}
}
