/*
 * Reads the system clipboard through Unity's GUIUtility. If it holds any text, that text is
 * broadcast in a "check system clipboard" notification; an empty clipboard sends nothing.
 */
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace BririBex
{
    public class RALREVANStartGetSystemClipboardCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            string sys_ClipboardCopyBuffer = GUIUtility.systemCopyBuffer;

            if (!string.IsNullOrEmpty(sys_ClipboardCopyBuffer))
            {
                GameFacade.Instance.SendNotification("check system clipboard",sys_ClipboardCopyBuffer);
            }
        }
    }
}
