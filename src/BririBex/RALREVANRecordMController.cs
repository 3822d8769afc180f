/*
 * Manages the game-record window: it builds the record view on demand, fills it with either the
 * friend-game record list or a club record list carried in a notification, and tears it down on
 * DESTROY. Notifications that arrive while the mediator is waiting and has no view are queued, and
 * a SHOW or SHOWCLUBRECORD at that point also creates the view; notifications that arrive while
 * isLoading is set are dropped. View events come back as notifications or proxy calls: exit and
 * close both end in DESTROY, and RefreshList asks the friend-club proxy for another page of club
 * records.
 */
using TordaTia;
using ElteNo.CBase;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace BririBex
{
    public class RALREVANRecordMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Key passed to the base mediator; each notification constant below is this string
        /// followed by an action.
        /// </summary>
        public new const string NAME = "RecordMediator";

        public const string LOAD = "RecordMediatorload";
        public const string SHOW = "RecordMediatorshow";
        public const string SHOWCLUBRECORD = "RecordMediatorshow club record";
        public const string HIDE = "RecordMediatorhide";
        public const string DESTROY = "RecordMediatordestroy";

        public const string GETALLRECORD = "RecordMediatorget all record";
        public const string GETDETAILRECORD = "RecordMediatorget detail record";
        public const string SHOWALLRECORD = "RecordMediatorshow all record";
        public const string SHOWDETAILRECORD = "RecordMediatorshow detail record";
        public const string SHOWRECORDBYVIDEOCODE = "RecordMediatorshow record by video code";

        public const string STARTPLAYBACK = "RecordMediatorstartplayback";

        public const string CLOSEOLDCLUBRECORD = "RecordMediatorcloseoldclubrecord";

        public RALREVANRecordMController() : base(NAME)
        {

        }

        public override void Init()
        {
            // The four handlers are attached before Show and base.Init run; OnRemove detaches the
            // same four.
            this.ViewComponent = new RALREVANRecordVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Record));
            this.ViewComponent.loadFinish += LoadFinish;
            this.ViewComponent.RefreshList += RefreshList;
            this.ViewComponent.exit += Exit;
            this.ViewComponent.Close += Close;
            this.ViewComponent.Show();

            base.Init();
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void OnRemove()
        {
            this.ViewComponent.loadFinish -= LoadFinish;
            this.ViewComponent.exit -= Exit;
            this.ViewComponent.RefreshList -= RefreshList;
            this.ViewComponent.Close -= Close;
            base.OnRemove();
        }

        protected override void LoadFinish()
        {
            base.LoadFinish();
        }

        public RALREVANRecordVController ViewComponent
        {
            get { return (RALREVANRecordVController)this.m_viewComponent; }
            set { this.m_viewComponent = value; }
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { LOAD, SHOW, SHOWCLUBRECORD, HIDE, DESTROY,
                SHOWALLRECORD,SHOWDETAILRECORD,STARTPLAYBACK,CLOSEOLDCLUBRECORD};
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // This branch runs only when waiting and no view exists yet; only SHOW and
            // SHOWCLUBRECORD create the view here (LOAD does not), and the notification is queued
            // either way.
            if (waiting && (this.ViewComponent == null))
            {
                if (notification.Name.Equals(SHOW)
                    || notification.Name.Equals(SHOWCLUBRECORD))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }
            // Unlike the waiting case, notifications received during loading are not queued; they
            // are simply discarded.
            if (isLoading)
            {
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    {
                        Init();
                        break;
                    }
                case SHOW:
                    {
                        this.ViewComponent.Show();
                        // Plain SHOW reads its list from FrdGameRecList, while SHOWCLUBRECORD
                        // takes its list from the notification body; both also send
                        // AlertMediatorexitalertpublic.
                        this.ViewComponent.ShowRecord(FrdGameRecList.GetFrdGameRecList());
                        SendNotification("AlertMediatorexitalertpublic");
                        break;
                    }
                case SHOWCLUBRECORD:
                    {
                        this.ViewComponent.Show();
                        List<FrdGameRecObj> RecordList = null;
                        if (notification.Body != null)
                        {
                            // The as cast yields null for a body of another type, so
                            // ShowClubRecord can receive null whether the body is missing or of
                            // the wrong type.
                            RecordList = notification.Body as List<FrdGameRecObj>;
                        }
                        this.ViewComponent.ShowClubRecord(RecordList);
                        SendNotification("AlertMediatorexitalertpublic");
                        break;
                    }
                case HIDE:
                    {
                        this.ViewComponent.Hide();
                        break;
                    }
                case SHOWDETAILRECORD:
                    {
                        if (this.ViewComponent != null)
                        {
                            this.ViewComponent.ShowDetailRecord();
                        }
                        break;
                    }
                case SHOWALLRECORD:
                    {
                        if (this.ViewComponent != null)
                        {
                            this.ViewComponent.ShowAllRecord();
                        }                        
                        break;
                    }
                case DESTROY:
                    {
                        Destroy();
                        break;
                    }
                case STARTPLAYBACK:
                    {
                        if(this.ViewComponent!=null)
                        {
                            // Body must be non-null; its ToString result is the value passed to
                            // startGetGameRecordVideo.
                            this.ViewComponent.startGetGameRecordVideo(notification.Body.ToString());
                        }                                        
                    }
                    break;
                case CLOSEOLDCLUBRECORD:
                    CloseoldClubRecord();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A second call does nothing because ViewComponent is already null; before destroying the
        /// view it resets FriendClubProxy's currentPageRecord to 0 and asks the share UI to close.
        /// </summary>
        private void Destroy()
        {
            if (this.ViewComponent != null)
            {
                RALREVANFriendClubPController proxy = (RALREVANFriendClubPController)GameFacade.Instance.RetrieveProxy("FriendClubProxy");
                proxy.currentPageRecord = 0;
                SendNotification("ShareMediatorcloseshareui");
                this.ViewComponent.Destroy();
                this.ViewComponent = null;
            }
        }

        /// <summary>
        /// index is forwarded unchanged to SendGetClubRecoList; nothing is shown from here.
        /// </summary>
        private void RefreshList(int index)
        {
            RALREVANFriendClubPController proxy = (RALREVANFriendClubPController)GameFacade.Instance.RetrieveProxy("FriendClubProxy");
            proxy.SendGetClubRecoList(index);
            
        }
       
        /// <summary>
        /// The clicked GameObject is ignored; exiting has the same effect as receiving DESTROY.
        /// </summary>
        private void Exit(GameObject go)
        {
            SendNotification(DESTROY);
        }

        private void Close()
        {
            CloseoldClubRecord();
        }

        /// <summary>
        /// DESTROY is sent before the alert; the alert's confirm callback sends DESTROY again,
        /// which then finds no view and does nothing.
        /// </summary>
        private void CloseoldClubRecord()
        {
            SendNotification(DESTROY);
            SendNotification("AlertMediatorshow message", new RALREVANAlertInfo("提示", "[62584c]战绩数据异常,请重新打开", Confirm));
        }

        private void Confirm()
        {
            SendNotification(DESTROY);
        }
    }
}
