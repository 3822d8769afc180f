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
        public const string Login = "frames 300\ntype GameWorld/Login/Panel_win/input_name player1\n" +
            "type GameWorld/Login/Panel_win/input_pwd secret12\nclick GameWorld/Login/Panel_win/btn_login\nframes 300\n";
        const string Hall = "GameWorld/FriendLobbyUIResource/FriendPage/";
        public const string FriendHall = Login + "click GameWorld/RoomUIResource/RoomPanel/Friend\nframes 60\n";
        const string Panel = "GameWorld/CreateTable/CreatTable/";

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
                    list = hall.Do(FriendHall + "dump " + Hall + "GameRoomList");
                    refused = hall.Do(Keypad("999999") + "dump GameWorld/Alert\nclick GameWorld/Alert/type0/btn_center\nframes 60");
                    panel = hall.Do("click " + Hall + "MainBK/CreateRoom\nframes 60\ndump " + Panel + "tab\n" +
                        "click " + Panel + "Detail/Items/hhmj/playway/3/MultipleSelection\nclick " + Panel + "Detail/Items/hhmj/difen/DiFen/AddBtn\n" +
                        "click " + Panel + "Detail/common/turn/1/TurnSelection\nclick " + Panel + "Detail/common/pay/0/Toggle\n" +
                        "click " + Panel + "CreatBtn\nframes 120");
                    hallLog = hall.Log();
                }
                using (var club = new Start())
                {
                    rules = club.Do(FriendHall + "click " + Hall + "MainBK/Btn_Club\nframes 100\n" +
                        "click GameWorld/FriendClub/BgPanel/GameTable/Panel/Grid/654321/joinbg\nframes 10\n" +
                        "dump GameWorld/FriendClub/RuleShowWnd\nclick GameWorld/FriendClub/RuleShowWnd/Btn_JoinGame\nframes 120");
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
