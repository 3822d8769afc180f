using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using BririBex;
using ElteNo.CBase.Mahjong;
using ElteNo.GameHall;
using UnityEngine;
using Xunit;
using ZalvaFen;
using TableWin = ElteNo.CBase.TableWin;

namespace Game.Tests
{
    /// <summary>
    /// Each mahjong game, one hand through the program's own path: the hall enters the game's room ("select game"
    /// picks the game class and the game id), I sit down, and the table's messages from the server stand-in
    /// (scenario JobMahjong/scenario.txt) reach the game's table window and TableMessageEvent's queue: the deal, my
    /// discard, the next seat's discard that wins my hand, and the scores.
    /// </summary>
    [Collection("ElteNo")]
    public class JobMahjongTests
    {
        // The scene's Main, as the Player adds it; the test host's command line is not the launcher's, so it wakes
        // as the launcher's start leaves it.
        class TableMain : Main
        {
            void Awake()
            {
                typeof(Main).GetField("_singleton", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, this);
            }
        }

        const int TableId = 1;
        static int port;
        static int logins;

        static string Scenario([CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "JobMahjong", "scenario.txt");
        }

        // Ticks frames in real time, as the player does, until the condition holds (the server answers on its own thread).
        static void Until(Func<bool> done)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (!done() && DateTime.UtcNow < end)
            {
                PlayerLoop.Frame();
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(done());
        }

        // The server stand-in, once for all the hands; then the hall login on a connection of its own (other tests' hall
        // clients may have left theirs open), with the hall's and the table's messages handed to the program's queues.
        static void Login()
        {
            if (port == 0)
                port = new GameServer.Server(GameServer.Scenario.Load(Scenario()), 0).Start();
            if (Main.instance == null)
            {
                // the scene as the Player makes it
                GameObject world = new GameObject("GameWorld");
                world.SetActive(false);
                world.AddComponent<AudioSource>();
                world.AddComponent<TweenScale>().enabled = false;
                world.AddComponent<TableMain>().common = new GameObject("common");
                world.SetActive(true);
                PlayerLoop.Frames(2);
            }
            PlayerPrefs.SetString(ElteNo.CBase.GameClient.HostSetting, "127.0.0.1");
            PlayerPrefs.SetInt(ElteNo.CBase.GameClient.PortSetting, port);
            if (!(ElteNo.CBase.GameClient.m_clientMessage is ClientMessage))
                ElteNo.CBase.GameClient.m_clientMessage = new ClientMessage();
            string name = "mj" + (++logins);
            XDataMessage.InitStart();
            XDataMessage.m_GameClient.LogoutHall();
            XDataMessage.m_GameClient.startLoginHall(new ElteNo.CBase.LoginData { username = name, userpsw = "pw" });
            Until(() => XDataMessage.m_GameClient.GetMyUserName() == name && ElteNo.CBase.GameRoomList.GetRoomById("hxmj", 8) != null);
        }

        /// <summary>
        /// Enters the game's room from the hall, sits down and plays the scenario's hand; returns the game the hall
        /// started and the table window that followed the hand.
        /// </summary>
        static KeyValuePair<TordaTia.RALREVANGameBase, TableWin> PlayHand(string gameid, int roomid)
        {
            var roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            var gameProxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // the hall's messages wait, as before the lobby is up: the room login's answer would start loading the game's
            // scene, which needs the game's assets from the config server, and a load left halfway stalls the next game's
            bool hallReady = ClientMessageEvent.InitComplete;
            ClientMessageEvent.InitComplete = false;
            try
            {
                Login();
                var client = XDataMessage.m_GameClient;
                // the last hand's deal clears the wait of its room login; here no deal reached the game
                gameProxy.IsWaiting = false;
                roomProxy.Prog_Send_EnterRoom_Info(roomid.ToString(), gameid);
                Until(() => ElteNo.CBase.GameClient.GetCurGameRoom() != null && ElteNo.CBase.GameClient.GetCurGameRoom().room_id == roomid);
                Assert.Equal(gameid, ElteNo.CBase.GlobalVar.GAME_ID);
                XDataMessage.click_site_down();
                Until(() => client.getGameTable(TableId) != null && client.getGameTable(TableId).table_win != null);
                TableWin win = client.getGameTable(TableId).table_win as TableWin;
                // the seat order: at two seats the other player, shown opposite, is the table's seat 1
                int seats = ElteNo.CBase.GameClient.GetCurGameRoom().site_count;
                Assert.Equal(seats == 2 ? 1 : 2, gameProxy.GetSeat((int)RALREVANPlayerSite.Opposite));
                TableMessageEvent.ClearMessage();

                // the deal: my fourteen tiles; playing out 24 leaves a hand that wins on 20 or 23
                client.sendPlayAction(TableId, "C0");
                Until(() => TingPromptList.GetTingPromptList() != null);
                TingPrompt play24 = TingPromptList.GetTingPromptList().Find(t => t.playout_card.GetCode() == 24);
                Assert.Equal(new[] { 20, 23 }, play24.hucard_list.ConvertAll(h => h.hu_card.GetCode()).ToArray());
                Assert.True(TableMessageEvent.CheckHasPlayMessage());

                // my discard leaves the hand, which waits; the next seat plays out one of the four 23s
                client.sendPlayAction(TableId, "K0");
                Func<string> hu = () => TingPromptList.GetHuPromptList() == null ? null
                    : string.Join(" ", TingPromptList.GetHuPromptList().ConvertAll(h => h.hu_card.GetCode() + ":" + h.leftcard_num));
                Until(() => hu() == "20:3 23:2");

                // the win and the scores end the hand
                client.sendPlayAction(TableId, "H1");
                Until(() => !ElteNo.CBase.GameClient.IsOnPlaying());
                return new KeyValuePair<TordaTia.RALREVANGameBase, TableWin>(gameProxy.CurGame, win);
            }
            finally
            {
                // leaves the room and the hall, as the next test finds the client
                TableMessageEvent.ClearMessage();
                roomProxy.roomidVriSuf = null;
                XDataMessage.m_GameClient.LogoutHall();
                ClientMessageEvent.InitMessage();
                ClientMessageEvent.InitComplete = hallReady;
            }
        }

        [Fact]
        public void HhmjFourSeatsPlaysAHand()
        {
            var hand = PlayHand("hhmj", 1);
            Assert.IsType<SSWYFourPeopleGame>(hand.Key);
            Assert.IsType<ElteNo.Hhmj.TableWin>(hand.Value);
        }

        [Fact]
        public void HhmjTwoSeatsPlaysAHand()
        {
            var hand = PlayHand("hhmj", 2);
            Assert.IsType<RALREVANTwoPeopleGame>(hand.Key);
            Assert.IsType<ElteNo.Hhmj.TableWin>(hand.Value);
        }

        [Fact]
        public void YsmjPlaysAHand()
        {
            var hand = PlayHand("ysmj", 3);
            Assert.IsType<RALREVANYanShanFourPeopleGame>(hand.Key);
            Assert.IsType<ElteNo.Ysmj.TableWin>(hand.Value);
        }

        [Fact]
        public void McmjPlaysAHand()
        {
            var hand = PlayHand("mcmj", 4);
            Assert.IsType<RALREVANMengCunFourPeopleGame>(hand.Key);
            Assert.IsType<ElteNo.Mcmj.TableWin>(hand.Value);
        }

        [Fact]
        public void TdhmjPlaysAHand()
        {
            var hand = PlayHand("tdhmj", 5);
            Assert.IsType<RALREVANTuiDaoHuFourPeopleGame>(hand.Key);
            Assert.IsType<ElteNo.Tdhmj.TableWin>(hand.Value);
        }

        [Fact]
        public void NdgmjPlaysAHand()
        {
            var hand = PlayHand("ndgmj", 6);
            Assert.IsType<RALREVANNanDaGangFriendsGame>(hand.Key);
            Assert.IsType<ElteNo.Ndgmj.TableWin>(hand.Value);
        }

        [Fact]
        public void ZjmjPlaysAHand()
        {
            var hand = PlayHand("zjmj", 7);
            Assert.IsType<RALREVANZhjFriendsGame>(hand.Key);
            Assert.IsType<ElteNo.Zjmj.TableWin>(hand.Value);
        }

        [Fact]
        public void HxmjPlaysAHand()
        {
            var hand = PlayHand("hxmj", 8);
            Assert.IsType<RALREVANHxFriendsGame>(hand.Key);
            Assert.IsType<ElteNo.Hxmj.TableWin>(hand.Value);
        }
    }
}
