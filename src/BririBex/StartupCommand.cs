/*
 * A startup macro command. It marks client message init as not complete, then loads the camera,
 * loading indicator, UI mask, font and assets singletons in that order.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.GameHall;
using ElteNo.CBase;
using UnityEngine;

namespace BririBex
{
	public class StartupCommand:MacroCommand
	{
		protected override void InitializeMacroCommand(){
			ElteNo.GameHall.ClientMessageEvent.InitComplete = false;
			RALREVANGameCamera.Instance.Load ();
			SSWYUILoading.Instance.Load ();
			SSWYUIMask.Instance.Load ();
            RALREVANGameFont.Instance.Load(); 
            RALREVANAssetsManager.Instance.Loading();
		}
	}
}
