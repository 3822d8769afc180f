/*
 * Queues incoming server messages as strings and dispatches each one, by reflection, to a public
 * handler method of this class. The handlers react mostly by sending PureMVC notifications through
 * GameFacade, setting flags on proxies and mediators, and showing or releasing loading and mask
 * UI. Any thread may call addMessage. A consumer calls DealMessage, which takes at most one
 * message per call and only while InitComplete is true. A message reads
 * "MethodName^count^flags^arg1^arg2...". Hall login with a target room stores gameid, roomid and
 * roomListConfigKey in fields that UpdateFinish reads once the asset-update callback runs.
 */
using System;
using System.Xml.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ElteNo.CBase;
using TordaTia;
using BririBex;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Debug = UnityEngine.Debug;
using Ionic.Zlib;

namespace ElteNo.GameHall
{
    public class ClientMessageEvent
    {
        /// <summary>
        /// Set by SetGameClient and dereferenced by many handlers, so it must be assigned before
        /// messages that reach those handlers are dispatched.
        /// </summary>
        public static GameClient g_client = null;
		/// <summary>
		/// The queue is static, so every instance shares it. Besides the synchronized wrapper, each
		/// access takes SyncRoot explicitly, so DealMessage's read of index 0 and its RemoveAt
		/// happen as one step. The 10 is only the initial capacity.
		/// </summary>
		private static ArrayList dataMessages = ArrayList.Synchronized(new ArrayList( 10 ));
        /// <summary>
        /// Gates DealMessage. On_FriendTable_Act clears it while a dissolved-table alert is up, and
        /// FriendTableErrorAlertOK sets it again. Until then, queued messages stay queued.
        /// </summary>
        private static bool _initComplete = false;
        private bool isPrint = true;
        /// <summary>
        /// Target game id for a hall login with a room. On_LoginHallOk sets it, together with
        /// roomid, before the asset update is requested, and UpdateFinish reads both.
        /// </summary>
        private String gameid = String.Empty;
        private int roomid;
        /// <summary>
        /// Key into RALREVANConfigManager for the room-list text of the target game. It comes from
        /// GetRoomListConfigKey in On_LoginHallOk and is read in UpdateFinish.
        /// </summary>
        private uint roomListConfigKey;
        /// <summary>
        /// Friend-table room number from the last On_FriendTable_Act. AlertConfirm retries the
        /// login with it, and the chat-restriction case builds its label from it.
        /// </summary>
        private String roomnum = String.Empty;
        /// <summary>
        /// Time, in seconds since startup, of the last accepted FriendTableErrorAlertOK. It is used
        /// to ignore repeat presses within 2 seconds.
        /// </summary>
        private float currAlertTime = 0f;
        /// <summary>
        /// Seat of the player who asked to dissolve the friend table. Agree and Cancel send the
        /// reply for this seat. It stays -1 until a vote request from another seat arrives.
        /// </summary>
        int giveUpSite = -1;

        /// <summary>
        /// The three proxies are looked up once by InitProxy when the object is built. A proxy
        /// registered later is not seen, and the `as` casts leave a field null if the lookup gives
        /// no matching type.
        /// </summary>
        BririBex.RALREVANFriendClubPController frdClubProxy = null;
        BririBex.RALREVANCreateRoomPController createRoomProxy = null;
        BririBex.RALREVANRoomPController roomproxy = null;

        static Dictionary<string, int> switchMap;

        /// <summary>
        /// Construction caches the proxies, so GameFacade must already hold the club, create-room
        /// and room proxies when this object is created.
        /// </summary>
        public ClientMessageEvent()
        {
            Debug.Log("ClientMessageEvent start.");
            InitProxy();
        }

        public static bool InitComplete
        {
            get { return _initComplete; }
            set { _initComplete = value; }
        }

		/// <summary>
		/// Drops every pending message under the queue lock. On_MessageBox calls this for the
		/// hall-closing box types.
		/// </summary>
		public static void ClearMessage()
		{
			lock( dataMessages.SyncRoot )
			{
				dataMessages.Clear();
			}
		}

		/// <summary>
		/// Handles at most one queued message per call, so a caller that runs every frame spreads
		/// the work out. The handler runs while the lock is held, so addMessage on another thread
		/// waits until it returns. Any exception is swallowed after the message has already been
		/// removed, so a failing message is dropped and never retried.
		/// </summary>
		public void DealMessage()
		{
			lock( dataMessages.SyncRoot )
			{
                try
	            {
                    // When InitComplete is false, nothing is removed: messages keep their order
                    // and wait for the flag.
                    if (dataMessages.Count > 0 && InitComplete)
		            {					
                        string strmsg = (string)dataMessages[0];
					    dataMessages.RemoveAt( 0 );
					
					    // A handler that clears or adds to the queue runs on the thread that
					    // already holds SyncRoot. Monitor locks are reentrant, so it does not
					    // block itself.
					    On_ClientMsgEvent(strmsg);

					    isPrint = true;
		            }
                }
                catch(Exception )
                {

                }
			}
		}
		
        /// <summary>
        /// Same effect as ClearMessage: every pending message is discarded under the lock.
        /// </summary>
        public static void InitMessage()
        {
			lock( dataMessages.SyncRoot )
			{
				dataMessages.Clear();
			}
        }

		/// <summary>
		/// Only appends under the lock. Nothing is handled until a later DealMessage call pulls it.
		/// </summary>
		public static void addMessage( string msg )
		{
			lock( dataMessages.SyncRoot )
			{
				dataMessages.Add( msg );
			}
		}

        public static void SetGameClient(GameClient client)
        {
            g_client = client;
        }

        /// <summary>
        /// Splits on '^'. The first field names the method and the second gives the argument count.
        /// Each character of the third field marks the matching argument: '0' makes it an int, any
        /// other character keeps it a string. For example, "On_LoginFail^2^01^3^bad" calls
        /// On_LoginFail(3, "bad"). GetMethod(string) finds only public methods, so private helpers
        /// cannot be targets, and unknown names return quietly. An overloaded name, a wrong count,
        /// a bad number or an exception thrown inside the handler all end in the empty catch.
        /// </summary>
        private void On_ClientMsgEvent(string msg)
        {
            try
            {
                string[] args = msg.Split(new char[] { '^' });
                // The lookup uses the runtime type of this object, so a handler is found only if
                // it is public and declared on that type or inherited.
                MethodInfo method = this.GetType().GetMethod(args[0]);
                if (method == null)
                {
                    return;
                }

                int paramLen = System.Convert.ToInt32(args[1]);
                // With a zero count, no further fields are read. "On_LoginOk^0" invokes the method
                // with no arguments.
                if (paramLen == 0)
                {
                    method.Invoke(this, null);
                    return;
                }

                // The flag string must have at least paramLen characters, and the message must
                // carry paramLen values after it. Otherwise indexing throws and the catch drops
                // the message.
                string paramFlag = args[2];
                object[] param = new object[paramLen];
                for (int i = 0; i < paramLen; i++)
                {
                    string tmp = args[3 + i];
                    if (paramFlag[i] == '0')
                    {
                        param[i] = System.Convert.ToInt32(tmp);
                    }
                    else
                    {
                        param[i] = tmp;
                    }
                }
                method.Invoke(this, param);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Routes a server message box to the alert flow. mb_type is cast to MessageBoxType. An
        /// OTHERLOGIN box is dropped while the WeChat account view is showing. Hall-closing types
        /// stop coroutines when a scene exists, mark the hall as logged out, and clear both the
        /// hall and table message queues. A set of login, update, kick and recharge types allows
        /// the alert to join the alert proxy's queue. Every box that is not dropped is sent as one
        /// RALREVANAlertEventInfo carrying all six arguments.
        /// </summary>
        public void On_MessageBox(int mb_type, int grade, String title, String text, String icon_id, String param)
        {
            MessageBoxType msgbox_type = (MessageBoxType)mb_type;

            RALREVANLoginPController loginPxy = GameFacade.Instance.RetrieveProxy("LoginProxy") as RALREVANLoginPController;
            if (loginPxy.isShowWeChatAccount && msgbox_type == MessageBoxType.OTHERLOGIN)
            {
                return;
            }

            RALREVANAlertPController AlertPxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            if (msgbox_type == MessageBoxType.NOTICEANDCLOSE || msgbox_type == MessageBoxType.HALLTOCLOSE)
            {
                if (Main.instance.scene != null)
                {
                    CoroutineManager.Instance.Stop();
                }
                AlertPxy.IsHallLogOut = true;
                // When reached through DealMessage, this runs inside the queue lock on the same
                // thread. Every message queued behind the current one is discarded.
                ClearMessage();
                TableMessageEvent.InitMessage();
            }

            if (msgbox_type == MessageBoxType.NEWVERSION_UPDATE || msgbox_type == MessageBoxType.NEWVERSION_NOTIFY
                || msgbox_type == MessageBoxType.OTHERLOGIN || msgbox_type == MessageBoxType.KickOut
                || msgbox_type == MessageBoxType.LOGIN_ROOM_FAIL || msgbox_type == MessageBoxType.LOGIN_LOBBY_FAIL
                || msgbox_type == MessageBoxType.ShowPopRecharge)
            {
                // Only these types raise the flag. Other types leave it at whatever value it
                // already holds.
                AlertPxy.bCanPushToMessageQuene = true;
            }

            RALREVANAlertEventInfo info = new RALREVANAlertEventInfo(mb_type, grade, title, text, icon_id, param);
            GameFacade.Instance.SendNotification("deal lobby messagebox", info);
        }

        /// <summary>
        /// Passes the reply straight to SupportConnect. The callbackId pairs it with the request
        /// that SupportConnect sent.
        /// </summary>
        public void On_SupportServerData(int callbackId, int datacommand, string msg)
        {
            SupportConnect.On_SupportServerData(callbackId, datacommand, msg);            
        }

        /// <summary>
        /// A null md5 password becomes an empty string before RALREVANAccount is built. userid is
        /// received but not passed on.
        /// </summary>
        public void SaveLoginUserInfo(String uname, int userid, String upsw, String md5psw)
        {
            if (md5psw == null)
                md5psw = string.Empty;

            RALREVANAccount account = new RALREVANAccount(uname, upsw, md5psw);
            GameFacade.Instance.SendNotification("save player information", account);
        }

        /// <summary>
        /// For error 1, if alms money is due for the current game and the previous room, the alms
        /// flow starts. Otherwise, if that room is known, a type-7 message box shows err_msg with
        /// the room index as its parameter. The takeincallback notification is sent for every error
        /// code, including success.
        /// </summary>
        public void On_Table_MoneyInput_Re(int tableid, int err_code, string err_msg)
        {
            GameRoom tabRoom = ElteNo.CBase.GameClient.GetPreGameRoom();
            if (err_code == 1)
            { 
                if (tabRoom != null && MyTableInfo.GetAlmsMoneyState(GlobalVar.GAME_ID, tabRoom.room_id)) //当前处于救济金弹出时机
                    MyTableInfo.StartGetAlmsMoney(true);

                else if (tabRoom != null)
                    On_MessageBox(7, 0, "-", err_msg, "2", tabRoom.index.ToString());
            }

           GameFacade.Instance.SendNotification("takeincallback", new RALREVANTakeInCallBackInfo() { tableId = tableid, errorCode = err_code, errorInfo = err_msg });
        }

        /// <summary>
        /// Stores the remember-password flag and keeps a comma-separated list of remembered login
        /// names, URL-escaped, under "loginname". With remember on, stored "alice," plus name "bob"
        /// becomes "alice,bob,", and an existing name leaves the list unchanged. With remember off,
        /// the name becomes empty. Splitting drops empty entries, so the list never "contains" it,
        /// and one more comma is appended: "alice," becomes "alice,,".
        /// </summary>
        private void SaveKeepPwdState(string name)
        {
            // Requires LoginMediator to be registered, since its KeyPassword decides both the
            // stored flag and whether the name is kept.
            RALREVANLoginMController loginMdt = GameFacade.Instance.RetrieveMediator("LoginMediator") as RALREVANLoginMController;

            if (loginMdt.KeyPassword)
            {
                PlayerPrefs.SetInt("loginviewrem", 1);
            }
            else
            {
                PlayerPrefs.SetInt("loginviewrem", 0);
            }
            //记住本地用户名
            string loginname = string.Empty;
            if (!loginMdt.KeyPassword)
            {
                name = string.Empty;
            }
            if (PlayerPrefs.HasKey("loginname"))
            {
                // Reverses the EscapeURL applied when the list was saved, so the split works on
                // plain text.
                string str = WWW.UnEscapeURL(PlayerPrefs.GetString("loginname"));
                List<string> listname = new List<string>(str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                if (!listname.Contains(name))
                    loginname = str + name + ",";
                else
                    loginname = str;
            }
            else
            {
                loginname = name + ",";
            }
            PlayerPrefs.SetString("loginname", WWW.EscapeURL(loginname));
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Runs after the hall login succeeds. It releases the WeChat login and registration UI
        /// locks, clears the logout and reconnect state, and asks for the pop-up message count. It
        /// then saves the login name and sends gameconfig. A roominfo of "gameid,roomid..." means
        /// the player must go back into a room. A "poolball" roominfo starts the rolling-ball
        /// login. Any other room first checks game assets and continues in UpdateFinish. A "-" or
        /// comma-less value leads to the lobby, or straight into a pending friend table.
        /// AlertMatchLoginFail_CallBack reuses this method with "-".
        /// </summary>
        public void On_LoginHallOk(String roominfo)
        {

            FriendTable.GetLastChatPlat();
            SSWYUIMask.Instance.UnLock("loginWx");
            SSWYUILoading.Instance.Hide("loginWx");

            SSWYUIMask.Instance.SetMaskAlpha(200);

            SSWYUIMask.Instance.UnLock("registByWechat");
            SSWYUILoading.Instance.Hide("registByWechat");

            RALREVANLoginPController LoginPxy = GameFacade.Instance.RetrieveProxy("LoginProxy") as RALREVANLoginPController;
            LoginPxy.isShowWeChatAccount = false;


            // -1 resets the friend-hall reconnect state. Most friend-table and record handlers
            // below make the same reset.
            RALREVANRoomPController.iReconnectFriendHallState = -1;

            RALREVANAlertPController alertPxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            alertPxy.IsHallLogOut = false;

            //登陆大厅后清理掉被挤掉面板的字符串
            TableMessageEvent.pre_userinfo_msg = null;

            //切后台时候清空计时器
            RALREVANBindingNumMController.CurTime = 0;
            GameFacade.Instance.SendNotification("LobbyMediatorgetpupmsgcount");


            RALREVANLoadingMController loadingMediator = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
            RALREVANLoadingVController loadingview = loadingMediator.ViewComponent;

            RALREVANPlayerPController playerPxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANRoomPController roomPxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;

            roomPxy.SendPupMsgCount();

            playerPxy.MyInfo.Phone = MyTableInfo.reg_mobile;

            MyTableInfo.SetUMengUserKey(TordaTia.RALREVANUtilityTools.UmDevToken);

            // SaveKeepPwdState needs LoginMediator, and g_client must be set here.
            SaveKeepPwdState(g_client.GetMyUserName());

            if (loadingview != null)
                loadingview.SetProgressValue(0.7f);
            GameFacade.Instance.SendNotification("gameconfig");

            // The comma must come after the first character. "ddz,12" enters this branch with game
            // "ddz" and room 12, while ",12" or "-" goes to the lobby branch.
            if (roominfo != "-" && roominfo.IndexOf(',') > 0)
            {

                Main.instance.StopTimeOutCheck();
                string[] connStrArr = roominfo.Split(',');

                string _gameid = connStrArr[0];
                // int.Parse throws on a non-numeric room id. The rest of the method, including the
                // cleanup at its end, is then skipped, and the dispatcher's catch swallows the
                // exception.
                int _roomid = int.Parse(connStrArr[1]);

                string uname = g_client.GetMyUserName();
                string userid = g_client.GetMyUserId();
                string md5psw = g_client.GetMyMd5UserPsw();

                RALREVANAccountPController accountPxy = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
                // The md5 password is passed for both password arguments of SavePlayerInfo.
                accountPxy.SavePlayerInfo(uname, md5psw, md5psw);
                // Matches "poolball" anywhere in roominfo, not only in the game id field.
                if (roominfo.Contains("poolball"))
                {
                    SSWYUIMask.Instance.UnLock("elteno login");
                    SSWYUILoading.Instance.Hide("elteno login");

                    GameFacade.Instance.SendNotification("LoadingMediatordestroy");

                    //滚珠机
                    RALREVANRollingBallPController rollPxy = GameFacade.Instance.RetrieveProxy("RALREVANRollingBallPController") as RALREVANRollingBallPController;
                    rollPxy.LoginToServer();
                }
                else
                {
                    GameId_Type currgameid_type = GlobalVar.GetGameIdType(_gameid);

                    // roomListConfigKey, gameid and roomid must all be assigned before the update
                    // notification. UpdateFinish reads them and may run as a callback of that
                    // notification.
                    roomListConfigKey = GetRoomListConfigKey(currgameid_type);
                    // Uses the room list as it stands before UpdateFinish rebuilds it. A friend
                    // room loads its friend-room settings from config here, before the update
                    // starts.
                    GameRoom _room1 = GameRoomList.GetRoomById(_gameid, _roomid);

                    if (_room1 != null && _room1.room_Type == (int)room_type.Friend)
                    {
                        String friendRoomStr = RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.FriendRoom);
                        FriendTable.InitFriendRoomSet(friendRoomStr);
                    }

                    XDataMessage.InitGameID(_gameid);
                    gameid = _gameid;
                    roomid = _roomid;

                    RALREVANPlayerPController infomation_pxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                    infomation_pxy.MyInfo.State = RALREVANPlayerState.Normal;

                    //新增--检查更新其他游戏资源
                    GameFacade.Instance.SendNotification("startupdategameassets", new UpdateAssetsInfo(UpdateFinish));
                }
            }
            else
            {
                SSWYUIMask.Instance.UnLock("elteno login");
                SSWYUILoading.Instance.Hide("elteno login");

                GameFacade.Instance.SendNotification("LoginMediatordestroy");

                // A friend-table room id remembered on the room proxy takes priority over the
                // normal lobby entry.
                if (!string.IsNullOrEmpty(roomPxy.FriendTableRoomId))
                {
                    GameFacade.Instance.SendNotification("fastjoinfriendtable", roomPxy.FriendTableRoomId);
                }
                else
                {

                    if (Main.instance.scene != null)
                    {
                        GameFacade.Instance.SendNotification("back lobby");
                    }
                    string userInputName = g_client.GetMyUserName();


                    GameFacade.Instance.SendNotification("deal lobby messagebox", null);
                    GameFacade.Instance.SendNotification("enter lobby", "login hall");
                }
            }

            // Runs after every branch: the saved input name is removed and the input manager
            // restarted.
            PlayerPrefs.DeleteKey("input_user_name");
            RALREVANInputMng.instance.Start();
        }

        /// <summary>
        /// Maps a game type to the config key of its room list. Some games share a key: jzdfour
        /// reads the jzd entry, and wangsan1 reads the jzdfive entry. OTHER and LOBBY read the
        /// LOBBY entry. zjmj, yzysmj and sfdmj use fixed keys written in the code. Every other type
        /// looks up its own enum name. The game_csv text must parse as a uint, and the looked-up
        /// entry must exist in gameroomList, or the call throws.
        /// </summary>
        private uint GetRoomListConfigKey(GameId_Type gameid_type)
        {
            uint configKey = 0;

            string newGameId = string.Empty;
            // This name matters only for the default branch. For a type named X, that branch reads
            // gameroomList["X"].game_csv.
            if (gameid_type == GameId_Type.OTHER)
            {
                newGameId = GameId_Type.LOBBY.ToString();
            }
            else
            {
                newGameId = gameid_type.ToString();
            }



            switch (gameid_type)
            {
                case GameId_Type.LOBBY:
                case GameId_Type.OTHER:
                    newGameId = GameId_Type.LOBBY.ToString();
                    configKey = uint.Parse(RALREVANRoomPController.gameroomList[newGameId].game_csv);
                    break;
                case GameId_Type.GameId_Type_jzd:
                case GameId_Type.GameId_Type_jzdfour:
                    newGameId = GameId_Type.GameId_Type_jzd.ToString();
                    configKey = uint.Parse(RALREVANRoomPController.gameroomList[newGameId].game_csv);
                    break;
                case GameId_Type.GameId_Type_jzdfive:
                case GameId_Type.GameId_Type_wangsan1:
                    newGameId = GameId_Type.GameId_Type_jzdfive.ToString();
                    configKey = uint.Parse(RALREVANRoomPController.gameroomList[newGameId].game_csv);
                    break;
                case GameId_Type.GameId_Type_wangsan:
                    newGameId = GameId_Type.GameId_Type_wangsan.ToString();
                    configKey = uint.Parse(RALREVANRoomPController.gameroomList[newGameId].game_csv);
                    break;
                case GameId_Type.GameId_Type_zjmj:
                    newGameId = GameId_Type.GameId_Type_zjmj.ToString();
                    configKey = 116000017u;
                    break;
                case GameId_Type.GameId_Type_yzysmj:
                    configKey = 117000017u;
                    break;
                case GameId_Type.GameId_Type_sfdmj:
                    configKey = 118000017u;
                    break;

                default:
                    configKey = uint.Parse(RALREVANRoomPController.gameroomList[newGameId].game_csv);
                    break;
            }

            return configKey;

        }

        /// <summary>
        /// Both paths end in UpdateFinish. With nothing to update it runs at once; otherwise it
        /// runs as the asset manager's completion callback. Being private, this method cannot be a
        /// dispatch target.
        /// </summary>
        void CheckUpdateListCallback(bool isUpdate, Int32 sizeSum)
        {
            if (!isUpdate)
            {                
                UpdateFinish();
            }
            else
            {
                // 自动升级
                RALREVANAssetsManager.Instance.StartUpdate(UpdateFinish);
            }
        }

        /// <summary>
        /// 自动升级结束
        /// </summary>
        void UpdateFinish()
        {           
            // Reads the fields stored by On_LoginHallOk. It rebuilds the room list for gameid from
            // the config text under roomListConfigKey, and only then looks up the room, so the
            // room comes from the fresh list.
            string serverlist = RALREVANConfigManager.instance.GetCur(roomListConfigKey);     
            GameRoomList.InitRoomList(serverlist, gameid);
            GameRoom _room = GameRoomList.GetRoomById(gameid, roomid);

            RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            // The game is set up with the room's type before the room login below starts.
            gamePxy.InitGame(gameid, _room.room_Type);
            int dispatchMode = (int)GlobalVar.GetGameIdType(gameid);

            if (gamePxy.IsCurrengMahjong && gamePxy.CurGame != null)
            {
                gamePxy.CurGame.IsOpenedDoor(true);
            }

            // Room login starts only after the game proxy is prepared, and the lobby is left right
            // after.
            g_client.startLoginGameRoom(gameid, roomid);
            GameFacade.Instance.SendNotification("leave lobby");
            // Restores the sound settings from PlayerPrefs. Background and effect volume default
            // to 1 when unset, and vibration defaults to 0, meaning off. Any stored value above 0
            // turns vibration on.
            RALREVANAudioClipManager.Instance.SetBKSoundVal(UnityEngine.PlayerPrefs.GetFloat("SetVoiceMediatorbg", 1f));
            RALREVANAudioClipManager.Instance.SetSoundVal(UnityEngine.PlayerPrefs.GetFloat("SetVoiceMediatoreffect", 1f));
            RALREVANAudioClipManager.Instance.SetVibrateVal(UnityEngine.PlayerPrefs.GetFloat("SetVoiceMediatorvibration", 0f) > 0 ? true : false);

            RALREVANAudioClipManager.Instance.PlayBKSoundStart(49000001u, true);

            LuckWheel _luckwheel = ElteNo.CBase.GameClient.GetLuckWheel();
            if (_luckwheel != null)
            {
                GameFacade.Instance.SendNotification("LuckBoxMediatorupdateprogress");
            }
        }

        /// <summary>
        /// failcode 0 releases only the login mask and loading indicator. failcode 2 shows the
        /// login screen with its multiple-account view, then leaves the game room and releases the
        /// match and room locks. Any other code does the leave and release without showing the
        /// login screen.
        /// </summary>
        public void On_LoginFail(int failcode, string failmsg)
        {       
            if (failcode == 0)
            {              
                SSWYUIMask.Instance.UnLock("elteno login");
                SSWYUILoading.Instance.Hide("enter lobby");
            }
            else if (failcode == 2)
            {             
                GameFacade.Instance.SendNotification("LoginMediatorshow");
                GameFacade.Instance.SendNotification("LoginMediatorshowmultipleaccount");
                XDataMessage.m_GameClient.LogoutGameRoom();
                ChampMatchUnLock();
            }
            else
            {              
                XDataMessage.m_GameClient.LogoutGameRoom();
                ChampMatchUnLock();
            }
        }

        /// <summary>
        /// Being private, this method cannot be reached by the dispatcher; it only sends the login
        /// notification.
        /// </summary>
        private void reconnect()
        {
            GameFacade.Instance.SendNotification("login");
        }


        /// <summary>
        /// Both pool-ball handlers pass their arguments unchanged to the rolling-ball proxy
        /// registered under its class name.
        /// </summary>
        public void On_PoolBall_Connect(int op_code, int failcode, string err_msg)
        {
            RALREVANRollingBallPController rollPxy = GameFacade.Instance.RetrieveProxy("RALREVANRollingBallPController") as RALREVANRollingBallPController;
            rollPxy.LoginToServerResult(op_code, failcode, err_msg);
        }

        public void On_PoolBall_Jeton(int err_code, int jeton_item, int re_item, int wheel_item, int get_money, int get_diamond)
        {
            RALREVANRollingBallPController rollPxy = GameFacade.Instance.RetrieveProxy("RALREVANRollingBallPController") as RALREVANRollingBallPController;
            rollPxy.On_PoolBall_Jeton(err_code, jeton_item, re_item, wheel_item, get_money, get_diamond);
        }

        /// <summary>
        /// Runs after a game-server login succeeds. It marks the hall as logged in, reports whether
        /// this was a reconnect, hides the challenge-task UI, releases the network lock, clears the
        /// pending kicked-out message, and starts play with quick start.
        /// </summary>
        public void On_LoginOk()
        {
            RALREVANAlertPController alertPxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            alertPxy.IsHallLogOut = false;

            GameFacade.Instance.SendNotification("reconnectbackcall", g_client.isreconn_game);
            GameFacade.Instance.SendNotification("ChallengTaskMediatorhidechallengtaskbegin");

            SSWYUILoading.Instance.Hide("newwork");
            SSWYUIMask.Instance.UnLock("newwork");

            //新加入的帐号清除被挤掉的提示
            TableMessageEvent.pre_userinfo_msg = null;

            GameFacade.Instance.SendNotification("quick start");
        }

        /// <summary>
        /// canReconnect 1 with a current room: if the connection is still up, only the network lock
        /// is released. Otherwise the table message state is reset and the client logs in to the
        /// game server again, or ends a finished friend game. 0 releases the lock and empties the
        /// table. 2 locks the UI with a reconnect label and logs in again. Any other value, or 1
        /// with no current room, does nothing.
        /// </summary>
        public void On_ConnectClose(int canReconnect)
        {
            GameFacade.Instance.SendNotification("ChallengTaskMediatorhidechallengtaskbegin");
            if (canReconnect == 1 && ElteNo.CBase.GameClient.GetCurGameRoom() != null)
            {
                TordaTia.Console.LogThread("On_ConnectClose:" + ElteNo.CBase.GameClient.IsConnectionOk());
                if (ElteNo.CBase.GameClient.IsConnectionOk())
                {
                    SSWYUILoading.Instance.Hide("newwork");
                    SSWYUIMask.Instance.UnLock("newwork");
                }
                else
                {
                    // The championship settlement and friend end-score checks are made twice. The
                    // disconnect notice is sent before the table message state is reset, and the
                    // relogin or end comes after it.
                    RALREVANChampionshipMController controller = (RALREVANChampionshipMController)GameFacade.Instance.RetrieveMediator("ChampionshipMediator");

                    if (!controller.IsShowChampionShipSettlement)
                    {
                        FriendEndScore fEndscore = FriendTable.GetFriendEndScore();
                        if (fEndscore == null)
                        {
                            GameFacade.Instance.SendNotification("disconnect");
                        }
                    }

                    GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");

                    TableMessageEvent.InitMessage();
                    TableMessageEvent.InitSceneComplete = false;

                    if (!controller.IsShowChampionShipSettlement)
                    {
                        // A friend game that already has an end score is ended instead of being
                        // logged into again.
                        FriendEndScore fEndscore = FriendTable.GetFriendEndScore();
                        if (fEndscore == null)
                        {
                            g_client.ReLoginGameServer(1, 0);
                        }
                        else
                        {
                            RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
                            if (gamePxy.CurGame != null)
                            {
                                gamePxy.CurGame.End();
                            }
                        }
                    }
                }
            }
            else if (canReconnect == 0)
            {
                SSWYUILoading.Instance.Hide("newwork");
                SSWYUIMask.Instance.UnLock("newwork");

                GameFacade.Instance.SendNotification("emptytable");
            }
            else if (canReconnect == 2)
            {
                SSWYUILoading.Instance.Show("newwork");
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230003"));
                SSWYUIMask.Instance.Lock("newwork", MaskDepthEnum.LockDepth);
                g_client.ReLoginGameServer(1, 0);
            }
        }

        /// <summary>
        /// The empty handlers below accept their messages so the dispatcher finds a matching
        /// method. Invoking them has no effect.
        /// </summary>
        public void On_PaiduiCount(int pdusernum, int dtime)
        {
        }

        public void On_GameClientClose()
        {
        }

        public void On_UserReg(String msg)
        {
        }

        public void On_QueryUserName(String msg)
        {
        }

        public void On_Site_Down(int tableid, int site, int err_code, String err_msg)
        {
        }

        public void On_TableWin_ToFront(int tableid)
        {
            XDataMessage.On_TableWin_ToFront(tableid);
        }

        /// <summary>
        /// The table window opens only when the client knows the table. The game id passed is fixed
        /// as "dzpk".
        /// </summary>
        public void On_TableWinShow(int tableid)
        {
            GameTable _table = g_client.getGameTable(tableid);
            if (_table != null)
            {
                XDataMessage.OpenGameTableWin(0, "dzpk", tableid, 0);
            }
        }

        /// <summary>
        /// Closes the table view whatever tableid is given.
        /// </summary>
        public void On_TableWinClose(int tableid)
        {
            TableMessageEvent.CloseTable();
        }

        public void On_StartRecoverGame()
        {
            GameClient.sendPlayAction("C0");
        }

        public void On_MessageFromClient(int tableid, string datastr)
        {
            if (datastr == null || datastr.Length == 0)
            {
                return;
            }
            char ctrlFlag = datastr[0];
            string strData = datastr.Substring(1);
            if (ctrlFlag == '#')
            {
                switch (strData[0])
                {
                    case 'A':
                        {
                            GameSdkConfig.SaveGameKeys(GlobalVar.GAME_ID, strData.Substring(1));
                            break;
                        }
                    case 'B':
                        {
                            GameFacade.Instance.SendNotification("update role info");
                            break;
                        }
                    case 'C':
                        {
                            break;
                        }
                }
            }
            else if (ctrlFlag == '@') //跑马灯数据
            {
                switch (strData[0])
                {
                    case 'X':
                        {
                            if (InitComplete && Main.instance.scene != null)
                            {
                                string cur_event = strData.Substring(1);

                                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(cur_event, 3f, BririBex.MsgType.BroadCast));
                            }
                            break;
                        }
                }
            }
        }

        public void On_ExitGameTable(int re_code)
        {
            // Only a successful exit moves the view away from the table. Other codes are ignored.
            if (re_code == 0) // 退出牌桌成功
            {
                GameFacade.Instance.SendNotification("exitgametable");
            }
        }

        /// <summary>
        /// Commands 29 to 39 are ignored while the mall view is absent and the mall timeout flag is
        /// unset. 48 (USER_ADMIN_ITEMS) is always ignored. All other commands stop the timeout check and
        /// show the network-delay dialog.
        /// </summary>
        public void On_SupportConnectTimeOut(int dcommand, string msg)
        {
            //发起请求并且回拨超时.需要做的超时处理.
            DataCommand dataCommand = (DataCommand)dcommand;

            // Example: command 30 with the mall view open, or with the mall timeout flag set, is
            // not ignored. It goes on to the network-delay dialog below.
            if (dcommand >= 29 && dcommand <= 39)
            {
                RALREVANMallMController mallcontroller = (RALREVANMallMController)GameFacade.Instance.RetrieveMediator("MallMediator");
                if (RALREVANMallPController.timeout == false && mallcontroller.isNull)
                {
                    return;
                }
            }

            if (dataCommand == DataCommand.USER_ADMIN_ITEMS)
            {
                return;
            }

            Main.instance.StopTimeOutCheck();
            GameFacade.Instance.SendNotification("oper network delay", new RALREVANNetWorkDelayData(RALREVANTextManager.Instance.GetByID("260008"), msg));
        }

        /// <summary>
        /// 冠军赛回馈
        /// </summary>
        public void On_StartMatchSignUp()
        {
            GameFacade.Instance.SendNotification("start match singup");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="result">1成功</param>
        /// <param name="signup_type">1报名2冠军赛</param>
        public void On_MatchSignUp_Re(int result, int signup_type, string msg)
        {
            // On success with the scene ready, queuing for the match starts and the game shows its
            // waiting state. If the scene is not ready yet, IsMatchSignUp is set so the start can
            // happen later. On failure, the client leaves the room, clears the waiting flag, shows
            // msg, returns to the lobby if a scene is loaded, and releases the network lock.
            RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            if (result == 1)
            {
                if (TableMessageEvent.InitSceneComplete)
                {
                    g_client.StartMatchPaidui();
                    gamePxy.CurGame.MatchWaitPeople();
                }
                else
                {
                    gamePxy.IsMatchSignUp = true;
                }
            }
            else
            {
                g_client.LogoutGameRoom();
                gamePxy.IsWaiting = false;
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
                if (Main.instance.scene != null)
                {
                    GameFacade.Instance.SendNotification("back lobby");
                }

                SSWYUILoading.Instance.Hide("newwork");
                SSWYUIMask.Instance.UnLock("newwork");
            }
        }

        /// <summary>
        /// 获取救济金通知
        /// </summary>
        /// <param name="showtype"
        /// 0：无资格领取
        /// 1：等待领取
        /// 2：弹窗救济金</param>
        /// <param name="waittime">多少秒后领取</param>
        /// <param name="almsmoney">剩余救济金次数</param>
        public void On_GetAlmsMoney(int showtype, int waittime, int almsmoney)
        {
            // All three values are stored on the alert proxy on every call. Only showtype 2 opens
            // the alms pop-up.
            RALREVANAlertPController AlertPxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            AlertPxy.Showtype = showtype;
            AlertPxy.Waittime = waittime;
            AlertPxy.Almsmoney = almsmoney;
            if (showtype == 2)
            {
                GameFacade.Instance.SendNotification("AlertMediatorgetjiujijin");
            }
        }

        /// <summary>
        /// 获取存钱罐中现金奖励
        /// </summary>
        public void On_Recharge_Match_Task()
        {

        }


        /// <summary>
        /// Nothing happens while the queue state is 1. Inside a scene, the match settlement appears
        /// only when the current room is a match room. Outside a scene, the input manager is
        /// stopped before the result is shown. The result is marked as viewed before the
        /// notification is sent.
        /// </summary>
        public void On_PreMatchResult()
        {
            if (g_client.GetCurPaiduiState() == 1)
                return;
            PreMatchResult match = MatchInfo.GetPreMatchResult();
            if (match != null)
            {
                if (Main.instance.scene != null && ElteNo.CBase.GameClient.GetCurGameRoom() != null && !ElteNo.CBase.GameClient.GetCurGameRoom().IsMatchRoom()) return;
                if (Main.instance.scene == null)
                    RALREVANInputMng.instance.Stop("stopinputmng");
                ElteNo.CBase.GameClient.SetViewPreResultOk();
                GameFacade.Instance.SendNotification("showmatchsettlementresult", match);
            }
        }

        /// <summary>
        /// The counterpart of On_PreMatchResult for normal games. Inside a scene with a current
        /// room, it does nothing when that room is a match room or while the game proxy is in its
        /// share process.
        /// </summary>
        public void On_PreGameResult()
        {
            PreGameResult res = MyTableInfo.GetPreGameResult();
            if (res != null)
            {
                RALREVANGamePController gameproxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
                if (Main.instance.scene != null && ElteNo.CBase.GameClient.GetCurGameRoom() != null && ElteNo.CBase.GameClient.GetCurGameRoom().IsMatchRoom()) return;
                if (Main.instance.scene != null && ElteNo.CBase.GameClient.GetCurGameRoom() != null && gameproxy.IsShareProc) return;
                if (Main.instance.scene == null)
                    RALREVANInputMng.instance.Stop("stopinputmng");
                ElteNo.CBase.GameClient.SetViewPreResultOk();
                GameFacade.Instance.SendNotification("showsettlementresult", res);
            }
        }

        /// <summary>
        /// Both outcomes show msg under the same title. Only result 1 also goes back to the lobby
        /// first.
        /// </summary>
        public void On_MatchQuit_Re(int result, string msg)
        {
            if (result == 1)
            {
                GameFacade.Instance.SendNotification("back lobby");
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("240001"), msg));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("240001"), msg));
            }
        }

        public void On_MatchGiveUp_Re(int result, string msg)
        {
            if (result == 1)
            {
                GameFacade.Instance.SendNotification("back lobby");
            }
        }

        /// <summary>
        /// State 0 is only logged. State 1 in a match room switches the current game to waiting. A
        /// missing room or game throws inside the local catch, which ends the call quietly.
        /// </summary>
        public void On_PaiduiState(int pd_state)
        {
            try
            {
                if (pd_state == 0)
                {
                    TordaTia.Console.LogThread("On_PaiduiState2::: " + pd_state.ToString());
                }
                if (pd_state == 1 && ElteNo.CBase.GameClient.GetCurGameRoom().IsMatchRoom())
                {
                    RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
                    gamePxy.CurGame.MatchWaitPeople();
                }
            }
            catch { }
        }

        public void On_MatchQuit_Enable()
        {
            RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            gamePxy.CurGame.ExitButtonEnable();
        }

        /// <summary>
        /// Level 2 is suppressed while the table window is shown. Every other level is passed on as
        /// is.
        /// </summary>
        public void On_NetDelay_Notify(int showdelay)
        {
            if (showdelay == 2 && g_client.tableWinIsShow())
            {
                return;
            }
            GameFacade.Instance.SendNotification("netdelaynotify", showdelay);
        }

        /// <summary>
        /// Releases every loading and mask key used by the match, room, sign-up and page-opening
        /// flows. It also hides the give-up mask and the game menu's disconnect state, and destroys
        /// the loading view. Several failure and match handlers call it before showing their own
        /// UI.
        /// </summary>
        public void ChampMatchUnLock()
        {
            SSWYUILoading.Instance.Hide("newwork");
            SSWYUIMask.Instance.UnLock("newwork");

            SSWYUIMask.Instance.UnLock("RoomMediator");
            SSWYUILoading.Instance.Hide("RoomMediator");

            SSWYUILoading.Instance.Hide("TopPriceMatchMediatorshow sign up");
            SSWYUIMask.Instance.UnLock("TopPriceMatchMediatorshow sign up");

            SSWYUIMask.Instance.UnLock("OpenPageUrl");
            SSWYUILoading.Instance.Hide("OpenPageUrl");

            SSWYUILoading.Instance.Hide("toppricematch");
            SSWYUIMask.Instance.UnLock("toppricematch");

            GameFacade.Instance.SendNotification("top price match giveup mask", false);
            GameFacade.Instance.SendNotification("GameMenuMediatordisconnect", false);
            GameFacade.Instance.SendNotification("LoadingMediatordestroy");
        }

        public void On_ChampMatchList()
        {
            ChampMatchUnLock();
            SSWYUILoading.Instance.Hide("toppricematch");
            SSWYUIMask.Instance.UnLock("toppricematch");
            GameFacade.Instance.SendNotification("TopPriceMatchMediatorshow");
        }

        public void On_ChampMatchView(int match_id)
        {
            ChampMatchUnLock();
            SSWYUILoading.Instance.Hide("TopPriceMatchMediatorshow sign up");
            SSWYUIMask.Instance.UnLock("TopPriceMatchMediatorshow sign up");
            GameFacade.Instance.SendNotification("TopPriceMatchMediatorshow sign up", match_id);
        }

        /// <summary>
        /// The three values travel as one array in the order match id, error code, error value. The
        /// receiver reads them by position.
        /// </summary>
        public void On_ChampMatchSignUp(int match_id, int err_code, int err_value)
        {
            int[] idsArr = { match_id, err_code, err_value };
            GameFacade.Instance.SendNotification("TopPriceMatchMediatorreceive sign up message", idsArr);
        }

        public void On_ChampMatchQuit(int match_id, int err_code)
        {
            GameFacade.Instance.SendNotification("TopPriceMatchMediatorreceive retire message", new int[] { match_id, err_code });
        }

        /// <summary>
        /// When the starting match is the one the player retired from, the mediator is only marked
        /// as waiting. If loginmatch is 0, a reminder shows the minutes left, rounded. For example,
        /// 150 s gives 2 with remainder 30, which stays 2; 151 s gives 3; 45 s gives 0 plus 1 for
        /// the remainder over 30, so 1. A result of 0 minutes, such as 25 s, shows nothing. Any
        /// other loginmatch announces the match start unless the player already joined.
        /// </summary>
        public void On_ChampMatchStart(int match_id, int loginmatch)
        {
            RALREVANTopPriceMatchMController TopPriceMatchMdt = GameFacade.Instance.RetrieveMediator("TopPriceMatchMediator") as RALREVANTopPriceMatchMController;
            if (match_id == TopPriceMatchMdt.curRetireMatchId)
            {
                TopPriceMatchMdt.isWaitingStart = true;
                return;
            }

            MatchRoom curMatchRoom = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj matchObj = curMatchRoom.GetMatchObj(match_id);

            if (loginmatch == 0)
            {
                int time = matchObj.GetStartLeaveTime();

                int t = time / 60;
                int seconds = time - t * 60;

                if (seconds > 30)
                {
                    t = t + 1;
                }

                if (t <= 0)
                    return;

                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("250066", matchObj.match_name, t.ToString()), 3f, BririBex.MsgType.Nomal));
            }
            else
            {
                RALREVANTopPriceMatchMController TopPriceMatchPxy = GameFacade.Instance.RetrieveMediator("TopPriceMatchMediator") as RALREVANTopPriceMatchMController;
                if (TopPriceMatchPxy.IsJoinMatch) return;
                GameFacade.Instance.SendNotification("TopPriceMatchMediatorreceive match start", match_id);
            }

        }

        /// <summary>插入比赛状态</summary>
        public void On_ChampMatchState(int match_id)
        {
            // MatchID is stored even when no match room exists, and the current game hears about
            // the change before the state is inspected.
            RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            gamePxy.MatchID = match_id;

            MatchRoom curMatchRoom = XDataMessage.m_GameClient.curMatchRoom;

            if (curMatchRoom == null)
                return;

            ChampMatchObj matchObj = curMatchRoom.GetMatchObj(match_id);

            if (gamePxy.CurGame != null)
                gamePxy.CurGame.MatchStateChange();

            if (matchObj != null)
            {
                ChampMatch_State match_state = matchObj.match_state;
                UserChMatch_State user_mstate = matchObj.user_mstate;

                // This depends on the enum order: states up to TRYPLAY show the waiting view, END
                // and later show the settlement, and the states in between are decided by the
                // player's own match state.
                if (match_state <= ChampMatch_State.TRYPLAY)
                {
                    GameFacade.Instance.SendNotification("ChampionshipMediatorshow wait", true);
                }
                else if (match_state >= ChampMatch_State.END)
                {
                    GameFacade.Instance.SendNotification("ChampionshipMediatorshow settlement");
                }
                else
                {
                    switch (user_mstate)
                    {
                        case UserChMatch_State.MENOJION: //未加入
                        case UserChMatch_State.ALREADYJION: //已报名
                        case UserChMatch_State.FREEZE: //已冻结
                            GameFacade.Instance.SendNotification("ChampionshipMediatorshow stage alert");
                            break;
                        case UserChMatch_State.TRYPLAY: //试玩
                            RALREVANPlayerPController playPxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                            if (playPxy.MyInfo.State != RALREVANPlayerState.Game)
                            {
                                GameFacade.Instance.SendNotification("ChampionshipMediatorshow stage alert");
                            }
                            break;
                        case UserChMatch_State.GRADE: //入围
                        case UserChMatch_State.ULTIMATESTAGE: //决赛
                            GameFacade.Instance.SendNotification("ChampionshipMediatorshow stage info", true);
                            break;
                        case UserChMatch_State.END: //结束
                            GameFacade.Instance.SendNotification("ChampionshipMediatorshow settlement");
                            break;
                        case UserChMatch_State.NOCHAMPIONS: //无缘冠军	
                            // For NOCHAMPIONS, the alert's button calls BackToLobby. User states
                            // not listed in the switch show nothing.
                            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("250019"), RALREVANTextManager.Instance.GetByID("250089"), RALREVANTextManager.Instance.GetByID("250020"), BackToLobby, false));
                            break;
                    }
                }
            }
            else
            {
                Debug.Log("On_ChampMatchState  matchObj == null ");
            }
        }


        void BackToLobby()
        {
            GameFacade.Instance.SendNotification("back lobby");
        }

        ///登陆比赛成功
        public void On_ChampMatchLoginOk(int match_id)
        {
            // A missing match object, or a player state at END or later, means there is nothing to
            // enter. Inside a scene, only the network and reconnect locks are released. Otherwise
            // alerts and countdowns are closed, the game is set up for the match's game id with
            // the current room's type, the game is marked as waiting under this match id, and
            // quick start begins.
            GameRoom _room = ElteNo.CBase.GameClient.GetCurGameRoom();
            MatchRoom matchRoom = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj matchObj = matchRoom.GetMatchObj(match_id);

            RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;

            if (matchObj == null || matchObj.user_mstate >= UserChMatch_State.END)
            {
                if (Main.instance.scene != null)
                {
                    SSWYUILoading.Instance.Hide("newwork");
                    SSWYUIMask.Instance.UnLock("newwork");

                    gamePxy.CurGame.ReconnectUnLock();
                }
                return;
            }

            GameFacade.Instance.SendNotification("TopPriceMatchMediatorcancle countdown");
            GameFacade.Instance.SendNotification("AlertMediatorexitallalert");

            ChampMatchUnLock();

            GameFacade.Instance.SendNotification("top price match giveup mask", false);

            RALREVANAlertPController alertPxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            alertPxy.IsHallLogOut = false;
            gamePxy.InitGame(matchObj.gameid, _room.room_Type);

            gamePxy.IsWaiting = true;
            gamePxy.MatchID = match_id;

            GameFacade.Instance.SendNotification("quick start");

            SSWYUIMask.Instance.UnLock("toppricematch");
        }


        /// <summary>登录失败</summary>    
        public void On_ChampMatchLoginFail(int match_id, int err_code)
        {
            // Locks are released and the join state cleared first. Error codes 1 to 6 each select
            // a reason text, and any other code leaves the reason empty. The settlement screen
            // replaces the failure alert only inside a scene, and only when the match has ended or
            // the player is in a settlement state and the match also allows the award ranking. For
            // example, an ended match without award ranking shows the alert.
            ChampMatchUnLock();
            SSWYUIMask.Instance.SetMaskAlpha(200);

            SSWYUILoading.Instance.Hide("login match");
            SSWYUIMask.Instance.UnLock("login match");

            GameFacade.Instance.SendNotification("TopPriceMatchMediatorcancle countdown");
            RALREVANTopPriceMatchMController TopPriceMatchPxy = GameFacade.Instance.RetrieveMediator("TopPriceMatchMediator") as RALREVANTopPriceMatchMController;
            TopPriceMatchPxy.ClearJoinMatchState();

            string reason = string.Empty;

            switch (err_code)
            {
                case 1:
                    reason = RALREVANTextManager.Instance.GetByID("250091");
                    break;//金豆不足，比赛报名失败
                case 2:
                    reason = RALREVANTextManager.Instance.GetByID("250092");
                    break;//请求比赛信息超时，比赛报名失败
                case 3:
                    reason = RALREVANTextManager.Instance.GetByID("250093");
                    break;//当前比赛状态不允许报名，比赛报名失败
                case 4:
                    reason = RALREVANTextManager.Instance.GetByID("250094");
                    break;
                case 5:
                    reason = RALREVANTextManager.Instance.GetByID("250095");
                    break;
                case 6:
                    reason = RALREVANTextManager.Instance.GetByID("250108");
                    break;
            }

            bool isToFirstScreen = false;
            MatchRoom curMatchRoom = XDataMessage.m_GameClient.curMatchRoom;
            if (Main.instance.scene != null)
            {
                RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
                gamePxy.CurGame.ReconnectUnLock();
                if (curMatchRoom != null)
                {
                    ChampMatchObj matchObj = curMatchRoom.GetMatchObj(match_id);

                    if (matchObj != null)
                    {
                        ChampMatch_State match_state = matchObj.match_state;
                        UserChMatch_State user_mstate = matchObj.user_mstate;

                        if (match_state >= ChampMatch_State.END)
                        {
                            isToFirstScreen = true;
                        }
                        else if (IsSettlementState(user_mstate, match_state, matchObj))
                        {
                            isToFirstScreen = true;
                        }

                        // Both conditions must hold for true. Every other combination resets the
                        // flag to false.
                        if (isToFirstScreen && matchObj.can_show_award_ranking)
                        {
                            isToFirstScreen = true;
                        }
                        else
                        {
                            isToFirstScreen = false;
                        }
                    }
                }
            }

            if (isToFirstScreen)
            {
                if (Main.instance.scene != null)
                {
                    Debug.LogWarning("On_ChampMatchLoginFail:----update championship state");
                    GameFacade.Instance.SendNotification("update championship state");
                }
            }
            else
            {

                // The alert's button runs AlertMatchLoginFail_CallBack.
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("250096"), reason, RALREVANTextManager.Instance.GetByID("250097"), AlertMatchLoginFail_CallBack));
            }
        }

        /// <summary>判断是否在所有赛程就绪后阶段状态</summary>
        bool IsSettlementState(UserChMatch_State user_mstate, ChampMatch_State match_state, ChampMatchObj matchObj)
        {
            // Returns true when the player state is END, or when it is ULTIMATESTAGE while the
            // match is in LOWERRANK. Every other pair gives false.
            bool v_result = false;
            switch (user_mstate)
            {
                case UserChMatch_State.ULTIMATESTAGE:

                    if (match_state == ChampMatch_State.LOWERRANK)
                    {
                        v_result = true;
                    }
                    break;
                case UserChMatch_State.END:

                    v_result = true;

                    break;

            }

            return v_result;
        }

        /// <summary>
        /// Inside a scene, goes back to the lobby. Outside one, a missing lobby view is rebuilt by
        /// replaying the hall login with "-", which takes its lobby branch. If the lobby view
        /// exists, only the match list is refreshed.
        /// </summary>
        public void AlertMatchLoginFail_CallBack()
        {

            if (Main.instance.scene != null)
            {
                GameFacade.Instance.SendNotification("back lobby");
            }
            else
            {
                RALREVANLobbyMController lobbyMdt = GameFacade.Instance.RetrieveMediator("LobbyMediator") as RALREVANLobbyMController;
                if (lobbyMdt.ViewComponent == null)
                {
                    On_LoginHallOk("-");
                }
                else
                {
                    GameFacade.Instance.SendNotification("TopPriceMatchMediatorrefresh match list");
                }
            }
        }

        /// <summary>放弃比赛</summary>    
        public void On_ChampMatchGiveUp(int match_id, int err_code)
        {
            // In a championship scene, codes 0 and 1 return to the lobby. Elsewhere, 1 asks for
            // confirmation and 0 reports the give-up to the match mediator. Code 5 shows its own
            // alert in either case.
            GameFacade.Instance.SendNotification("top price match giveup mask", false);
            RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;

            bool isChampionship = false;
            if (Main.instance.scene != null && gamePxy.isChampionship)
            {
                isChampionship = true;
            }

            if (isChampionship)
            {
                if (err_code == 1 || err_code == 0)
                {
                    GameFacade.Instance.SendNotification("back lobby");
                }
            }
            else
            {
                if (err_code == 1)
                {
                    //真的要放弃比赛吗？
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                            new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("250071"), RALREVANTextManager.Instance.GetByID("250022"), RALREVANTextManager.Instance.GetByID("250073"), AlertMatchGiveUpCallBack));
                }
                else if (err_code == 0)
                {
                    GameFacade.Instance.SendNotification("TopPriceMatchMediatorgiveup match message", match_id);
                }
            }

            if (err_code == 5)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                        new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("250071"), RALREVANTextManager.Instance.GetByID("250028"), RALREVANTextManager.Instance.GetByID("250073"), AlertMatchGiveUpCallBack)); //你已受邀参加该比赛，不能弃赛
            }
        }

        /// <summary>
        /// The give-up alerts use this as their button callback. Its body is empty.
        /// </summary>
        private void AlertMatchGiveUpCallBack()
        {

        }

        /// <summary>每轮比赛结束获得前期结果【用于获奖排名展示】</summary> 
        public void On_ChampMatchPreResult(String msg)
        {
            GameFacade.Instance.SendNotification("ChampionshipMediatorshow settlement", msg);
        }

        // 领任务
        public void On_LpRenWuSelect()
        {
            Debug.Log("On_LpRenWuSelect");
            // The challenge-task panel opens only when the client holds a task.
            LpRenWu lp = ElteNo.CBase.GameClient.GetLpRenWu();
            
            if (lp != null)
            {
                GameFacade.Instance.SendNotification("opencheckchallengtask", lp);
            }
        }

        public void On_LpRenWuClick(int act, int err_code, string msg)
        {
            Debug.Log("On_LpRenWuClick:" + act + "," + err_code + "," + msg);

            GameFacade.Instance.SendNotification("ChallengTaskMediatoronlprenwuclick", new ChallengCallBackInfo(act, err_code, msg));
        }

        /// <summary>
        /// The timeout hides the task bar and resets the client's task.
        /// </summary>
        public void On_LpRenWuTimeOut()
        {
            GameFacade.Instance.SendNotification("ChallengTaskMediatorsettaskbaractive", false);
            ElteNo.CBase.GameClient.ReSetLpRenWu();
        }

        #region 好友桌


        public void On_FriendTable_Act(int acttype, int err_code, string roomnum, string msg)
        {

            // roomnum is stored before any branch, so AlertConfirm and the chat label use this
            // call's value even when it fails.
            this.roomnum = roomnum;
            RALREVANRoomPController.iReconnectFriendHallState = -1;
            if (err_code == 0)
            {
                switch (acttype)
                {
                    // Acts 0 and 1 with no error mean the table was joined. The UI is locked under
                    // "LoginFriendTable" and the friend hall is logged out. Acts 2 and 3 stop
                    // DealMessage through InitComplete until the alert's OK runs
                    // FriendTableErrorAlertOK. Any other act with no error does nothing.
                    case 0:
                    case 1:
                        PureSingleton<RALREVANUtilityTools>.Instance.GetLocation();
                        InitEnterFriendTableSucess();
                        FrdCenterClient.LogoutFriendRoomHall();
                        break;
                    case 2:
                        InitComplete = false;
                        GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280060"), RALREVANTextManager.Instance.GetByID("280061"), RALREVANTextManager.Instance.GetByID("280062"), FriendTableErrorAlertOK, false));//好友桌已被解散
                        break;
                    case 3:
                        InitComplete = false;
                        GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280060"), RALREVANTextManager.Instance.GetByID("280067"), RALREVANTextManager.Instance.GetByID("280062"), FriendTableErrorAlertOK, false));//返回赛事
                        break;
                }
            }
            else
            {
                // On error, every lock key a friend-table join may have set is released. The game
                // room is left except for act 2.
                SSWYUIMask.Instance.UnLock("RoomMediator");
                SSWYUILoading.Instance.Hide("RoomMediator");

                SSWYUILoading.Instance.Hide("newwork");
                SSWYUIMask.Instance.UnLock("newwork");

                SSWYUILoading.Instance.Hide("LoginFriendTable");
                SSWYUIMask.Instance.UnLock("LoginFriendTable");

                SSWYUIMask.Instance.UnLock("elteno login");
                SSWYUILoading.Instance.Hide("elteno login");

                if (acttype != 2)
                {
                    XDataMessage.m_GameClient.LogoutGameRoom();
                }
                switch (err_code)
                {
                    case 1:
                        // For error 1, act 2 gets a plain alert. Otherwise a message containing
                        // the phone-binding phrase offers to open phone binding, and any other
                        // message gets an alert whose OK leads through FriendTableErrorAlertOK.
                        if (acttype == 2)
                        {
                            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, RALREVANTextManager.Instance.GetByID("260005")
                                ));
                        }
                        else if (msg.Contains("绑定手机"))
                        {
                            GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo
                                (RALREVANTextManager.Instance.GetByID("330022"), msg, RALREVANTextManager.Instance.GetByID("260006"), RALREVANTextManager.Instance.GetByID("330024"),
                                CancerBindding, ToBindPhone, BtnColor.red, BtnColor.green, false));
                        }
                        else
                        {

                            GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, RALREVANTextManager.Instance.GetByID("260005"), FriendTableErrorAlertOK, false));////预扣款失败,元宝不足
                        }
                        break;
                    case 2:
                        if (Main.instance.scene != null)
                        {
                            GameFacade.Instance.SendNotification("back lobby");
                        }
                        else
                        {
                            GameFacade.Instance.SendNotification("deal lobby messagebox", null);
                            GameFacade.Instance.SendNotification("enter lobby");
                        }
                        break;
                    case 5:
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, RALREVANTextManager.Instance.GetByID("260006"), RALREVANTextManager.Instance.GetByID("280050"),
                            AlertCancle, AlertToStoreGold, BtnColor.red, BtnColor.green, false));

                        break;
                    case 6:
                        GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("330022"), msg, RALREVANTextManager.Instance.GetByID("260006"), RALREVANTextManager.Instance.GetByID("280050"),
                             CancerToStoreDiamond, AlertToStoreDiamond, BtnColor.red, BtnColor.green, false));
                        break;
                    case 7:
                        // Error 7's confirm button runs AlertConfirm, which joins the same roomnum
                        // again.
                        GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280048"), msg, RALREVANTextManager.Instance.GetByID("280049"), RALREVANTextManager.Instance.GetByID("280124"),
                         AlertCancle, AlertConfirm, BtnColor.red, BtnColor.green, false));
                        break;
                    case 8:
                        GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("130178"), RALREVANTextManager.Instance.GetByID("130176"), RALREVANTextManager.Instance.GetByID("130177"),
                    CloseAlert, OpenGPSMenu, BtnColor.red, BtnColor.green, false));

                        break;
                    case 9:
                        string name = String.Empty;
                        // msg must be numeric or Convert.ToInt32 throws. Index 0 to 3 picks a
                        // restriction text and any other index leaves the name empty. With roomnum
                        // "123456", the label becomes "joinroomfail_123456".
                        int index = Convert.ToInt32(msg);
                        switch (index)
                        {
                            case 0: name = RALREVANTextManager.Instance.GetByID("1302203"); break; //游戏中时长不足5分钟，禁止聊天
                            case 1: name = RALREVANTextManager.Instance.GetByID("1302204"); break; //手机未绑定，禁止使用语音
                            case 2: name = RALREVANTextManager.Instance.GetByID("1302205"); break; //语音超过30次/日，禁止使用语音
                            case 3: name = RALREVANTextManager.Instance.GetByID("13022050"); break; //普通玩家在贵宾房间无法聊天和发送语音
                        }

                        roomproxy.ChangeChatPlatform(index, "joinroomfail_" + roomnum, name, false);
                        break;
                    case 10:

                        if (Main.instance.scene != null)
                        {
                            GameFacade.Instance.SendNotification("back lobby");
                        }
                        else
                        {
                            enterLobby();
                        }
                        // Here msg carries a number that RALREVANDateConvert.DateDiff turns into
                        // the text shown in the alert.
                        GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("1302222", RALREVANDateConvert.DateDiff(Convert.ToInt32(msg))), RALREVANTextManager.Instance.GetByID("260005")));

                        break;
                }
            }
        }

        /// <summary>
        /// These button callbacks all go through enterLobby first. OpenGPSMenu and ToBindPhone then
        /// open their own screen.
        /// </summary>
        void CloseAlert()
        {
            enterLobby();
        }

        public void OpenGPSMenu()
        {
            enterLobby();
            GPSManager.Instance.OpenGpsSetMenu();
        }

        private void ToBindPhone()
        {
            enterLobby();
            GameFacade.Instance.SendNotification("BindingNumMediatorshow binding");
        }

        private void CancerBindding()
        {
            enterLobby();
        }

        /// <summary>
        /// Clears queued alerts and closes open ones, then force-releases every mask and loading
        /// indicator before locking the UI under "LoginFriendTable". The failure path of
        /// On_FriendTable_Act releases that key.
        /// </summary>
        private static void InitEnterFriendTableSucess()
        {
            RALREVANAlertPController alertPxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            alertPxy.ClearQuenevent();

            GameFacade.Instance.SendNotification("AlertMediatorexitallalert");

            SSWYUIMask.Instance.ForceUnLock();
            SSWYUILoading.Instance.ForceHide();

            SSWYUILoading.Instance.Show("LoginFriendTable");
            SSWYUIMask.Instance.Lock("LoginFriendTable", MaskDepthEnum.LockDepth);
        }

        /// <summary>
        /// Sends the lobby notifications only while the hall scene has not finished loading.
        /// Otherwise it does nothing.
        /// </summary>
        private void enterLobby()
        {
            if (!RALREVANHallSceneManager.Instance.IsSceneLoadFinish)
            {
                GameFacade.Instance.SendNotification("deal lobby messagebox", null);
                GameFacade.Instance.SendNotification("enter lobby");
            }
        }

        /// <summary>
        /// The gold store opens without enterLobby, while the diamond path calls enterLobby first.
        /// The arguments -10 and -11 are passed as given.
        /// </summary>
        void AlertToStoreGold()
        {
            GameFacade.Instance.SendNotification("open store", -10);
        }

        void AlertToStoreDiamond()
        {
            enterLobby();
            GameFacade.Instance.SendNotification("open store", -11);
        }

        void CancerToStoreDiamond()
        {
            enterLobby();
        }

        void AlertCancle()
        {
            enterLobby();
        }

        void AlertConfirm()
        {
            // Locks the UI as on a successful join, then retries the friend-room login with the
            // stored roomnum.
            InitEnterFriendTableSucess();
            RALREVANRoomPController RoomPxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            FriendTable.LoginFriendRoom(roomnum, true);
        }

        private void FriendTableErrorAlertOK()
        {
            // Presses within 2 seconds of the last accepted one are ignored. For example, accepted
            // at 100.0 s, ignored at 101.5 s, accepted at 102.1 s. Because the stored time starts
            // at 0, a press in the first 2 seconds after startup is ignored as well.
            if (Time.realtimeSinceStartup - currAlertTime < 2)
            {
                return;
            }
            currAlertTime = Time.realtimeSinceStartup;
            // Turns DealMessage back on. Inside a scene, the player returns to the lobby;
            // otherwise the client leaves the game room and enters the lobby.
            InitComplete = true;
            if (Main.instance.scene != null)
            {
                GameFacade.Instance.SendNotification("back lobby");
            }
            else
            {
                XDataMessage.m_GameClient.LogoutGameRoom();
                GameFacade.Instance.SendNotification("deal lobby messagebox", null);
                GameFacade.Instance.SendNotification("enter lobby");
            }
        }

        #endregion

        #region 房间

        public void On_ChangeSite(int tablenum, int re_code)
        {
            RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            // Nothing happens when the game proxy reports IsMyNull. Code 0 rebuilds the scene,
            // codes 1 to 3 each show their own alert, and other codes are ignored.
            if (gamePxy.IsMyNull) return;
            switch (re_code)
            {
                case 0:
                    GameFacade.Instance.SendNotification("init scene");
                    break;
                case 1:
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("240006")));
                    break;
                case 2:
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("240007")));
                    break;
                case 3:
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("240008")));
                    break;
            }
        }

        public void On_ExitGameRoom(int err_code)
        {
            // Only a successful exit made inside a scene goes back to the lobby, passing the
            // "noMoney" argument.
            if (err_code == 0 && Main.instance.scene != null)
            {
                GameFacade.Instance.SendNotification("back lobby", "noMoney");
            }
        }

        #endregion

        #region 好友桌接收函数

        public void On_Exit_FriendRoom(int act, int act_site, int return_code)
        {
            // Handles the friend-table dissolve vote. A judged-over result ends the game through
            // ShowResult. A vote request from seat act_site other than 0 stores that seat and asks
            // this player to agree or refuse. A request with seat 0 only shows the pending tip. A
            // considered notice closes every alert and opens one whose button runs ShowResult. An
            // agree message names the agreeing player and closes the vote alert.
            switch (act)
            {
                case (int)FriendTable.Enum_Friend_ssersp.fr_refer_ssersp:
                    if (return_code == (int)FriendTable.Enum_Friend_rr.fr_judged_over_action)
                    {
                        //发送消息 游戏结算
                        ShowResult();
                    }
                    break;
                case (int)FriendTable.Enum_Friend_ssersp.fr_ask_give_ssersp:
                    switch (return_code)
                    {
                        case (int)FriendTable.Enum_Friend_rr.fr_vote_suc:
                            if (act_site != 0)
                            {
                                giveUpSite = act_site;
                                // The seat must exist on the current table, since the player's
                                // name is read from it for the prompt.
                                string username = TableMessageEvent.m_gameTable.GetTableSiteByDSite(act_site).m_player.username;
                                string tips = RALREVANTextManager.Instance.GetByID("280019", username);
                                // The agree button carries a 30-count timer, shown inside
                                // parentheses, with Agree as its callback. The refuse button has
                                // no timer.
                                GameFacade.Instance.SendNotification("AlertMediatorshowalertwithbtntime", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), tips,
                                    new AlertButton(RALREVANTextManager.Instance.GetByID("280021"), BtnColor.red, Cancel, null),
                                    new AlertButton(RALREVANTextManager.Instance.GetByID("280020"), BtnColor.green, Agree, new AlertTime(30, "(", ")", Agree)), false));
                            }
                            else
                            {
                                GameFacade.Instance.SendNotification("give up tip show state", true);
                                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("280043"), 2f, BririBex.MsgType.Nomal));
                            }
                            break;
                        case (int)FriendTable.Enum_Friend_rr.fr_vote_deny:
                            break;
                        case (int)FriendTable.Enum_Friend_rr.fr_vote_die:
                            break;
                        case (int)FriendTable.Enum_Friend_rr.fr_vote_waiting:
                            break;
                        case (int)FriendTable.Enum_Friend_rr.fr_vote_agree:
                            break;
                        case (int)FriendTable.Enum_Friend_rr.fr_vote_me:
                            GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("280043"), 2f, BririBex.MsgType.Nomal));
                            break;
                        case (int)FriendTable.Enum_Friend_rr.fr_vote_dissoc:
                            GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("280064"), 2f, BririBex.MsgType.Nomal));
                            break;
                        case (int)FriendTable.Enum_Friend_rr.fr_vote_enough:
                            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280022"), RALREVANTextManager.Instance.GetByID("260007")));
                            break;
                    }
                    break;
                case (int)FriendTable.Enum_Friend_ssersp.fr_notice_sersp:
                    if (return_code == (int)FriendTable.Enum_Friend_rr.fr_notice_considered)
                    {
                        GameFacade.Instance.SendNotification("AlertMediatorexitallalert");
                        GameFacade.Instance.SendNotification("AlertMediatorremovetimealertscript");
                        GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280060"), RALREVANTextManager.Instance.GetByID("280061"), RALREVANTextManager.Instance.GetByID("280062"), ShowResult));
                    }
                    break;
                case (int)FriendTable.Enum_Friend_ssersp.fr_agree_ssersp:
                    string messge = RALREVANTextManager.Instance.GetByID("280044", TableMessageEvent.m_gameTable.GetTableSiteByDSite(act_site).m_player.username);
                    GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(messge, 2f, BririBex.MsgType.Nomal));
                    GameFacade.Instance.SendNotification("AlertMediatorexitalertpublic");
                    GameFacade.Instance.SendNotification("AlertMediatorremovetimealertscript");
                    GameFacade.Instance.SendNotification("give up tip show state", false);
                    break;
            }
        }
        /// <summary>
        /// Agree and Cancel close the prompt, send the answer for giveUpSite, and remove the timer
        /// script. giveUpSite keeps its value afterwards.
        /// </summary>
        void Agree()
        {
            GameFacade.Instance.SendNotification("AlertMediatorexitalertpublic");
            FriendTable.AgreeUserCloseReq(true, giveUpSite);
            GameFacade.Instance.SendNotification("AlertMediatorremovetimealertscript");
        }
        void Cancel()
        {
            GameFacade.Instance.SendNotification("AlertMediatorexitalertpublic");
            FriendTable.AgreeUserCloseReq(false, giveUpSite);
            GameFacade.Instance.SendNotification("AlertMediatorremovetimealertscript");
        }

        /// <summary>
        /// 游戏结果
        /// </summary>
        public void ShowResult()
        {
            // Without a current game, nothing happens. Without a friend end score, the client
            // leaves the room and goes back to the lobby. With one, the game is ended.
            RALREVANGamePController gamePxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            if (gamePxy.CurGame != null)
            {
                FriendEndScore fEndscore = FriendTable.GetFriendEndScore();
                if (fEndscore == null)
                {
                    XDataMessage.m_GameClient.LogoutGameRoom();
                    GameFacade.Instance.SendNotification("back lobby");
                }
                else
                {
                    gamePxy.CurGame.End();
                }
            }
        }

        public void On_LoginFriendHall(int err_code)
        {
            SSWYUIMask.Instance.UnLock("RoomProxyconnect friend table");

            SSWYUILoading.Instance.Hide("RoomProxyconnect friend table");

            // A positive error marks the friend-hall connection as not persistent. Zero or a
            // negative value sets the chat platform and marks it persistent. The result goes to
            // listeners in either case.
            if (err_code > 0)
            {
                RALREVANRoomPController.bPersistentConnection = false;
            }
            else
            {
                GameFacade.Instance.SendNotification("setchatplatform");
                RALREVANRoomPController.bPersistentConnection = true;
            }

            GameFacade.Instance.SendNotification("login friendhall", err_code);
        }


        /// <summary>
        /// 根绝房间号取房间信息
        /// </summary>
        /// <param name="roomnum"></param>
        public void On_GetFriendRoomInfo(string roomnum, int gtype)
        {
            GameFacade.Instance.SendNotification("getfriendroominfo", new RALREVANFriendRoomInfo(roomnum, gtype));
        }

        /// <summary>
        /// 更新大厅好友桌规则
        /// </summary>
        public void On_UpFriendHallInfo()
        {
            GameFacade.Instance.SendNotification("FriendLobbyMediatorloginfriendhallok");
        }

        public void On_FriendRoom_GameReco(int act, int err_code, int recid, string reco_num)
        {
            // The "try again" lock is released for every act. Each act then releases its own
            // record lock: 0 is the record list, 1 the detail record, 2 a replay found by code.
            SSWYUIMask.Instance.UnLock("friend table server try again");
            SSWYUILoading.Instance.Hide("friend table server try again");

            switch (act)
            {
                case 0:
                    if (err_code > 0)
                    {
                        
                    }
                    else
                    {
                        GameFacade.Instance.SendNotification("RecordMediatorshow");
                        //显示回放列表面板
                        RALREVANRoomPController.iReconnectFriendHallState = -1;
                    }

                    SSWYUIMask.Instance.UnLock("RecordMediatorget all record");
                    SSWYUILoading.Instance.Hide("RecordMediatorget all record");

                    break;

                case 1:
                    if (err_code > 0)
                    {
                        
                    }
                    else
                    {
                        GameFacade.Instance.SendNotification("RecordMediatorshow detail record");
                        RALREVANRoomPController.iReconnectFriendHallState = -1;
                    }

                    SSWYUIMask.Instance.UnLock("RecordMediatorget detail record");
                    SSWYUILoading.Instance.Hide("RecordMediatorget detail record");

                    break;

                case 2:
                    RALREVANPlayBackPController PlayBackPxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;

                    SSWYUIMask.Instance.UnLock("fast start playback");
                    SSWYUILoading.Instance.Hide("fast start playback");

                    SSWYUIMask.Instance.UnLock("RecordMediatorshow record by video code");
                    SSWYUILoading.Instance.Hide("RecordMediatorshow record by video code");

                    // While a scene is loaded, a replay request is dropped. The external code and
                    // the reconnect state are cleared first.
                    if (Main.instance.scene != null)
                    {
                        PlayBackPxy.extern_video_code = string.Empty;
                        RALREVANRoomPController.iReconnectFriendHallState = -1;
                        return;
                    }

                    if (err_code > 0)
                    {
                        // Error 1 shows its alert only when no playback view is open. Any code
                        // above 1 shows the general alert.
                        if (err_code == 1)
                        {
                            if (CanEnterPlayBack())
                            {
                                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("130182"), RALREVANTextManager.Instance.GetByID("260007")));
                            }
                        }
                        if (err_code > 1)
                        {
                            GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("130002"), RALREVANTextManager.Instance.GetByID("260007")));
                        }

                        RALREVANRoomPController.iReconnectFriendHallState = -1;

                        return;
                    }

                    // On success, the record id, video code and game id are stored on the playback
                    // proxy before playback is chosen.
                    FrdGameRecObj frdGameRecObj = FrdGameRecList.GetFrdGameRecObj(recid);

                    PlayBackPxy.iRecordID = recid;
                    PlayBackPxy.video_code = reco_num;
                    PlayBackPxy.sCurPlayBackGameId = frdGameRecObj.gameid;


                    if (CanEnterPlayBack() && PlayBackPxy.isReveiceEnterPlayBack)
                    {
                        // A code that came from outside asks for confirmation first. The flag
                        // stops another prompt until CancerEnterPlayBack or EnterPlayBack sets it
                        // again. Without an external code, playback starts at once.
                        if (!string.IsNullOrEmpty(PlayBackPxy.extern_video_code))
                        {
                            GameFacade.Instance.SendNotification("close all ui except lobby");

                            RALREVANAlertPController alertPxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
                            alertPxy.ClearQuenevent();
                            alertPxy.bCanPushToMessageQuene = true;
                            GameFacade.Instance.SendNotification("AlertMediatorexitallalert");
                            GameFacade.Instance.SendNotification("FriendLobbyMediatorCloseCreateAndJoinFriendTableUI");
                            GameFacade.Instance.SendNotification("CommonLobbyMediatorclosesecondui");
                            GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130200"),
                                            RALREVANTextManager.Instance.GetByID("130201", reco_num), RALREVANTextManager.Instance.GetByID("130207"),
               RALREVANTextManager.Instance.GetByID("130202"), CancerEnterPlayBack, LookReplayByCopyCode, BtnColor.red, BtnColor.green, false));
                            PlayBackPxy.isReveiceEnterPlayBack = false;
                        }
                        else
                        {
                            EnterPlayBack(frdGameRecObj.gameid);
                        }
                    }

                    PlayBackPxy.extern_video_code = string.Empty;
                    RALREVANRoomPController.iReconnectFriendHallState = -1;

                    break;
            }
        }

        /// <summary>
        /// Returns false while either playback mediator exists with a view, so only one replay is
        /// open at a time.
        /// </summary>
        private bool CanEnterPlayBack()
        {
            ZalvaFenPlayBackMController playbackMahjongPagemdt = GameFacade.Instance.RetrieveMediator("MahjongPlayBackMediator") as ZalvaFenPlayBackMController;
            RALREVANPokerPlayBackMController playbackPokerPagemdt = GameFacade.Instance.RetrieveMediator("PokerPlayBackMediator") as RALREVANPokerPlayBackMController;
            if ((playbackMahjongPagemdt != null) && (!playbackMahjongPagemdt.isNull)) return false;
            if ((playbackPokerPagemdt != null) && (!playbackPokerPagemdt.isNull)) return false;
            return true;
        }

        void LookReplayByCopyCode()
        {
            RALREVANPlayBackPController PlayBackPxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
            EnterPlayBack(PlayBackPxy.sCurPlayBackGameId);
        }


        void CancerEnterPlayBack()
        {
            RALREVANPlayBackPController PlayBackPxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
            PlayBackPxy.isReveiceEnterPlayBack = true;
        }

        /// <summary>
        /// Allows new replay prompts again and clears pending alerts. The game id then selects the
        /// mahjong or the poker playback view, which opens only if its view is not already shown.
        /// An id in neither list opens nothing.
        /// </summary>
        void EnterPlayBack(string gameid)
        {
            RALREVANPlayBackPController PlayBackPxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
            PlayBackPxy.isReveiceEnterPlayBack = true;

            RALREVANAlertPController alertPxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            alertPxy.ClearQuenevent();
            alertPxy.bCanPushToMessageQuene = true;
            GameFacade.Instance.SendNotification("AlertMediatorexitallalert");

            switch (gameid)
            {
                case "hhmj":
                case "mcmj":
                case "ysmj":
                case "tdhmj":
                case "ndgmj":
                case "hxmj":
                case "zjmj":
                    {
                        ZalvaFenPlayBackMController playbackMahjongPagemdt = GameFacade.Instance.RetrieveMediator("MahjongPlayBackMediator") as ZalvaFenPlayBackMController;
                        if (playbackMahjongPagemdt.isNull)
                            GameFacade.Instance.SendNotification("MahjongPlayBackMediatorshow");
                        break;
                    }
                case "ddz":
                case "jzd":
                case "jzdfive":
                case "jzdfour":
                case "wangsan":
                    {
                        RALREVANPokerPlayBackMController playbackPokerPagemdt = GameFacade.Instance.RetrieveMediator("PokerPlayBackMediator") as RALREVANPokerPlayBackMController;
                        if (playbackPokerPagemdt.isNull)
                            GameFacade.Instance.SendNotification("PokerPlayBackMediatorshow");
                        break;
                    }
            }
        }

        public void On_FriendRoom_Club(int act, int op_code, int clubid)
        {
            RALREVANRoomPController.iReconnectFriendHallState = -1;
            // Act 1 keeps the current club id. Every other act stores the given club id before the
            // club proxy handles the reply.
            if (act != 1)
                frdClubProxy.currentClubID = clubid;

            frdClubProxy.On_FriendRoom_Club(act, op_code, clubid);

        }

        public void On_FriendRoom_Club_Update(int act, int clubid, string roomnum)
        {
            frdClubProxy.currentClubID = clubid;

            frdClubProxy.On_FriendRoom_Club_Update(act, clubid, roomnum);

        }

        /// <summary>
        /// The club id is stored on the club proxy, but the auto-play reply itself goes to the
        /// create-room proxy.
        /// </summary>
        public void On_FriendClub_AutoPlaySet(int act, int err_code, int clubid, int aplay_id)
        {
            frdClubProxy.currentClubID = clubid;

            createRoomProxy.On_FriendClub_AutoPlaySet(act, err_code, clubid, aplay_id);

        }

        public void On_FriendRoom_Club_Score(int clubid, int err_code, string roomnum)
        {
            frdClubProxy.currentClubID = clubid;

            frdClubProxy.On_FriendRoom_Club_Score(clubid, err_code, roomnum);

        }

        public void On_FriendRoom_Club_Close(int clubid, int err_code, string roomnum)
        {
            frdClubProxy.currentClubID = clubid;

            frdClubProxy.On_FriendRoom_Club_Close(clubid, err_code, roomnum);

        }

        public void On_FriendRoom_Club_RecoList(int clubid, int cday, int err_code, int pagenum)
        {
            frdClubProxy.currentClubID = clubid;

            frdClubProxy.On_FriendRoom_Club_RecoList(clubid, cday, err_code, pagenum);

        }
        #endregion
        #region 代理初始化方法
        /// <summary>
        /// Runs once, from the constructor. The club, create-room and room proxies are fetched by
        /// their registered names and kept in fields for the friend-table and club handlers.
        /// </summary>
        void InitProxy()
        {
            frdClubProxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as BririBex.RALREVANFriendClubPController;
            createRoomProxy = GameFacade.Instance.RetrieveProxy(Proxy.NAME) as BririBex.RALREVANCreateRoomPController;
            roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as BririBex.RALREVANRoomPController;
        }
        #endregion
    }
}
