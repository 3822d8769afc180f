/*
 * Drives a password-recovery dialog as a PureMVC mediator. Init builds the view, wires its events
 * to private handlers and shows it. HandleNotification turns named notifications into calls on the
 * view. View events go out as notifications that carry string lists: the first item separates the
 * request steps, and the remaining items carry an identifier, the code or the new password. The
 * code entered in CheckCode is kept in _code and reused by FinishPwd, so the check step must come
 * before the finish step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using ElteNo.GameHall;

namespace BririBex
{
    public class RALREVANGetPasswordMController : RALREVANMediatorBase
    {
        /// <summary>
        /// mediator 名称
        /// </summary>
        public new const string NAME = "GetPassworldMediator";

        /// <summary>
        /// Each notification name is NAME plus a suffix, so LOAD is "GetPassworldMediatorload". The
        /// new modifier hides same-named base constants, so ListNotificationInterests registers
        /// these strings and not the base ones.
        /// </summary>
        public new const string LOAD = NAME + "load";

        public new const string SHOW = NAME + "show";

        public new const string CLOSE = NAME + "close";

        public new const string HIDE = NAME + "hide";

        public new const string NEXT = NAME + "next";

        public new const string FINISH = NAME + "finish";

        public new const string DESTROY = NAME + "destroy";

        /// <summary>
        /// 更新手机号
        /// </summary>
        public new const string UPDATEPHONENUM = NAME + "updatephonenum";

        public new const string UPDATENAMENUM = NAME + "updatenamenum";

        public new event Action loadFinish;

        /// <summary>
        /// Exit raises this event with its success flag and then clears it, so each subscription is
        /// called at most once.
        /// </summary>
        public event Action<bool> finish;

        /// <summary>
        /// Holds the code from the last CheckCode call. FinishPwd sends it together with the new
        /// password.
        /// </summary>
        string _code;

        public RALREVANGetPasswordMController()
            : base(NAME)
        {
            _code = string.Empty;
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            ViewComponent = new RALREVANGetPasswordVController(RALREVANAssetsManager.Instance
                .GetUIAsset(SSWYUILib.GetPassworld));

            // Handlers are attached before the view is shown so that a load finishing at once
            // still reaches LoadFinish. OnRemove detaches the same set.
            ViewComponent.loadFinish += LoadFinish;      
            ViewComponent.exit += Exit;
            ViewComponent.nameNext += GetPasswordByName;
            ViewComponent.phoneNext += GetPasswordByPhone;
            ViewComponent.finish += FinishPwd;
            ViewComponent.checkCode += CheckCode;
            ViewComponent.Show();

            base.Init();
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.exit -= Exit;
            ViewComponent.nameNext -= GetPasswordByName;
            ViewComponent.phoneNext -= GetPasswordByPhone;
            ViewComponent.finish -= FinishPwd;
            ViewComponent.checkCode -= CheckCode;
            
            base.OnRemove();
        }

        protected override void LoadFinish()
        {
            // Subscribers of this mediator's own loadFinish hear about the finished load before
            // the base handling runs.
            if (loadFinish != null)
            {
                loadFinish();
            }
            base.LoadFinish();
        }

        public override IList<string> ListNotificationInterests()
        {   
            return new List<string> { SHOW, LOAD, CLOSE, HIDE, NEXT, FINISH, DESTROY, UPDATEPHONENUM, UPDATENAMENUM };
        }

        public override void HandleNotification(INotification notification)
        {
            // A DESTROY after the view is already gone is dropped, so Exit and the finish
            // callback do not run a second time.
            if (ViewComponent == null && notification.Name.Equals(DESTROY))
            {
                return;
            }

            // While waiting is set, every notification is queued. A SHOW also calls Init at once,
            // so the view starts loading before the queue is replayed.
            if (waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    Init();
                    break;
                case SHOW:
                    ViewComponent.Show();
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowMain(null);
                    }
                    break;
                case CLOSE:
                    break;
                case HIDE:
                    break;
                case NEXT:
                    Next();
                    break;
                case FINISH:
                    Finish();
                    break;
                case DESTROY:
                    // DESTROY counts as a successful exit, so finish subscribers receive true.
                    Exit(true);
                    break;
                case UPDATEPHONENUM:
                    // Body must be non-null, because its ToString text is what the view receives.
                    ViewComponent.UpdatePhoneNum(notification.Body.ToString());
                    break;
                case UPDATENAMENUM:
                    ViewComponent.SetID(notification.Body.ToString());
                    break;

                default:
                    break;
            }
        }

        public new RALREVANGetPasswordVController ViewComponent
        {
            // Casts the base m_viewComponent field to this view type. The setter lets Exit clear
            // it.
            get { return (RALREVANGetPasswordVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        private void Exit(bool success)
        {
            //强制解锁
            SSWYUIMask.Instance.UnLock("AlertMediatorshow message");
            // Because of this check, a second Exit skips the view teardown. Clearing the view
            // afterwards also makes HandleNotification drop any later DESTROY.
            if (ViewComponent != null)
            {
                ViewComponent.StopUpdateCoroutine();
                ViewComponent.Destroy();
                ViewComponent = null;
            }

            if (finish != null)
            {
                finish(success);
                finish = null;
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="pwd">密码信息</param>
        private void ChangePassword(List<string> pwd)
        {
            SendNotification("change password", pwd);
        }

        //通过昵称找回
        private void GetPasswordByName(string name)
        {
            // Sends ["0", "0", name]. GetPasswordByPhone sends ["0", "1", phone], so the second
            // item is what separates lookup by name from lookup by phone.
            List<string> list = new List<string>();
            list.Add("0");
            list.Add("0");
            list.Add(name);
            SendNotification("get password code", list);
        }

        //通过手机找回
        private void GetPasswordByPhone(string phone)
        {
            List<string> list = new List<string>();
            list.Add("0");
            list.Add("1");
            list.Add(phone);
            SendNotification("get password code", list);
        }

        //获取验证码
        private void Next()
        {
            ViewComponent.ShowCode();                                               
        }

        //重置密码
        private void Finish()
        {
            ViewComponent.ShowFinish();
        }

        private void FinishPwd(string pwd)
        {
            // Sends ["2", user id, code, password]. The proxy's tempUserId replaces MyInfo.UserID
            // when UserID is "0" or the game client has no user name. For example, UserID "0"
            // gives ["2", tempUserId, _code, pwd].
            List<string> list = new List<string>();
            list.Add("2");
            RALREVANPlayerPController playerProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            if (playerProxy.MyInfo.UserID.Equals("0") || string.IsNullOrEmpty(XDataMessage.m_GameClient.GetMyUserName()))
            {
                list.Add(playerProxy.tempUserId);
            }
            else
            {
                list.Add(playerProxy.MyInfo.UserID);
            }      
            list.Add(_code);
            list.Add(pwd);
            SendNotification("get password", list);
        }

        //验证
        private void CheckCode(string code)
        {
            // The code is stored so FinishPwd can send the same value with the new password.
            // Unlike FinishPwd, this request always uses tempUserId.
            _code = code;
            List<string> list = new List<string>();
            list.Add("1");
            RALREVANPlayerPController playerProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            list.Add(playerProxy.tempUserId);
            list.Add(code);
            SendNotification("confirm code", list);
        }
    }
}
