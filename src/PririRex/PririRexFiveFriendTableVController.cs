/*
 * Friend-table view for the five-seat game, leaving setup and the end-of-room summary to its base
 * class. It adds button-name forwarding, immediate destruction of the item views and hiding of the
 * total settlement panel.
 */
namespace PririRex{
    using UnityEngine;
    using ElteNo.CBase;  
    using System;
    using BririBex;
    public class PririRexFiveFriendTableVController : PririRexFriendTableBaseVController
    {
        
        public PririRexFiveFriendTableVController(SSWYUIAsset asset) : base(asset) {}
        
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }
        protected override void InitUI()
        {
            base.InitUI();
        }

        void OnPressfTableButtons(GameObject go)
        {
            // Forwards the button's name only when a handler is assigned.
            if(onPressfTableButtons!=null)
            {
                onPressfTableButtons(go.name);  
            }//end if
        }
        

        #region common
        public override void ShowfTableEndSettleMent(){
            base.ShowfTableEndSettleMent();
        }
        public override void ClearItemView(){
            // Destroys each item at once, then empties the list so it holds no destroyed objects;
            // a null or empty list is left as it is.
            if(itemView!=null && itemView.Count>0){
                foreach(GameObject item in itemView){
                    UnityEngine.Object.DestroyImmediate(item);
                }
                itemView.Clear();
            }
        }
        public override void ClosefTableEndSettleMent(){
            totalSetment.gameObject.SetActive(false);
        }
        #endregion
    }
}
