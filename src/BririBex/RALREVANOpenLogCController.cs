/*
 * Opens a log: parses the notification body as a LogType name or number, fetches the log proxy by
 * NAME and sends its first-page request.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace BririBex
{
    public class RALREVANOpenLogCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            RALREVANLogPController logPro = GameFacade.Instance.RetrieveProxy(RALREVANLogPController.NAME) as RALREVANLogPController;
            RALREVANLogPController.LogType logtype = (RALREVANLogPController.LogType)System.Enum.Parse(typeof(RALREVANLogPController.LogType), notification.Body.ToString());
            logPro.Send_Log_Reco_Message(logtype);
        }
    }
}
