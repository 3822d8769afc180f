/*
 * Bridges the Unity game hall to a native window helper library and to external browser and
 * updater processes, and holds the static state for the one table window the client has open.
 * InitStart builds the shared GameClient and message-event objects, then registers
 * On_CopyDataMessage as the native callback. Incoming native text is either a window handle or is
 * queued in webMessages. UpdateMessage is meant to be called repeatedly: each call pumps the
 * client, hall and table queues, takes at most one queued web message and refreshes the network
 * state. The table and web-window helpers all read and write the shared static fields.
 */
using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using LitJson;
using UnityEngine;
using ElteNo.CBase;


namespace ElteNo.GameHall
{
	public class XDataMessage
	{	
		/// <summary>
		/// Signature of the native callback; the string is marshalled as a UTF-16 wide string,
		/// matching the other LPWStr parameters below.
		/// </summary>
		public delegate void OnCopyDataMessage(int fromWnd,
		                                       [MarshalAs(UnmanagedType.LPWStr)] string pdata);
		
		
		[DllImport("AppDataCom", EntryPoint = "CloseWindowFrm")]
		public static extern int CloseWindowFrm(int hWnd);
		
		[DllImport("AppDataCom", EntryPoint = "BringWinToFront" )]
		protected static extern int BringWinToFront (int hWnd );

		[DllImport("AppDataCom", EntryPoint = "initWinProc")]
		protected static extern int initWinProc(int hWnd);
		
		[DllImport("AppDataCom", EntryPoint = "WindowIsShow")]
		protected static extern int WindowIsShow(int hWnd);

		[DllImport("AppDataCom", EntryPoint = "releaseWinProc")]
		protected static extern void releaseWinProc();
		
		[DllImport("AppDataCom", EntryPoint = "SendMessageData")]
		protected static extern void SendMessageData(int toWnd, 
		                                       [MarshalAs(UnmanagedType.LPWStr)] string msg);
		
		[DllImport("AppDataCom", EntryPoint = "SetEventCallback")]
		public static extern void SetEventCallback(OnCopyDataMessage pCallbackFunc);
     	
		[DllImport("AppDataCom", EntryPoint = "ShellExecuteX")]
		public static extern void ShellExecuteX(int toWnd, 
		                                        [MarshalAs(UnmanagedType.LPWStr)] string exe_name,
		                                        [MarshalAs(UnmanagedType.LPWStr)] string exe_parm,
		                                        [MarshalAs(UnmanagedType.LPWStr)] string exe_path); 
		
		/// <summary>
		/// Handle returned by initWinProc; 0 means native setup has not run yet, and it is passed
		/// as the first argument to every launched helper process.
		/// </summary>
		public static int my_handle = 0;
		public static GameClient m_GameClient = null;
		/// <summary>
		/// Held in a static field so the delegate handed to native code stays reachable and is not
		/// garbage-collected while the library can still call it.
		/// </summary>
		public static OnCopyDataMessage m_OnCopyDataMessage;
		public static XDataMessage instance;
		/// <summary>
		/// Id of the table whose window is treated as open; -1 means none.
		/// </summary>
		public static int tableid_open = -1;
		public static string cur_Path = null;
		
		public static ClientMessageEvent clientMsgEvent = null;
		public static int tableId = 0;
		public static int my_site = -1;
		/// <summary>
		/// Defaults to 2 and is reset to 2 by OpenGameTableWin unless the table record supplies its
		/// own count.
		/// </summary>
		public static int site_count = 2;
		public static int window_2d = 0;
		public static int dila_id = 0;
		public static TableMessageEvent tblMessageEvent = null;
		private static bool isConnected = false;
		private static float currentTime = 0;
		private static string PureME_HALL_EXE_NAME = "melvovex.exe";
		/// <summary>
		/// FIFO queue of web messages filled by addWebMessage and drained by DealWebMessage; both
		/// take its SyncRoot lock.
		/// </summary>
		private static ArrayList webMessages = ArrayList.Synchronized(new ArrayList(10));
		/// <summary>
		/// Handle of the current browser or updater window, learned from a "[WND]" message; 0 means
		/// none is known.
		/// </summary>
		private static int webborwer_handle = 0;

		static void InitGameClient()
		{
            // Both lists are comma-separated and line up position by position, so an entry added
            // to one needs an entry at the same index in the other.
            string gameNames = "hhmj,lrmj,ddz,jzd,jzdfive,zjh,sh,hhdz,dwkp,poolball,ysmj,mcmj,tdhmj,jzdfour,wangsan,ndgmj,zjmj,hxmj";
            string gameCnNames = "四人麻将,二人麻将,斗地主,尖子顶,五人尖子顶,智勇对决,同花顺,红黑大战,动物快跑,幸运农场,盐山麻将,孟村麻将,推倒胡麻将,四人尖子顶,盐山王三,南大港麻将,中捷麻将,海兴麻将";
            GlobalVar.InitGameNameInfo(gameNames, gameCnNames);
			// Any failure while building the client objects is swallowed, which leaves
			// m_GameClient null; the null checks in the public methods then make them do nothing.
			try
			{	
				clientMsgEvent = new ClientMessageEvent();
				tblMessageEvent = new TableMessageEvent();
                ElteNo.Hhmj.GlobalVar.InitGameID(0);
                // The client is created before it is handed to both event classes, so they share
                // the one instance.
                m_GameClient = new GameClient(null);
				ClientMessageEvent.SetGameClient(m_GameClient);
				TableMessageEvent.g_client = m_GameClient;
			}
			catch(Exception ex)
			{
			}
		}

		public static ClientMessageEvent GetClientMessageEvent()
		{
			return clientMsgEvent;
		}

		/// <summary>
		/// Selects the per-game global settings from a game id string; the 18/36 variants of a
		/// mahjong game pass index 0 or 1, and any unlisted type is ignored.
		/// </summary>
		public static void InitGameID(string gameid)
		{
			switch(GlobalVar.GetGameIdType(gameid))
			{
			case GameId_Type.HHMJ_18: 
                ElteNo.Hhmj.GlobalVar.InitGameID(0);
				break;
			case GameId_Type.HHMJ_36: 
				ElteNo.Hhmj.GlobalVar.InitGameID(1);
				break;
			case GameId_Type.YSMJ_18: 
				ElteNo.Ysmj.GlobalVar.InitGameID(0);
				break;
				
			case GameId_Type.YSMJ_36: 
				ElteNo.Ysmj.GlobalVar.InitGameID(1);
				break;
			case GameId_Type.MCMJ_18: 
				ElteNo.Mcmj.GlobalVar.InitGameID(0);
				break;
				
			case GameId_Type.MCMJ_36: 
				ElteNo.Mcmj.GlobalVar.InitGameID(1);
				break;
			case GameId_Type.TDHMJ_24: 
				ElteNo.Tdhmj.GlobalVar.InitGameID(0);
                break;
            case GameId_Type.HXMJ_28:
                ElteNo.Hxmj.GlobalVar.InitGameID(0);
                break;
			case GameId_Type.NDGMJ_18: 
				ElteNo.Ndgmj.GlobalVar.InitGameID(0);
				break;
			case GameId_Type.ZJMJ_24: 
				ElteNo.Zjmj.GlobalVar.InitGameID(0);
                break;
			case GameId_Type.DDZ_20: 
				ElteNo.Ddz.GlobalVar.InitGameID();
				break;
			case GameId_Type.JZD_20: 
				ElteNo.Jzd.GlobalVar.InitGameID();
				break;
			case GameId_Type.ANIMAL_24:
				ElteNo.Animal.GlobalVar.InitGameID();
				break;
			case GameId_Type.JZD_5: 
				ElteNo.JzdFive.GlobalVar.InitGameID();
				break;
			case GameId_Type.POLLBALL_16:
				ElteNo.JzdFour.GlobalVar.InitGameID();
				break;
			case GameId_Type.WANGSAN_18:
				ElteNo.Wangsan.GlobalVar.InitGameID();
				break;
			default: 
				break;
			}
		}
		/// <summary>
		/// Creates the table window class for the current GlobalVar.GAME_ID, always passing the
		/// shared client; returns null for any type not listed, so callers must handle null.
		/// </summary>
		public static TableWin GetGameTableWin(GameTable gtable)
		{
            switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
			{
			case GameId_Type.HHMJ_18:
                return (new ElteNo.Hhmj.TableWin((ElteNo.CBase.GameClient)m_GameClient, gtable));
			case GameId_Type.HHMJ_36:
                return (new ElteNo.Hhmj.TableWin((ElteNo.CBase.GameClient)m_GameClient, gtable));
			case GameId_Type.YSMJ_18: 
				return (new ElteNo.Ysmj.TableWin((ElteNo.CBase.GameClient)m_GameClient, gtable));
				
			case GameId_Type.YSMJ_36: 
				return (new ElteNo.Ysmj.TableWin((ElteNo.CBase.GameClient)m_GameClient, gtable));
			case GameId_Type.MCMJ_18: 
				return (new ElteNo.Mcmj.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
				
			case GameId_Type.MCMJ_36: 
				return (new ElteNo.Mcmj.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
			case GameId_Type.TDHMJ_24: 
				return (new ElteNo.Tdhmj.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
            case GameId_Type.HXMJ_28:
                return (new ElteNo.Hxmj.TableWin((ElteNo.CBase.GameClient)m_GameClient, gtable));
			case GameId_Type.NDGMJ_18: 
				return (new ElteNo.Ndgmj.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
			case GameId_Type.ZJMJ_24: 
				return (new ElteNo.Zjmj.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
			case GameId_Type.DDZ_20: 
				return (new ElteNo.Ddz.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
			case GameId_Type.JZD_20: 
				return (new ElteNo.Jzd.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
			case GameId_Type.ANIMAL_24:
				return (new ElteNo.Animal.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
			case GameId_Type.JZD_5:
				return (new ElteNo.JzdFive.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
			case GameId_Type.POLLBALL_16:
				return (new ElteNo.JzdFour.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
			case GameId_Type.WANGSAN_18:
				return (new ElteNo.Wangsan.TableWin((ElteNo.CBase.GameClient)m_GameClient,gtable));
			default: 
				break;
			}
			return null;
		}
       public XDataMessage(){}
	
		/// <summary>
		/// Clears queued hall and table messages before logging out so that no stale message is
		/// handled afterwards; if any step throws, the UI unlock and loading-hide calls are skipped
		/// and only the stack trace is logged.
		/// </summary>
		public static void LogoutHall()
		{
			try
			{
				TableMessageEvent.pre_userinfo_msg = null;
				ClientMessageEvent.ClearMessage();
				TableMessageEvent.InitMessage();
				if (m_GameClient != null)
				{
					m_GameClient.LogoutHall();
				}
				
				BririBex.SSWYUIMask.Instance.ForceUnLock();
				BririBex.SSWYUILoading.Instance.ForceHide();
			}
			catch(Exception ex)
			{
				TordaTia.Console.LogErrorThread("LogoutHall:" + ex.StackTrace);
			}
		}
		
		public static void StartLoginGameHall(LoginData logindata)
		{
			try
			{
				if (m_GameClient != null)
				{
					m_GameClient.startLoginHall(logindata);
				}
			}
			catch(Exception ex)
			{
				TordaTia.Console.LogErrorThread("StartLoginGameHall:" + ex.StackTrace + ",messsage:" + ex.Message);
			}
			
		}
		
		/// <summary>
		/// Meant to run once at startup; the null and zero checks make repeat calls skip client
		/// creation and native registration.
		/// </summary>
		public static void InitStart()
		{	
			try
			{
				cur_Path = Environment.CurrentDirectory;
				if (m_GameClient == null)
					InitGameClient();
				
				if (my_handle == 0)
				{
					// The callback is registered only after the window procedure is set up, and
					// both happen under the same zero-handle guard, so the callback is never
					// registered twice.
					my_handle = initWinProc(0);

					m_OnCopyDataMessage = On_CopyDataMessage;
					SetEventCallback(m_OnCopyDataMessage);
				}
			}
			catch(Exception ex)
			{
				TordaTia.Console.LogErrorThread("InitStart:" + ex.StackTrace);
			}
		}


		public static void click_site_down()
		{
			try
			{
				if (m_GameClient != null)
				{
					m_GameClient.site_down(0, 0, null);
					BringTableToFront(0);
				}
			}
			catch(Exception ex)
			{
			}
		}

		public static void click_close_tablewin()
		{
			try
			{
				// tableid_open is reset to -1 before stand_up_table runs, so the table no longer
				// counts as open even if that call throws.
				if (tableid_open >= 0 && m_GameClient != null)
				{
					int tableid = tableid_open;
					tableid_open = -1;

					m_GameClient.stand_up_table(tableid, 0);
				}
			}
			catch(Exception ex)
			{
				TordaTia.Console.LogErrorThread("click_close_tablewin:" + ex.StackTrace);
			}
		}

		public static int GetCurOpenTableId()
		{
			return tableid_open;
		}

		/// <summary>
		/// Records which table is open and its layout; the gameid argument is not used by this
		/// method.
		/// </summary>
		public static void OpenGameTableWin(int win_2d, 
		                                    string gameid, int tableid,
		                                    int site)
		{
			try
			{
				tableid_open = tableid;

				// Values of 100 or more have 100 subtracted, e.g. On_TableWin_ToFront passes 100,
				// giving window_2d = 0; 105 would give 5.
				if (win_2d >= 100)
					win_2d -= 100;
				window_2d = win_2d;
				site_count = 2;
				dila_id = 0;

				// Seat count and dila_id keep their defaults (2 and 0) when the table is not
				// found; a null m_GameClient throws here and is only logged.
				GameTable tb = m_GameClient.getGameTable(tableid);
				if (tb != null)
				{
					site_count = tb.site_count;
					dila_id = tb.dila_id;
				}

				my_site = site;
				tableId = tableid;
				GameClient.tableId = tableId;


				string userinfo = m_GameClient.getMyUserInfo();
				TableMessageEvent.InitMyGameMember(userinfo);
			}
			catch(Exception ex)
			{
				TordaTia.Console.LogErrorThread("OpenGameTableWin:" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Maps Unity reachability to -1 for none, 2 for local area network, 1 for carrier data and
		/// 0 for any other value.
		/// </summary>
		public static int GetNetWorkState()
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
				return  (-1);
			else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
				return  (2);
			else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
				return  (1);
			else
				return  (0);
		}

		public static void UpdateMessage()
		{
			try
			{
				// Each queue is pumped in a fixed order: the client, then hall events, then table
				// events, then one web message.
				GameClient.DealMessage();
				
				if (clientMsgEvent != null)
					clientMsgEvent.DealMessage();

				if (tblMessageEvent != null)
					tblMessageEvent.DealMessage();

				DealWebMessage();

				int nt = GetNetWorkState();
				// The connected/disconnected change is checked and logged only when the system
				// time is divisible by 3, but SetNetWorkState below gets the value on every call.
				if (GameClient.GetCurSysTime() % 3 == 0)
				{
					if (nt < 0)
					{
						if (isConnected)
						{
							isConnected = false;
							TordaTia.Console.Log("GetNetWorkState() < 0~~~~" + nt);
						}
					}
					else
					{
						if (!isConnected)
						{
							TordaTia.Console.Log("GetNetWorkState() >= 0~~~~" + nt);
							isConnected = true;
						}
					}
				}

				GameClient.SetNetWorkState(nt);
                
			}
			catch(Exception ex)
			{
				TordaTia.Console.LogErrorThread("UpdateMessage:" + ex.StackTrace);
			}
		}
		
		public static void ExitApp()
		{
			try
			{
				// The chat proxy is switched off first, then the client exits, the native window
				// procedure is released and any open web window is closed before Unity quits.
				BririBex.RALREVANChatPController chat = BririBex.GameFacade.Instance.RetrieveProxy("Chatproxy") as BririBex.RALREVANChatPController;
				chat.SetChatingValue(false);
				
				if (m_GameClient != null)
					m_GameClient.exitGameApp();
				
				m_GameClient = null;

				//关闭显示的窗口
				releaseWinProc();
				if (webborwer_handle > 0)
				{
					CloseWindowFrm(webborwer_handle);
				}
				
				UnityEngine.Application.Quit();
			}
			catch(Exception ex)
			{
				TordaTia.Console.LogErrorThread(ex.ToString());
			}
		}

		/// <summary>
		/// A handle of 0 or below means there is no target window, so nothing is sent.
		/// </summary>
		public static void SendMsgToWeb(int tblhandle, string msg)
		{
			if (tblhandle > 0)
			{
				SendMessageData(tblhandle, msg);
			}
		}

		/// <summary>
		/// Percent-encodes every UTF-8 byte, ASCII included, e.g. "ab" becomes "%61%62"; the result
		/// never contains a space.
		/// </summary>
		public static string UrlEncode(string urlstr)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(urlstr);
			StringBuilder sb = new StringBuilder(80);

			for (int i = 0; i < bytes.Length; i++)
            {
                sb.Append("%").Append(bytes[i].ToString("X2"));
            }	
			return sb.ToString();
		}

		public static void UnLockScreen()
		{
			BririBex.SSWYUIMask.Instance.UnLock("OpenPageUrl");
			BririBex.SSWYUILoading.Instance.Hide("OpenPageUrl");
		}

		    
		/// <summary>
		/// Runs from Main.updateEvent and checks at most about once per second; when the web window
		/// is no longer shown, it unsubscribes itself and unlocks the screen.
		/// </summary>
		private static void CheckPage()
		{
			if (UnityEngine.Time.time > currentTime + 1)
			{
				currentTime = UnityEngine.Time.time;
				
				if (!WebWindowIsShow())
				{
					Main.updateEvent -= CheckPage;
					UnLockScreen();
				}
			}
			
		}

		/// <summary>
		/// Locks the UI, closes any previous web window and launches the browser helper with
		/// space-separated arguments: handle, encoded title, width, height, URL.
		/// </summary>
		public static void OpenPageUrl(string pageurl, string stitle, int frm_wid, int frm_heg)
		{
			currentTime = UnityEngine.Time.time;
			// Removing the handler before adding it keeps CheckPage from being subscribed twice
			// when pages are opened in quick succession.
			Main.updateEvent -= CheckPage;
			Main.updateEvent += CheckPage;

			BririBex.SSWYUIMask.Instance.Lock("OpenPageUrl",500);
			BririBex.SSWYUILoading.Instance.Show("OpenPageUrl",501);
			Main.instance.ForceStopTimeOutCheck();
			BririBex.GameFacade.Instance.SendNotification("WindowframeMediatoroff light");//窗体置低
			if (webborwer_handle > 0)
			{
				CloseWindowFrm(webborwer_handle);
			}
			StringBuilder sb = new StringBuilder(60);
			// The title is URL-encoded so it has no spaces and stays one argument; the URL is last
			// and is not encoded.
			sb.Append(my_handle).Append(" ").Append(UrlEncode(stitle))
				.Append(" ").Append(frm_wid)
				.Append(" ").Append(frm_heg)
				.Append(" ").Append(pageurl);
			string par_str = sb.ToString();
			
			//web 路径
			sb.Length = 0;
			// The same builder is reused, so par_path is the WebBrowser folder and exe_name is
			// that folder plus the executable name.
			sb.Append(Environment.CurrentDirectory).Append("\\WebBrowser");
			string par_path = sb.ToString();
			
			sb.Append("\\dp8_web.exe");
			string exe_name = sb.ToString();

			UnityEngine.Debug.Log("exe_name:" + exe_name);
			ShellExecuteX(my_handle, exe_name, par_str, par_path);
			UnityEngine.Debug.LogWarning(my_handle);
		}
		//下载zip文件，下载后解压覆盖
		public static void StartDownZipFile(string stitle, string down_url, 
		                                    bool can_close, bool can_reboot)
		{
			if (webborwer_handle > 0)
			{
				CloseWindowFrm(webborwer_handle);
			}
			StringBuilder sb = new StringBuilder(200);
			// The flags are sent as 1 or 0; the argument order is handle, encoded title, close
			// flag, reboot flag, encoded URL and the hall executable name.
			int b_key = 0;
			if (can_close) b_key = 1;
			int r_key = 0;
			if (can_reboot) r_key = 1;

			sb.Append(my_handle).Append(" ").Append(UrlEncode(stitle))
				.Append(" ").Append(b_key).Append(" ").Append(r_key)
					.Append(" ").Append(UrlEncode(down_url));
			sb.Append(" ").Append(PureME_HALL_EXE_NAME);
			string par_str = sb.ToString();

			//web 路径
			sb.Length = 0;
			sb.Append(Environment.CurrentDirectory).Append("\\WebBrowser");
			string par_path = sb.ToString();

			sb.Append("\\dp8_update.exe");
			string exe_name = sb.ToString();

			UnityEngine.Debug.Log("exe_name:" + exe_name);

			//需要先判断资源下载模式以决定是否后续直接exe更新
			//但是后面又希望exe能兼容,继续使用原先模式
			int isUpdateAssets = UnityEngine.PlayerPrefs.GetInt(BririBex.RALREVANConstant.UP_Assets, 0);
			// The first time (stored flag 0), the flag is set to 1 and saved, and the updater is
			// launched; on later calls, the URL's last extension is replaced with ".html" and
			// opened in the system browser, e.g. "a/b.zip" becomes "a/b.html".
			if (isUpdateAssets == 0)
			{
				UnityEngine.PlayerPrefs.SetInt(BririBex.RALREVANConstant.UP_Assets, 1);
				UnityEngine.PlayerPrefs.Save();
				ShellExecuteX(my_handle, exe_name, par_str, par_path);
			}
			else
			{
				string assetUrl = down_url.Substring(0, down_url.LastIndexOf('.')) + ".html";
				UnityEngine.Debug.Log("down load url:" + assetUrl);
				Application.OpenURL(assetUrl);
			}

            //配置模式为1时需求强制更新，无论如何要跳出大厅
            if (can_reboot)
            {
                // When a reboot is requested, the app exits whichever branch ran above.
                ExitApp();
            }
		}

		/// <summary>
		/// Returns true only when a web window handle is known and the native check returns exactly
		/// 1.
		/// </summary>
		public static bool WebWindowIsShow()
		{
			if (webborwer_handle > 0)
			{
				if (WindowIsShow(webborwer_handle) == 1)
					return true;
				else return false;
			}
			else return false;
		}

		/// <summary>
		/// Takes at most one message per call, so a backlog is handled over several UpdateMessage
		/// calls; any exception while handling it is swallowed under the lock.
		/// </summary>
		public static void DealWebMessage()
		{
			lock (webMessages.SyncRoot)
			{
				try
				{
					if (webMessages.Count > 0)
					{
						String msg = (String)webMessages[0];
						webMessages.RemoveAt(0);
						On_WebMsgEvent(msg);
					}
				}
				catch
				{
					
				}
			}
		}
		public static void addWebMessage(string msg)
		{
			lock (webMessages.SyncRoot)
			{
				webMessages.Add(msg);
			}
		}
		
		/// <summary>
		/// Every message, whatever its prefix, unlocks the screen and forgets the web window handle
		/// before the prefix is checked.
		/// </summary>
		private static void On_WebMsgEvent(string msg)
		{
			try
			{
				// For "[REG]" messages only the prefix is logged, which keeps the registration
				// payload out of the log.
				UnityEngine.Debug.Log("On_WebMsgEvent:" + (msg != null && msg.StartsWith("[REG]") ? "[REG]" : msg));
				UnLockScreen();
				webborwer_handle = 0;
				if (msg.StartsWith("[RunCommand]"))
				{
					// 12 is the length of "[RunCommand]", so cmd is the text after the prefix; the
					// other prefixes are 5 characters long, which is why they use Substring(5).
					string cmd = msg.Substring(12);
					UnityEngine.Debug.Log("RunCommand:=cmd" + cmd);
					Main.instance.WebPageCallBack(cmd);
				}
				else if (msg.StartsWith("[CLE]"))
				{//关闭网页
					webborwer_handle = 0;
				}
				else if ((msg.StartsWith("[REG]"))&&(msg.IndexOf("'") >0))
				{
					OnUserRegisterOk(msg.Substring(5));
				}
				else if (msg.StartsWith("[CZ1]"))
				{
					OnChongzhiOk(msg.Substring(5));
				}
				else if (msg.StartsWith("[CZ0]"))
				{
					OnChongzhiFail(msg.Substring(5));
				}
			}
			catch(Exception ex)
			{
				UnityEngine.Debug.Log(ex.ToString());
			}
		}

		private static void OnChongzhiOk(string msg)
		{
			SupportClient.on_cz_ok(msg);

			BririBex.RALREVANStorePController store = BririBex.GameFacade.Instance.RetrieveProxy("StoreProxy") 
				as BririBex.RALREVANStorePController;
			store.UpdatePlayerInforCzSucess(msg);
		}

		private static void OnChongzhiFail(string msg)
		{
			BririBex.GameFacade.Instance.SendNotification("AlertMediatorshow message", 
			                                                  new BririBex.RALREVANAlertInfo(BririBex.RALREVANTextManager.Instance.GetByID("260008"), msg));
			BririBex.RALREVANStorePController store = BririBex.GameFacade.Instance.RetrieveProxy("StoreProxy") 
				as BririBex.RALREVANStorePController;
			store.SendCzFailOrCancleToServer("1");
		}
		
		private static void OnChongzhiCancer()
		{
			BririBex.RALREVANStorePController store = BririBex.GameFacade.Instance.RetrieveProxy("StoreProxy") 
				as BririBex.RALREVANStorePController;
			store.SendCzFailOrCancleToServer("0");
		}

		/// <summary>
		/// Splits at the first apostrophe, e.g. "name'pass" gives user "name" and password "pass",
		/// then sends a login notification with a third field of "0".
		/// </summary>
		private static void OnUserRegisterOk(string msg)
		{
			int apos = msg.IndexOf("'");
			string username = msg.Substring(0, apos);
			string password = msg.Substring(apos + 1);
			UnityEngine.Debug.Log("register success login ::: =" + username);
			string[] logininfo = new string[3];
			logininfo[0] = username;
			logininfo[1] = password;
			logininfo[2] = "0";
			BririBex.GameFacade.Instance.SendNotification("elteno login", logininfo);
		}

		/// <summary>
		/// A payload must be longer than 2 characters; "[WND]" payloads set the web window handle,
		/// and all others are queued for the update loop instead of being handled here.
		/// </summary>
		public static void On_CopyDataMessage(int fromWnd, 
		                                      [MarshalAs(UnmanagedType.LPWStr)] string pdata)
		{
			try
			{
				
				if (pdata != null && pdata.Length > 2 )
				{
                    if (pdata.StartsWith("[WND]"))
                    {
                        // A number after "[WND]" that does not parse throws, and the exception is
                        // caught and logged below, leaving the handle unchanged.
                        webborwer_handle = int.Parse(pdata.Substring(5));
                        UnityEngine.Debug.Log("webborwer_handle:" + webborwer_handle);
                    }
					else
                        addWebMessage(pdata);
				}
			}
			catch(Exception ex)
			{
				UnityEngine.Debug.Log(ex.ToString());
			}
		}

		//桌子窗口消息
		public static void InitTableMessage(int tableid)
		{
			try
			{
				TableMessageEvent.InitMessage();
			}
			catch(Exception ex)
			{
			}
		}
		public static void AddTableMessage(int tableid, string msg)
		{
			TableMessageEvent.addMessage(msg);
		}
		/// <summary>
		/// When a different table comes to the front, it becomes the open table, is re-initialised
		/// with window mode 100 (stored as 0) and seat 0, and its window data is requested again.
		/// </summary>
		public static void On_TableWin_ToFront(int tableid)
		{
			try
			{
				if (tableid_open != tableid)
				{
					tableid_open = tableid;

					OpenGameTableWin(100, "dzpk", tableid, 0);
					m_GameClient.ReGetTableWinData();
				}
				BringTableToFront(tableid);
			}
			catch(Exception ex)
			{
				TordaTia.Console.LogErrorThread("On_TableWin_ToFront:" + ex.StackTrace);
			}
		}
		public static void BringTableToFront(int tableid)
		{
		}

		/// <summary>
		/// Sits down at the currently open table, which may be -1 if none is open.
		/// </summary>
		public static void site_down(int site, string invite_code)
		{
			try
			{
				if (m_GameClient != null)
				{
					m_GameClient.site_down(tableid_open, site, invite_code);
				}
			}
			catch(Exception ex)
			{
			}
		}

        public static void set_table_input(int input, int g_start)
        {

        }
		

		//发送操作命令
		public static void sendPlayAction(string msg)
		{
			try
			{
				// Actions are sent only when the client exists and reports a user name; otherwise
				// the call does nothing.
				if (m_GameClient != null && m_GameClient.GetMyUserName() != null)
				{
					m_GameClient.sendPlayAction(tableid_open, msg);
				}
			}
			catch(Exception ex)
			{
				TordaTia.Console.Log("sendPlayAction: Exception|" + ex.StackTrace);
			}
		}
	}
}
