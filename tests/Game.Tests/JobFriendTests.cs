using System;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Friend tables and clubs from the start (tests/Game.Tests/Start.cs, the start's own scenario): the friend hall and
    /// its list, a code typed on the keypad, the create panel's games and rules, the club and its tables.
    /// </summary>
    public class JobFriendTests : IClassFixture<JobFriendTests.Runs>
    {
        const string Hall = "GameWorld/FriendLobbyUIResource/FriendPage/";
        const string Panel = "GameWorld/CreateTable/CreatTable/";

        /// <summary>Logs in as README's example does and waits for the lobby.</summary>
        public static void Login(Start start)
        {
            start.Shown("GameWorld/Login/Panel_win");
            start.Do("type GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                "click GameWorld/Login/Panel_win/btn_login");
            start.Shown("GameWorld/LobbyUIResource/bottomleft/player");
        }

        /// <summary>The lobby's friend table button: the friend hall, its screen once its list is in.</summary>
        static string FriendHall(Start start)
        {
            Login(start);
            start.Do("click GameWorld/RoomUIResource/RoomPanel/Friend");
            return start.Shown(Hall + "GameRoomList/ScrollViewList/Grid/123456");
        }

        /// <summary>The codes typed on the friend hall's keypad.</summary>
        public static string Keypad(string code)
        {
            string keys = "click " + Hall + "MainBK/JoinGame\nframes 30\n";
            foreach (char c in code)
                keys += "click " + Hall + "KeyCode/keyboard/" + c + "\n";
            return keys + "frames 120\n";
        }

        /// <summary>
        /// One run in the friend hall (its list, a wrong code, a new table with chosen rules), then one in the club.
        /// </summary>
        public class Runs
        {
            public readonly string list, refused, panel, hallLog, rules, clubLog;

            public Runs()
            {
                using (var hall = new Start())
                {
                    list = FriendHall(hall);
                    refused = hall.Do(Keypad("999999") + "dump GameWorld/Alert\nclick GameWorld/Alert/type0/btn_center\nframes 60");
                    panel = hall.Do("click " + Hall + "MainBK/CreateRoom\nframes 60\ndump " + Panel + "tab\n" +
                        "click " + Panel + "Detail/Items/hhmj/playway/3/MultipleSelection\nclick " + Panel + "Detail/Items/hhmj/difen/DiFen/AddBtn\n" +
                        "click " + Panel + "Detail/common/turn/1/TurnSelection\nclick " + Panel + "Detail/common/pay/0/Toggle\n" +
                        "click " + Panel + "CreatBtn\nframes 120");
                    hallLog = hall.Log();
                }
                using (var club = new Start())
                {
                    FriendHall(club);
                    club.Do("click " + Hall + "MainBK/Btn_Club");
                    club.Shown("GameWorld/FriendClub/BgPanel/GameTable/Panel/Grid/654321");
                    club.Do("click GameWorld/FriendClub/BgPanel/GameTable/Panel/Grid/654321/joinbg");
                    rules = club.Shown("GameWorld/FriendClub/RuleShowWnd");
                    club.Do("click GameWorld/FriendClub/RuleShowWnd/Btn_JoinGame\nframes 120");
                    clubLog = club.Log();
                }
            }
        }

        readonly Runs runs;
        public JobFriendTests(Runs runs) { this.runs = runs; }

        [Fact]
        public void TheFriendHallListsMyRoomsWithTheirGame()
        {
            Assert.Contains("num  text=\"123456\"", runs.list);
            Assert.Contains("GameType  text=\"四人麻将\"", runs.list);
        }

        [Fact]
        public void AWrongTableCodeIsRefused()
        {
            Assert.Contains("<< LoginFriendRoom^2^10^999999^0", runs.hallLog);
            Assert.Contains("Label_msg  text=\"房间不存在\"", runs.refused);
        }

        [Fact]
        public void ATableIsCreatedWithTheRulesChosenOnThePanel()
        {
            Assert.Contains("Label  text=\"推倒胡麻将\"", runs.panel);
            // 16 parts, the second base score, the owner pays, 坐拉跑 (play way 3), in the server's first game's room
            Assert.Contains("<< CreateFriendRoom^9^000010000^101^1^1^0^3^0^0^0^0", runs.hallLog);
            Assert.Contains(">> On_FriendTable_Act^4^0011^0^0^246810^-", runs.hallLog);
        }

        [Fact]
        public void AClubTableIsJoinedFromItsRules()
        {
            Assert.Contains("Label (1)  text=\"坐拉跑\"", runs.rules);
            Assert.Contains("<< ClubRoomLogin^1^1^654321", runs.clubLog);
            Assert.Contains(">> On_FriendTable_Act^4^0011^1^0^654321^-", runs.clubLog);
        }
    }
}
