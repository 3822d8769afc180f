/*
 * Holds the parameters of a pending share, sends the matching reward request to the support
 * server, and turns the server's reply into an alert. A caller first picks an objective and a type
 * through one of the SetShareParam overloads, then calls GetShareAward, which dispatches on the
 * objective to a request builder. Each builder packs a string list for COMMAND_GETSHARE_MALL along
 * with a callback that shows either the server message or a reward summary. The request fields are
 * reset after dispatch and again after a success. Separately, setData stores replay details that
 * InitShareVedioCode and the copy-text command read to build a replay share or clipboard text.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using XLua;

namespace BririBex
{
    public class RALREVANSharePController : Proxy
    {
        public new const string NAME = "ShareProxy";
        /// <summary>
        /// Every field starts at a neutral value: -1 means no objective or type has been set, so
        /// GetShareAward falls to its default case and sends nothing until SetShareParam is called.
        /// </summary>
        public RALREVANSharePController() : base(NAME)
        {
            nSharetObjective = -1;
            nshareType = -1;
            shareGoodsId = string.Empty;
            matchid = string.Empty;
            gameid = string.Empty;
            roomid = string.Empty;
            partid = string.Empty;
            shareTitle = string.Empty;
            title = string.Empty;
            content = string.Empty;
            videoCode = string.Empty;
            gameName = string.Empty;
            roomNum = string.Empty;
            dateTime = string.Empty;
            playername = string.Empty;
            ClubID = string.Empty;
            roomChatplatForm = string.Empty;
        }

        /// <summary>
        /// Stores the replay details used in copied text; s6 is the record id that
        /// InitShareVedioCode looks up. Convert.ToInt32 turns a null s6 into 0 and throws
        /// FormatException for text that is not an integer.
        /// </summary>
        public void setData(string s1, string s2, string s3, string s4, string s5, string s6)
        {
            this.videoCode = s1;
            this.gameName = s2;
            this.roomNum = s3;
            this.dateTime = s4;
            this.playername = s5;
            this.iRecId = System.Convert.ToInt32(s6);
        }

        /// <summary>
        /// Clears only the request-side fields, leaving the replay and room-copy fields that other
        /// code reads from this proxy.
        /// </summary>
        public void InitData()
        {
            nSharetObjective = -1;
            nshareType = -1;
            shareGoodsId = string.Empty;
            matchid = string.Empty;
            gameid = string.Empty;
            roomid = string.Empty;
            partid = string.Empty;
            shareTitle = string.Empty;
        }


        /// <summary>
        /// Each overload records the objective as an int and fills only the fields that its request
        /// uses; fields it does not touch keep whatever an earlier call left, unless InitData ran
        /// in between.
        /// </summary>
        public void SetShareParam(Shareobjective sobjective, int shareType)
        {
            nSharetObjective = (int)sobjective;
            nshareType = shareType;
        }
        public void SetShareParam(Shareobjective sobjective, string goodsId, int type)
        {
            nSharetObjective = (int)sobjective;
            nshareType = type;
            shareGoodsId = goodsId;
        }

        public void SetShareParam(Shareobjective sobjective, int sType, string gameid, string roomid, string partid, string title)
        {
            nSharetObjective = (int)sobjective;
            nshareType = sType;
            this.gameid = gameid;
            this.roomid = roomid;
            this.partid = partid;
            shareTitle = title;
        }
        /// <summary>
        /// The match id is kept as text because it is sent as one element of the string list.
        /// </summary>
        public void SetShareParam(Shareobjective sobjective, int matchid, int type)
        {
            nSharetObjective = (int)sobjective;
            nshareType = type;
            this.matchid = matchid.ToString();
        }

        public void GetShareAward()
        {
            // Objectives not listed here, including the initial -1, send nothing but still reach
            // the reset below.
            switch (nSharetObjective)
            {
                case (int)Shareobjective.NomalGameShare:
                    GetGameShareAward();
                    break;
                case (int)Shareobjective.MallShare:
                    GetMallShareAward();
                    break;
                case (int)Shareobjective.EveryDayShare:
                    SendNotification("share request award", nshareType);
                    break;
                case (int)Shareobjective.GetAwardShare:
                    GetAwardShare();
                    break;
                case (int)Shareobjective.ChampGameShare:
                    GetChampShipGameShareAward();
                    break;
                default:
                    break;
            }
            // The reset runs right after dispatch, before any server reply; the request lists have
            // already copied the values they need, so the callbacks never read the cleared fields.
            InitData();
        }

        /// <summary>
        /// Sends a request only when the share type is 1; any other type returns without contacting
        /// the server or locking the UI.
        /// </summary>
        private void GetMallShareAward()
        {
            if (1 == nshareType)
            {
                List<string> sl = new List<string>();
                sl.Add(shareGoodsId);
                ElteNo.GameHall.SupportConnect.SendToSupportServer((ElteNo.CBase.DataCommand)ElteNo.CBase.DataCommand.COMMAND_GETSHARE_MALL, sl, new SupportConnCallBack(OnGetMallShareAward));
                // The mask and loading view are keyed by NAME and released in OnGetMallShareAward,
                // so any path that takes them must use that callback.
                SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.Show(NAME);
            }
        }

        private void GetAwardShare()
        {
            if (1 == nshareType)
            {
                List<string> sl = new List<string>();
                // A leading "4" marks this request, where the game path sends "1" and the
                // championship path sends "2"; the reply goes to the mall callback, which also
                // releases the mask.
                sl.Add(4.ToString());
                sl.Add(shareGoodsId);
                ElteNo.GameHall.SupportConnect.SendToSupportServer((ElteNo.CBase.DataCommand)ElteNo.CBase.DataCommand.COMMAND_GETSHARE_MALL, sl, new SupportConnCallBack(OnGetMallShareAward));
                SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.Show(NAME);
            }
        }

        /// <summary>
        /// Unlike the other builders, this one sends without checking nshareType and without
        /// locking the UI.
        /// </summary>
        private void GetChampShipGameShareAward()
        {
            List<string> sl = new List<string>();
            sl.Add(2.ToString());
            sl.Add(matchid);
            ElteNo.GameHall.SupportConnect.SendToSupportServer((ElteNo.CBase.DataCommand)ElteNo.CBase.DataCommand.COMMAND_GETSHARE_MALL, sl, new SupportConnCallBack(OnGetChampGameShareAward));
        }

        /// <summary>
        /// Result '0' shows the server's message as an alert; '1' treats msg as a reward amount;
        /// any other character is ignored.
        /// </summary>
        private void OnGetChampGameShareAward(char result, string msg)
        {
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else if (result == '1')
            {
                ShareSucess(msg);
            }
        }

        private void OnGetMallShareAward(char result, string msg)
        {
            // Unlocking comes before the result check, so the mask and loading view are released
            // whatever the reply.
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else if (result == '1')
            {
                ShareSucess(msg);
            }
        }

        private void GetGameShareAward()
        {
            // Inside this branch nshareType is 1, so the first element is always "1", followed by
            // game, room, part and title.
            if (1 == nshareType)
            {
                List<string> sl = new List<string>();
                sl.Add(nshareType.ToString());
                sl.Add(gameid);
                sl.Add(roomid);
                sl.Add(partid);
                sl.Add(shareTitle);
                ElteNo.GameHall.SupportConnect.SendToSupportServer((ElteNo.CBase.DataCommand)ElteNo.CBase.DataCommand.COMMAND_GETSHARE_MALL, sl, new SupportConnCallBack(OnGetGameShareAward));
            }
        }

        private void OnGetGameShareAward(char result, string msg)
        {
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else if (result == '1')
            {
                ShareSucess(msg);
            }
        }

        /// <summary>
        /// Expects msg to be an integer reward amount; empty or "-" skips the alert. For example,
        /// "30" gives num 30, the reward text carrying 30, and a role-info refresh, while "0" gives
        /// the no-reward text. int.Parse throws for any other non-numeric text.
        /// </summary>
        private void ShareSucess(string msg)
        {
            if (!string.IsNullOrEmpty(msg) && !msg.Equals("-"))
            {
                int num = int.Parse(msg);
                string detail = string.Empty;
                if (num > 0)
                {
                    detail = RALREVANTextManager.Instance.GetByID("120139", num.ToString());
                    SendNotification("update role info");
                }
                else
                {
                    detail = RALREVANTextManager.Instance.GetByID("120140");
                }
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), detail));
            }
            // The reset runs whether or not an alert was shown.
            InitData();
        }

        /// <summary>
        /// Builds a replay share from the record matching iRecId; if no such record exists,
        /// nothing is shown.
        /// </summary>
        public void InitShareVedioCode()
        {
            RALREVANAssetsManager.Asset net_WebTurnUrl = RALREVANAssetsManager.Instance.SvrConfig[100100039u];
            string url = net_WebTurnUrl.url;
            // The video code is appended to the configured URL right after "videocode=", with no
            // separator added between the URL and that parameter.
            string Text1 = url + "videocode=" + videoCode;
            string Text2 = "130186";
            // The record is found by the iRecId stored through setData, not by videoCode.
            FrdGameRecObj obj = FrdGameRecList.GetFrdGameRecObj(iRecId);
            string playerName = string.Empty;
            string roomNum = string.Empty;
            string gameName = string.Empty;
            string datatime = string.Empty;
            if (obj != null)
            {
                if (!string.IsNullOrEmpty(obj.roomnum))
                {
                    roomNum = obj.roomnum;
                }
                if (!string.IsNullOrEmpty(obj.game_time))
                {
                    // The day string and the HH:mm time are joined with no separator, so the
                    // result is the day text followed directly by something like "14:05".
                    datatime = RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(obj.game_time)) + Convert.ToDateTime(obj.game_time).ToString("HH:mm");
                }
                RALREVANCreateRoomPController proxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;
                string gamenametemp = proxy.GetGameName(obj.gameid);
                if (!string.IsNullOrEmpty(gamenametemp))
                {
                    gameName = gamenametemp;
                }
                // Joins names with a full-width comma, so ["A","B","C"] becomes "A，B，C"; a null or
                // empty array leaves the name empty.
                if (obj.player_uname != null && obj.player_uname.Length > 0)
                {
                    for (int i = 0; i < obj.player_uname.Length; i++)
                    {
                        playerName += obj.player_uname[i];
                        if (i < obj.player_uname.Length - 1)
                        {
                            playerName += "，";
                        }
                    }
                }
                string Title = RALREVANTextManager.Instance.GetByID(Text2, videoCode);
                // The formatted date and room text is followed directly by the game name and then
                // the players, with no separators.
                string Description = RALREVANTextManager.Instance.GetByID("130188", datatime, roomNum)
                    + gameName + playerName;
                var Icon = RALREVANShareIconResManager.Instance.GetCurTextureByName("share_01") as Texture2D;
                // The icon texture is re-encoded as JPG bytes for the share payload.
                var data = new RALREVANShareWxData(videoCode, Title, Text1, Description, Icon.EncodeToJPG());
                // SharePlayBack is passed as the callback, so the share handler later calls it
                // with the chosen SDK and this same data.
                GameFacade.Instance.SendNotification("ShareMediatorshow", new ShareDispath(ShareTarget.SharePlayBack, data, SharePlayBack));
            }
        }

        /// <summary>
        /// Routes the finished share to the chosen SDK. WX goes through a notification, MO and CN
        /// pass an empty string in the fifth slot, and SG takes the whole data object; other values
        /// do nothing.
        /// </summary>
        private void SharePlayBack(Sdk sdk, RALREVANShareWxData data)
        {
            switch (sdk)
            {
                case Sdk.WX:
                    GameFacade.Instance.SendNotification("opensharecodetofriend", data);
                    break;
                case Sdk.MO:
                    PureSingleton<RALREVANSdkMgr>.Instance.MOSdkShareInviteVedioCode(data.Id, data.Title, data.Description, data.Url, string.Empty, data.Iconarr);
                    break;
                case Sdk.CN:
                    PureSingleton<RALREVANSdkMgr>.Instance.CNSdkShareInviteVedioCode(data.Id, data.Title, data.Description, data.Url, string.Empty, data.Iconarr);
                    break;
                case Sdk.SG:
                    PureSingleton<RALREVANSdkMgr>.Instance.SGSdkSharePlayBackCodeLink(data);
                    break;
            }
        }

        /// <summary>
        /// Request state filled by SetShareParam and cleared by InitData.
        /// </summary>
        private int nSharetObjective;
        private int nshareType;
        private string shareGoodsId;
        private string matchid;
        private string gameid;
        private string roomid;
        private string partid;
        private string shareTitle;

        /// <summary>
        /// Public fields read by the copy-text command and by InitShareVedioCode; copyType is not
        /// set anywhere in this class.
        /// </summary>
        public int iRecId;
        public string title;
        public string content;
        public string videoCode;
        public string gameName;
        public string roomNum;
        public string dateTime;
        public string playername;
        public string ClubID;
        public string roomChatplatForm;
        public int copyType;

        private static DelegateBridge _c__Hotfix0_ctor;

        private static DelegateBridge __Hotfix0_setData;

        private static DelegateBridge __Hotfix0_InitData;

        private static DelegateBridge __Hotfix0_SetShareParam;

        private static DelegateBridge __Hotfix1_SetShareParam;

        private static DelegateBridge __Hotfix2_SetShareParam;

        private static DelegateBridge __Hotfix3_SetShareParam;

        private static DelegateBridge __Hotfix0_GetShareAward;

        private static DelegateBridge __Hotfix0_GetMallShareAward;

        private static DelegateBridge __Hotfix0_GetAwardShare;

        private static DelegateBridge __Hotfix0_GetChampShipGameShareAward;

        private static DelegateBridge __Hotfix0_OnGetChampGameShareAward;

        private static DelegateBridge __Hotfix0_OnGetMallShareAward;

        private static DelegateBridge __Hotfix0_GetGameShareAward;

        private static DelegateBridge __Hotfix0_OnGetGameShareAward;

        private static DelegateBridge __Hotfix0_ShareSucess;

        private static DelegateBridge __Hotfix0_InitShareVedioCode;

        private static DelegateBridge __Hotfix0_SharePlayBack;
    }
}
