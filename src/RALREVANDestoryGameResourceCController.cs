/*
 * Unloads the running game when both a current game and a scene exist: it marks message
 * initialization complete, unloads the game, restarts audio, unloads scenes, starts the input
 * manager and unloads the current audio clips. The button handler clearing and the result and
 * chat-disconnect notifications run in every case.
 */
using ElteNo.CBase;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Core;
using TordaTia;
using BririBex;

public class RALREVANDestoryGameResourceCController : SimpleCommand
{
    public RALREVANDestoryGameResourceCController()
        : base()
    {
    }

    public override void Execute(INotification notification)
    {
        RALREVANGamePController gameProxy = (RALREVANGamePController)Facade.RetrieveProxy("GameProxy");
        if (gameProxy.CurGame != null && Main.instance.scene!=null)
        {
            ElteNo.GameHall.ClientMessageEvent.InitComplete = true;
            gameProxy.CurGame.BackLoginUnLoad();
            Main.instance.StartAudio();
            RALREVANSceneManager.Instance.UnLoadScenes();
            BririBex.RALREVANInputMng.instance.Start("quick start");
            RALREVANAudioClipManager.Instance.UnloadCur(true);
        }
        // Runs even with no current game, so buttons and chat are reset on every execution.
        ButtonEvent.Clear();
        SendNotification("closepregameresult");
        SendNotification("disconnectchatservercmd");
    }
}
