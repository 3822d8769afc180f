/*
 * Mediator for the friend-table settlement screen: it builds the settlement view, adds six
 * notification names to the base interest list and routes each one to a single view call. The
 * set-buttons and button-tips notifications carry a bool body. It also listens to the view's
 * button-press event, turning btnContinue into a "ready friend table" notification and
 * btnCancerRoom into "give up friend table". The press handler is attached in InitExtend and
 * detached in OnRemoveExtend.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DalroRia
{
    public class DalroRiaFriendTableSettlementMController : DalroRiaSettlementMController
    {
        /// <summary>
        /// These values match the string literals used in ListNotificationInterestsExtend and
        /// HandleNotification, so renaming one means updating the literals too.
        /// </summary>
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

        public override void InitExtend()
        {
            base.InitExtend();
            // Subscribed here and removed in OnRemoveExtend; both must stay paired or presses
            // are handled twice after re-registration.
            this.ViewComponent.onPressfTableSettleMentButtons += new Action<string>(this.OnPressfTableSettleMentButtons);
        }

        public override void OnRemoveExtend()
        {
            base.OnRemoveExtend();
            this.ViewComponent.onPressfTableSettleMentButtons -= new Action<string>(this.OnPressfTableSettleMentButtons);
        }

        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            // The names are added before the list goes to the base, which returns the list that is
            // finally registered.
            list.Add("DdzSettlementMediatorsetftablebuttons");
            list.Add("DdzSettlementMediatorupdateftablecontinuegamebutton");
            list.Add("DdzSettlementMediatorshowspecialtips");
            list.Add("DdzSettlementMediatorclosefriendtablesettlement");
            list.Add("DdzSettlementMediatorshowsettmentbtntips");
            list.Add("DdzSettlementMediatorhideroominfo");
            return base.ListNotificationInterestsExtend(list);
        }

        public override void HandleNotification(INotification notification)
        {
            // The base runs first for every notification; the friend-table cases are skipped
            // entirely while the view is null.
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
                            this.ViewComponent.UpdateFTableContinueGameButton();
                        }
                        else if (name == "DdzSettlementMediatorshowspecialtips")
                        {
                            this.ViewComponent.ShowSpecialTips();
                        }
                        else if (name == "DdzSettlementMediatorclosefriendtablesettlement")
                        {
                            this.ViewComponent.CloseFTableSettlement();
                        }
                        else if (name == "DdzSettlementMediatorshowsettmentbtntips")
                        {
                            // The body is unboxed to bool, so a null or non-bool body throws here;
                            // SETFTABLEBUTTONS below has the same requirement.
                            this.ViewComponent.SetSettmentBtnTipsActive((bool) notification.Body);
                        }
                        else if (name == "DdzSettlementMediatorhideroominfo")
                        {
                            this.ViewComponent.HideRoomInfo();
                        }
                    }
                    else
                    {
                        this.ViewComponent.SetFTableButtonsActive((bool) notification.Body);
                    }
                }
            }
        }

        public override void InitViewComponent()
        {
            // The view is built from the shared DdzSettlement UI asset.
            this.ViewComponent = new DalroRiaFriendTableSettlementVController(BririBex.RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzSettlement));
        }

        public DalroRiaFriendTableSettlementVController ViewComponent
        {
            get
            {
                // An explicit cast, so it throws if m_viewComponent holds any other view type.
                return (DalroRiaFriendTableSettlementVController) this.m_viewComponent;
            }
            set
            {
                this.m_viewComponent = value;
            }
        }

        private void OnPressfTableSettleMentButtons(string name)
        {
            string str = name;
            if (str != null)
            {
                // Names other than btnCancerRoom and btnContinue are ignored.
                if (!(str == "btnCancerRoom"))
                {
                    if (str == "btnContinue")
                    {
                        // The ready notification is sent before the screen closes, and the
                        // settlement buttons are hidden so continue cannot be pressed again.
                        this.SendNotification("ready friend table", true);
                        if (this.ViewComponent != null)
                        {
                            this.ViewComponent.CloseFTableSettlement();
                            this.ViewComponent.SetFTableButtonsActive(false);
                        }
                    }
                }
                else
                {
                    // Unlike continue, giving up leaves the settlement view open.
                    this.SendNotification("give up friend table", true);
                }
            }
        }
    }
}
