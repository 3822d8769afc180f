/*
 * Runs a real GameClient over loopback against an in-process game server, which the constructor
 * starts for each test from the scenario file. Every client callback ends up as a string in one of
 * the two blocking queues of Received: hall lines as they are, table lines with the table id in
 * front. Next waits on a queue for the line a test expects, dropping the lines before it. The
 * tests assert the exact caret-separated lines, then the static lists and objects the client
 * filled on the way. Dispose logs out after each test.
 */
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
        /// <summary>
        /// Collects every callback as a string. BlockingCollection lets Next wait for lines added
        /// after the call that caused them has returned, whichever thread adds them.
        /// </summary>
        class Received : ClientMessage
        {
            public BlockingCollection<string> hall = new BlockingCollection<string>();
            public BlockingCollection<string> table = new BlockingCollection<string>();

            public override void On_ClientMsgEvent(string msg) { hall.Add(msg); }
            /// <summary>
            /// Table lines get their table id in front: table 1 and msg X give "1:X", which is what
            /// the "1:" prefixes in the tests match.
            /// </summary>
            public override void On_TableMsgEvent(int tableid, string msg) { table.Add(tableid + ":" + msg); }
            /// <summary>
            /// An init callback is kept as "&lt;id&gt;:init", so a test can see the table was set
            /// up ahead of its first table message.
            /// </summary>
            public override void Init_TableMsgEvent(int tableid) { table.Add(tableid + ":init"); }
        }

        readonly Received received = new Received();
        readonly GameClient client;
        readonly int port;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own server, client and
        /// receiver.
        /// </summary>
        public ElteNoGameClientTests()
        {
            // The scenario is read from the test output folder, so the file must be there beside
            // the built tests.
            string scenario = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scenario.txt");
            // Start gives back the port the server bound; Login and the support client both
            // connect to it.
            port = new GameServer.Server(GameServer.Scenario.Load(scenario), 0).Start();
            // the support server's address, as the config list gives it: the same stand-in
            SupportClient.InitNetSetting("127.0.0.1", port, 1);
            client = new GameClient(null);
            // m_clientMessage is static, so this replaces the receiver of any earlier instance.
            // The shared collection keeps tests that set it from running at the same time.
            GameClient.m_clientMessage = received;
        }

        public void Dispose()
        {
            client.LogoutHall();
        }

        /// <summary>
        /// Waits up to 5000 ms for each line, not for the whole search, so a stream of unrelated
        /// lines can stretch the total wait. A line that is skipped is gone, so a later Next for it
        /// will time out.
        /// </summary>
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

        /// <summary>
        /// First step of most tests: logs in and waits for the login-ok line, skipping the hall
        /// lines before it.
        /// </summary>
        void Login()
        {
            client.startLoginHall(new LoginData { server_ip = "127.0.0.1", server_port = port, username = "alice", userpsw = "pw" });
            Assert.Equal("On_LoginHallOk^1^1^-", Next(received.hall, "On_LoginHallOk"));
        }

        [Fact]
        public void LoginAnswerKeepsTheUserAndRoomsAndPassesTheHallMessagesOn()
        {
            client.startLoginHall(new LoginData { server_ip = "127.0.0.1", server_port = port, username = "alice", userpsw = "pw" });
            // Reading the save line first also checks that it comes before the login-ok line,
            // since Next drops whatever it passes over.
            string save = Next(received.hall, "SaveLoginUserInfo");
            Assert.Equal("On_LoginHallOk^1^1^-", Next(received.hall, "On_LoginHallOk"));
            Assert.Equal("alice", client.GetMyUserName());
            // the password as the client keeps it: its MD5
            Assert.Equal("SaveLoginUserInfo^4^1011^alice^" + client.GetMyUserId() + "^-^8fe4c11451281c094a6578e6ddbf5eed", save);
            // Money, user info and the room list are static state filled by the login answer. They
            // are read only after the login-ok line has been taken.
            Assert.Equal(100000, GameClient.GetMyCurMoney());
            Assert.StartsWith(client.GetMyUserId() + ",alice,", client.getMyUserInfo());
            Assert.Equal(4, GameRoomList.GetRoomById("hhmj", 1).site_count);
        }

        [Fact]
        public void SittingDownSeatsMeAtDisplaySeatZeroAndTableMessagesReachTheTable()
        {
            Login();
            // Entering a ddz room also sets the global game id, which the GetGameIdType check
            // below reads.
            client.startLoginGameRoom("ddz", 2);
            Next(received.hall, "On_LoginOk");
            Assert.Equal(2, GameClient.GetCurGameRoom().room_id);
            Assert.Equal(GameId_Type.DDZ_20, GlobalVar.GetGameIdType(GlobalVar.GAME_ID));

            // Sitting down puts the table-window line in the hall queue and the table's init and
            // user-info lines in the table queue. Each queue is read in its own order.
            client.site_down(0, 0, null);
            Assert.Equal("On_TableWinShow^1^0^1", Next(received.hall, "On_TableWinShow"));
            Assert.Equal("1:init", Next(received.table, "1:init"));
            Assert.Equal("1:On_Flush_TableUserInfo^1^0^1", Next(received.table, "1:On_Flush"));
            GameTable table = client.getGameTable(1);
            // My real seat is 0 and display seat 0 is me, and the UID lookup agrees. The other
            // player reads back from real seat 1.
            Assert.Equal(0, table.my_rsite);
            Assert.Equal("alice", table.GetTableSiteByDSite(0).m_player.username);
            Assert.Equal("bob", table.GetTableSiteByRSite(1).m_player.username);
            Assert.Equal(0, table.getUserDSiteByUID(int.Parse(client.GetMyUserId())));

            // The first play is answered by a line whose payload starts with F, after which the
            // client counts as playing. The second answer is matched in full, past the K prefix.
            client.sendPlayAction(1, "C0");
            Assert.StartsWith("1:On_MessageFromClient^1^1^F", Next(received.table, "1:On_MessageFromClient"));
            Assert.True(GameClient.IsOnPlaying());
            client.sendPlayAction(1, "K18,5");
            Assert.Equal("1:On_MessageFromClient^1^1^K018,5;1;5;0", Next(received.table, "1:On_MessageFromClient^1^1^K"));

            // Standing up closes the table window and empties seat 0 in the same GameTable object
            // taken before.
            client.stand_up_table(1, 0);
            Next(received.hall, "On_TableWinClose");
            Assert.Null(table.GetTableSiteByRSite(0).m_player);
        }

        [Fact]
        public void SupportAnswersComeAfterTheTaskListAndTheBagTheyFill()
        {
            Login();
            // The answer line is awaited before TaskList is read, so the list must be filled by
            // the time the line is raised.
            SupportClient.SendDataToServer(DataCommand.GETTASKLIST, (int)DataCommand.GETTASKLIST, new System.Collections.Generic.List<string> { "hhmj" }, false);
            Assert.Equal("On_SupportServerData^3^001^16^16^1-", Next(received.hall, "On_SupportServerData"));
            var tasks = TaskList.GetTaskList(0);
            Assert.Equal(2, tasks.Count);
            Assert.Equal("玩5局麻将", tasks[0].task_title);
            Assert.Equal(3, tasks[0].task_type);
            Assert.Equal(2, tasks[0].cur_value);
            Assert.Equal(5, tasks[0].max_value);

            SupportClient.SendDataToServer(DataCommand.USERPACK_VIEW, (int)DataCommand.USERPACK_VIEW, null, false);
            // Only the prefix of the bag answer is matched; the goods list it filled is what gets
            // checked.
            Next(received.hall, "On_SupportServerData^3^001^47");
            var box = UserBox.GetBoxGoodsList();
            // The goods come back in index order, 0 then 1.
            Assert.Equal(new[] { 0, 1 }, box.ConvertAll(g => g.index).ToArray());
            Assert.Equal(3, box[0].all_num);
            Assert.Equal("2027-02-01", box[0].ex2_date);
            Assert.Equal(20, box[1].buy_price_diamond);
        }

        [Fact]
        public void RecordsAreSeenFromMySeatAndAReplayCodeBringsThePartsVideo()
        {
            Login();
            // Waits for the record-list answer before reading the first record.
            FrdGameRecList.StartGetGameRecList();
            Next(received.hall, "On_FriendRoom_GameReco^4^0001^0");
            FrdGameRecObj rec = FrdGameRecList.GetFrdGameRecList()[0];
            Assert.Equal(new[] { "alice", "carol", "dave", "bob" }, rec.view_player_uname);
            Assert.Equal(client.GetMyUserId(), rec.view_play_userid[0]);
            Assert.Equal(3, rec.GetRoomOwnerDSite());

            // Asking for one part by its replay code fills that part and hangs it on record 501.
            // GetFrdGamePartItem and the record's part list must therefore give the very same
            // object.
            FrdGameRecList.StartGetGameRecPartVideo("5010002");
            Assert.Equal("On_FriendRoom_GameReco^4^0001^2^0^501^5010002", Next(received.hall, "On_FriendRoom_GameReco"));
            FrdGameRecPartItem part = FrdGameRecList.GetFrdGamePartItem("5010002");
            Assert.Same(part, FrdGameRecList.GetFrdGameRecObj(501).GetPartItemList()[0]);
            Assert.Equal(new[] { -10, 0, -10, 20 }, part.view_part_score);
            Assert.Equal(2, part.part_video.step_list.Count);
            FrdGamePartVideoStep step = part.part_video.step_list[1];
            Assert.Equal(new[] { "11", "41", "", "" }, step.putout_cards);
            Assert.Equal(13, step.hand_cards[0].Count);
            Assert.Equal(1, step.is_system_play);
            Assert.Equal(26, part.part_video.site_cards[0].Length);
        }

        [Fact]
        public void LoginBringsTheStoreChoicesAndTheMatchListItsMatches()
        {
            Login();
            // The store choices arrive with the login answer, so they are read without any request
            // of their own.
            Assert.Equal(new[] { 6, 30, 98 }, RechargeItemList.rechargeItemList.ConvertAll(r => r.pay_value).ToArray());
            Assert.Equal(30, RechargeItemList.diamond_rechargeItemList[1].send_money);
            Assert.True(RechargeItemList.can_cz_diamond);
            Assert.Equal(1, RechargeItemList.GetCurRecommendIndex(10));

            client.curMatchRoom.UpdateChampMatchList();
            Next(received.hall, "On_ChampMatchList");
            ChampMatchObj match = client.curMatchRoom.GetMatchObj(7);
            Assert.Equal("麻将冠军赛", match.match_name);
            Assert.Equal(3600, match.GetStartLeaveTime());
            Assert.Equal(new[] { 1, 0, 3, 3, 0, 0, 4, 8 }, match.rule_set[1]);
            Assert.Equal("亚军", match.awarditemList[1].aw_desc);
            // Signing up raises bm_user_count on the same ChampMatchObj fetched before, with no
            // new lookup.
            client.curMatchRoom.ClickMatchSignUp(7, null);
            Assert.Equal("On_ChampMatchSignUp^3^000^7^0^0", Next(received.hall, "On_ChampMatchSignUp"));
            Assert.Equal(13, match.bm_user_count);
        }

        [Fact]
        public void ClubRoomsTakeTheirRulesFromTheClubsAutoRoomRules()
        {
            Login();
            FrdClub.StartLoginClubHall();
            Next(received.hall, "On_FriendRoom_Club");
            FrdClubObj club = FrdClub.GetClubObj(301);
            Assert.Equal(new[] { 1, 0, 1, 0 }, club.club_set);
            FrdClubRoom room = club.GetFrdClubRoom("654321");
            // A club room shares its club's auto-play set object rather than a copy, so
            // Assert.Same is used.
            Assert.Same(club.GetAutoPlaySet(1), room.roomPlaySet);
            Assert.Equal(new System.Collections.Generic.List<int> { 3 }, room.roomPlaySet.speplay_ways);

            // The set read back as number 2 must hold the game id and special ways passed in.
            FrdClub.AddClubAutoPlaySet(301, "ddz", 1, 0, 1, new System.Collections.Generic.List<int> { 3 }, false, false, false);
            Assert.Equal("On_FriendClub_AutoPlaySet^4^0000^0^0^301^2", Next(received.hall, "On_FriendClub_AutoPlaySet"));
            Assert.Equal("ddz", club.GetAutoPlaySet(2).gameid);
            Assert.Equal(new System.Collections.Generic.List<int> { 3 }, club.GetAutoPlaySet(2).speplay_ways);

            // Club records are kept apart from the friend-room record list: record 502 is on the
            // club's page but not in GetFrdGameRecList.
            FrdClub.StartGetClubGameRecList(301, 0, 1);
            Next(received.hall, "On_FriendRoom_Club_RecoList");
            Assert.Equal(1, FrdGameRecList.GetGetClubGameRecPageCount(301, 0));
            Assert.Equal(502, FrdGameRecList.GetClubGameRecList(301, 0, 1)[0].recid);
            Assert.Null(FrdGameRecList.GetFrdGameRecList().Find(r => r.recid == 502));
        }

        [Fact]
        public void PoolBallLoginBringsEachBetsWheelAndABetLandsOnIt()
        {
            Login();
            PoolBall.LoginGameServer("203.0.113.10", 9111);
            Assert.Equal("On_PoolBall_Connect^3^001^0^0^-", Next(received.hall, "On_PoolBall_Connect"));
            PoolBall.StartJeton(2, false);
            // The jeton line is split on carets. Field 4 echoes the bet, and field 6 is used as an
            // index into that bet's wheel list.
            string[] jeton = Next(received.hall, "On_PoolBall_Jeton").Split('^');
            Assert.Equal("2", jeton[4]);
            LuckWheelItem field = PoolBall.GetLuckWheelItemList(2)[int.Parse(jeton[6])];
            Assert.Equal(1, field.aw_type);
            Assert.Equal(200, field.aw_num);
            Assert.Equal("200钻石", field.aw_name);
        }
    }
}
