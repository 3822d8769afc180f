/*
 * Takes the account from the notification body and passes its user name, password and MD5 password
 * to the account proxy's SavePlayerInfo.
 */
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.CBase;
using BririBex;
using ElteNo.GameHall;
using PureMVC.Interfaces;
namespace BririBex
{
    public class RALREVANSavePlayerInfoCController : SimpleCommand
    {
        /// <summary>
        /// Triggers this instance functionality
        /// </summary>
        public override void Execute(INotification notification)
        {
            // The "as" cast gives null for any body that is not an account. The property reads
            // below would then throw.
            RALREVANAccount account = notification.Body as RALREVANAccount;
            RALREVANAccountPController proxy = Facade.RetrieveProxy("AccountProxy") as RALREVANAccountPController;

            proxy.SavePlayerInfo(account.UserName, account.PSW, account.MD5PWD);
        }
    }
}
