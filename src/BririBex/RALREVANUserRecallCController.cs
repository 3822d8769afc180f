/*
 * Asks the UserRecallProxy controller to request the user-recall display. The notification's body
 * is not read.
 */
using ElteNo.GameHall;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;
using UnityEngine;
using TordaTia;

namespace BririBex
{
	public class RALREVANUserRecallCController:SimpleCommand{
		public override void Execute(INotification notification){
			RALREVANUserRecallPController mRALREVANUserRecallPController=Facade.RetrieveProxy("UserRecallProxy") as RALREVANUserRecallPController;
			mRALREVANUserRecallPController.RequestShowUserRecall ();
		}
	}
}
