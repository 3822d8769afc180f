using ElteNo.CBase;
using PureMVC.Interfaces;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DalroRia
{
    /// <summary>
    /// Mediator for the friend-room settlement screen: listens for its own notifications and turns
    /// the continue and cancel-room presses into room actions.
    /// </summary>
    public class DalroRiaFriendTableSettlementMController : DalroRiaSettlementMController
    {
        public const string SETFTABLEBUTTONS = "DdzSettlementMediatorsetftablebuttons";
        public const string UPDATEFTABLECONTINUEGAMEBUTTON = "DdzSettlementMediatorupdateftablecontinuegamebutton";
        public const string SHOWSPECIALTIPS = "DdzSettlementMediatorshowspecialtips";
        public const string CLOSEFRIENDTABLESETTLEMENT = "DdzSettlementMediatorclosefriendtablesettlement";
        public const string SHOWSETTMENTBTNTIPS = "DdzSettlementMediatorshowsettmentbtntips";
        public const string HIDEROOMINFO = "DdzSettlementMediatorhideroominfo";

        public DalroRiaFriendTableSettlementMController()
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Prog_InitExtend()
        {
            base.Prog_InitExtend();
            // Subscribed here and removed in Prog_OnRemoveExtend; both must stay paired or presses
            // are handled twice after re-registration.
            this.ViewComponent.onPressfTableSettleMentButtons += new Action<string>(this.Prog_OnPressfTableSettleMentButtons);
        }

        public override void Prog_OnRemoveExtend()
        {
            base.Prog_OnRemoveExtend();
            this.ViewComponent.onPressfTableSettleMentButtons -= new Action<string>(this.Prog_OnPressfTableSettleMentButtons);
        }

        public override IList<string> Prog_ListNotificationInterestsExtend(IList<string> list)
        {
            // These strings must match the constants above and the names tested in
            // HandleNotification, or notifications are never delivered.
            list.Add("DdzSettlementMediatorsetftablebuttons");
            list.Add("DdzSettlementMediatorupdateftablecontinuegamebutton");
            list.Add("DdzSettlementMediatorshowspecialtips");
            list.Add("DdzSettlementMediatorclosefriendtablesettlement");
            list.Add("DdzSettlementMediatorshowsettmentbtntips");
            list.Add("DdzSettlementMediatorhideroominfo");
            return base.Prog_ListNotificationInterestsExtend(list);
        }

        public override void HandleNotification(INotification notification)
        {
            // Base handling runs first; the view may be null afterwards, so it is checked before
            // use.
            base.HandleNotification(notification);
            if (this.ViewComponent != null)
            {
                string name = notification.Name;
                if (name != null)
                {
                    if (!(name == "DdzSettlementMediatorsetftablebuttons"))
                    {
                        if (name == "DdzSettlementMediatorupdateftablecontinuegamebutton")
                        {
                            this.ViewComponent.Prog_UpdateFTableContinueGameButton();
                        }
                        else if (name == "DdzSettlementMediatorshowspecialtips")
                        {
                            this.ViewComponent.Prog_ShowSpecialTips();
                        }
                        else if (name == "DdzSettlementMediatorclosefriendtablesettlement")
                        {
                            this.ViewComponent.Prog_CloseFTableSettlement();
                        }
                        else if (name == "DdzSettlementMediatorshowsettmentbtntips")
                        {
                            // Body must be a bool here and for the set-buttons notification, or
                            // the cast throws.
                            this.ViewComponent.Prog_SetSettmentBtnTipsActive((bool) notification.Body);
                        }
                        else if (name == "DdzSettlementMediatorhideroominfo")
                        {
                            this.ViewComponent.Prog_HideRoomInfo();
                        }
                    }
                    else
                    {
                        this.ViewComponent.Prog_SetFTableButtonsActive((bool) notification.Body);
                    }
                }
            }
        }

        public override void Prog_InitViewComponent()
        {
            this.ViewComponent = new DalroRiaFriendTableSettlementVController(BririBex.RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzSettlement));
        }

        public DalroRiaFriendTableSettlementVController ViewComponent
        {
            get
            {
                // Cast fails at runtime if m_viewComponent holds any other view type.
                return (DalroRiaFriendTableSettlementVController) this.m_viewComponent;
            }
            set
            {
                this.m_viewComponent = value;
            }
        }

        private void Prog_OnPressfTableSettleMentButtons(string name)
        {
            string str = name;
            if (str != null)
            {
                if (!(str == "btnCancerRoom"))
                {
                    if (str == "btnContinue")
                    {
                        // Continue readies the player for the next round and then closes the
                        // settlement and hides its buttons.
                        this.SendNotification("ready friend table", true);
                        if (this.ViewComponent != null)
                        {
                            this.ViewComponent.Prog_CloseFTableSettlement();
                            this.ViewComponent.Prog_SetFTableButtonsActive(false);
                        }
                    }
                }
                else
                {
                    // Cancel-room only sends the give-up notification; the settlement screen is
                    // left open.
                    this.SendNotification("give up friend table", true);
                }
            }
        }
    }
}
