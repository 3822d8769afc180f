using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The mahjong games from the start (one run of the program, shared by the facts): login, a game of the lobby, its
    /// plain room type, a room, and a whole hand at the table on the game server stand-in (the start's scenario, its
    /// mahjong section): the deal shows my hand, I play out the clicked tile, the gang on the next seat's discard is
    /// offered and taken, I draw the winning tile and win, the settlement shows the server's scores, and the hand's end
    /// (leaving after it, as asked during the hand) brings me back to the lobby, for the next game. At hhmj's table the
    /// game server stand-in is stopped and started again once my hand is dealt, and the win counts 40 fans; ysmj's shows
    /// the network delay notice. ndgmj, zjmj and hxmj go last, each at a friend table of one part created from the lobby
    /// (zjmj chosen beside ndgmj, the create panel's last game, hxmj by its tab), then ysmj and mcmj at friend tables too:
    /// the menu's help opens the game's own page, the part's end shows the room's end scores under the game's name, which stay
    /// (ndgmj's saved as a picture) until their back button brings me back to the lobby; last, hhmj's friend table, to its first
    /// part's scores. mcmj's gold room and the friend tables (ndgmj's and hhmj's made with the 上庄 play way) ask for the pao
    /// choice before the deal; ysmj's gold room first has my tiles withheld (扣牌), and mcmj's win holds a 诈 (za) meld.
    /// </summary>
    public class JobMahjongTests : IClassFixture<JobMahjongTests.Run>
    {
        public const string Hand = "GameWorld/Desk/0/handcard/";
        const string FriendEnd = "GameWorld/FriendTable/Settlement";
        const string Banker = "GameWorld/Desk/0/setbanker/";

        /// <summary>What a hand at a game's table showed, and the server's log of it.</summary>
        public class Played
        {
            public string dealt, notice, help, offer, outOfTurn, win, fans, settlement, end, saved, lobby, server, again;
            public byte[] picture;
            public string desk;    // the desk's game name (at hhmj's table)
            public string offered, choices, withhold, withheld;    // the choice asked and the seats' choices; ysmj's withholding
        }

        /// <summary>A game's slot in the lobby, the win's button, where its settlement shows my score, and at a friend table the view of its help's hands.</summary>
        public static readonly Dictionary<string, string[]> Games = new Dictionary<string, string[]>
        {
            { "hhmj", new[] { "1", "8_33", "Panel_fen/0/Label_+-" } },
            { "ysmj", new[] { "7", "8_33", "Panel_fen/0/Label_+-" } },
            { "mcmj", new[] { "8", "8_33", "Panel_fen/0/Label_+-" } },
            { "tdhmj", new[] { "9", "8_33", "Panel_jiesuan/0/Data_win/Label_fen_green" } },
            { "ndgmj", new[] { "Detail/Items/hhmj/top/4", "8_33", "simpleSettlement/Panel_fen/0/Label_+-", "NDG" } },
            { "zjmj", new[] { "Detail/Items/ndgmj/top/3", "8_06", "simpleSettlement/Panel_fen/0/Label_+-", "ZJ" } },
            { "hxmj", new[] { "tab/hxmj", "8_33", "simpleSettlement/Panel_fen/0/Label_+-", "HX" } },
            { "ysmj friend", new[] { "tab/ysmj", "8_33", "simpleSettlement/Panel_fen/0/Label_+-", "YS" } },
            { "mcmj friend", new[] { "tab/mcmj", "8_33", "simpleSettlement/Panel_fen/0/Label_+-", "MC" } },
            { "hhmj friend", new[] { "tab/hhmj Detail/Items/zjmj/top/0", "8_33", "simpleSettlement/Panel_fen/0/Label_+-" } },
        };

        public class Run : IDisposable
        {
            public readonly Start start = new Start();
            public readonly Dictionary<string, Played> played = new Dictionary<string, Played>();

            public Run()
            {
                Login(start);
                foreach (string game in new[] { "hhmj", "ysmj", "mcmj", "tdhmj", "ndgmj", "zjmj", "hxmj", "ysmj friend", "mcmj friend", "hhmj friend" })
                    played[game] = Play(start, game, game == "hhmj");
            }

            public void Dispose() { start.Dispose(); }
        }

        public static void Login(Start start)
        {
            start.Shown("GameWorld/Login/Panel_win");
            start.Do("type GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                     "click GameWorld/Login/Panel_win/btn_login");
            start.Shown("GameWorld/LobbyUIResource/bottomleft/player");
        }

        /// <summary>
        /// From the lobby, the GAME's slot: its first room type, its first room, and the hand (the server started again
        /// once it is dealt, if RESTART).
        /// </summary>
        public static Played Play(Start start, string game, bool restart = false)
        {
            string[] g = Games[game];
            bool friend = g[0].Contains("/"), leaves = !friend;
            // the choice before the deal: mcmj's banker takes 座2, ndgmj's and hhmj's tables offer the pao of 上庄5 (跑3 taken), the others none
            bool pao = game == "mcmj" || game == "ndgmj" || game == "hhmj friend";
            Played p = new Played();
            int from = start.Log().Length;
            if (friend)
            {
                // a friend table of the game, from the create panel's game (its tab, the game in the tab's group)
                JobFriendTests.FriendHall(start);
                JobCardsTests.Click(start, JobFriendTests.Hall + "MainBK/CreateRoom");
                // a tab by its game's id (the last game chosen comes first), then maybe a game of its group
                foreach (string item in g[0].Split(' '))
                    JobCardsTests.Click(start, "GameWorld/CreateTable/CreatTable/" + (!item.StartsWith("tab/") ? item : "tab/Grid/" +
                        Regex.Match(start.Shown("GameWorld/CreateTable/CreatTable/tab/Grid"), "(\\d+)\\s+Toggle[^\\n]*\\s+id  text=\"" +
                        item.Substring(4) + "\"").Groups[1].Value) + "/Toggle");
                if (pao)
                    JobCardsTests.Click(start, "GameWorld/CreateTable/CreatTable/Detail/Items/" + game.Split(' ')[0] + "/playway/9/MultipleSelection");
                JobCardsTests.Click(start, "GameWorld/CreateTable/CreatTable/CreatBtn");
            }
            else
            {
                start.Do("click GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/Table/" + g[0] + "/game_icon");
                if (!start.Shown("GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/0", 10).Contains("Player: no active"))
                    start.Do("click GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/0");
                start.Shown("GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
            }
            if (friend || pao)
            {
                p.offered = start.Shown(Banker + "normalfriend");
                JobCardsTests.Click(start, Banker + "normalfriend/btn_" + (pao ? "pao1" : "none"));
                // each seat's choice shows once the last seat's comes
                if (pao && start.Shown(Banker + "wait/3") != null)
                    p.choices = start.Dump(Banker + "wait");
            }
            // ysmj's tiles withheld: 亮扣 (100), three 33s chosen, confirmed (101)
            if (game == "ysmj")
            {
                string kou = Hand + "Panel_btn/Grid/grid1/10{0}_0001020611121324252633333335";
                p.withhold = start.Shown(Hand + "Panel/sendcard") + start.Dump(Hand + "Panel_btn");
                // (a button's press holds the input for its effect's second)
                JobCardsTests.Click(start, string.Format(kou, 0));
                start.Do("frames 40");
                for (int i = 10; i < 13; i++)
                    JobCardsTests.Click(start, Hand + "Panel/sendcard/grid/" + i + "_33");
                JobCardsTests.Click(start, string.Format(kou, 1));
            }
            // the deal: my tiles, the drawn one in slot 14 (ysmj's in 11, the three withheld aside), once the deal's show lets
            // them be clicked
            string drawn = game == "ysmj" ? "11" : "14";
            start.Shown(Hand + "Panel/card/" + drawn);
            if (restart)
            {
                start.RestartServer();
                // the client logs in again and the table asks the new server for the hand
                for (int i = 0; i < 90 && !start.Log().Substring(from).Contains("#1#On_MessageFromClient^1^1^@D"); i++)
                    start.Do("frames 10");
            }
            // the server finds the network slow as ysmj's hand is shown
            if (game == "ysmj")
                p.notice = start.Shown("GameWorld/Alert/TweenBox/anchor/tween/Sprite/text");
            p.dealt = start.Do("frames 90\ndump " + Hand + "Panel/card");
            if (game == "ysmj")
                p.withheld = start.Do("dump " + Hand + "Panel\ndump GameWorld/Desk/0/gameinfo/Panel_playerinfo/0/liang");
            if (game == "hhmj")
                p.desk = start.Do("dump GameWorld/Desk/0/gameinfo/Panel_playerinfo/info");
            // the game's help from the menu of a friend table, and closed again
            if (g.Length > 3)
            {
                start.Do("click GameWorld/Desk/0/gamemenu/Panel_friend/btn_help_friend");
                p.help = start.Shown("GameWorld/Help/Help_FanXing") + start.Shown("GameWorld/HelpPaiXing_" + g[3] + "/Pai/ScrollView");
                start.Do("click GameWorld/Help/Help_FanXing/BG/btnExit\nframes 30");
            }
            start.Do("click " + Hand + "Panel/card/" + drawn);
            // the next seat's 33 offers me a gang; my tiles are not mine to play now
            p.offer = start.Shown(Hand + "Panel_btn/Grid/grid1/2_33");
            int before = start.Log().Length;
            start.Do("click " + Hand + "Panel/card/1\nframes 15");
            p.outOfTurn = start.Log().Substring(before);
            // the gang, then leaving after this hand (the menu's toggle, where the table offers it) and the win
            start.Do("click " + Hand + "Panel_btn/Grid/grid1/2_33");
            start.Shown(Hand + "Panel_btn/" + g[1]);
            // (a button's press holds the input for its effect's second)
            p.win = start.Do("frames 40\n" + (leaves ? "click GameWorld/Desk/0/gamemenu/Panel_menu_exit/btn_state\n" : "") +
                             "click " + Hand + "Panel_btn/" + g[1]);
            // a win of 40 fans or more may be saved as a picture before the scores show
            if (game == "hhmj")
            {
                start.Shown("GameWorld/Desk/0/settlement/Panel_fan/Container_save", 60);
                p.fans = start.Dump("GameWorld/Desk/0/settlement/Panel_fan");
            }
            start.Shown("GameWorld/Desk/0/settlement/" + g[2], 90);
            // the scores roll up to the server's in a second and a half
            p.settlement = start.Do("frames 60\ndump GameWorld/Desk/0/settlement/" + g[2]);
            p.server = start.Log().Substring(from);
            // hhmj's table, played last, has more parts: the run ends with its first
            if (game == "hhmj friend")
                return p;
            // at a friend table, ready for the next part: the room's last part is over, its end brings me back to the lobby
            if (friend)
                start.Do("click GameWorld/Desk/0/settlement/simpleSettlement/Panel_fen/Container_friend/btn_ready");
            string end = friend ? ">> On_Exit_FriendRoom" : "<< LogoutRoom";
            for (int i = 0; i < 120 && !start.Log().Substring(from).Contains(end); i++)
                start.Do("frames 10");
            if (friend)
            {
                // the room's end scores stay until their back button, which leaves the room: saved as a picture, then that button
                p.end = start.Do("frames 30\ndump " + FriendEnd);
                if (game == "ndgmj")
                {
                    // the picture goes to the Desktop folder
                    string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    DateTime clicked = DateTime.Now.AddSeconds(-1);
                    JobCardsTests.Click(start, FriendEnd + "/Buttom/btn_save_pc");
                    p.saved = start.Shown("GameWorld/Alert/base/Label_msg");
                    foreach (string file in Directory.GetFiles(desktop, "photo*.png"))
                        if (File.GetLastWriteTime(file) >= clicked)
                        {
                            p.picture = File.ReadAllBytes(file);
                            File.Delete(file);
                        }
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_center");
                }
                JobCardsTests.Click(start, FriendEnd + "/Buttom/btn_back");
                start.Shown("GameWorld/LobbyUIResource/bottomleft/player");
            }
            p.lobby = start.Do("frames 30\ndump GameWorld/Desk\ndump GameWorld/LobbyUIResource/bottomleft/player");
            p.server = start.Log().Substring(from);
            p.again = p.server.Substring(Math.Max(0, p.server.LastIndexOf("listening", StringComparison.Ordinal)));
            return p;
        }

        readonly Run run;
        public JobMahjongTests(Run run) { this.run = run; }

        /// <summary>The hand's requests carry the tiles clicked, and the settlement shows the server's scores.</summary>
        public static void CheckHand(Played p, string game, string score)
        {
            Assert.Matches((game == "ysmj" ? "11" : "14") + "  sprite=\\S*  toggle=off\\s+Sprite  sprite=35", p.dealt);
            Assert.Contains("<< PlayAction^2^01^1^K35", p.server);
            Assert.Contains(">> #1#On_MessageFromClient^1^1^K0,0,35", p.server);
            // the offered gang shows its tiles
            Assert.Matches("1  sprite=\\S*\\s+Sprite  sprite=33", p.offer);
            Assert.DoesNotContain("<<", p.outOfTurn);
            Assert.Contains("<< PlayAction^2^01^1^J1,2,33", p.server);
            Assert.Contains("<< PlayAction^2^01^1^J2,8," + Games[game][1].Substring(2), p.server);
            Assert.Contains("text=\"" + score + "\"", p.settlement);
        }

        [Theory]
        [InlineData("hhmj", "+30")]
        [InlineData("ysmj", "+30")]
        [InlineData("mcmj", "+30")]
        [InlineData("tdhmj", "+33")]
        public void AHandPlaysOutTheClickedTilesShowsTheServersScoresAndGoesBackToTheLobby(string game, string score)
        {
            Played p = run.played[game];
            CheckHand(p, game, score);
            if (game == "ysmj")
                Assert.Contains("text=\"网络不稳定，正在重新连接\"", p.notice);
            Assert.DoesNotContain("Player:", p.win);
            if (game == "hhmj")
            {
                // the win on the tile drawn after the gang counts 40 fans: it may be saved before the scores show
                Assert.Contains("Label_name  text=\"杠上开花\"", p.fans);
                Assert.Contains("Label_totle  text=\"40\"", p.fans);
                Assert.Contains("btn_savepc", p.fans);
            }
            // the hand's end with leaving asked (B23) continues with H3, which ends my stay in the room
            Assert.Contains("<< PlayAction^2^01^1^B23", p.server);
            Assert.Contains("<< PlayAction^2^01^1^H3", p.server);
            Assert.True(p.server.Contains("<< LogoutRoom"), p.server.Substring(p.server.Length - 1500));
            Assert.Contains("Player: no active object at GameWorld/Desk", p.lobby);
            Assert.Contains("Label_name  text=\"player1\"", p.lobby);
        }

        [Theory]
        [InlineData("mcmj", "I02", "座1|座2", "座 2|跑 2|没事|跑 1")]
        [InlineData("ndgmj", "I13", "跑1|跑3|跑5", "跑 3|跑 1|没事|跑 5")]
        [InlineData("hhmj friend", "I13", "跑1|跑3|跑5", "跑 3|跑 1|没事|跑 5")]
        public void TheTableAsksForTheChoiceBeforeTheDealAndShowsEachSeats(string game, string sent, string offered, string choices)
        {
            Played p = run.played[game];
            // hhmj's friend table then deals the hand, which plays as at the others
            if (game == "hhmj friend")
                CheckHand(p, game, "+3");
            Assert.Equal(offered.Split('|'), Regex.Matches(p.offered, "Label  text=\"(.*?)\"").Cast<Match>().Select(m => m.Groups[1].Value).Where(t => !t.EndsWith("秒")));
            Assert.Contains("<< PlayAction^2^01^1^" + sent, p.server);
            // seats 0 to 3 in turn: mine, then the others' as the server sends them
            Assert.Equal(choices.Split('|'), Regex.Matches(p.choices, "Label_title  text=\"(.*?)\"").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void YsmjWithholdsTheChosenTilesBeforeTheHand()
        {
            Played p = run.played["ysmj"];
            // the prompt: my tiles and 亮扣 (100) or 取消扣牌 (103)
            Assert.Matches("10_33\\s+Sprite  sprite=33\\s+11_33\\s+Sprite  sprite=33\\s+12_33\\s+Sprite  sprite=33\\s+13_35\\s+Sprite  sprite=35", p.withhold);
            Assert.Matches("grid1\\s+100_\\d+\\s+103_", p.withhold);
            Assert.Contains("<< PlayAction^2^01^1^U0,333333", p.server);
            // the three shown as withheld (扣) beside my name, the prompt gone from the hand
            Assert.Matches("liang\\s+Label  text=\"3\"\\s+kou", p.withheld);
            Assert.DoesNotContain("sendcard", p.withheld);
        }

        [Fact]
        public void TheDeskNamesItsGame()
        {
            Assert.Contains("Label_type  text=\"黄骅麻将\"", run.played["hhmj"].desk);
        }

        [Fact]
        public void TheServerStartedAgainAtTheTableRecoversTheHandThatGoesOn()
        {
            // the hand shown again, and the clicked tile played out to the new server (its log since it listens)
            Assert.Contains("<< ReLogin^6^010010^", run.played["hhmj"].again);
            Assert.Contains("<< PlayAction^2^01^1^C0", run.played["hhmj"].again);
            Assert.Contains("<< PlayAction^2^01^1^K35", run.played["hhmj"].again);
            Assert.Contains("<< PlayAction^2^01^1^J2,8,33", run.played["hhmj"].again);
        }

        [Theory]
        [InlineData("ndgmj", "117", "南大港麻将")]
        [InlineData("zjmj", "116", "中捷麻将")]
        [InlineData("hxmj", "118", "海兴麻将")]
        // (ysmj's scores there end with the seats' bankruptcy, with no discarder's extra after it)
        [InlineData("ysmj friend", "111", "盐山麻将")]
        [InlineData("mcmj friend", "112", "孟村麻将")]
        public void AFriendTablesPartPlaysAndEndsBackInTheLobby(string game, string server, string title)
        {
            Played p = run.played[game];
            // the friend table's settlement shows the part's points that the scores send (3 of my 30)
            CheckHand(p, game, "+3");
            // the menu's help opens the game's own page: its title and rules
            Assert.Contains("Title  text=\"" + title + "\"", p.help);
            Assert.Contains("Label  text=\"" + title + "：可以吃碰杠，胡牌看下面的牌型\"", p.help);
            Assert.Matches("Toggle1  toggle=on\\s+Background\\s+Label  text=\"基本玩法\"", p.help);
            Assert.Contains("<< CreateFriendRoom^9^000010000^" + server + "^", p.server);
            Assert.Contains("<< FriendReady^1^0^1", p.server);
            Assert.Contains("<< LogoutRoom", p.server);
            // the room's end scores stay till their back button, which logs out of the room
            Assert.Contains("Title  text=\"" + title + "\"", p.end);
            Assert.Contains("number  text=\"246810\"", p.end);
            Assert.Contains("Green  text=\"+3\"", p.end);
            Assert.Contains("btn_back", p.end);
            if (game == "ndgmj")
            {
                // saved as a PNG picture, as the alert says (the text of a picture saved)
                string saved = Regex.Match(File.ReadAllText(Path.Combine(Start.Root, "stubs/ConfigServer/config/speconfig/config/text.txt")),
                    "<Key>160017</Key><Value>([^<]*)<").Groups[1].Value;
                Assert.Contains("Label_msg  text=\"" + saved + "\"", p.saved);
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, p.picture.Take(4));
            }
            Assert.Contains("Player: no active object at GameWorld/Desk", p.lobby);
            Assert.Contains("Label_name  text=\"player1\"", p.lobby);
        }
    }
}
