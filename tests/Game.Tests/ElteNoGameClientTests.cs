using System;
using System.Collections.Concurrent;
using System.IO;
using ElteNo.CBase;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// GameClient against the game-server stand-in (run in-process on a free loopback port, with the
    /// example scenario it ships): login, entering a room, sitting down and a play.
    /// </summary>
    [Collection("ElteNo")]
    public class ElteNoGameClientTests : IDisposable
    {
        class Received : ClientMessage
        {
            public BlockingCollection<string> hall = new BlockingCollection<string>();
            public BlockingCollection<string> table = new BlockingCollection<string>();

            public override void On_ClientMsgEvent(string msg) { hall.Add(msg); }
            public override void On_TableMsgEvent(int tableid, string msg) { table.Add(tableid + ":" + msg); }
            public override void Init_TableMsgEvent(int tableid) { table.Add(tableid + ":init"); }
        }

        readonly Received received = new Received();
        readonly GameClient client;

        public ElteNoGameClientTests()
        {
            string scenario = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scenario.txt");
            int port = new GameServer.Server(GameServer.Scenario.Load(scenario), 0).Start();
            UnityEngine.PlayerPrefs.SetString(GameClient.HostSetting, "127.0.0.1");
            UnityEngine.PlayerPrefs.SetInt(GameClient.PortSetting, port);
            client = new GameClient(null);
            GameClient.m_clientMessage = received;
        }

        public void Dispose()
        {
            client.LogoutHall();
        }

        static string Next(BlockingCollection<string> queue, string prefix)
        {
            string msg;
            while (queue.TryTake(out msg, 5000))
            {
                if (msg.StartsWith(prefix))
                    return msg;
            }
            throw new TimeoutException("no " + prefix);
        }

        void Login()
        {
            client.startLoginHall(new LoginData { username = "alice", userpsw = "pw" });
            Assert.Equal("On_LoginHallOk^1^1^-", Next(received.hall, "On_LoginHallOk"));
        }

        [Fact]
        public void LoginAnswerKeepsTheUserAndRoomsAndPassesTheHallMessagesOn()
        {
            client.startLoginHall(new LoginData { username = "alice", userpsw = "pw" });
            string save = Next(received.hall, "SaveLoginUserInfo");
            Assert.Equal("On_LoginHallOk^1^1^-", Next(received.hall, "On_LoginHallOk"));
            Assert.Equal("alice", client.GetMyUserName());
            Assert.Equal("SaveLoginUserInfo^4^1011^alice^" + client.GetMyUserId() + "^-^-", save);
            Assert.Equal(100000, GameClient.GetMyCurMoney());
            Assert.StartsWith(client.GetMyUserId() + ",alice,", client.getMyUserInfo());
            Assert.Equal(4, GameRoomList.GetRoomById("hhmj", 1).site_count);
        }

        [Fact]
        public void SittingDownSeatsMeAtDisplaySeatZeroAndTableMessagesReachTheTable()
        {
            Login();
            client.startLoginGameRoom("hhmj", 1);
            Next(received.hall, "On_LoginOk");
            Assert.Equal(1, GameClient.GetCurGameRoom().room_id);
            Assert.Equal(GameId_Type.HHMJ_18, GlobalVar.GetGameIdType(GlobalVar.GAME_ID));

            client.site_down(0, 2, null);
            Assert.Equal("On_TableWinShow^1^0^1", Next(received.hall, "On_TableWinShow"));
            Assert.Equal("1:init", Next(received.table, "1:init"));
            Assert.Equal("1:On_Flush_TableUserInfo^1^0^1", Next(received.table, "1:On_Flush"));
            GameTable table = client.getGameTable(1);
            Assert.Equal(2, table.my_rsite);
            Assert.Equal("alice", table.GetTableSiteByDSite(0).m_player.username);
            Assert.Equal(0, table.getUserDSiteByUID(int.Parse(client.GetMyUserId())));

            client.sendPlayAction(1, "C0");
            Assert.StartsWith("1:On_MessageFromClient^1^1^F", Next(received.table, "1:On_MessageFromClient"));
            Assert.True(GameClient.IsOnPlaying());
            client.sendPlayAction(1, "K13");
            Assert.Equal("1:On_MessageFromClient^1^1^K2,K13", Next(received.table, "1:On_MessageFromClient"));

            client.stand_up_table(1, 0);
            Next(received.hall, "On_TableWinClose");
            Assert.Null(table.GetTableSiteByRSite(2).m_player);
        }
    }
}
