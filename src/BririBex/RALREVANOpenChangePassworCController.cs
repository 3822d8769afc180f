/*
 * Execute routes through ChangePwd, which picks one of three outcomes from the player's state. A
 * player with a bound phone gets the change-password view. One with no user name from the game
 * client gets an alert whose confirm action opens login. Anyone else gets a two-button alert where
 * the red button runs CloseAlert and the green one opens the binding view.
 */
namespace BririBex
{
    using ElteNo.GameHall;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class RALREVANOpenChangePassworCController : SimpleCommand
    {
        private void ChangePwd()
        {
            RALREVANPlayerPController controller = base.Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // The phone check comes first, so a bound player reaches the view whatever the user
            // name.
            if (controller.MyInfo.IsBindingPhone)
            {
                base.SendNotification("GetPasswardMediatorshow");
            }
            else if (string.IsNullOrEmpty(XDataMessage.m_GameClient.GetMyUserName()))
            {
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("200082"), RALREVANTextManager.Instance.GetByID("130078"), new Action(this.GoToLogin)));
            }
            else
            {
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("200082"), RALREVANTextManager.Instance.GetByID("200083"), RALREVANTextManager.Instance.GetByID("200084"), RALREVANTextManager.Instance.GetByID("200085"), new Action(this.CloseAlert), new Action(this.GotoBinding), BtnColor.red, BtnColor.green, false));
            }
        }

        /// <summary>
        /// Empty, so that alert button sends nothing further.
        /// </summary>
        private void CloseAlert()
        {
        }

        private void GoToLogin()
        {
            base.SendNotification("LoginMediatorshow");
        }

        public override void Execute(INotification notification)
        {
            this.ChangePwd();
        }

        private void GotoBinding()
        {
            base.SendNotification("BindingNumMediatorshow binding");
        }
    }
}
