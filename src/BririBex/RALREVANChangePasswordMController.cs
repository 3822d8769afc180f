using ElteNo.GameHall;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex {
  /// <summary>
  /// Mediator for the password-change dialog. It owns the view, forwards its button events, and
  /// drives the 60-second resend countdown from the per-frame update event.
  /// </summary>
  public class RALREVANChangePasswordMController : RALREVANMediatorBase {
    public new event Action loadFinish;
    public event Action<bool> finish;
    /// <summary>
    /// Notification names are built from this prefix, so the proxy's literal strings
    /// "GetPasswardMediatorSTARTDAOJISHI" and "GetPasswardMediatorUODATEINFO" must still match if
    /// this value changes.
    /// </summary>
    public const string NAME = "GetPasswardMediator";
    public const string LOAD = NAME + "load";
    public const string SHOW = NAME + "show";
    public const string CLOSE = NAME + "close";
    public const string HIDE = NAME + "hide";
    public const string DESTROY = NAME + "destroy";
    public const string UPDATEBTNGETCODELABLE = NAME+"updatebtngetcodelable";
    public const string UODATEINFO = NAME+"UODATEINFO";
    public const string STARTDAOJISHI = NAME + "STARTDAOJISHI";

    /// <summary>
    /// Time.time at which the last code request succeeded; the countdown ends 60 seconds after it.
    /// </summary>
    private float _lastSendTime=0f;
    /// <summary>
    /// Whole seconds left on the countdown. It is only set while counting, so a non-zero value on
    /// reload means a countdown is still running.
    /// </summary>
    private int currentime;

    public RALREVANChangePasswordMController()
      : base(NAME) {
    }

    public override void OnRegister() {
      base.OnRegister();
    }

    public override void Prog_Init() {
      ViewComponent = new RALREVANChangePasswordVController(
          RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.ChangePassword));
      ViewComponent.loadFinish += Prog_LoadFinish;
      ViewComponent.exit += Prog_Exit;

      ViewComponent.changePwd += Prog_ChangePassword;
      ViewComponent.getCode += Prog_GetCode;
      ViewComponent.Prog_Show();

      base.Prog_Init();
    }

    public override void OnRemove() {
      ViewComponent.loadFinish -= Prog_LoadFinish;
      ViewComponent.exit -= Prog_Exit;
      ViewComponent.getCode -= Prog_GetCode;
      ViewComponent.changePwd -= Prog_ChangePassword;
      base.OnRemove();
    }

    protected override void Prog_LoadFinish() {
      if (loadFinish != null) {
        loadFinish();
      }
      base.Prog_LoadFinish();
      // When the view is rebuilt mid-countdown, the sms info is shown again and the countdown is
      // restarted without resetting its start time.
      if (currentime != 0) {
        if(ViewComponent!=null)ViewComponent.Prog_ReShowSmsInfo();
        Main.updateEvent += Prog_RefreshTime;
      }
    }

    public override IList<string> ListNotificationInterests() {
      return new List<string>() {
        SHOW,LOAD,CLOSE,HIDE,DESTROY,UODATEINFO,UPDATEBTNGETCODELABLE,STARTDAOJISHI
      };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification) {
      // Until loading finishes, notifications are queued. SHOW also starts the load so that the
      // queued SHOW can later run against a view.
      if (waiting) {
        if (notification.Name.Equals(SHOW)) {
          Prog_Init();
        }
        Prog_Enqueue(notification);
        return;
      }
      switch (notification.Name) {
        case LOAD:
          Prog_Init();
          break;
        case SHOW:
          ViewComponent.Prog_Show();
          ViewComponent.Prog_ShowUI();
          break;
        case STARTDAOJISHI:
          Prog_StartTime();
          break;
        case UODATEINFO:
          ViewComponent.Prog_UpdateInfo(notification.Body as string);
          break;
        case UPDATEBTNGETCODELABLE:
          ViewComponent.Prog_SetBtnGetCodeLable(notification.Body as string);
          break;
        case CLOSE:
          break;
        case HIDE:
          Prog_Exit(true);
          break;
        case DESTROY:
          // The countdown is unhooked first so it cannot reach a destroyed view.
          Main.updateEvent -= Prog_RefreshTime;
          if (ViewComponent != null) {
            ViewComponent.Prog_Destroy();
            ViewComponent = null;
          }
          SSWYUIMask.Instance.Prog_UnLock("AlertMediatorshow message");
          break;
        default:
          break;
      }
    }


    public RALREVANChangePasswordVController ViewComponent {
      get { return (RALREVANChangePasswordVController)m_viewComponent; }
      set { m_viewComponent = value; }
    }

    private void Prog_Exit(bool sucess) {
      // Without a signed-in user there is no lobby to return to, so the login screen is shown
      // instead.
      var userName = XDataMessage.m_GameClient.GetMyUserName();
      if (string.IsNullOrEmpty(userName)) {
        SendNotification("LoginMediatorshow");
      }

      if (finish != null) {
        finish(sucess);
        // Cleared after one call so a listener is told at most once.
        finish = null;
      }
      SSWYUIMask.Instance.Prog_UnLock("AlertMediatorshow message");
      ViewComponent.Prog_Destroy();
      ViewComponent = null;
    }

    private void Prog_ChangePassword(List<string> pwd) {
        SendNotification("change password", pwd);
    }
   
    private void Prog_GetCode(GameObject go) {

      var changePasswordPController = Facade.RetrieveProxy(RALREVANChangePasswordPController.NAME) as RALREVANChangePasswordPController;
      changePasswordPController.GetCheckCode();

     
    }
    private void Prog_StartTime() {
   
      _lastSendTime = Time.time;
      Main.updateEvent += Prog_RefreshTime;
    }

    private void Prog_RefreshTime() {
      
      // Seconds remaining, e.g. sent at 10.0 and now 25.4 gives 44.6, shown as 44.
      var passedTime = (_lastSendTime + 60) - Time.time;

      currentime = (int)passedTime;
      // Once past zero the value is clamped to 0 and the handler unhooks itself, so the view's
      // last refresh receives 0.
      if (currentime < 0) {
        currentime = 0;
        Main.updateEvent -= Prog_RefreshTime;
      }

      if (ViewComponent != null) ViewComponent.Prog_RefreshTime((uint)currentime);
    }
  }
}
