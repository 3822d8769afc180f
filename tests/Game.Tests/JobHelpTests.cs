/*
 * Runs one game session through every help page once, inside the Run fixture's constructor, and
 * keeps what each screen showed as dumped text; the facts only assert on those strings. The walk
 * goes from the lobby's list, to ysmj's room types and their help button, to every entry of the
 * friend hall's help list with four tab clicks each, and ends at a friend table's menu help. Games
 * is in the same order as the list's children, so pages[i] and tabs[i] both belong to Games[i].
 */
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The games' help pages from the start, in one run: the lobby shows no game that is played at friend tables only;
    /// ysmj's room types show the lobby's help button, which opens its page; each item of the friend hall's help list opens
    /// its game's page (title, rules and hands), each of its tabs opens its page when clicked once and again, and it goes
    /// back to the list; last, the help from the menu of a friend table of ndgmj.
    /// </summary>
    public class JobHelpTests : IClassFixture<JobHelpTests.Run>
    {
        /// <summary>
        /// Every prefix ends with a slash so that callers can append a bare child name or index.
        /// </summary>
        const string Rooms = "GameWorld/RoomUIResource/RoomPanel/";
        const string Help = "GameWorld/Help/Help_FanXing/";
        const string List = "GameWorld/HelpMain/Main/List/Scroll View/Grid/";

        /// <summary>The help list's games, in its order: the title, the view of the first tab's hands, the second tab's page.</summary>
        public static readonly string[][] Games =
        {
            new[] { "黄骅麻将", null, "HuangHua_2people_friend" }, new[] { "盐山麻将", "HelpPaiXing_YS", "YanShan_4people_friend" },
            new[] { "孟村麻将", "HelpPaiXing_MC", "MengCun_4people_friend" }, new[] { "推倒胡", "HelpPaiXing_MC", null },
            new[] { "中捷麻将", "HelpPaiXing_ZJ", "ZhongJie_4people_friend" }, new[] { "海兴麻将", "HelpPaiXing_HX", "HaiXing_4people_friend" },
            new[] { "南大港麻将", "HelpPaiXing_NDG", "NanDaGang_4people_friend" }, new[] { "盐山王三", "HelpPaiXing_MC", null },
        };

        /// <summary>
        /// xUnit builds this fixture once for the whole class, so the long walk runs only once, and
        /// Dispose ends the session.
        /// </summary>
        public class Run : System.IDisposable
        {
            public readonly Start start = new Start();
            public readonly string lobby, button, lobbyHelp, table, tableHelp;
            public readonly List<string> pages = new List<string>();
            // each game's pages after its tabs' clicks (the second's, the first's, the second's, the first's; the first's
            // twice where it is the only one)
            public readonly List<string[]> tabs = new List<string[]>();

            public Run()
            {
                JobFriendTests.Login(start);
                start.Shown(Rooms + "GamePage/SelectGameScroll/Table/1");
                // The table is dumped only after its first entry is shown, so the dump holds the
                // list as the player sees it.
                lobby = start.Dump(Rooms + "GamePage/SelectGameScroll/Table");
                // ysmj's room types
                JobCardsTests.Click(start, Rooms + "GamePage/SelectGameScroll/Table/7/game_icon");
                button = start.Shown("GameWorld/LobbyUIResource/topright/btn_mahjong");
                JobCardsTests.Click(start, "GameWorld/LobbyUIResource/topright/btn_mahjong");
                // The title and the YS hands view are joined into one string, so one Contains can
                // check either of them.
                lobbyHelp = start.Shown(Help + "BG/Title") + start.Shown("GameWorld/HelpPaiXing_YS/Pai/ScrollView");
                JobCardsTests.Click(start, Help + "BG/btnExit");
                // Exiting the help and backing off returns to the game page, where the Friend
                // entry is looked for next.
                JobCardsTests.Click(start, Rooms + "MainPage/BackOff");

                start.Shown(Rooms + "Friend");
                JobFriendTests.FriendHall(start);
                JobCardsTests.Click(start, JobFriendTests.Hall + "RuleShowBtn");
                for (int i = 0; i < Games.Length; i++)
                {
                    // The grid's children are named by index, so entry i must be Games[i].
                    JobCardsTests.Click(start, List + i);
                    string hands = Games[i][1] == null ? null : "GameWorld/" + Games[i][1] + "/Pai/ScrollView";
                    // When there is no hands view, an empty string is appended instead, and the
                    // page holds only the help's dump.
                    pages.Add(start.Shown("GameWorld/Help/Help_FanXing") + (hands == null ? string.Empty : start.Shown(hands)));
                    string[] clicked = new string[4];
                    for (int k = 0; k < 4; k++)
                    {
                        // Games with a second tab get Toggle2, 1, 2, 1 (k = 0 to 3), so each tab
                        // is opened once and then again after the other tab was shown.
                        JobCardsTests.Click(start, Help + "Toggles/Toggle" + (Games[i][2] != null && k % 2 == 0 ? 2 : 1));
                        // The script waits 30 frames, then dumps the page and, when there is one,
                        // the hands view, one command per line.
                        clicked[k] = start.Do("frames 30\ndump GameWorld/Help/Help_FanXing" + (hands == null ? string.Empty : "\ndump " + hands));
                    }
                    tabs.Add(clicked);
                    JobCardsTests.Click(start, Help + "BG/btnBack");
                    // The same list entry is shown again before the next item is clicked, which
                    // confirms that Back left the page.
                    start.Shown(List + i);
                }
                JobCardsTests.Click(start, "GameWorld/HelpMain/Main/bg/btnExit");

                JobCardsTests.Click(start, JobFriendTests.Hall + "MainBK/CreateRoom");
                JobCardsTests.Click(start, "GameWorld/CreateTable/CreatTable/Detail/Items/hhmj/top/4/Toggle");
                JobCardsTests.Click(start, "GameWorld/CreateTable/CreatTable/CreatBtn");
                // The table counts as dealt once the hand's card 14 is shown, and only then is its
                // menu used.
                start.Shown(JobMahjongTests.Hand + "Panel/card/14");
                JobCardsTests.Click(start, "GameWorld/Desk/0/gamemenu/Panel_friend/btn_help_friend");
                tableHelp = start.Shown(Help + "BG/Title") + start.Shown("GameWorld/HelpPaiXing_NDG/Pai/ScrollView");
                JobCardsTests.Click(start, Help + "BG/btnExit");
                // The room info is read 60 frames after the help closes; the last fact looks for
                // the room number in it.
                table = start.Do("frames 60\ndump GameWorld/Desk/0/gamemenu/Panel_friend/tableinfo/top/roominfo");
            }

            public void Dispose() { start.Dispose(); }
        }

        readonly Run run;
        public JobHelpTests(Run run) { this.run = run; }

        [Fact]
        public void TheLobbyShowsNoGamePlayedAtFriendTablesOnly()
        {
            // The two spaces between the node name and text= follow the dump's format, so the
            // pattern must keep them.
            Assert.Contains("game_name  text=\"盐山麻将\"", run.lobby);
            foreach (string game in new[] { "五人尖子顶", "四人尖子顶", "盐山王三", "南大港麻将", "中捷麻将", "海兴麻将" })
                Assert.DoesNotContain("game_name  text=\"" + game + "\"", run.lobby);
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
        public void EachTabOfAHelpPageOpensItsPageClickedOnceAndAgain()
        {
            for (int i = 0; i < Games.Length; i++)
                for (int k = 0; k < 4; k++)
                {
                    string page = run.tabs[i][k];
                    // This repeats the click rule from Run: for a two-tab game, k = 0 and 2 expect
                    // Toggle2 on and k = 1 and 3 expect Toggle1 on.
                    bool second = Games[i][2] != null && k % 2 == 0;
                    Assert.Contains("Title  text=\"" + Games[i][0] + "\"", page);
                    Assert.Matches("Toggle" + (second ? 2 : 1) + "  toggle=on", page);
                    if (second)
                    {
                        Assert.Matches("FanXing\\s+ScrollView\\s+" + Games[i][2] + "\\s", page);
                        // On the second tab, the hands view's label must be gone from the dump.
                        Assert.DoesNotContain("看下面的牌型", page);
                    }
                    else if (Games[i][1] == null)
                        Assert.Matches("FanXing\\s+ScrollView\\s+HuangHua_4people_friend\\s", page);
                    else
                        Assert.Matches("Label  text=\"[^\"]*看下面的牌型\"\\s+\\w+\\s+0  sprite=11", page);
                }
        }

        [Fact]
        public void FriendTablesMenuOpensItsGamesHelp()
        {
            Assert.Contains("Title  text=\"南大港麻将\"", run.tableHelp);
            Assert.Contains("Label  text=\"南大港麻将：可以吃碰杠，胡牌看下面的牌型\"", run.tableHelp);
            // The table's room number is read from the roominfo dump taken after its help was
            // closed.
            Assert.Contains("lbNumber  text=\"246810\"", run.table);
        }
    }
}
