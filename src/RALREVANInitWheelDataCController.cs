/*
 * Fetches the wheel sign-up proxy from the BririBex facade and has it initialise its wheel sign-up
 * data.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class RALREVANInitWheelDataCController : SimpleCommand
{
    public override void Execute(INotification notification)
    {
        BririBex.RALREVANWheelToSignUpPController wheelToSignUp = BririBex.GameFacade.Instance.RetrieveProxy(BririBex.RALREVANWheelToSignUpPController.NAME) as BririBex.RALREVANWheelToSignUpPController;
        // The notification body is ignored; all the data comes from the proxy itself.
        wheelToSignUp.InitWheelToSignUpData();
    }
}
