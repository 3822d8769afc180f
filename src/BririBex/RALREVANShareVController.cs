/*
 * Drives a share dialog made of a mask and three panels for invites, images and replays.
 * Prog_InitView finds each panel and its buttons by child name and binds every button of a panel
 * to one handler, which forwards the pressed GameObject to a public Action the owner assigns, so
 * the owner tells buttons apart by name. The Show methods enable the mask and one panel, and
 * CloseShare hides all of them. Share builds replay share data from the share proxy, a game record
 * and text lookups, then hands it to the SDK manager, whose callback ToShareVedioCode routes it by
 * channel. The Show and Close methods return early without a view but otherwise rely on the fields
 * that Prog_InitView sets.
 */
using System;
using ElteNo.CBase;
using TordaTia;
using UnityEngine;

namespace BririBex
{
    public class RALREVANShareVController : RALREVANViewBase {
        private Transform _panelShare;
        private Transform _btnShare;
        private Transform _btnExit;
        private Transform _btnCopy;
        private GameObject goTemp;
        private UILabel uilVideoCode;
        private RALREVANSharePController sp;

        /// <summary>
        /// The single dim layer for all panels: each Show method enables it, and CloseShare
        /// disables it together with the three panels.
        /// </summary>
        private Transform mask;
        private Transform Panel_Invite;
        private Transform Panel_Share;
        private Transform Panel_SharePlayback;
        private GameObject btnShareInviteToMicroMsg;
        private GameObject btnShareInviteToMO;
        
        private GameObject btnShareInviteToCN;
        private GameObject btnShareInviteToSG;
        
        
        private GameObject btnCopyInvite;
        private GameObject btnCloseInvite;

        private GameObject btnShareImageToMicroMsg;
        private GameObject btnShareImageToMO;
        private GameObject btnShareImageToCN;
        private GameObject btnShareImageToSG;

        private GameObject btnCloseShareImage;

        private GameObject btnSharePlayBackToMicroMsg;
        private GameObject btnSharePlayBackToMO;

        private GameObject btnSharePlayBackToCN;
        private GameObject btnSharePlayBackToSG;
        private GameObject btnCopyPlayBack;
        private GameObject btnClosePlayBack;
        
        /// <summary>
        /// Called by Exit only when not null.
        /// </summary>
        public Action<GameObject> exit;

        /// <summary>
        /// Invoked by ShareInvite with no null check, so it must be assigned before any invite
        /// button can be pressed.
        /// </summary>
        public Action<GameObject> shareInvite;

        /// <summary>
        /// Like shareInvite, this is called by ShareImage without a null check, so it has to be
        /// assigned before any image-panel button fires.
        /// </summary>
        public Action<GameObject> shareImage;

        /// <summary>
        /// Called by SharePlayBack without a null check, so it has to be assigned before any
        /// replay-panel button fires.
        /// </summary>
        public Action<GameObject> sharePlayBack;

        private string sCopyCode = string.Empty;

        /// <summary>
        /// Only passes the asset to the base view; every child lookup happens later in
        /// Prog_InitView.
        /// </summary>
        public RALREVANShareVController(SSWYUIAsset asset) : base(asset)
        {
        }

        //初始化页面
        protected override void Prog_InitView()
        {
            // The base call comes first; every lookup below dereferences _view.
            base.Prog_InitView();
            // The share proxy holds the copy type, replay code and record id that Share and
            // Exit read.
            sp = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;


            // Transform.Find returns null when no child has the given name, and the .gameObject
            // calls below would then throw, so the prefab must contain every name used here.
            this.mask = _view.transform.Find("Mask");
            
            this.Panel_Invite = _view.transform.Find("Panel_Invite");
            this.Panel_Share = _view.transform.Find("Panel_Share");
            this.Panel_SharePlayback = _view.transform.Find("Panel_SharePlayback");
            
            
            this.btnShareInviteToMicroMsg = this.Panel_Invite.Find("Btn_ShareToMicroMsg").gameObject;
            this.btnShareInviteToMO = this.Panel_Invite.Find("Btn_ShareToMo").gameObject;
            this.btnShareInviteToCN = this.Panel_Invite.Find("Btn_ShareToCN").gameObject;
            this.btnShareInviteToSG = this.Panel_Invite.Find("Btn_ShareToSG").gameObject;

            this.btnCopyInvite = this.Panel_Invite.Find("Btn_CopyRoomCode").gameObject;
            this.btnCloseInvite = this.Panel_Invite.Find("BtnClose").gameObject;

            // All six invite-panel buttons, copy and close included, are bound to ShareInvite; the
            // handler receives the pressed GameObject, so its name is what distinguishes them.
            EffectButtonEvent.SetButtonCallBack(this.btnShareInviteToMicroMsg, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareInvite), true);
            EffectButtonEvent.SetButtonCallBack(this.btnShareInviteToMO, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareInvite), true);
            EffectButtonEvent.SetButtonCallBack(this.btnShareInviteToCN, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareInvite), true);
            EffectButtonEvent.SetButtonCallBack(this.btnShareInviteToSG, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareInvite), true);
            EffectButtonEvent.SetButtonCallBack(this.btnCopyInvite, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareInvite), true);
            EffectButtonEvent.SetButtonCallBack(this.btnCloseInvite, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareInvite), true);
            
            
            this.btnShareImageToMicroMsg = this.Panel_Share.Find("Btn_ShareToMicroMsg").gameObject;
            this.btnShareImageToMO = this.Panel_Share.Find("Btn_ShareToMo").gameObject;
            this.btnShareImageToCN = this.Panel_Share.Find("Btn_ShareToCN").gameObject;
            this.btnShareImageToSG = this.Panel_Share.Find("Btn_ShareToSG").gameObject;

            this.btnCloseShareImage = this.Panel_Share.Find("BtnClose").gameObject;


            // The five image-panel buttons share ShareImage in the same way, with BtnClose among
            // them.
            EffectButtonEvent.SetButtonCallBack(this.btnShareImageToMicroMsg, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareImage), true);
            EffectButtonEvent.SetButtonCallBack(this.btnShareImageToMO, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareImage), true);
            EffectButtonEvent.SetButtonCallBack(this.btnShareImageToCN, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareImage), true);
            EffectButtonEvent.SetButtonCallBack(this.btnShareImageToSG, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareImage), true);
            EffectButtonEvent.SetButtonCallBack(this.btnCloseShareImage, false, new ButtonEvent.VoidDelegatePressFinish(this.ShareImage), true);
            
            this.btnSharePlayBackToMicroMsg = this.Panel_SharePlayback.Find("Btn_ShareToMicroMsg").gameObject;
            this.btnSharePlayBackToMO = this.Panel_SharePlayback.Find("Btn_ShareToMo").gameObject;
            this.btnSharePlayBackToCN = this.Panel_SharePlayback.Find("Btn_ShareToCN").gameObject;
            this.btnSharePlayBackToSG = this.Panel_SharePlayback.Find("Btn_ShareToSG").gameObject;
            
            
            this.btnCopyPlayBack = this.Panel_SharePlayback.Find("Btn_CopyReplayCode").gameObject;
            this.btnClosePlayBack = this.Panel_SharePlayback.Find("BtnClose").gameObject;

            // The replay panel's channel, copy and close buttons all go to SharePlayBack.
            EffectButtonEvent.SetButtonCallBack(this.btnSharePlayBackToMicroMsg, false, new ButtonEvent.VoidDelegatePressFinish(this.SharePlayBack), true);
            EffectButtonEvent.SetButtonCallBack(this.btnSharePlayBackToMO, false, new ButtonEvent.VoidDelegatePressFinish(this.SharePlayBack), true);
            EffectButtonEvent.SetButtonCallBack(this.btnSharePlayBackToCN, false, new ButtonEvent.VoidDelegatePressFinish(this.SharePlayBack), true);
            EffectButtonEvent.SetButtonCallBack(this.btnSharePlayBackToSG, false, new ButtonEvent.VoidDelegatePressFinish(this.SharePlayBack), true);
            
            EffectButtonEvent.SetButtonCallBack(this.btnCopyPlayBack, false, new ButtonEvent.VoidDelegatePressFinish(this.SharePlayBack), true);
            EffectButtonEvent.SetButtonCallBack(this.btnClosePlayBack, false, new ButtonEvent.VoidDelegatePressFinish(this.SharePlayBack), true);
        }

        /// <summary>
        /// Forwards the pressed button unchanged; every decision is left to the assigned delegate.
        /// </summary>
        public void ShareInvite(GameObject go)
        {
            shareInvite(go);
        }
        
        public void ShareImage(GameObject go)
        {
            shareImage(go);
        }
        public void SharePlayBack(GameObject go)
        {
            sharePlayBack(go);
        }
        /// <summary>
        /// Only activates; it hides no other panel, so calling two Show methods leaves both panels
        /// active until CloseShare runs.
        /// </summary>
        public void ShowShareInvete()
        {
            // Returns when no view exists; otherwise mask and Panel_Invite must already have been
            // set by Prog_InitView.
            if (_view == null) return;
            
            this.mask.gameObject.SetActive(true);
            this.Panel_Invite.gameObject.SetActive(true);
        }
        
        public void ShowShareImage()
        {
            if (_view == null) return;
            this.mask.gameObject.SetActive(true);
            this.Panel_Share.gameObject.SetActive(true);
        }
        
        public void ShowSharePlayBack()
        {
            if (_view == null) return;
            this.mask.gameObject.SetActive(true);
            this.Panel_SharePlayback.gameObject.SetActive(true);
        }

        /// <summary>
        /// Hides the mask and all three panels, whichever Show method ran before.
        /// </summary>
        public void CloseShare()
        {
            if (_view == null) return;
            this.mask.gameObject.SetActive(false);
            this.Panel_Invite.gameObject.SetActive(false);
            this.Panel_Share.gameObject.SetActive(false);
            this.Panel_SharePlayback.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Parses the text with Convert.ToDateTime under the current culture and compares short
        /// date strings with today's. A record from today at 09:05 gives 今天 09:05 (today), one from
        /// the previous day gives 昨天 09:05 (yesterday), and anything else, including a later day,
        /// gives the full yyyy-MM-dd HH:mm form.
        /// </summary>
        private string changeTimeFormat(string date)
        {
            DateTime now = System.DateTime.Now;
            DateTime recordTime = System.Convert.ToDateTime(date);
            string sTime = string.Empty;
            if (recordTime.ToShortDateString().Equals(now.ToShortDateString()))
            {
                sTime = "今天 " + recordTime.ToString("HH:mm");
            }
            else
            {
                // Adding one day to the record and matching today's date detects yesterday;
                // because formatted dates are compared, the time of day plays no part.
                DateTime temp = recordTime.AddDays(1.0);
                if (temp.ToShortDateString().Equals(now.ToShortDateString()))
                {
                    sTime = "昨天 " + recordTime.ToString("HH:mm");
                }
                else
                {
                    sTime = recordTime.ToString("yyyy-MM-dd HH:mm");
                }
            }

            return sTime;
        }

        /// <summary>
        /// Assigns t at once when go has a UITexture, then asks RALREVANUtilityTools to load the
        /// small head image from sURL into go; the load is requested even when no UITexture is
        /// present.
        /// </summary>
        private void SetWxHeadIcon(GameObject go, Texture t,string sURL)
        {
            string sUrl = sURL;
            if (go.GetComponent<UITexture>())
            {
                go.GetComponent<UITexture>().mainTexture = t;
            }

            PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(sUrl, go, IMGSIZE.Small);
        }

        private void Exit(GameObject go)
        {
            if (exit != null)
            {
                // The copy type is reset to 0 before the exit callback runs, so a later Share
                // takes neither branch until it is set again. This only happens when a callback is
                // assigned.
                sp.copyType = 0;
                exit(go);
            }
        }

        /// <summary>
        /// 打开朋友桌回放
        /// </summary>
        /// <param name="go"></param>
        private void openReplay(GameObject go)
        {
            string videCode = string.Empty;
            startGetGameRecordVideo(videCode);
        }

        /// <summary>
        /// 朋友桌分享
        /// </summary>
        /// <param name="go"></param>
        private void Share(GameObject go)
        {
            if (sp.copyType == (int)SharePokerVideoType.Btn_CopyText)
            {
                // The configured url for this key gets videocode= and the code appended with no
                // separator, so any ? or & has to come from the configured url itself.
                RALREVANAssetsManager.Asset val = RALREVANAssetsManager.Instance.SvrConfig[100100039u];
                string url = val.url;
                string urlString = url + "videocode=" + sp.videoCode;
                string moneyTextid = "130186";
                // The record may be null; roomNum, time, gameName and userNames then stay empty,
                // and the share still goes out with only the code.
                FrdGameRecObj gameRecObj = FrdGameRecList.GetFrdGameRecObj(sp.iRecId);

                string userNames = string.Empty;
                string roomNum = string.Empty;
                string gameName = string.Empty;
                string time = string.Empty;
                if (gameRecObj != null)
                {
                    if (!string.IsNullOrEmpty(gameRecObj.roomnum))
                    {
                        roomNum = gameRecObj.roomnum;
                    }

                    if (!string.IsNullOrEmpty(gameRecObj.game_time))
                    {
                        // The day string from RALREVANDateConvert is followed directly by HH:mm,
                        // with no space added here.
                        string str = RALREVANDateConvert.ConvertDateToDayString(System.Convert.ToDateTime(gameRecObj.game_time));
                        time = str + System.Convert.ToDateTime(gameRecObj.game_time).ToString("HH:mm");
                    }
                }

                RALREVANCreateRoomPController createRoomProxy =
                    GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;

                // GetGameName is only asked when a record exists; a null or empty name leaves
                // gameName empty.
                string name = gameRecObj != null ? createRoomProxy.GetGameName(gameRecObj.gameid) : string.Empty;


                if (!string.IsNullOrEmpty(name))
                {
                    gameName = name;
                }

                // Joins the player names with a full-width comma and no trailing separator: names
                // A, B, C give A，B，C, and a single name gives just that name.
                if (gameRecObj != null && gameRecObj
                    .player_uname != null && gameRecObj.player_uname.Length > 0)
                {
                    for (int i = 0; i < gameRecObj.player_uname.Length; i++)
                    {
                        userNames += gameRecObj.player_uname[i];
                        if (i < gameRecObj
                                .player_uname.Length - 1)
                            userNames += "，";
                    }
                }


                // The title is text 130186 formatted with the replay code.
                string title = RALREVANTextManager.Instance.GetByID(moneyTextid, sp.videoCode);
                // The description is text 130188 formatted with time and room number, followed
                // directly by the game name and the player list.
                string description = RALREVANTextManager.Instance.GetByID("130188", time, roomNum) + gameName + userNames;
                // The share_01 texture is cast to Texture2D and encoded to JPG bytes; EncodeToJPG
                // requires a readable Texture2D, and a failed cast leaves null here.
                Texture2D shareTexture = RALREVANShareIconResManager.Instance.GetCurTextureByName("share_01") as Texture2D;
                RALREVANShareWxData vedioCodedata =
                    new RALREVANShareWxData(sp.videoCode, title, urlString,description, shareTexture.EncodeToJPG());
                
                // The channel defaults to WX and only Btn_ShareToCN switches it to MO, so
                // Btn_ShareToMicroMsg, Btn_ShareToMo and Btn_ShareToSG all go out on WX.
                var channel = Sdk.WX;
                if (go.name == "Btn_ShareToCN")
                {
                    channel = Sdk.MO;
                }
                
                // The SDK manager gets the chosen channel, the data and ToShareVedioCode as its
                // callback.
                RALREVANSdkMgr.Instance.DealSdkButtonClick(channel, vedioCodedata,ToShareVedioCode);
            }else if (sp.copyType == 2)
            {
                // Only the MicroMsg and CN buttons send the notification, both under the same name
                // with WX or MO as its body; any other button name does nothing.
                switch (go.name)
                {
                    case "Btn_ShareToMicroMsg":
                        GameFacade.Instance.SendNotification("FriendLobbyMediatorshare roomid to wx with web page", Sdk.WX);
                        break;
                    case "Btn_ShareToCN":
                        GameFacade.Instance.SendNotification("FriendLobbyMediatorshare roomid to wx with web page", Sdk.MO);
                        break;
                }
            }
        }

        /// <summary>
        /// WX hands the whole data object to the opensharecodetofriend notification; MO passes its
        /// fields one by one to the MO share call with an empty string in the fifth slot; other
        /// channels are ignored.
        /// </summary>
        private void ToShareVedioCode(Sdk sdk, RALREVANShareWxData data)
        {
            switch (sdk)
            {
                case Sdk.WX:
                    GameFacade.Instance.SendNotification("opensharecodetofriend", data);
                    break;
                case Sdk.MO:
                    PureSingleton<RALREVANSdkMgr>.Instance.MOSdkShareInviteVedioCode(
                        data.Id,
                        data.Title,
                        data.Description,
                        data.Url,
                        "",data.Iconarr);
                    break;
            }
        }
        
        private bool isCanShare()
        {
            bool bCanShare = false;

            return bCanShare;
        }
        
        
        /// <summary>
        /// 点击复制牌友码
        /// </summary>
        /// <param name="go"></param>
        private void CopyCode(GameObject go)
        {
            GameFacade.Instance.SendNotification("open wechat share with text");
        }

        private void LookReplay(GameObject go)
        {
            // Null or empty label text returns before any request is started.
            if (string.IsNullOrEmpty(uilVideoCode.text)) return;
            startGetGameRecordVideo(uilVideoCode.text);
        }
        
        /// <summary>
        /// Stores the reconnect state and video code in RALREVANRoomPController statics before
        /// checking the result, so they are set even when the start returns zero or less; only a
        /// positive return makes the room proxy log in to the friend room hall.
        /// </summary>
        private void startGetGameRecordVideo(string videoCode)
        {
            int iRet = ElteNo.CBase.FrdGameRecList.StartGetGameRecPartVideo(videoCode);
            RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.GetGameRecPartVideo;
            RALREVANRoomPController.sVideoCode = videoCode;

            if (iRet > 0)
            {
                RALREVANRoomPController spProxy =
                    GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                spProxy.LoginFriendRoomHall();
            }
        }
        
        
    }
}
