/*
 * Drives the change-password screen. Init builds the view from a UI asset and wires its events,
 * and HandleNotification turns PureMVC notifications into view updates. User actions leave as a
 * "change password" notification or as a code request to the change-password proxy. STARTDAOJISHI
 * starts a 60-second countdown ticked by Main.updateEvent, and the seconds left in currentime let
 * LoadFinish resume it on a rebuilt view.
 */
using ElteNo.GameHall;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex {
  public class RALREVANChangePasswordMController : RALREVANMediatorBase {
    public new event Action loadFinish;
    /// <summary>
    /// Exit raises it with its flag and then drops every handler, so each subscription fires at
    /// most once.
    /// </summary>
    public event Action<bool> finish;
    public const string NAME = "GetPasswardMediator";
    public const string LOAD = NAME + "load";
    public const string SHOW = NAME + "show";
    public const string CLOSE = NAME + "close";
    public const string HIDE = NAME + "hide";
    public const string DESTROY = NAME + "destroy";
    public const string UPDATEBTNGETCODELABLE = NAME+"updatebtngetcodelable";
    public const string UODATEINFO = NAME+"UODATEINFO";
    /// <summary>
    /// Each name is NAME plus a suffix, and senders use the combined literal, e.g.
    /// "GetPasswardMediatorSTARTDAOJISHI", so renaming NAME breaks those matches.
    /// </summary>
    public const string STARTDAOJISHI = NAME + "STARTDAOJISHI";

    /// <summary>
    /// Time.time when the countdown started; it ends 60 seconds later.
    /// </summary>
    private float _lastSendTime=0f;
    /// <summary>
    /// Whole seconds left in the countdown, 0 when none is running.
    /// </summary>
    private int currentime;

    public RALREVANChangePasswordMController()
      : base(NAME) {
    }

    public override void OnRegister() {
      base.OnRegister();
    }

    public override void Init() {
      ViewComponent = new RALREVANChangePasswordVController(
          RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.ChangePassword));
      ViewComponent.loadFinish += LoadFinish;
      ViewComponent.exit += Exit;

      ViewComponent.changePwd += ChangePassword;
      ViewComponent.getCode += GetCode;
      ViewComponent.Show();

      base.Init();
    }

    public override void OnRemove() {
      ViewComponent.loadFinish -= LoadFinish;
      ViewComponent.exit -= Exit;
      ViewComponent.getCode -= GetCode;
      ViewComponent.changePwd -= ChangePassword;
      base.OnRemove();
    }

    protected override void LoadFinish() {
      if (loadFinish != null) {
        loadFinish();
      }
      base.LoadFinish();
      // A non-zero value means a countdown was running when the view was rebuilt, so the SMS info
      // is shown again and ticking resumes.
      if (currentime != 0) {
        if(ViewComponent!=null)ViewComponent.ReShowSmsInfo();
        Main.updateEvent += RefreshTime;
      }
    }

    public override IList<string> ListNotificationInterests() {
      return new List<string>() {
        SHOW,LOAD,CLOSE,HIDE,DESTROY,UODATEINFO,UPDATEBTNGETCODELABLE,STARTDAOJISHI
      };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification) {
      // While the base is waiting, SHOW still triggers Init, and every notification, SHOW
      // included, is queued for later.
      if (waiting) {
        if (notification.Name.Equals(SHOW)) {
          Init();
        }
        Enqueue(notification);
        return;
      }
      switch (notification.Name) {
        case LOAD:
          Init();
          break;
        case SHOW:
          ViewComponent.Show();
          ViewComponent.ShowUI();
          break;
        case STARTDAOJISHI:
          StartTime();
          break;
        case UODATEINFO:
          ViewComponent.UpdateInfo(notification.Body as string);
          break;
        case UPDATEBTNGETCODELABLE:
          ViewComponent.SetBtnGetCodeLable(notification.Body as string);
          break;
        case CLOSE:
          break;
        case HIDE:
          Exit(true);
          break;
        case DESTROY:
          Main.updateEvent -= RefreshTime;
          if (ViewComponent != null) {
            ViewComponent.Destroy();
            ViewComponent = null;
          }
          SSWYUIMask.Instance.UnLock("AlertMediatorshow message");
          break;
        default:
          break;
      }
    }


    public RALREVANChangePasswordVController ViewComponent {
      get { return (RALREVANChangePasswordVController)m_viewComponent; }
      set { m_viewComponent = value; }
    }

    /// <summary>
    /// With no user name, the login screen is requested before this screen closes.
    /// </summary>
    private void Exit(bool sucess) {
      var userName = XDataMessage.m_GameClient.GetMyUserName();
      if (string.IsNullOrEmpty(userName)) {
        SendNotification("LoginMediatorshow");
      }

      if (finish != null) {
        finish(sucess);
        finish = null;
      }
      SSWYUIMask.Instance.UnLock("AlertMediatorshow message");
      ViewComponent.Destroy();
      ViewComponent = null;
    }

    private void ChangePassword(List<string> pwd) {
        SendNotification("change password", pwd);
    }
   
    private void GetCode(GameObject go) {

      var changePasswordPController = Facade.RetrieveProxy(RALREVANChangePasswordPController.NAME) as RALREVANChangePasswordPController;
      changePasswordPController.GetCheckCode();

     
    }
    private void StartTime() {
   
      _lastSendTime = Time.time;
      Main.updateEvent += RefreshTime;
    }

    private void RefreshTime() {
      
      // Seconds left in the 60-second window, e.g. started at 100.0 and now 130.4 gives 29.6,
      // shown as 29.
      var passedTime = (_lastSendTime + 60) - Time.time;

      currentime = (int)passedTime;
      // The cast truncates toward zero, so 0 is shown and ticking stops only once the remaining
      // time reaches -1 or less.
      if (currentime < 0) {
        currentime = 0;
        Main.updateEvent -= RefreshTime;
      }

      // Exit can destroy the view while ticking continues, hence the null check.
      if (ViewComponent != null) ViewComponent.RefreshTime((uint)currentime);
    }
  }
}
