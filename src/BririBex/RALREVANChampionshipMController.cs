/*
 * Mediator for a championship screen that builds its view from a UI asset, connects the view's
 * button events to handlers here, and drives the view from named notifications. While the
 * inherited waiting flag is true, each notification is queued with Enqueue, and a LOAD also runs
 * Init at once. Share and save actions run the GetImage coroutine, which sets the game proxy's
 * IsShareProc, captures the view camera to PNG bytes and sends them on. ShareFinish clears that
 * flag. Showing the settlement also logs out of the game room and stops audio, unless a settlement
 * is already playing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using TordaTia;

namespace BririBex
{
public class RALREVANChampionshipMController : RALREVANMediatorBase {

    /// <summary>
    /// Passed to the base constructor as the mediator's registration name.
    /// </summary>
    public const string NAME = "ChampionshipMediator";

    /// <summary>
    /// Each notification name below is returned by ListNotificationInterests and handled by a case
    /// in HandleNotification.
    /// </summary>
    public const string LOAD = "ChampionshipMediatorload";
    public const string SHOW = "ChampionshipMediatorshow";
    public const string CLOSE = "ChampionshipMediatorclose";
    public const string HIDE = "ChampionshipMediatorhide";

    public const string SHOW_WAIT = "ChampionshipMediatorshow wait";
    public const string SHOW_STAGE_ALERT = "ChampionshipMediatorshow stage alert";
    public const string SHOW_SETTLEMENT = "ChampionshipMediatorshow settlement";
    public const string SHOW_ALERT = "ChampionshipMediatorshow alert";
    public const string SHOW_STAGE_INFO = "ChampionshipMediatorshow stage info";
    public const string SET_TABLE_WAIT = "ChampionshipMediatorset table wait";
    public const string DESTROY = "ChampionshipMediatordestroy";
    public const string SHARE_FINISH = "ChampionshipMediatorshare finish";

    /// <summary>
    /// Raised from LoadFinish before base.LoadFinish runs.
    /// </summary>
    public event Action loadFinish;

    public RALREVANChampionshipMController() : base(NAME) { }

    public override void OnRegister()
    {
        base.OnRegister();
    }

    /// <summary>
    /// Builds the view and subscribes seven handlers; OnRemove unsubscribes the same seven, so a
    /// handler added here needs a matching removal there.
    /// </summary>
    public void Init()
    {
        ViewComponent = new RALREVANChampionshipVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.ChampinShipUI));
         
        ViewComponent.loadFinish += LoadFinish;
        ViewComponent.exit += Exit;
        ViewComponent.back += BackLobby;
        ViewComponent.shareFriend += ShareFriend;
        ViewComponent.shareCircle += ShareCircle;
        ViewComponent.save += SaveImage;
        ViewComponent.shareQQ += ShareQQ;

        ViewComponent.Show(false);
        base.Init();
    }

    public override void OnRemove()
    {
        ViewComponent.loadFinish -= LoadFinish;
        ViewComponent.exit -= Exit;
        ViewComponent.back -= BackLobby;
        ViewComponent.shareFriend -= ShareFriend;
        ViewComponent.shareCircle -= ShareCircle;
        ViewComponent.save -= SaveImage;
        ViewComponent.shareQQ -= ShareQQ;
        base.OnRemove();
    }

    /// <summary>
    /// Subscribed to the view's loadFinish in Init; the null check skips raising the event when
    /// nothing is subscribed.
    /// </summary>
    protected override void LoadFinish()
    {
        if (loadFinish != null)
        {
            loadFinish();
        }
        base.LoadFinish();
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            SHOW,
            LOAD,
            CLOSE,
            HIDE,
            SHOW_WAIT,
            SHOW_STAGE_ALERT,
            SHOW_SETTLEMENT,
            SHOW_ALERT,
            SHOW_STAGE_INFO,
            SET_TABLE_WAIT,
            DESTROY,
            SHARE_FINISH
        };
    }

    public override void HandleNotification(INotification notification)
    {
        if (waiting)
        {
            // Init runs immediately so the view exists, while the LOAD itself still goes into the
            // queue with the rest.
            if(notification.Name.Equals(LOAD))
            {
                Init();
            }
            Enqueue(notification);
            return;
        }

        switch (notification.Name)
        {
            case LOAD:
                ViewComponent.Show(false);
                break;
            case SHOW:
                ViewComponent.ShowUI();
                break;
            case CLOSE:
                break;
            case HIDE:
                ViewComponent.Hide();
                break;
            case SHOW_WAIT:
                // Body is unboxed to bool, so a null or non-bool body throws here; the same holds
                // for SHOW_STAGE_INFO and SET_TABLE_WAIT.
                bool show = (bool)notification.Body;
                ViewComponent.ShowWait(show);
                UnLockRecoveryGame();
                break;
            case SHOW_STAGE_ALERT:
                TableMessageEvent.SetMessageDelayTime(2.75f);
                ViewComponent.ShowStageAlert();
                break;
            case SHOW_SETTLEMENT:
                // A null body becomes string.Empty, which ShowSettlement treats as a request for
                // the parameterless view overload.
                if (notification.Body == null)
                {
                    ShowSettlement(string.Empty);
                }
                else
                {
                    string str = (string)notification.Body;
                    ShowSettlement(str);
                }
                break;
            case SHOW_ALERT:
                ViewComponent.ShowALert();
                break;
            case SHOW_STAGE_INFO:
                bool m = (bool)notification.Body;
                ViewComponent.ShowInfo(m);
                UnLockRecoveryGame();
                break;
            case DESTROY:
                ViewComponent.Destroy();
                // After this, ViewComponent is null; IsShowChampionShipSettlement, ShareFinish and
                // GetImage check for that.
                ViewComponent = null;
                break;
            case SET_TABLE_WAIT:
                bool set = (bool)notification.Body;
                ViewComponent.SetTableWait(set);
                break;
            case SHARE_FINISH:
                ShareFinish();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reports false once the view has been destroyed and cleared.
    /// </summary>
    public bool IsShowChampionShipSettlement
    {
        get
        {
            if(ViewComponent == null)
            {
                return false;
            }
            return ViewComponent.IsShowChampionShipSettlement;
        }
    }

    /// <summary>
    /// Does nothing if the current game's SettlementPlaying is set. Otherwise, for example with str
    /// "", it calls ViewComponent.ShowSettlement() with no argument, then logs out of the game
    /// room, releases the "recoverygame" loading and mask, and stops audio.
    /// </summary>
    void ShowSettlement(string str)
    {
        var p = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
        if (p.CurGame.SettlementPlaying)
        {
            return;
        }
        if (string.Empty.Equals(str))
        {
            ViewComponent.ShowSettlement();
        }
        else
        {
            ViewComponent.ShowSettlement(str);
        }

        XDataMessage.m_GameClient.LogoutGameRoom();
        UnLockRecoveryGame();
        Main.instance.StopAudio();
    }

    /// <summary>
    /// Both calls use the "recoverygame" key.
    /// </summary>
    void UnLockRecoveryGame()
    {
        SSWYUILoading.Instance.Hide("recoverygame");
        SSWYUIMask.Instance.UnLock("recoverygame");
    }

    /// <summary>
    /// Typed access to the inherited m_viewComponent field.
    /// </summary>
    public RALREVANChampionshipVController ViewComponent
    {
        get { return (RALREVANChampionshipVController)m_viewComponent; }
        set { m_viewComponent = value; }
    }
    
    //取消比赛
    void Exit()
    {
        // Opens a shared alert with two buttons; CancerExit does nothing, and ConfirmExit handles
        // the confirm choice.
        SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
           RALREVANTextManager.Instance.GetByID("260008"),
           RALREVANTextManager.Instance.GetByID("2301113"),
           RALREVANTextManager.Instance.GetByID("2301118"),
           RALREVANTextManager.Instance.GetByID("2301117"),
           CancerExit,
           ConfirmExit, BtnColor.red, BtnColor.green, true));
    }

    void BackLobby()
    {
        SendNotification("back lobby");
    }

    void CancerExit()
    {

    }

    /// <summary>
    /// Does nothing when there is no current match room. If the match for the proxy's MatchID is in
    /// a state ordered before MID, it gives up the room's current championship match and raises the
    /// give-up mask; otherwise it returns to the lobby.
    /// </summary>
    void ConfirmExit()
    {
        var p = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        if (room!=null)
        {
            ChampMatchObj match = room.GetMatchObj(p.MatchID);
            // Casting both to int compares enum order, so every state declared before MID counts
            // as early enough to give up.
            if (room != null && (int)match.match_state < (int)MATCH_STATE.MID)
            {
                room.ClickMatchGiveUp(room.GetCurChampMatchObj().match_id);
                SendNotification("top price match giveup mask", true);
            }
            else
            {
                SendNotification("back lobby");
            }
        }
    }

    /// <summary>
    /// The four share handlers differ only in the action string, which must match a case in
    /// GetImage's switch or nothing is sent.
    /// </summary>
    void ShareFriend()
    {
        Main.instance.StartCoroutine(GetImage("ShareFriend"));
    }

    void ShareCircle()
    {
        Main.instance.StartCoroutine(GetImage("ShareCircle"));
    }

    void ShareQQ()
    {
        Main.instance.StartCoroutine(GetImage("ShareQQ"));
    }

    void SaveImage()
    {
        Main.instance.StartCoroutine(GetImage("SaveImage"));
    }

    /// <summary>
    /// Callback for the desktop save: clears the share state, then shows a success or failure alert
    /// that differs only in its message text ID.
    /// </summary>
    void ShareFinish(bool state)
    {
        ShareFinish();
        if (state)
        {
            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"),
                    RALREVANTextManager.Instance.GetByID("160017"),
                    RALREVANTextManager.Instance.GetByID("160018"),
                    AlertOk
                    ));
        }
        else
        {
            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"),
                RALREVANTextManager.Instance.GetByID("160034"),
                RALREVANTextManager.Instance.GetByID("160018"),
                AlertOk
                ));
        }
    }

    /// <summary>
    /// Callback for the clipboard copy, built like ShareFinish(bool) but with its own success and
    /// failure message IDs.
    /// </summary>
    void ShareQQFinish(bool state)
    {
        ShareFinish();
        if (state)
        {
            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"),
                    RALREVANTextManager.Instance.GetByID("160014"),
                    RALREVANTextManager.Instance.GetByID("160018"),
                    AlertOk
                    ));
        }
        else
        {
            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"),
                RALREVANTextManager.Instance.GetByID("160033"),
                RALREVANTextManager.Instance.GetByID("160018"),
                AlertOk
                ));
        }
    }

    /// <summary>
    /// OK-button callback for the share result alerts; no action is needed.
    /// </summary>
    void AlertOk()
    {

    }
    /// <summary>
    /// Acts only while IsShareProc is true and resets it, so when both a callback and a
    /// SHARE_FINISH notification arrive for one share, only the first one reaches the view.
    /// </summary>
    void ShareFinish()
    {
        RALREVANGamePController gc = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
        if (gc.IsShareProc)
        {
            gc.IsShareProc = false;
            if(ViewComponent != null)
                ViewComponent.ShareFinish();
        }
    }

    /// <summary>
    /// Locks the UI under "CaptureCamera", switches the view into share layout, waits, captures,
    /// restores the layout, unlocks, then dispatches the PNG bytes by action name.
    /// </summary>
    IEnumerator GetImage(string str)
    {
        SSWYUILoading.Instance.Show("CaptureCamera");
        SSWYUIMask.Instance.Lock("CaptureCamera", MaskDepthEnum.LockDepth);

        RALREVANGamePController gc = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;

        // Marks a share as running so ShareFinish knows there is one to end.
        gc.IsShareProc = true;

        ViewComponent.SetShareUI(true);

        // The view can be destroyed during this wait, so it is checked again before capturing.
        yield return new WaitForSeconds(0.5f);

        if (ViewComponent == null)
        {
            SSWYUILoading.Instance.Hide("CaptureCamera");
            SSWYUIMask.Instance.UnLock("CaptureCamera");
            yield break;
        }

        // Captures a 712 by 496 area from the origin, the same size as the render texture
        // CaptureCamera creates.
        byte[] bytes = CaptureCamera(ViewComponent.GetCamera(), new Rect(0, 0, 712, 496));

        // Waits one frame after capturing before the share layout is turned off.
        yield return 0;

        if (ViewComponent != null)
            ViewComponent.SetShareUI(false);

        SSWYUILoading.Instance.Hide("CaptureCamera");
        SSWYUIMask.Instance.UnLock("CaptureCamera");

        // Only the clipboard and desktop cases pass a completion callback; the WeChat cases send
        // bare bytes, so IsShareProc stays set until ShareFinish runs some other way, such as a
        // SHARE_FINISH notification.
        if (str != null)
        {
            switch (str)
            {
                case "ShareQQ":
                    SendNotification("save picture to clipboard", new PictureInfo(ShareQQFinish, bytes));
                    break;
                case "SaveImage":
                    SendNotification("save picture to desktop", new PictureInfo(ShareFinish, bytes));
                    break;
                case "ShareFriend":
                    SendNotification("open wechat share to friend", bytes);
                    break;
                case "ShareCircle":
                    SendNotification("open wechat share", bytes);
                    break;
                default:
                    break;
            }
        }

        // Calls the view's ShareFinish directly, without checking IsShareProc.
        if (ViewComponent != null)
            ViewComponent.ShareFinish();
    }

    /// <summary>
    /// Renders the camera once into a temporary render texture, reads it into an RGB24 texture and
    /// encodes it as PNG. Afterwards the camera target and active render texture are set to null,
    /// not back to earlier values, and both textures are destroyed.
    /// </summary>
    byte[] CaptureCamera(Camera camera, Rect rect)
    {
        RenderTexture renTex = new RenderTexture((int)rect.width, (int)rect.height, 0);
        camera.targetTexture = renTex;
        camera.Render();
        RenderTexture.active = renTex;
        Texture2D tex = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        tex.ReadPixels(rect, 0, 0);
        tex.Apply();
        camera.targetTexture = null;
        RenderTexture.active = null;
        UnityEngine.Object.Destroy(renTex);
        //以png格式存储  
        byte[] bytes = tex.EncodeToPNG();
        UnityEngine.Object.Destroy(tex);
        return bytes;
    }   
}
}
