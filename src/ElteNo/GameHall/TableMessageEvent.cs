/*
 * Queues text commands in a lock-guarded list and dispatches them one at a time, by reflection, to
 * the public handler methods of this type. Those handlers turn table, seat and in-game events into
 * notifications on the game facade. Producers call addMessage. DealMessage takes the head of the
 * queue under the same lock, parses it as a '^'-separated call and invokes the handler with the
 * matching name. Static fields hold the current table, the local seat and change-detection state,
 * which On_Flush_TableUserInfo fills and ClearTable or CloseTable reset. Delivery is skipped until
 * InitSceneComplete is set, can be paused by SetMessageDelayTime, and is held back while
 * InitTableComplete is false.
 */
using ElteNo.CBase;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UnityEngine;

namespace ElteNo.GameHall
{
    public class TableMessageEvent
    {
        /// <summary>
        /// DealMessage does nothing while this is false, so queued messages pile up until the scene
        /// flag is set.
        /// </summary>
        public static bool InitSceneComplete = false;
        /// <summary>
        /// Current table, set by On_Flush_TableUserInfo and On_Flush_TableUserMoney and cleared by
        /// ClearTable or On_TableWinClose; On_Table_MoneyInput_Re and On_Site_GpsInfo read it
        /// without checking it first.
        /// </summary>
        public static GameTable m_gameTable = null;
        public static GameMember m_gameMember = null;
        /// <summary>
        /// Seat at display position 0, the local player's seat; On_MyPlay_Option acts only when it
        /// is set.
        /// </summary>
        public static TableSite m_tableSite = null;
        /// <summary>
        /// Filled by InitMyGameMember from the first comma field of its message; it stays -1 until
        /// then.
        /// </summary>
        public static int my_userid = -1;
        /// <summary>
        /// Last table info string seen by On_Flush_TableUserInfo, compared to decide whether the
        /// scene must be rebuilt; null forces a rebuild.
        /// </summary>
        public static string pre_userinfo_msg = null;
        public static string[] siteinfo_msg = new string[12];
        public static GameClient g_client = null;
        /// <summary>
        /// Pending command strings in arrival order. The list is synchronized, but every multi-step
        /// use still locks its SyncRoot so that scans, check-then-remove and the delay test see one
        /// consistent state.
        /// </summary>
        private static ArrayList dataMessages = ArrayList.Synchronized(new ArrayList(10));
        /// <summary>
        /// Table id of the last full flush; it is 0 after CloseTable, so the next flush counts as a
        /// first init.
        /// </summary>
        public static int pre_tableid = 0;
        /// <summary>
        /// While false, DealMessage leaves a queued On_MessageFromClient command at the head, which
        /// also holds back every message behind it; On_Flush_TableUserInfo sets it back to true.
        /// </summary>
        public static bool InitTableComplete = true;
        /// <summary>
        /// Ring of the most recent raw On_MessageFromClient payloads, attached to error reports by
        /// SendErrorLog.
        /// </summary>
        private List<string> tableMsgList;
        /// <summary>
        /// Real time of the last error report; the constructor starts it at -60 so the first report
        /// is never throttled.
        /// </summary>
        private float logIntervalTime;
        /// <summary>
        /// Prefix of a queued On_MessageFromClient call with one string argument, so the character
        /// right after it is that payload's command code.
        /// </summary>
        private static string MSG_MARK = "On_MessageFromClient^1^1^";
        /// <summary>
        /// Absolute Time.time deadline before which DealMessage processes nothing; 0 means no
        /// pause.
        /// </summary>
        private static float message_delay_time = 0;

        public TableMessageEvent()
        {
            tableMsgList = new List<string>();
            logIntervalTime = -60;
            // The delay is static, so creating a new instance also cancels any pause left by an
            // earlier one.
            message_delay_time = 0;
        }

        public static bool isViewer()
        {
            return false;
        }

        /// <summary>
        /// The body runs only while m_gameMember is null, so later calls keep the first user id.
        /// Prefixing "1111," shifts the fields so that cells[1] is the message's first comma field:
        /// "42,abc" becomes "1111,42,abc" and my_userid becomes 42. An empty message leaves
        /// cells[1] empty, and int.Parse throws.
        /// </summary>
        public static void InitMyGameMember(string msg)
        {
            if (m_gameMember == null)
            {
                m_gameMember = new GameMember();
                string dstr = "1111," + msg;
                string[] cells = dstr.Split(',');
                my_userid = int.Parse(cells[1]);
            }
        }

        /// <summary>
        /// Reports whether any queued message is an On_MessageFromClient call with code F, J, K or
        /// H, which On_MessageFromClient maps to the deal cards, card event, play card and chat
        /// notifications. For "On_MessageFromClient^1^1^Kxyz" the character after the mark is 'K',
        /// so it returns true. The length check skips a bare mark with no payload.
        /// </summary>
        public static bool CheckHasPlayMessage()
        {
            int mark_len = MSG_MARK.Length;
            lock (dataMessages.SyncRoot)
            {
                for (int i = 0; i < dataMessages.Count; i++)
                {
                    string dstr = (string)dataMessages[i];
                    if (dstr.StartsWith(MSG_MARK) && dstr.Length > mark_len)
                    {
                        char msg_codetype = dstr[mark_len];
                        if (msg_codetype == 'F' || msg_codetype == 'J' || msg_codetype == 'K' || msg_codetype == 'H')
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        //延时处理牌局消息
        public static void SetMessageDelayTime(float delaytime)
        {
            // Stores an absolute deadline rather than a duration. With Time.time at 10 and a delay
            // of 1.5, the deadline is 11.5, and DealMessage waits until Time.time reaches it. A
            // delay of zero or less clears the pause. The lock orders this write with
            // DealMessage's check.
            lock (dataMessages.SyncRoot)
            {
                if (delaytime <= 0)
                {
                    message_delay_time = 0;
                }
                else
                {
                    message_delay_time = Time.time + delaytime;
                }
            }
        }

        //客户端报文处理
        public void DealMessage()
        {
            // Each call handles at most one queued message, so the queue drains at the rate
            // DealMessage is called.
            if (!InitSceneComplete)
            {
                return;
            }
            lock (dataMessages.SyncRoot)
            {
                try
                {
                    // While the deadline is still ahead, nothing is taken; once it has passed, it
                    // is reset to 0 so that no stale deadline remains.
                    if (message_delay_time > Time.time)
                    {
                        return;
                    }
                    message_delay_time = 0;
                    if (dataMessages.Count > 0)
                    {
                        string msg = (string)dataMessages[0];
                        // A blocked message is set to null rather than removed, so it stays at the
                        // head and is retried on a later call.
                        if (!InitTableComplete && msg.IndexOf("On_MessageFromClient") >= 0)
                        {
                            msg = null;
                        }
                        if (msg != null)
                        {
                            // The message is removed before dispatch, so a parse or handler that
                            // throws drops it instead of failing again on every later call; the
                            // catch below logs such errors.
                            dataMessages.RemoveAt(0);
                            On_TableMsgEvent(msg);
                        }
                    }
                }
                catch (Exception edt)
                {
                    TordaTia.Console.LogErrorThread(edt.ToString());
                }
            }
        }

        /// <summary>
        /// Appends to the tail under the queue lock; DealMessage consumes from the head, so
        /// commands run in the order they were added.
        /// </summary>
        public static void addMessage(string msg)
        {
            lock (dataMessages.SyncRoot)
            {
                dataMessages.Add(msg);
            }
        }

        /// <summary>
        /// Drops every queued message except kick and friend-room stand-up commands and keeps their
        /// order. After RemoveAt, the index steps back so that the element that moved into slot i
        /// is checked next. Any exception is swallowed.
        /// </summary>
        public static void InitMessage()
        {
            lock (dataMessages.SyncRoot)
            {
                try
                {
                    for (int i = 0; i < dataMessages.Count; i++)
                    {
                        string msg = (string)dataMessages[i];
                        if (msg.IndexOf("On_Kick_User") >= 0 || msg.IndexOf("On_FrdRoom_Site_StandUp") >= 0)
                        {
                            continue;
                        }
                        dataMessages.RemoveAt(i);
                        i--;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Empties the queue under its lock, including the kick and stand-up commands that
        /// InitMessage would keep.
        /// </summary>
        public static void ClearMessage()
        {
            lock (dataMessages.SyncRoot)
            {
                try
                {
                    dataMessages.Clear();
                }
                catch (Exception)
                {
                }
            }
        }


        //客户端报文处理
        private void On_TableMsgEvent(string msg)
        {
            // A command has the form name^count^types^arg1^arg2..., where types holds one
            // character per argument. For "On_Site_Down^3^001^2^0^ok", On_Site_Down gets site 2,
            // err_code 0 and err_msg "ok". Because the split happens at every '^', an argument
            // cannot itself contain '^'.
            string[] cells = msg.Split('^');
            if (cells.Length < 2)
            {
                System.Console.Out.WriteLine("exec null:" + cells[0]);
                return;
            }
            // Only public methods declared on this object's own type are looked up, whether static
            // or instance; Invoke ignores the target for static ones. An overloaded name makes
            // GetMethod throw, which DealMessage catches.
            MethodInfo mi = this.GetType().GetMethod(cells[0],
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            if (mi == null)
            {
                System.Console.Out.WriteLine("exec null:" + cells[0]);
                return;
            }
            // A non-numeric count throws here. The count must equal the handler's parameter count
            // exactly, or the command is logged and skipped.
            int cell_count = int.Parse(cells[1]);
            ParameterInfo[] mparams = mi.GetParameters();
            if (cell_count < 0 || cell_count != mparams.Length)
            {
                System.Console.Out.WriteLine("exec args mismatch:" + cells[0]);
                return;
            }
            if (cell_count == 0)
            {
                mi.Invoke(this, null);
            }
            else
            {
                // Needs one cell per argument after the first three and at least as many type
                // characters as arguments; extra cells or type characters are ignored.
                if (cells.Length < 3 + cell_count || cells[2].Length < cell_count)
                {
                    System.Console.Out.WriteLine("exec args mismatch:" + cells[0]);
                    return;
                }
                string types = cells[2];
                object[] args = new object[cell_count];
                for (int i = 0; i < cell_count; i++)
                {
                    string cstr = cells[3 + i];
                    // '0' marks an int argument parsed with int.Parse; any other character passes
                    // the cell as a string. A type that does not fit the parameter makes Invoke
                    // throw.
                    if (types[i] == '0')
                    {
                        args[i] = int.Parse(cstr);
                    }
                    else
                    {
                        args[i] = cstr;
                    }
                }

                mi.Invoke(this, args);
            }
        }

        #region 消息处理

        public void On_ConnectClose()
        {
        
        }

        public void On_GameClientClose()
        {
            
        }

        public void On_MissMyPlayCard()
        {
            
        }

        /// <summary>
        /// The raw option string goes to the local seat; nothing happens before
        /// On_Flush_TableUserInfo has set that seat.
        /// </summary>
        public void On_MyPlay_Option(string msg)
        {
            if (m_tableSite != null)
            {
                //显示玩家可以行的动作
                m_tableSite.setActionValue(msg);
            }
        }

        /// <summary>
        /// Reads the local player's money from display seat 0 of the given table and falls back to
        /// MyTableInfo.input_money when the table or that seat is missing. g_client must already be
        /// set.
        /// </summary>
        public static int GetMyTableMoney(int tableid)
        {
            TableSite _site = null;
            GameTable _table = g_client.getGameTable(tableid);
            if (_table != null)
            {
                _site = _table.GetTableSiteByDSite(0);
            }
            if (_site != null)
            {
                return _site.getCurMoney();
            }
            return MyTableInfo.input_money;
        }

        public void On_Table_MoneyInput(int init_input, int min_input, int max_input, int myamoney)
        {
           
        }

        public void On_Table_MoneyInput_Re(int err_code, string err_msg)
        {
            // Only error code 6 is forwarded to the current game, with the id of m_gameTable, so a
            // table must have been flushed first.
            if (err_code == 6)
            {
                TordaTia.RALREVANGamePController controller = BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                if (controller.CurGame != null)
                {
                    controller.CurGame.TakeInCallBack(m_gameTable.tableId, err_code, err_msg);
                }
            }
        }

        public void On_Site_Down(int site, int err_code, string err_msg)
        {
            TordaTia.RALREVANGamePController controller = BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            if (controller.CurGame != null)
            {
                controller.CurGame.OnSiteDown(site);
            }
        }

        //同桌玩家站了起来，通报我自己
        public void On_Site_StandUp(int usite)
        {
            TordaTia.RALREVANGamePController controller = BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // Seat 0 is the local player and is ignored here. For any other seat, the game stands
            // that player up with false and a same-IP check alert is requested.
            if (controller.CurGame != null && usite != 0)
            {
                //其它同桌玩家站起来
                controller.CurGame.OnSiteStandUp(usite, false);
                BririBex.GameFacade.Instance.SendNotification("AlertMediatorcheck same ip");
            }
        }

        //同桌玩家站了起来，通报我自己
        public void On_FrdRoom_Site_StandUp(int dsite, int excode)
        {
            TordaTia.RALREVANGamePController controller = BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // Nothing is done while any game has been counted or a game is running; these commands
            // also survive InitMessage.
            if (controller.GetGameCount > 0 || ElteNo.CBase.GameClient.IsOnPlaying())
            {
                //正在游戏中，不做站起来处理
                return;
            }
            // For the local seat, code 0 shows the result, 1 stands the player up with true, and 2
            // returns to the lobby and shows an alert. Other codes do nothing. For other seats,
            // only codes 0 and 2 act.
            if (dsite == 0)
            {
                if (excode == 0)
                {
                    XDataMessage.clientMsgEvent.ShowResult();
                }
                else if (excode == 1)
                {
                    if (controller.CurGame != null)
                    {
                        controller.CurGame.OnSiteStandUp(dsite, true);
                    }
                }
                else if (excode == 2)
                {
                    BririBex.GameFacade.Instance.SendNotification("back lobby");
                    BririBex.GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                        new BririBex.RALREVANAlertInfo(BririBex.RALREVANTextManager.Instance.GetByID("260008"), BririBex.RALREVANTextManager.Instance.GetByID("1302202")));
                }
            }
            else
            {
                if (excode == 2 || excode == 0)
                {
                    controller.CurGame.OnSiteStandUp(dsite, false);
                }
            }
        }

        public void On_Kick_User(int dsite, int err_code)
        {
            TordaTia.RALREVANGamePController controller = BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // Same playing guard as in the friend-room stand-up handler.
            if (controller.GetGameCount > 0 || ElteNo.CBase.GameClient.IsOnPlaying())
            {
                //正在游戏中，不做站起来处理
                return;
            }
            // Only code 0 has an effect; the other listed codes and any unlisted code do nothing.
            switch (err_code)
            {
                case 0:
                    //0：踢出用户而被替换    1：踢出桌子    2：桌吧无货币退出   3：桌子关闭   4：系统维护7是切换vip桌（联合国使用）
                    if (controller.CurGame != null)
                    {
                        controller.CurGame.OnSiteStandUp(dsite, true);
                    }
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
            }
        }

        public void On_Flush_TableUserInfo(int tableid)
        {
            // The flag is set first, so held On_MessageFromClient commands can flow again even
            // when the table lookup below fails.
            InitTableComplete = true;
            m_gameTable = g_client.getGameTable(tableid);
            if (m_gameTable == null)
            {
                return;
            }
            // The table id is published to GameClient and XDataMessage before the seat check, so
            // they change even when seat 0 is missing.
            GameClient.tableId = tableid;
            XDataMessage.tableId = tableid;
            m_tableSite = m_gameTable.GetTableSiteByDSite(0);
            if (m_tableSite == null)
            {
                return;
            }
            bool firstinit = false;
            // A new table id forces a scene rebuild even when its info string equals the previous
            // one.
            if (pre_tableid != m_gameTable.tableId)
            {
                pre_tableid = m_gameTable.tableId;
                firstinit = true;
            }
            string userinfo_msg = m_gameTable.GetTableInfo();
            // "init scene" is sent only on first init or when GetTableInfo changes, so repeated
            // identical flushes do not rebuild the scene.
            if (pre_userinfo_msg == null || !pre_userinfo_msg.Equals(userinfo_msg) || firstinit)
            {
                pre_userinfo_msg = userinfo_msg;
                BririBex.GameFacade.Instance.SendNotification("init scene");
            }
            // The recovery loading view and mask are released only when isreconn_game is 0; the
            // early returns above skip this step.
            if (g_client.isreconn_game == 0)
            {
                BririBex.SSWYUILoading.Instance.Hide("recoverygame");
                BririBex.SSWYUIMask.Instance.UnLock("recoverygame");
            }
        }

        /// <summary>
        /// Resets change detection through CloseTable and drops the table and seat references, so
        /// the next flush rebuilds from scratch.
        /// </summary>
        public static void ClearTable()
        {
            CloseTable();
            m_tableSite = null;
            m_gameTable = null;
        }

        /// <summary>
        /// Keeps the table references but forgets the last table id and info string, so the next
        /// On_Flush_TableUserInfo sends "init scene" again.
        /// </summary>
        public static void CloseTable()
        {
            pre_tableid = 0;
            pre_userinfo_msg = null;
        }

        //返回大厅
        public void BackToHall()
        {
            ClearTable();
        }

        //广播游戏币信息
        public void On_Flush_TableUserMoney(int tableid)
        {
            // Only refreshes the cached table; no seat, flag or notification changes.
            m_gameTable = g_client.getGameTable(tableid);
        }

        //弹入某一个位置一个玩家

        /// <param name="fullinfo">0非满员1满员</param>
        public void On_Flush_TableSite(int tableid, int usite, int fullinfo)
        {
            // Only the seat number is passed on with the join notification.
            BririBex.GameFacade.Instance.SendNotification("players join game", usite);
        }

        public void On_TableWin_ToFront()
        {
            
        }

        public void On_TableWinClose()
        {
            // Handlers that read m_gameTable, such as On_Site_GpsInfo, need a new flush after
            // this.
            m_gameTable = null;
        }

        public void On_ExitTableByAlert(string notifymsg)
        {
            
        }

        public void On_WinGameRenwu(int wtype)
        {
            
        }

        public void On_MessageFromClient(string datastr)
        {
            // The payload is recorded before validation, so even empty payloads enter the
            // recent-message ring.
            CollectLog(datastr);
            try
            {
                if (datastr == null || datastr.Length == 0)
                {
                    return;
                }
                // The first character is the command code and the rest is passed on; a code not
                // listed below is ignored. For "Kxyz", the play card notification gets "xyz".
                char ccode = datastr[0];
                string msg = datastr.Substring(1);
                switch (ccode)
                {
                //B 初始化信息
                case 'B':
                    BririBex.GameFacade.Instance.SendNotification("newwork", msg);
                    break;
                //D 玩家表情
                case 'D':
                    TordaTia.Console.LogError("This D Commands");
                    break;
                //X 强制发牌
                case 'X':
                    break;
                //F 发底牌
                case 'F':
                    BririBex.GameFacade.Instance.SendNotification("deal cards", msg);
                    break;
                //Z 修改一张牌花色值
                case 'Z':
                    BririBex.GameFacade.Instance.SendNotification("update card", msg);
                    break;
                //J 事件交互
                case 'J':
                    BririBex.GameFacade.Instance.SendNotification("card event", msg);
                    break;
                //K 出牌
                case 'K':
                    BririBex.GameFacade.Instance.SendNotification("play card", msg);
                    break;
                //L 得分动画
                case 'L':
                    BririBex.GameFacade.Instance.SendNotification("show score", msg);
                    break;

                //M 中码反应
                case 'M':
                    BririBex.GameFacade.Instance.SendNotification("show zhama effect", msg);
                    break;

                //V   红中麻将 鬼牌动画
                case 'V':
                    BririBex.GameFacade.Instance.SendNotification("show hu", msg);
                    break;

                //Y 听牌信息
                case 'Y':
                    BririBex.GameFacade.Instance.SendNotification("deal_y_commands", msg);
                    break;
                //U 点炮
                case 'U':
                    BririBex.GameFacade.Instance.SendNotification("deal_u_commands", msg);
                    break;
                //天天斗地主的基他
                case '@':
                    {
                        // A second code character follows '@'. Case D passes msg with its leading
                        // 'D', while the other cases pass only the text after it, so "@Fabc" sends
                        // "abc". An '@' with nothing after it makes msg[0] throw, and that goes to
                        // SendErrorLog.
                        char msgt = msg[0];
                        string msgcon = msg.Substring(1);
                        switch (msgt)
                        {
                            case 'D':
                                BririBex.GameFacade.Instance.SendNotification("restitution", msg);
                                break;
                            case 'F':
                                BririBex.GameFacade.Instance.SendNotification("altanextask", msgcon);
                                break;
                            case 'I':
                                BririBex.GameFacade.Instance.SendNotification("dealjzdnumberioner", msgcon);
                                break;
                            case 'X':
                                break;
                            case 'J':
                                BririBex.GameFacade.Instance.SendNotification("interestingplay", msgcon);
                                break;
                            case 'Z':
                                break;
                            case 'G':
                                BririBex.GameFacade.Instance.SendNotification("daguodi", msgcon);
                                break;
                            case 'K':
                                BririBex.GameFacade.Instance.SendNotification("dealcommandsatk", msgcon);
                                break;
                            case 'Y':
                                BririBex.GameFacade.Instance.SendNotification("dealcommandsaty", msgcon);
                                break;
                            case 'H':
                                BririBex.GameFacade.Instance.SendNotification("dealcommandsath", msgcon);
                                break;
                        }
                    }
                    break;
                //H 聊天
                case 'H':
                    BririBex.GameFacade.Instance.SendNotification("deal h commands", msg);
                    break;
                //I 自动放弃
                case 'I':
                    BririBex.GameFacade.Instance.SendNotification("deal_i_commands", msg);
                    break;
                //G 赠送：被赠送者/赠送者/个数
                case 'G':
                    BririBex.GameFacade.Instance.SendNotification("get card", msg);
                    break;
                //联合国代理托管状态
                case 'P':
                    BririBex.GameFacade.Instance.SendNotification("deal_P_commands", msg);
                    break;
                // 返回点击后的托管状态（按钮显示用，托管逻辑服务端处理） F 取消托管 T 进入托管
                case 'T':
                    BririBex.GameFacade.Instance.SendNotification("auto play state", msg);
                    break;
                }
            }
            catch (System.Exception ep)
            {
                // Handler errors are reported here instead of reaching DealMessage's catch.
                SendErrorLog(ep);
            }
        }

        public void CollectLog(string msg)
        {
            // The ring is trimmed only when it holds more than 10 entries, so it keeps at most 11:
            // at 11 entries the oldest is removed and the new one brings it back to 11.
            if (tableMsgList.Count > 10)
            {
                tableMsgList.RemoveAt(0);
            }
            tableMsgList.Add(msg);
        }

        public void SendErrorLog(Exception ep)
        {
            // Reports at most once per 60 seconds of real time: after a report at 100 s, an error
            // at 130 s is dropped and one at 161 s is saved.
            if (Time.realtimeSinceStartup - logIntervalTime < 60)
            {
                return;
            }
            logIntervalTime = Time.realtimeSinceStartup;
            // The report joins device info and version, the recent payloads, the exception message
            // and the stack trace with "------" separators, and it is saved under the current game
            // id.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("deviceName:" + SystemInfo.deviceName + "deviceType:" + SystemInfo.deviceType + "deviceModel:" + SystemInfo.deviceModel + "VERSION:" + BririBex.RALREVANEntry.instance.VERSION);
            sb.Append("------");
            for (int i = 0; i < tableMsgList.Count; i++)
            {
                sb.Append(tableMsgList[i]);
                sb.Append("------");
            }
            sb.Append(ep.Message);
            sb.Append("------");
            sb.Append(RALREVANExceptionStackTrace.GetStackTrace(ep));
            GameHallLog.SaveGameExceptionLog(GlobalVar.GAME_ID, sb.ToString());
        }

        #endregion

        //检测恢复牌局
        public void CheckRecoveryGame()
        {
            BririBex.GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
            // Passes the queue object itself to the recovery notification, and does so without
            // taking its lock.
            BririBex.GameFacade.Instance.SendNotification("recoverygame", dataMessages);
        }

        public void On_ShowMatchAwardInfo()
        {
            MatchInfo _matchinfo = ElteNo.CBase.GameClient.GetCurMatchInfo();
            GameRoom _gameroom = ElteNo.CBase.GameClient.GetCurGameRoom();
            // The current game is started only when the match's current game count is 0.
            if (_matchinfo.cur_gamecount == 0)
            {
                TordaTia.RALREVANGamePController controller = BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                controller.CurGame.Start();
            }
        }

        public void On_Use_Daoju(int act_site, int to_site, int daoju_item, int use_count, int err_code)
        {
            // Only error code 0 shows the prop use; codes 1, 2 and any others do nothing.
            switch (err_code)
            {
                case 0:
                    TordaTia.RALREVANGamePController controller =BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                    if (controller.CurGame != null)
                    {
                        controller.CurGame.UsedProps(act_site, to_site, daoju_item, use_count);
                    }
                    break;
                case 1:
                    break;
                case 2:
                    break;
            }
        }

        public void On_User_Ready(int usite, int readyok)
        {
            // readyok is sent as a string in the notification.
            BririBex.GameFacade.Instance.SendNotification("onuserreadyinfriendtable", usite, readyok.ToString());
        }

        public void On_AnimalRun_Start(int part_id, int win_id)
        {
            // Builds 120 floats by appending the two values from get_animal_range_speed for each
            // of 6 bet indexes and 10 score indexes. Bet b and score s sit at positions (b*10+s)*2
            // and the one after, so bet 2 and score 3 give 46 and 47.
            int pindex = 0;
            int betIndex = 0;
            List<float> anim_data = new List<float>();
            for (pindex = 0; pindex < 6; pindex++)
            {
                betIndex = pindex;
                for (int scoreIndex = 0; scoreIndex < 10; scoreIndex++)
                {
                    float[] animdata_sc = ElteNo.Animal.TableWin.get_animal_range_speed(part_id, betIndex, scoreIndex);

                    Debug.Log("anim_data[0] =  " + animdata_sc[0]);
                    Debug.Log("anim_data[1] =  " + animdata_sc[1]);
                    anim_data.Add(animdata_sc[0]);
                    anim_data.Add(animdata_sc[1]);
                }
            }
            BririBex.GameFacade.Instance.SendNotification("AnimalrunMediator", anim_data, "start");
        }

        //添加有人没有位置的通知
        public void On_Site_GpsInfo(int usite)
        {
            // m_gameTable must be set. The GPS mark is shown only for another player's seat that
            // exists, and only while no game is counted or running.
            TableSite _site = m_gameTable.GetTableSiteByDSite(usite);
            if (_site != null && FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying() && usite != 0)
            {
                //通知客户端显示gps的标识
                BririBex.GameFacade.Instance.SendNotification("GPSMediatorset_site_down", usite, "1");
            }
        }
    }
}
