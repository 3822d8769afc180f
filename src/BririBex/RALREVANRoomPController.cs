/*
 * Keeps the lobby's room and friend-table state as a PureMVC proxy registered under NAME. It
 * parses the game_list and roomtype_list config rows into static lookup tables, and picks the main
 * or friends' hall from a login history kept in PlayerPrefs. Friend-room actions first pass
 * through ChangeChatPlatform. That method either starts chat-platform authorisation or, once the
 * platform has a user name, goes on according to a state string. Creating a room runs
 * CreatFriendTable, then ChangeChatPlatform, then CreateFriendTableContinue, an asset update and
 * UpdateFinish. Joining runs JoinInFriendTable, an asset update, JoinUpdateFinish, a per-frame
 * WaitJoinedRoomGame and, when the room's game differs, one more asset update. The static
 * ftablesvrinfo carries the room settings and game id between these steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using ElteNo.CBase;

namespace BririBex
{
	/// <summary>
	/// The static fields are shared by every instance and live for the whole session. The fields
	/// without static, such as the pending room id and the auth state, belong to each proxy object.
	/// </summary>
	public class RALREVANRoomPController : PureMVC.Patterns.Proxy
	{
		public const string NAME = "RoomProxy";
		public const string CONNECTFRIENDTABLE="RoomProxyconnect friend table";
        /// <summary>
        /// Keyed by game_type and rebuilt by InitGameInfo. When rows repeat a game_type, the first
        /// row's item is kept.
        /// </summary>
        public static Dictionary<string, RALREVANGameItemData> gameroomList = new Dictionary<string, RALREVANGameItemData>();
        /// <summary>
        /// Keyed by gameid joined directly to csv_name, with no separator, and rebuilt by
        /// InitRoomConfig.
        /// </summary>
        public static Dictionary<string, RALREVANRoomConfigData> roomconfiglist = new Dictionary<string, RALREVANRoomConfigData>();
        /// <summary>
        /// Returns false when no FriendLobbyMediator is registered, or when the registered one is
        /// not a RALREVANFriendLobbyMController.
        /// </summary>
        public bool isFriendTableView
        {
            get
            {
                RALREVANFriendLobbyMController controller = Facade.RetrieveMediator("FriendLobbyMediator") as RALREVANFriendLobbyMController;
                if(controller == null)
                    return false;
                return controller.IsFriendTable;
            }
        }
        /// <summary>
        /// True only outside the friend-table view while the room mediator is not on its first
        /// menu. It expects RoomMediator to be registered, because the cast result is used with no
        /// null check.
        /// </summary>
        public bool IsHallHide
        {
            get
            {
                RALREVANRoomMController controller = Facade.RetrieveMediator("RoomMediator") as RALREVANRoomMController;
                return !isFriendTableView && !controller.isFirstMenu();
            }
        }
        /// <summary>
        /// Settings of the friend table being created or joined. CreatFriendTable reads iPlatform
        /// and iClubID, UpdateFinish passes the selections to CreateFriendRoom, and the join paths
        /// overwrite game_id.
        /// </summary>
        public static SSWYFTabelSvrInfo ftablesvrinfo = new SSWYFTabelSvrInfo();
        /// <summary>
        /// Cache of record lists by game id, filled by the record callbacks and checked before any
        /// server request.
        /// </summary>
        public static Dictionary<string, List<ElteNo.CBase.FriendGameReco>> friendgamereco = new Dictionary<string, List<ElteNo.CBase.FriendGameReco>>();
        /// <summary>
        /// The game id last returned in a record callback's msg. GetFriendGameRecoCallBack also
        /// uses it as the cache key when the result is '0'.
        /// </summary>
        public static string currtablegameid = string.Empty;
        public static int iReconnectFriendHallState = -1;
        public static int iGetRecordID = 0;
        public static string sVideoCode = string.Empty;
        /// <summary>
        /// These hold the arguments of the last Send_EnterRoom_Info call, stored before the select
        /// game notification is sent.
        /// </summary>
        public string roomid;
        public string gameid;
        public string code;
        public string match_signup;
        public static int iCurrentClubId = 0;
        public static string SelectGameType = string.Empty;
        public static string typeTempString = string.Empty;
        /// <summary>
        /// LoginFriendRoomHall sets this to false when it opens a friend-hall connection.
        /// </summary>
        public static bool bPersistentConnection = true;
        /// <summary>
        /// Set to true when an SDK authorisation is requested in ToGetChatAuth, and to false when
        /// the player declines it in CancerAuth.
        /// </summary>
        public static bool IschatAuth = false;
        /// <summary>
        /// A room number waiting to be joined. While it is non-empty, LoginFriendHallOrRoom joins
        /// this room instead of logging into the friends' hall. JoinUpdateFinish clears it.
        /// </summary>
        private string _friendTableRoomId = string.Empty;
        public bool IsToFriendAuth
        {
            get { return isToFriendAuth; }
            set { isToFriendAuth = value; }
        }
        private bool isToFriendAuth;
        public bool EnterLobbyMode
        {
            get { return enterLobbyMode; }
            set { enterLobbyMode = value; }
        }
        private bool enterLobbyMode = true;
        public RALREVANRoomPController()
            : base(NAME)
        {
        }
        public void SendToServerLoginMode()
        {
            int loginmode = 0;
            if (loginmode == 0)
            {
                GameClient.SetLoginHallToPlatform(0);
            }
            else
            {
                GameClient.SetLoginHallToPlatform(1);
            }
        }
        public string GetLoginHallMode()
        {
            string modeInfo = "login to hall";
            int loginmode = 0;
            if (loginmode == 0)
            {
                modeInfo = "login to hall";
            }
            else
            {
                modeInfo = "login to friend hall";
            }
            return modeInfo;
        }
        /// <summary>
        /// Records the hall the player used. Mode 0 is stored as the main-hall label and any other
        /// value as the friends'-hall label, so that GetSaveLoginHallMode can weigh it later.
        /// </summary>
        public void SetSaveLoginHallMode(int mode)
        {
            string modetxt = string.Empty;
            if(mode == 0)
            {
                modetxt = "login to hall";
            }
            else
            {
                modetxt = "login to friend hall";
            }
            SaveHallMode(modetxt);
        }
        /// <summary>
        /// The history is one comma-separated string under the "Login mode" key, with the newest
        /// label last. Once it holds more than 100 entries, the oldest 70 are dropped before the
        /// new label is appended.
        /// </summary>
        private void SaveHallMode(string data)
        {
            string llmsave = PlayerPrefs.GetString("Login mode", string.Empty);
            if (llmsave != string.Empty)
            {
                string[] array = llmsave.Split(',');

                // For example, 101 stored entries keep indexes 70 to 100, which is 31 entries, and
                // the append makes 32.
                if (array.Length > 100)
                {
                    llmsave = string.Empty;
                    for(int i= 70;i<array.Length;i++)
                    {
                        if(llmsave == string.Empty)
                        {
                            llmsave = array[i];
                        }
                        else
                        {
                            llmsave = llmsave + "," + array[i];
                        }
                    }
                }
            }
            if (llmsave == string.Empty)
            {
                llmsave = data;
            }
            else
            {
                llmsave = llmsave + "," + data;
            }
            PlayerPrefs.SetString("Login mode", llmsave);
            PlayerPrefs.Save();
        }
        /// <summary>
        /// Returns 0 for the main hall and 1 for the friends' hall. It decides from the share of
        /// main-hall labels among the most recent saved entries, measured against a threshold from
        /// server config.
        /// </summary>
        public int GetSaveLoginHallMode()
        {
            string save_llmjson = PlayerPrefs.GetString("Login mode", string.Empty);
            string save_llm = "login to hall";

            // The url field of this config entry is read as semicolon-separated values. Index 0 is
            // the default mode, index 1 is how many recent entries to count, and index 2 is the
            // threshold ratio. The entry must have all three.
            RALREVANAssetsManager.Asset asset = RALREVANAssetsManager.Instance.SvrConfig[100100038];
            string url = asset.url;
            string[] array = url.Split(';');

            // With no history, a default of "0" picks the main hall and any other value picks the
            // friends' hall.
            if (save_llmjson == string.Empty)
            {
                string modeSel = array[0];
                if (modeSel == "0")
                    return 0;
                else
                    return 1;
            }

            float friend_rate = System.Convert.ToSingle(array[2]);
            int recordCount = System.Convert.ToInt32(array[1]);
            string[] splitData = save_llmjson.Split(',');
            int allCount = 0;
            int huRecordCount = 0;
            int frRecordCount = 0;
            save_llm = splitData[splitData.Length - 1];
            // The loop walks from the newest entry backwards and counts only the first recordCount
            // entries. Any label other than the main-hall label counts as a friends'-hall entry.
            for (int i = splitData.Length - 1; i >= 0; i--)
            {
                if (allCount < recordCount)
                {
                    if (splitData[i] == "login to hall")
                    {
                        ++huRecordCount;
                    }
                    else
                    {
                        ++frRecordCount;
                    }
                }

                allCount++;
            }
            // Nothing is counted when recordCount is zero or negative, and that case picks the
            // main hall.
            if (huRecordCount == 0 && frRecordCount == 0)
                return 0;

            if (huRecordCount == 0 && frRecordCount != 0)
                return 1;

            // Example: the history "hall,friend,hall,hall" with recordCount 3 counts friend, hall
            // and hall. That gives 2/3 ≈ 0.67, so a threshold of 0.5 returns 0 and a threshold of
            // 0.8 returns 1.
            float clu_rate = huRecordCount * 1.0f / (huRecordCount + frRecordCount);

            if (clu_rate >= friend_rate)
            {
                save_llm = "login to hall";
            }
            else
            {
                save_llm = "login to friend hall";
            }

            if (save_llm == "login to hall")
                return 0;
            else
                return 1;
        }
        public void SendPupMsgCount()
        {
            SupportConnect.SendToSupportServer(DataCommand.COMMAND_SERVER_GAMESWITCH, null, OnPupMsgCount);
        }
        /// <summary>
        /// Only the result '1' triggers the message-tip refresh. Any other result, and msg, are
        /// ignored.
        /// </summary>
        public void OnPupMsgCount(char result, string msg)
        {
            if (result == '1')
            {
                SendNotification("FriendLobbyMediatorrefresh msg tip");
            }
        }

        public int GetNextVipNeedMoney
        {
            get
            {
                return RechargeItemList.next_vipgrade_cznum;
            }
        }
        public int GetMyVipGrade
        {
            get
            {
                return GameClient.GetMyVipGrade();
            }
        }
        public Texture GetVipIcon()
        {
            return GetVipIcon(GetMyVipGrade);
        }
        /// <summary>
        /// The grade is clamped to the range 0 to 7 before the texture name is built. For example,
        /// grade 9 loads "vip7" and grade -2 loads "vip0".
        /// </summary>
        public Texture GetVipIcon(int grade)
        {
            if (grade < 0)
            {
                grade = 0;
            }
            if (grade > 7)
            {
                grade = 7;
            }
            return RALREVANTextureResManager.Instance.GetCurTextureByName("vip" + grade);
        }
        public string FriendTableRoomId
        {
            get
            {
                return _friendTableRoomId;
            }
            set
            {
                _friendTableRoomId = value;
            }
        }
        /// <summary>
        /// The mask and loading panel are locked under the "RoomMediator" key, and this method does
        /// not release them. Whatever handles "select game" must unlock them with that key.
        /// </summary>
        public void Send_EnterRoom_Info(string _roomid, string _gameid, string _match_signup = "", string _code = "")
        {
            roomid = _roomid;
            gameid = _gameid;
            code = _code;
            // A non-empty value must parse as an int, or int.Parse throws. A positive value stores
            // "3" and any other value stores "1". An empty value leaves match_signup as it
            // was.
            if (_match_signup == string.Empty)
            {
                _match_signup = string.Empty;
            }
            else if (int.Parse(_match_signup) > 0)
            {
                match_signup = "3";
            }
            else
            {
                match_signup = "1";
            }

            TordaTia.Console.LogWarning("进到这来了：：：：：：：：：Send_EnterRoom_Info");
            SSWYUIMask.Instance.Lock("RoomMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("RoomMediator");
            SendNotification("select game");
            TordaTia.Console.LogWarning("进到这来了：：：：：：：：：Commands.SELECT_GAME完事");

        }
        /// <summary>
        /// Rebuilds gameroomList from the game_list config rows. The dictionary is static, so
        /// every instance of this proxy sees the result.
        /// </summary>
        public void InitGameInfo()
        {
            // Each row is split on commas and must have at least 15 fields, indexes 0 to 14. A
            // shorter row throws from the array index.
            List<string> roominfolist = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.game_list);

            gameroomList.Clear();
            foreach (string data in roominfolist)
            {
                data.Trim('\r');
                string[] txtdata = data.Split(',');
                RALREVANGameItemData itemdata = new RALREVANGameItemData();
                itemdata.game_type = txtdata[0].Trim();
                itemdata.game_icon = txtdata[1].Trim();
                itemdata.button_color = txtdata[2].Trim();
                itemdata.game_state = txtdata[3].Trim();
                itemdata.ui_pos = txtdata[4].Trim();
                itemdata.game_csv = txtdata[5].Trim();
                itemdata.game_name = txtdata[6].Trim();
                itemdata.game_titel = txtdata[7].Trim();
                itemdata.bk_name = txtdata[8].Trim();
                itemdata.ConfigListId = txtdata[9].Trim();
                itemdata.Md5Id = txtdata[10].Trim();
                // A non-empty ConfigListId must parse as a UInt32 and exist in SvrConfig. The url
                // of that entry then splits on ';' into the iOS, Android and Windows addresses, in
                // that order, so it needs at least three parts.
                if (!string.IsNullOrEmpty(itemdata.ConfigListId))
                {
                    RALREVANAssetsManager.Asset asset = RALREVANAssetsManager.Instance.SvrConfig[System.Convert.ToUInt32(itemdata.ConfigListId)];
                    string[] array = asset.url.Split(';');
                    itemdata.IOS_Address = array[0];
                    itemdata.ANDROID_Address = array[1];
                    itemdata.WINDOWS_Address = array[2];
                }
                else
                {
                    itemdata.IOS_Address = string.Empty;
                    itemdata.ANDROID_Address = string.Empty;
                    itemdata.WINDOWS_Address = string.Empty;
                }
                if (!gameroomList.ContainsKey(itemdata.game_type))
                {
                    gameroomList.Add(itemdata.game_type, itemdata);
                }
                // These four fields are read after the dictionary add. A row with fewer than 15
                // fields therefore throws here, after its entry has already gone into
                // gameroomList.
                itemdata.gameswitch_grade_limit = txtdata[11].Trim();
                itemdata.gameswitch_vipgrade_limit = txtdata[12].Trim();
                itemdata.resParentPoint = txtdata[13].Trim();
                itemdata.Tips = txtdata[14].Trim();
            }
        }
        /// <summary>
        /// Rebuilds roomconfiglist from the roomtype_list config rows. The key is gameid
        /// followed by csv_name. Only the first row for each key is kept.
        /// </summary>
        public void InitRoomConfig()
        {
            List<string> roominfolist = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.roomtype_list);

            roomconfiglist.Clear();
            foreach (string data in roominfolist)
            {
                data.Trim('\r');
                // Each row must have at least 10 comma-separated fields, or the array index
                // throws.
                string[] txtdata = data.Split(',');
                RALREVANRoomConfigData itemdata = new RALREVANRoomConfigData();
                itemdata.gameid = txtdata[0].Trim();
                itemdata.iconbk = txtdata[1].Trim();
                itemdata.icon = txtdata[2].Trim();
                itemdata.btncolor = txtdata[3].Trim();
                itemdata.ui_pos = txtdata[4].Trim();
                itemdata.csv_name = txtdata[5].Trim();
                itemdata.game_name = txtdata[6].Trim();
                itemdata.game_ticp = txtdata[7].Trim();
                itemdata.game_titel = txtdata[8].Trim();
                itemdata.game_BK = txtdata[9].Trim();
                // For example, gameid "12" and csv_name "gold" give the key "12gold".
                if (!roomconfiglist.ContainsKey(itemdata.gameid + itemdata.csv_name))
                {
                    roomconfiglist.Add(itemdata.gameid + itemdata.csv_name, itemdata);
                }
            }
        }
        /// <summary>
        /// Record lists are cached per game id in the static friendgamereco. A cached id only
        /// refreshes the view, with no server request, so the data loaded the first time is reused
        /// for the rest of the session.
        /// </summary>
        public void SendFriendGameReco(string gameid)
        {
            SSWYUIMask.Instance.Lock("RoomMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("RoomMediator");
            if (friendgamereco != null && friendgamereco.ContainsKey(gameid))
            {
                SSWYUIMask.Instance.UnLock("RoomMediator");
                SSWYUILoading.Instance.Hide("RoomMediator");
                SendNotification("FriendLobbyMediatorCreatFriendRecordLits");
                return;
            }
            List<string> slist = new List<string>();
            slist.Add(gameid);
            SupportConnect.SendToSupportServer(DataCommand.COMMAND_SERVER_FRIENDTABLERECORD, slist, GetFriendGameRecoCallBack);
        }
        /// <summary>
        /// Works the same way as SendFriendGameReco, but notifies the initial-record view
        /// instead of the record-list view.
        /// </summary>
        public void SenFriendGameRecoInit(string gameid)
        {
            SSWYUIMask.Instance.Lock("RoomMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("RoomMediator");
            if (friendgamereco != null && friendgamereco.ContainsKey(gameid))
            {
                SSWYUIMask.Instance.UnLock("RoomMediator");
                SSWYUILoading.Instance.Hide("RoomMediator");
                SendNotification("FriendLobbyMediatorInitFriendRecord");
                return;
            }
            List<string> slist = new List<string>();
            slist.Add(gameid);
            SupportConnect.SendToSupportServer(DataCommand.COMMAND_SERVER_FRIENDTABLERECORD, slist, GetInitFriendGameRecoCallBack);
        }
        /// <summary>
        /// Both outcomes release the mask first. On '0' nothing is cached or sent. Otherwise msg is
        /// the game id, which is cached with FriendTable's list and shown through the
        /// initial-record notification.
        /// </summary>
        public void GetInitFriendGameRecoCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("RoomMediator");
            SSWYUILoading.Instance.Hide("RoomMediator");
            if (re_result == '0')
            {
                return;
            }
            else
            {
                currtablegameid = msg;
                if (!friendgamereco.ContainsKey(currtablegameid))
                {
                    friendgamereco.Add(msg, FriendTable.GetFriendGameReco(currtablegameid));
                }
                SendNotification("FriendLobbyMediatorInitFriendRecord");
            }
        }
        /// <summary>
        /// Both outcomes cache a list and refresh the record-list view. On '0', msg is ignored and
        /// the key is whatever currtablegameid was last set to. Otherwise msg becomes the new
        /// current game id.
        /// </summary>
        public void GetFriendGameRecoCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("RoomMediator");
            SSWYUILoading.Instance.Hide("RoomMediator");
            if (re_result == '0')
            {
                if (!friendgamereco.ContainsKey(currtablegameid))
                {
                    friendgamereco.Add(currtablegameid, FriendTable.GetFriendGameReco(currtablegameid));
                }
                SendNotification("FriendLobbyMediatorCreatFriendRecordLits");

            }
            else
            {
                currtablegameid = msg;
                if (!friendgamereco.ContainsKey(currtablegameid))
                {
                    friendgamereco.Add(msg, FriendTable.GetFriendGameReco(currtablegameid));
                }
                SendNotification("FriendLobbyMediatorCreatFriendRecordLits");

            }
        }
        /// <summary>
        /// Loads the FriendRoom config into FriendTable, then asks ChangeChatPlatform to enter the
        /// friends' hall or a pending room through the "enterhallorroom" state.
        /// </summary>
        public void SendFriendTableInfo()
        {

            string strchatplatform = RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.FriendRoom);
            FriendTable.InitFriendRoomSet(strchatplatform);

            int chatplatform = 0;

            // The saved chat platform is used only when FriendTable reports stored user info and a
            // user name exists. Otherwise it falls back to platform 0.
            if (FriendTable.has_wx_user_info > 0)
            {
                chatplatform = FriendTable.cur_chat_platform;
            }
            if (chatplatform > 0 && FriendTable.GetWxUserName() == null)
            {
                chatplatform = 0;
            }

            ChangeChatPlatform(chatplatform, "enterhallorroom", string.Empty);
        }

        public static int fromWhichChatplatform = (int)Sdk.NONE;

        private string nosdkTips = string.Empty;

        private string authstate = string.Empty;

        /// <summary>
        /// Returns at once after a hall logout. With no user name on the target platform, it starts
        /// authorisation. Otherwise it switches to that platform and continues the action named in
        /// state.
        /// </summary>
        public void ChangeChatPlatform(int platform, string state, string nosdkTip, bool isChangeAuth = false)
        {
            RALREVANAlertPController controller = Facade.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            if (controller.IsHallLogOut)
                return; 
            // The state and tip are kept in fields because ToCheckAuth and ToGetChatAuth run
            // later, from alert or SDK callbacks, without these arguments.
            authstate = state;
            nosdkTips = nosdkTip;
            string chat_name = FriendTable.GetWxUserName(platform);
            if (string.IsNullOrEmpty(chat_name))
            {
                authChatPlat = platform;
                string authMsg = string.Empty;
                // Platforms 1, 2 and 3 each get their own display name. Platform 0 and any
                // unmatched value keep this default name.
                string plattypeStr = "微信";
                if (platform == 1)
                    plattypeStr = "闲聊";
                else if (platform == 2)
                    plattypeStr = "默往";
                else if (platform == 3)
                    plattypeStr = "吹牛";
                authMsg = RALREVANTextManager.Instance.GetByID("666666", plattypeStr);
                // With isChangeAuth the SDK button flow starts directly. Otherwise an alert asks
                // first: confirming runs ToCheckAuth and cancelling runs CancerAuth.
                if (isChangeAuth)
                {
                    PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick((Sdk)platform, ToGetChatAuth, nosdkTip);
                }
                else
                {
                    SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), authMsg, "去授权", ToCheckAuth, CancerAuth));
                }
            }
            else
            {
                FriendTable.ChangeCurChatPlatForm(platform);
                SendNotification("FriendLobbyMediatorupdatewechatinfo");
                SendNotification("setchatplatform");
                // The state is matched with Contains, so it may carry extra text. The first
                // matching branch wins, and a state that matches none only switches the platform.
                if (!string.IsNullOrEmpty(state) && state.Contains("enterhallorroom"))
                    LoginFriendHallOrRoom();
                else if (!string.IsNullOrEmpty(state) && state.Contains("createfrdroom"))
                    CreateFriendTableContinue();
                else if (!string.IsNullOrEmpty(state) && state.Contains("joinfrdclubroom"))
                    SendNotification("FriendClubMediatorenterfrdclubroom");
                else if (!string.IsNullOrEmpty(state) && state.Contains("joinfrdroom"))
                {
                    SendNotification("FriendLobbyMediatorjoinslectroom");
                }
                else if (!string.IsNullOrEmpty(state) && state.Contains("joinroomfail_"))
                {
                    // The room id is everything after the first underscore. For example,
                    // "joinroomfail_123456" passes "123456" to the join view.
                    string roomId = state.Substring((state.IndexOf("_") + 1));
                    SendNotification("FriendLobbyMediatorjoinslectroom", roomId);
                }
            }
        }

        /// <summary>
        /// The platform waiting for authorisation, saved by ChangeChatPlatform for use in
        /// ToCheckAuth.
        /// </summary>
        private int authChatPlat = 0;
        /// <summary>
        /// Runs when the player confirms the authorisation alert. It reuses the platform and tip
        /// saved by the last ChangeChatPlatform call.
        /// </summary>
        private void ToCheckAuth()
        {
            PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick((Sdk)authChatPlat, ToGetChatAuth, nosdkTips);
        }

        /// <summary>
        /// Runs when the player declines authorisation. The lobby may then be re-entered so the
        /// player is not left on a hidden or unloaded hall.
        /// </summary>
        void CancerAuth()
        {
            IschatAuth = false;
            CheckCanEnterLobby();
        }

        /// <summary>
        /// Acts only when no game scene is active and no game resources are loading. It clears
        /// lobby pop-ups and enters the lobby when the hall scene has not finished loading or the
        /// hall is hidden.
        /// </summary>
        public void CheckCanEnterLobby()
        {
            if (Main.instance.scene == null && 
                !Main.instance.IsLoadIngGameResouse)
            {
                if(!RALREVANHallSceneManager.Instance.IsSceneLoadFinish)
                {
                    GameFacade.Instance.SendNotification("deal lobby messagebox", null);  //清除大厅的弹窗
                    GameFacade.Instance.SendNotification("enter lobby", "login hall");
                }
                else if(IsHallHide)
                {
                    GameFacade.Instance.SendNotification("deal lobby messagebox", null);  //清除大厅的弹窗
                    GameFacade.Instance.SendNotification("enter lobby", "login hall");
                }
            }
        }
        /// <summary>
        /// Requests authorisation from the chosen SDK and passes the saved state along. Any Sdk
        /// value other than the four listed still sets IschatAuth but makes no request.
        /// </summary>
        void ToGetChatAuth(Sdk sdk)
        {
            IschatAuth = true;
       

            switch (sdk)
            {
                case Sdk.WX:
                    PureSingleton<RALREVANSdkMgr>.Instance.GetWxAuth(authstate);
                    break;
                case Sdk.SG:
                    PureSingleton<RALREVANSdkMgr>.Instance.GetSgSdkAuth(authstate);
                    break;
                case Sdk.MO:
                    PureSingleton<RALREVANSdkMgr>.Instance.GetMOAuth(authstate);
                    break;
                case Sdk.CN:
                    PureSingleton<RALREVANSdkMgr>.Instance.GetCNoAuth(authstate);
                    break;
            }
        }

        /// <summary>
        /// A pending FriendTableRoomId takes priority over a plain friends'-hall login.
        /// </summary>
        public void LoginFriendHallOrRoom()
        {
            if (!string.IsNullOrEmpty(FriendTableRoomId))
            {
                GPSManager.Instance.SendBeforeJoin();
                JoinInFriendTable(FriendTableRoomId);
            }
            else
            {
                LoginFriendRoomHall();
                SendNotification("FriendLobbyMediatorFriendTableSvrInfo");
                SendNotification("FriendLobbyMediatorrefresh msg tip");
            }
        }
        /// <summary>
        /// The key includes the user id, so each account on the device keeps its own
        /// last-authorisation time, stored as DateTime.Now text in the device's current format.
        /// </summary>
        public void SaveWxAuthTime()
        {
            RALREVANPlayerPController controller = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            string idname = "GetWxAuth_PreDate" + controller.MyInfo.UserID;
            PlayerPrefs.SetString(idname, DateTime.Now.ToString());
            PlayerPrefs.Save();
        }
        void ToUpdateWxAuth()
        {
            string wxname = XDataMessage.m_GameClient.GetMyUserName();
            RALREVANAlertPController controllrt = Facade.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            if (controllrt.IsHallLogOut || string.IsNullOrEmpty(wxname))
                return;
            if (Main.instance.IsInstallWechat())
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("2800000"), RALREVANTextManager.Instance.GetByID("260005"), WxSyncCall, true));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280054"), RALREVANTextManager.Instance.GetByID("280055"), RALREVANTextManager.Instance.GetByID("280056"), true));
            }
        }
        void ToGetWxAuth()
        {
            string wxname = XDataMessage.m_GameClient.GetMyUserName();
            RALREVANAlertPController controllrt = Facade.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            if (controllrt.IsHallLogOut || string.IsNullOrEmpty(wxname))
                return;
            GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280057"), RALREVANTextManager.Instance.GetByID("280058"), RALREVANTextManager.Instance.GetByID("280059")));
        }
        /// <summary>
        /// Returns without doing anything after a hall logout. Otherwise it reconnects to the
        /// friends' hall from scratch and locks the UI under CONNECTFRIENDTABLE, so the release
        /// must use that same key.
        /// </summary>
        public void LoginFriendRoomHall()
        {
            RALREVANAlertPController controllrt = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            TordaTia.RALREVANGamePController gamecontroller = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            RALREVANFriendClubPController clubController = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;
            if (controllrt.IsHallLogOut)
                return;
            GameClient.ChangeHallToPlatform((int)HallType.FriendTableIn);
            // An existing friend-hall connection is closed before the new login, so only one
            // connection is open at a time.
            FrdCenterClient.LogoutFriendRoomHall();   //  如果已经有链接则断开 链接
            // The login argument is 1 when a club room is open or the club proxy is active, and 0
            // otherwise.
            if (TordaTia.RALREVANGamePController.IsOpenClubRoom || clubController.isActive)
            {
                FrdCenterClient.LoginFriendRoomHall(1);
            }
            else
            {
                FrdCenterClient.LoginFriendRoomHall(0);  
            }
           
            bPersistentConnection = false;
            SSWYUIMask.Instance.Lock(CONNECTFRIENDTABLE, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(CONNECTFRIENDTABLE);
        }
        /// <summary>
        /// Switches only the hall platform flag back to the main hall and does not call
        /// FrdCenterClient.
        /// </summary>
        public void LogoutFriendRoomHall()
        {
            GameClient.ChangeHallToPlatform((int)HallType.Hall);
        }
        void WxChatAuthCancle()
        {
        }
        void WxSyncCall()
        {
            GameFacade.Instance.SendNotification("openwechatauth");
        }
        /// <summary>
        /// Checks chat-platform authorisation before creating a room. The "createfrdroom" state
        /// makes ChangeChatPlatform continue with CreateFriendTableContinue once a user name
        /// exists.
        /// </summary>
        public void CreatFriendTable()
        {
            string sErrorInfo = string.Empty;
            // Platforms 0 to 3 each pick an error tip passed along as the no-SDK message. Any
            // other value leaves the tip empty.
            switch (ftablesvrinfo.iPlatform)
            {
                case 0:
                    sErrorInfo = RALREVANTextManager.Instance.GetByID("1302203");
                    break;
                case 1:
                    sErrorInfo = RALREVANTextManager.Instance.GetByID("1302204");
                    break;
                case 2:
                    sErrorInfo = RALREVANTextManager.Instance.GetByID("1302205");
                    break;
                case 3:
                    sErrorInfo = RALREVANTextManager.Instance.GetByID("13022050");
                    break;
            }
            // For a club room, the club's own chat platform is checked instead of the one in
            // ftablesvrinfo.
            if (ftablesvrinfo.iClubID > 0)
            {
                RALREVANFriendClubPController controller = Facade.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;  //包间聊天平台  
                FrdClubObj frdClub = controller.GetCurSlectClub();
                ChangeChatPlatform(frdClub.chat_platform, "createfrdroom", sErrorInfo);
            }
            else
            {
                ChangeChatPlatform(ftablesvrinfo.iPlatform, "createfrdroom", sErrorInfo);
            }
        }
        /// <summary>
        /// Game assets are updated before the room is created. The creation itself runs in
        /// UpdateFinish, after the update completes.
        /// </summary>
        public void CreateFriendTableContinue()
        {
            ElteNo.GameHall.XDataMessage.InitGameID(ftablesvrinfo.game_id);

            SendNotification("startupdategameassets", new UpdateAssetsInfo(UpdateFinish));

            SSWYUIMask.Instance.Lock("RoomMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("RoomMediator");
        }
        /// <summary>
        /// Runs as the asset-update callback and creates the room from the settings collected in
        /// ftablesvrinfo.
        /// </summary>
        private void UpdateFinish()
        {
            int iret = FriendTable.CreateFriendRoom(ftablesvrinfo.server_id, ftablesvrinfo.part_select, ftablesvrinfo.di_select, ftablesvrinfo.costway_select, ftablesvrinfo.playway_select, ftablesvrinfo.disable_daoju, ftablesvrinfo.isReqMobile,ftablesvrinfo.isRegGps, ftablesvrinfo.iClubID);
            // A positive result unlocks at once. On 0 the mask stays locked while the game starts.
            if (iret > 0)
            {
                SSWYUIMask.Instance.UnLock("RoomMediator");
                SSWYUILoading.Instance.Hide("RoomMediator");
            }
            // Result 0 starts the game in friend-table mode. The listed positive codes show an
            // alert whose callback refreshes the server info and unlocks again. Other codes,
            // including 4, show nothing.
            switch (iret)
            {
                case 0:
                    SendNotification("FriendLobbyMediatorFriendTableSvrInfo");
                    TordaTia.RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                    game.InitGame(ftablesvrinfo.game_id, ElteNo.SurpportServers.Core.Order.EnterGameModeFriendTable);
                    break;
                case 1:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("260008"), CreatFriendRoomCallBack));
                    break;
                case 2:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("260008"), CreatFriendRoomCallBack));
                    break;
                case 3:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("260008"), CreatFriendRoomCallBack));
                    break;
                case 5:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("1302182"), CreatFriendRoomCallBack));
                    break;
                case 6:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), string.Format("授权登录异常，请重试"), CreatFriendRoomCallBack));
                    break;
                case 7:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("1302219"), CreatFriendRoomCallBack));
                    break;
                case 8:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("1302220"), CreatFriendRoomCallBack));
                    break;
                case 9:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("1302221"), CreatFriendRoomCallBack));
                    break;
            }
        }
        /// <summary>
        /// Runs when the creation-failure alert closes. It refreshes the friend-table server info
        /// and releases the mask.
        /// </summary>
        void CreatFriendRoomCallBack()
        {
            SendNotification("FriendLobbyMediatorFriendTableSvrInfo");
            SSWYUIMask.Instance.UnLock("RoomMediator");
            SSWYUILoading.Instance.Hide("RoomMediator");
        }
  
        /// <summary>
        /// Game assets are updated before the join itself. The game id here comes from the room
        /// number, and WaitJoinedRoomGame may replace it later once the server reports the room.
        /// </summary>
        public void JoinInFriendTable(string room_num)
        {
            GameFacade.Instance.SendNotification("clean system clipboard");  //清除剪切板

            GPSManager.Instance.SendBeforeJoin();

            // The room id is stored so that JoinUpdateFinish can read it after the asset
            // update. It is cleared there whatever the result.
            FriendTableRoomId = room_num;
            ftablesvrinfo.game_id = ElteNo.CBase.FriendTable.GetFriendGameId(room_num);
            XDataMessage.InitGameID(ftablesvrinfo.game_id);

            SendNotification("startupdategameassets", new UpdateAssetsInfo(JoinUpdateFinish));

            SSWYUIMask.Instance.Lock("RoomMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("RoomMediator");
        }
        /// <summary>
        /// Runs after the asset update and logs into the stored room. It keeps the room number in
        /// joinedRoomNum so WaitJoinedRoomGame can compare it with the room the server reports.
        /// </summary>
        private void JoinUpdateFinish()
        {
            // Stays at -1 when no room id is pending, and no case handles that value.
            int iret = -1;
            if (!string.IsNullOrEmpty(FriendTableRoomId))
            {
                iret = FriendTable.LoginFriendRoom(FriendTableRoomId);
                joinedRoomNum = FriendTableRoomId;
            }
            FriendTableRoomId = string.Empty;
            switch (iret)
            {
                case 0:
                    TordaTia.RALREVANGamePController gameController = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                    gameController.InitGame(ftablesvrinfo.game_id, ElteNo.SurpportServers.Core.Order.EnterGameModeFriendTable);
                    // The handler is removed before it is added, so a repeated join subscribes it
                    // only once.
                    Main.updateEvent -= WaitJoinedRoomGame;
                    Main.updateEvent += WaitJoinedRoomGame;
                    break;
                case 2:
                    SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280058"), RALREVANTextManager.Instance.GetByID("280059"), JoinInFriendCallBack));
                    break;
                case 4:
                    SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280005"), RALREVANTextManager.Instance.GetByID("260007"), JoinInFriendCallBack));
                    break;
            }
        }
        /// <summary>
        /// The room number last passed to LoginFriendRoom. WaitJoinedRoomGame compares it with
        /// FriendTable's current table id.
        /// </summary>
        private string joinedRoomNum = string.Empty;

        /// <summary>
        /// The server's answer to the join (Svr_FriendTable) names the room and its game before the room's login ends; a room
        /// that no list held gets its own game started in place of the one the join guessed.
        /// </summary>
        private void WaitJoinedRoomGame()
        {
            // Runs on every update until the current table id equals the joined room, then
            // unsubscribes itself.
            if (FriendTable.GetCurFriendTableId() != joinedRoomNum)
                return;
            Main.updateEvent -= WaitJoinedRoomGame;
            string gameid = FriendTable.GetFriendGameId(joinedRoomNum);
            if (gameid == ftablesvrinfo.game_id)
                return;
            // the rest of the room's login (On_LoginOk) waits in the queue until that game's assets are checked
            ClientMessageEvent.InitComplete = false;
            ftablesvrinfo.game_id = gameid;
            XDataMessage.InitGameID(gameid);
            SendNotification("startupdategameassets", new UpdateAssetsInfo(JoinedRoomGameUpdateFinish));
        }
        /// <summary>
        /// Starts the game again in friend-table mode, now with the game id the server reported for
        /// the joined room.
        /// </summary>
        private void JoinedRoomGameUpdateFinish()
        {
            TordaTia.RALREVANGamePController gameController = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            gameController.InitGame(ftablesvrinfo.game_id, ElteNo.SurpportServers.Core.Order.EnterGameModeFriendTable);
        }
        /// <summary>
        /// Runs when the join-failure alert closes. It sends the player to the lobby and releases
        /// the "RoomMediator" lock set by JoinInFriendTable.
        /// </summary>
        void JoinInFriendCallBack()
        {
            SSWYUIMask.Instance.SetMaskAlpha(255);
            SendNotification("enter lobby");
            SSWYUIMask.Instance.UnLock("RoomMediator");
            SSWYUILoading.Instance.Hide("RoomMediator");
        }
	}
}
