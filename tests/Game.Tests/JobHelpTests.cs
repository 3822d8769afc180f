using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The games' help pages from the start, in one run: the lobby's games that are played at friend tables only (five-seat
    /// jzd, nan da gang) list no room; ysmj's room types show the lobby's help button, which opens its page; each item of the
    /// friend hall's help list opens its game's page (title, rules and hands) and goes back to the list, and 黄骅's second tab
    /// opens its page of two players; last, the help from the menu of a friend table of ndgmj.
    /// </summary>
    public class JobHelpTests : IClassFixture<JobHelpTests.Run>
    {
        const string Rooms = "GameWorld/RoomUIResource/RoomPanel/";
        const string Help = "GameWorld/Help/Help_FanXing/";
        const string List = "GameWorld/HelpMain/Main/List/Scroll View/Grid/";

        /// <summary>The help list's games, in its order, and the view of each one's hands.</summary>
        public static readonly string[][] Games =
        {
            new[] { "黄骅麻将", null }, new[] { "盐山麻将", "HelpPaiXing_YS" }, new[] { "孟村麻将", "HelpPaiXing_MC" },
            new[] { "推倒胡", "HelpPaiXing_MC" }, new[] { "中捷麻将", "HelpPaiXing_ZJ" }, new[] { "海兴麻将", "HelpPaiXing_HX" },
            new[] { "南大港麻将", "HelpPaiXing_NDG" }, new[] { "盐山王三", "HelpPaiXing_MC" },
        };

        public class Run : System.IDisposable
        {
            public readonly Start start = new Start();
            public readonly string five, nanDaGang, button, lobbyHelp, table, tableHelp, tab;
            public readonly List<string> pages = new List<string>();

            public Run()
            {
                JobFriendTests.Login(start);
                five = Game(4);
                start.Do("click " + Rooms + "MainPage/BackOff\nframes 30");
                nanDaGang = Game(12);
                start.Do("click " + Rooms + "MainPage/BackOff\nframes 30");
                // ysmj's room types
                Game(7);
                button = start.Shown("GameWorld/LobbyUIResource/topright/btn_mahjong");
                JobCardsTests.Click(start, "GameWorld/LobbyUIResource/topright/btn_mahjong");
                lobbyHelp = start.Shown(Help + "BG/Title") + start.Shown("GameWorld/HelpPaiXing_YS/Pai/ScrollView");
                JobCardsTests.Click(start, Help + "BG/btnExit");
                JobCardsTests.Click(start, Rooms + "MainPage/BackOff");

                start.Shown(Rooms + "Friend");
                JobFriendTests.FriendHall(start);
                JobCardsTests.Click(start, JobFriendTests.Hall + "RuleShowBtn");
                for (int i = 0; i < Games.Length; i++)
                {
                    JobCardsTests.Click(start, List + i);
                    string page = start.Shown("GameWorld/Help/Help_FanXing");
                    if (Games[i][1] != null)
                        page += start.Shown("GameWorld/" + Games[i][1] + "/Pai/ScrollView");
                    pages.Add(page);
                    JobCardsTests.Click(start, Help + "BG/btnBack");
                    start.Shown(List + i);
                }
                // 黄骅's page: its second tab opens the page of two players
                JobCardsTests.Click(start, List + "0");
                JobCardsTests.Click(start, Help + "Toggles/Toggle2");
                tab = start.Do("frames 30\ndump GameWorld/Help/Help_FanXing");
                JobCardsTests.Click(start, Help + "BG/btnBack");
                start.Shown(List + "0");
                JobCardsTests.Click(start, "GameWorld/HelpMain/Main/bg/btnExit");

                JobCardsTests.Click(start, JobFriendTests.Hall + "MainBK/CreateRoom");
                JobCardsTests.Click(start, "GameWorld/CreateTable/CreatTable/Detail/Items/hhmj/top/4/Toggle");
                JobCardsTests.Click(start, "GameWorld/CreateTable/CreatTable/CreatBtn");
                start.Shown(JobMahjongTests.Hand + "Panel/card/14");
                JobCardsTests.Click(start, "GameWorld/Desk/0/gamemenu/Panel_friend/btn_help_friend");
                tableHelp = start.Shown(Help + "BG/Title") + start.Shown("GameWorld/HelpPaiXing_HX/Pai/ScrollView");
                JobCardsTests.Click(start, Help + "BG/btnExit");
                table = start.Do("frames 60\ndump GameWorld/Desk/0/gamemenu/Panel_friend/tableinfo/top/roominfo");
            }

            // the lobby's game in slot SLOT: its room types' page
            string Game(int slot)
            {
                JobCardsTests.Click(start, Rooms + "GamePage/SelectGameScroll/Table/" + slot + "/game_icon");
                return start.Do("frames 60\ndump " + Rooms + "MainPage/SelectRoomScroll/Table\ndump " + Rooms + "NormalPage/SelectRoomScroll/UiGrid");
            }

            public void Dispose() { start.Dispose(); }
        }

        readonly Run run;
        public JobHelpTests(Run run) { this.run = run; }

        [Fact]
        public void GamesPlayedAtFriendTablesOnlyListNoRoom()
        {
            foreach (string rooms in new[] { run.five, run.nanDaGang })
            {
                Assert.DoesNotContain("人场", rooms);
                Assert.Contains("Player: no active object at " + Rooms + "NormalPage", rooms);
            }
        }

        [Fact]
        public void LobbysHelpButtonOpensItsGamesPage()
        {
            Assert.DoesNotContain("Player: no active object", run.button);
            Assert.Contains("Title  text=\"盐山麻将\"", run.lobbyHelp);
            Assert.Contains("Label  text=\"盐山麻将：可以吃碰杠，胡牌看下面的牌型\"", run.lobbyHelp);
        }

        [Fact]
        public void EachItemOfTheFriendHallsHelpListOpensItsPage()
        {
            for (int i = 0; i < Games.Length; i++)
            {
                Assert.Contains("Title  text=\"" + Games[i][0] + "\"", run.pages[i]);
                if (Games[i][1] == null)
                    Assert.Matches("Label  text=\"牌型番数\"[\\s\\S]*FanXing\\s+ScrollView\\s+HuangHua_4people_friend", run.pages[i]);
                else
                    Assert.Matches("Label  text=\"[^\"]*看下面的牌型\"\\s+\\w+\\s+0  sprite=11", run.pages[i]);
            }
        }

        [Fact]
        public void AHelpPagesTabOpensItsPage()
        {
            Assert.Matches("Toggle2  toggle=on[\\s\\S]*Title  text=\"黄骅麻将\"\\s+FanXing\\s+ScrollView\\s+HuangHua_2people_friend\\s", run.tab);
        }

        [Fact]
        public void FriendTablesMenuOpensItsGamesHelp()
        {
            // ndgmj is the menu's NGMJ, whose page the menu gives as hai xing's
            Assert.Contains("Title  text=\"海兴麻将\"", run.tableHelp);
            Assert.Contains("Label  text=\"海兴麻将：可以吃碰杠，胡牌看下面的牌型\"", run.tableHelp);
            Assert.Contains("lbNumber  text=\"246810\"", run.table);
        }
    }
}
