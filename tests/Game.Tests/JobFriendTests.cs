using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using BririBex;
using ElteNo.CBase;
using ElteNo.GameHall;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Friend tables and clubs, started as the lobby starts them, against the game-server stand-in with this
    /// job's scenario (JobFriend/scenario.txt).
    /// </summary>
    public class JobFriendTests : IDisposable
    {
        static int port;
        // what the other tests set: the server's address and the scene object's state are given back after each test
        readonly string oldHost = PlayerPrefs.GetString(ElteNo.CBase.GameClient.HostSetting, "127.0.0.1");
        readonly int oldPort = PlayerPrefs.GetInt(ElteNo.CBase.GameClient.PortSetting, 0);
        bool oldActive = true;

        public void Dispose()
        {
            // the room is left as the game leaves it at its end
            FriendTable.GameOverToCloseConnect();
            PlayerPrefs.SetString(ElteNo.CBase.GameClient.HostSetting, oldHost);
            PlayerPrefs.SetInt(ElteNo.CBase.GameClient.PortSetting, oldPort);
            if (Main.instance != null)
                Main.instance.gameObject.SetActive(oldActive);
        }

        static string Here([CallerFilePath] string path = "") { return Path.GetDirectoryName(path); }

        /// <summary>
        /// The scene's part (Main on GameWorld), the alert's entry of the downloaded ui list and a hall client
        /// logged in to this job's server, in the lobby.
        /// </summary>
        void Lobby()
        {
            if (port == 0)
                port = new GameServer.Server(GameServer.Scenario.Load(Path.Combine(Here(), "JobFriend", "scenario.txt")), 0).Start();
            PlayerPrefs.SetInt(ElteNo.CBase.GameClient.PortSetting, port);
            PlayerPrefs.SetString(ElteNo.CBase.GameClient.HostSetting, "127.0.0.1");
            if (Main.instance == null)
            {
                var world = new GameObject("GameWorld");
                world.SetActive(false);
                Main main = world.AddComponent<Main>();
                main.common = new GameObject("common");
                typeof(Main).GetField("_singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
                RALREVANEntry.instance.Prog_Init();
                RALREVANGameCamera.InstanceVriSuf.Prog_Load();
                SSWYUILoading.InstanceVriSuf.Prog_Load();
                SSWYUIMask.InstanceVriSuf.Prog_Load();
            }
            oldActive = Main.instance.gameObject.activeSelf;
            // the scene's object is active, as the Player's is; Main's Awake (which checks the launcher's
            // arguments) stands done, as it is when the Player starts the game
            typeof(MonoBehaviour).GetField("awoken", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Main.instance, true);
            Main.instance.gameObject.SetActive(true);
            var ui = (Dictionary<SSWYUILib, SSWYUIAsset>)typeof(RALREVANAssetsManager).GetField("_uiAssets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RALREVANAssetsManager.Instance);
            foreach (SSWYUILib lib in new[] { SSWYUILib.Alert })
                if (!ui.ContainsKey(lib))
                    ui[lib] = new SSWYUIAsset((uint)lib, lib.ToString(), RALREVANEntry.getpath + "/ui/" + lib, 1);
            // the program's one hall client (a test of the client alone may have made another since)
            if (ElteNo.CBase.GameClient.GetInstance() != XDataMessage.m_GameClient)
                XDataMessage.m_GameClient = null;
            XDataMessage.InitStart();
            XDataMessage.StartLoginGameHall(new LoginData { username = "alice", userpsw = "pw" });
            Pump(() => ElteNo.CBase.GameClient.GetMyCurMoney() > 0);
            // in the lobby the hall's messages are dealt with (entering the lobby opens them), and no loading stands
            ClientMessageEvent.InitComplete = true;
            SSWYUIMask.InstanceVriSuf.Prog_ForceUnLock();
            SSWYUILoading.InstanceVriSuf.Prog_ForceHide();
        }

        static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!until())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                XDataMessage.UpdateMessage();
                PlayerLoop.Frame();
                System.Threading.Thread.Sleep(5);
            }
        }

        static T Proxy<T>(string name) where T : class { return GameFacade.Instance.RetrieveProxy(name) as T; }
        static T Mediator<T>(string name) where T : class { return GameFacade.Instance.RetrieveMediator(name) as T; }

        [Fact]
        public void ClubHallLoginSelectsTheServersClubAndListsTheClubs()
        {
            Lobby();
            var clubs = Proxy<RALREVANFriendClubPController>("FriendClubProxy");
            // what the friend lobby's club button ("open club") runs: a club hall login under the club's loading
            Mediator<RALREVANFriendLobbyMController>("FriendLobbyMediator").OpenClub();
            Assert.True(SSWYUILoading.InstanceVriSuf.Prog_Have("openfriendclub"));
            Pump(() => clubs.currentClubID == 7);
            Assert.False(SSWYUILoading.InstanceVriSuf.Prog_Have("openfriendclub"));
            Assert.Equal(new[] { "牌友圈", "老友会" }, FrdClub.GetClubList().ConvertAll(c => c.club_name).ToArray());
            Assert.True(FrdClub.GetClubObj(7).isOwner);
            Assert.False(FrdClub.GetClubObj(9).isOwner);
            Assert.Equal(7, clubs.GetCurSlectClub().club_id);
        }

        [Fact]
        public void ARoomCodeJoinsThatRoomAndAnUnknownCodeIsRefused()
        {
            Lobby();
            // what the room proxy sends for the code once the game's assets are up to date
            Assert.Equal(0, FriendTable.LoginFriendRoom("123456"));
            Pump(() => FriendTable.GetCurFriendTableId() == "123456");
            Assert.Equal("ddz", FriendTable.GetFriendGameId("123456"));
            Assert.Equal(3, FriendTable.GetGameCount());
            Assert.Equal(new[] { 2 }, FriendTable.GetSpePlayWays().ToArray());
            // the join went through: the friend table's loading stands until the game takes over
            Pump(() => SSWYUILoading.InstanceVriSuf.Prog_Have("LoginFriendTable"));

            FriendTable.LoginFriendRoom("999999");
            Pump(() => !SSWYUILoading.InstanceVriSuf.Prog_Have("LoginFriendTable"));
            Assert.Equal("123456", FriendTable.GetCurFriendTableId());
        }

        [Fact]
        public void NewRoomCarriesTheChosenRules()
        {
            Lobby();
            var rules = new SSWYFTabelSvrInfo();
            rules.di_select = 5;
            rules.costway_select = 2;
            rules.playway_select = new List<int> { 1, 3 };
            rules.iClubID = 7;
            // what the room proxy sends from the create panel's choices once the game's assets are up to date
            FriendTable.CreateFriendRoom(rules.server_id, rules.part_select, rules.di_select, rules.costway_select, rules.playway_select,
                rules.disable_daoju, rules.isReqMobile, rules.isRegGps, rules.iClubID);
            Pump(() => FriendTable.GetClubId() == 7);
            Assert.Equal("654321", FriendTable.GetCurFriendTableId());
            Assert.Equal(5, FriendTable.GetCurDifen());
            Assert.Equal(2, FriendTable.GetCurCostWay());
            Assert.Equal(7, FriendTable.GetClubId());
            Assert.Equal(new[] { 1, 3 }, FriendTable.GetSpePlayWays().ToArray());
        }

        class Heard : PureMVC.Patterns.Mediator
        {
            public readonly List<string> names = new List<string>();
            readonly string[] interests;
            public Heard(params string[] interests) : base("JobFriendHeard") { this.interests = interests; }
            public override IList<string> ListNotificationInterests() { return interests; }
            public override void HandleNotification(PureMVC.Interfaces.INotification n) { names.Add(n.Name); }
        }

        [Fact]
        public void OwnersReadyBeforeTheFirstPartHidesTheKickOutCards()
        {
            Lobby();
            FriendTable.CreateFriendRoom(0, 0, 1, 0, new List<int>(), false, false, false, 0);
            Pump(() => FriendTable.GetCurFriendTableId() == "654321" && FriendTable.MyIsRoomOwner());
            var heard = new Heard("PlayerCareMediatorhide card");
            GameFacade.Instance.RegisterMediator(heard);
            try
            {
                GameFacade.Instance.SendNotification("ready friend table", true);
                Assert.Equal(new[] { "PlayerCareMediatorhide card" }, heard.names);
            }
            finally
            {
                GameFacade.Instance.RemoveMediator(heard.MediatorName);
            }
        }

        [Fact]
        public void ClosingTheRoomGivesTheEndScoreRows()
        {
            Lobby();
            FriendTable.LoginFriendRoom("123456");
            Pump(() => FriendTable.GetCurFriendTableId() == "123456");
            FriendTable.ClickExitFriendRoom(true);
            Pump(() => FriendTable.CheckIsGameEnd("123456"));
            FriendEndScore end = FriendTable.GetFriendEndScore();
            Assert.Equal(new[] { "bob", "alice", "carol", "dave" }, end.user_name);
            Assert.Equal(new[] { -12, 30, -18, 0 }, end.score);
            Assert.Equal(new[] { 3, 1, 4, 2 }, end.last_ranking);
            Assert.Equal(new[] { 3, 2, 1, 1, 0 }, end.end_score_count[1]);
        }

        [Fact]
        public void FriendHallLoginListsMyRoomsAndKeepsTheConnection()
        {
            Lobby();
            // the friend advert's setting of the server config list
            RALREVANAssetsManager.Instance.SvrConfig[100100036U] = new RALREVANAssetsManager.Asset { ID = 100100036U, url = "0;0" };
            var room = Proxy<RALREVANRoomPController>("RoomProxy");
            room.Prog_LoginFriendRoomHall();
            Assert.False(RALREVANRoomPController.bPersistentConnectionVriSuf);
            Pump(() => RALREVANRoomPController.bPersistentConnectionVriSuf);
            List<FriendRoomObj> rooms = FrdCenterClient.GetCurFriendRoomList();
            Assert.Equal(new[] { "123456", "222222" }, rooms.ConvertAll(r => r.room_num).ToArray());
            Assert.True(rooms[0].myIsRoomOwner);
            Assert.False(rooms[1].myIsRoomOwner);
            Assert.Equal("bob", rooms[1].owner_uname);
            Assert.Equal(3, rooms[0].cur_game_count);
        }

        [Fact]
        public void ARoomsInfoGivesItsSeatsThenTheirScores()
        {
            Lobby();
            RALREVANAssetsManager.Instance.SvrConfig[100100036U] = new RALREVANAssetsManager.Asset { ID = 100100036U, url = "0;0" };
            Proxy<RALREVANRoomPController>("RoomProxy").Prog_LoginFriendRoomHall();
            Pump(() => FrdCenterClient.GetFriendRoomByRoomNum("123456") != null);
            FriendRoomObj room = FrdCenterClient.GetFriendRoomByRoomNum("123456");
            var lobby = Mediator<RALREVANFriendLobbyMController>("FriendLobbyMediator");
            lobby.Prog_SendGetRoomUserList("123456");
            Pump(() => room.info_step == 1);
            Assert.Equal(new[] { "alice", "bob" }, room.site_username);
            Assert.Equal(10999, room.site_userid[1]);
            lobby.Prog_SendGetRoomScore("123456");
            Pump(() => room.info_step == 2);
            Assert.Equal(new[] { 30, -10, -20 }, room.site_score);
            Assert.Equal("alice", room.winner_username);
            Assert.Equal(12, room.createroom_cost);
            Assert.Equal(2, room.di_fen);
        }
    }
}
