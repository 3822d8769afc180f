/*
 * Forwards this player's table actions to the server as short text commands through XDataMessage,
 * and keeps the seat's own copies of the part-start, next and end values in step with what it
 * sends. It also persists key/value pairs through a queue. SavePlayerPrefs only enqueues a
 * prefixed "key,value" string, and DealMessage later writes one entry per call to PlayerPrefs, so
 * GetPlayerPrefs sees a saved value only after that entry has been drained. Seat-dependent actions
 * go through getMyPlaySite, which yields null for a viewer, and most of those actions are then
 * skipped.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

using ElteNo.CBase;

namespace ElteNo.GameHall
{
    public class GameClient : CBase.GameClient
    {

        /// <summary>
        /// 当前桌ID
        /// </summary>
        public static int tableId = 0;
        public static int using_obligate_time = 0;


        /// <summary>
        /// 断线（session已失效）后的预备数据
        /// </summary>
        public static bool loss_prepart = false;

        /// <summary>
        /// Replaces the base class's shared static m_clientMessage and autoexit_timer, so every
        /// instance created here affects all users of those statics.
        /// </summary>
        public GameClient(string startinfo)
            : base(startinfo)      //基类构造函数<消息结构，消息队列>
        {
            CBase.GameClient.m_clientMessage = new ClientMessage();
            CBase.GameClient.autoexit_timer = 100;

        }

        /// <summary>
        /// No dialog is shown: the confirmation is answered at once as if clicked, passing 1 as the
        /// choice with the same id and parameter.
        /// </summary>
        public override void showConfirmDlg(int dlg_id, string paramVal, string msg)
        {
            clickConfirmDlg(dlg_id, paramVal, 1);
        }

        public override void closeConfirmDlg()
        {
        }

        public override void printDebugMsg(string msg)
        {
        }

        //	添加棋牌界面的类
        public override TableWin getNewTableWin(GameTable gtable)
        {
            return XDataMessage.GetGameTableWin(gtable);
        }

        public override string GetNotifyText(string keyid)
        {
            return BririBex.RALREVANTextManager.Instance.GetByID(keyid);
        }

        // ---------------------------------------------------------------------------------
        public static int getIntFromChar(char sitechar)
        {
            // Maps a seat character to a number: '-' gives -1, 'A' gives 10, and any other
            // character gives its offset from '0', so '7' gives 7.
            if (sitechar == '-')
            {
                return -1;
            }
            if (sitechar == 'A')
            {
                return 10;
            }
            return sitechar - '0';
        }

        // ---------------------------------------------------------------------------------
        public static CBase.TableSite getMyPlaySite()
        {
            // Viewers have no seat, so callers that write seat fields must check for null.
            if (TableMessageEvent.isViewer())
                return null;
            return TableMessageEvent.m_tableSite;
        }

        public static void site_down(int site, string invite_code)
        {
            XDataMessage.site_down(site, invite_code);
        }

        public static void set_table_input(int input, int g_start)
        {
            XDataMessage.set_table_input(input, g_start);
        }

        public static void sendPlayAction(string msg)
        {
            XDataMessage.sendPlayAction(msg);
        }

        // ---------------------------------------------------------------------------------
        private static void SetTableAction(int act, int actval)
        {
            // Builds "B" followed by the action and the value with no separator, so act 0 with
            // value 3 gives "B03" and act 9 with value 0 gives "B90".
            StringBuilder sb = new StringBuilder(10);
            sb.Append('B').Append(act).Append(actval);
            sendPlayAction(sb.ToString());
        }
        /// <summary>
        /// 返回
        /// </summary>
        public static void ReturnToSite()
        {
            SetTableAction(9, 0);
        }
        public static void SetPartStartValue(int g_start)
        {
            CBase.TableSite st = getMyPlaySite();
            if (st != null)
            {
                // The local seat copy is updated before sending, and nothing is sent when there is
                // no playing seat.
                st.g_start_part = g_start;
                SetTableAction(0, g_start);
            }
        }

        public static void SetPartEndValue(int end_action)
        {
            CBase.TableSite st = getMyPlaySite();
            if (st != null)
            {
                st.g_end_action = end_action;
            }
            // Unlike the start and next actions, this is sent even for a viewer; only the local
            // copy is skipped.
            SetTableAction(2, end_action);
        }

        public static void SetNextPlayValue(int next_action)
        {
            CBase.TableSite st = getMyPlaySite();
            if (st != null)
            {
                st.g_next_action = next_action;
                SetTableAction(1, next_action);
            }
        }

        public static void SetCanStartNextPart()
        {
            int end_action = 0;
            CBase.TableSite st = getMyPlaySite();
            if (st != null)
            {
                // Resends the end action last set by SetPartEndValue, or 0 without a seat, so the
                // message is "H3" after SetExitAfterPartEnd(true).
                end_action = st.g_end_action;
            }
            sendPlayAction("H" + end_action);
        }

        // ---------------------------------------------------------------------------------
        public static void start_use_obligate_time()
        {
            CBase.TableSite st = getMyPlaySite();
            if (st != null)
            {
                sendPlayAction("HB");
            }
        }

        // ---------------------------------------------------------------------------------
        public static void start_get_continueTable()
        {
            sendPlayAction("D0");
        }

        // ---------------------------------------------------------------------------------
        public static void clickChangeTable(int value)
        {
            sendPlayAction("Y" + value);
        }

        // ---------------------------------------------------------------------------------
        public static void showMoneyInputDlg()
        {
            sendPlayAction("S0");
        }

        // ---------------------------------------------------------------------------------
        public static void canShowMyJetonUI()
        {
            CBase.TableSite st = getMyPlaySite();
            if (st != null)
            {
                sendPlayAction("J0");
            }
        }

        // ---------------------------------------------------------------------------------
        /// <summary>
        /// 获取当前的网络状态（0-未知、-1-没网络、1-3g、2-wifi）
        /// </summary>
        public static int GetNetWorkState()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return -1;
            }
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return 2;
            }
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return 1;
            }
            return 0;
        }

        // ---------------------------------------------------------------------------------
        public static void SetExitAfterPartEnd(bool exit)
        {
            int endaction = 0;
            if (exit)
            {
                // A true argument sends "B23" through SetPartEndValue, and false sends "B20".
                endaction = 3;
            }
            SetPartEndValue(endaction);
        }

        // ---------------------------------------------------------------------------------
        static System.Collections.ArrayList dataMessages = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));

        /// <summary>
        /// Takes the list's lock, so it can be called from threads other than the one running
        /// DealMessage; entries are consumed first in, first out.
        /// </summary>
        public static void addMessage(string msg)
        {
            lock (dataMessages.SyncRoot)
            {
                dataMessages.Add(msg);
            }
        }

        /// <summary>
        /// Handles at most one queued entry per call, so N pending saves need N calls. PlayerPrefs
        /// is written here rather than in SavePlayerPrefs, so the Unity call runs on whichever
        /// thread calls this method.
        /// </summary>
        public static void DealMessage()
        {
            lock (dataMessages.SyncRoot)
            {
                if (dataMessages.Count > 0)
                {
                    string msg = (string)(dataMessages[0]);
                    dataMessages.RemoveAt(0);
                    // Entries without the prefix are removed and dropped with no effect.
                    if (msg.StartsWith("DP8_SVR_"))
                    {
                        // Splits at the first comma: the part before it, prefix included, is the
                        // PlayerPrefs key and the rest is the value, so a value may itself contain
                        // commas; "DP8_SVR_vol,0,5" stores "0,5" under "DP8_SVR_vol".
                        int ii = msg.IndexOf(',');
                        string skey = msg.Substring(0, ii);
                        string svalue = msg.Substring(ii + 1);
                        PlayerPrefs.SetString(skey, svalue);
                        PlayerPrefs.Save();
                        TordaTia.Console.LogThread("##SavePlayerPrefs:" + skey + ",value=" + svalue);
                    }
                }
            }
        }

        // ---------------------------------------------------------------------------------
        /// <summary>
        /// 本地存储Object
        /// </summary>
        public override void SavePlayerPrefs(string skey, string svalue)
        {
            // The prefix here must match the one DealMessage checks and GetPlayerPrefs adds, or
            // saved values are never found.
            string stb = "DP8_SVR_" + skey + "," + svalue;
            addMessage(stb);

            TordaTia.Console.LogThread("##SavePlayerPrefs add:" + stb);
        }

        /// <summary>
        /// 获取本地存储的Object
        /// </summary>
        public override string GetPlayerPrefs(string skey)
        {
            string skey_1 = "DP8_SVR_" + skey;
            TordaTia.Console.LogThread("##GetPlayerPrefs key:" + skey);
            string ret_value = null;
            // Returns null when the key was never stored or when its save is still waiting in the
            // queue.
            if (PlayerPrefs.HasKey(skey_1))
            {
                ret_value = PlayerPrefs.GetString(skey_1);
            }
            TordaTia.Console.LogThread("##GetPlayerPrefs svalue:" + ret_value);
            return ret_value;
        }
    }
}
