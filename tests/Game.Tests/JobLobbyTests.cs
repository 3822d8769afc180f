using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lobby after a login from the start (the start's own scenario), tried first with the hall server down: the
    /// player's gold and name, the messages, the bug report's message for a too-short text, a report sent with the server
    /// down, and the table after the server's restart (one run of the program, shared by the facts); a dou di zhu hand and a
    /// tdhmj turn that the server's restart interrupts (runs of their own, first).
    /// </summary>
    public class JobLobbyTests : IClassFixture<JobLobbyTests.Run>
    {
        /// <summary>
        /// The dou di zhu room from the lobby, my bid; the game server stopped and started again at my turn: the table's
        /// recovery shows my cards again (the view's own rebuilt from the answer), and my pair of 5s goes to the new server.
        /// </summary>
        public class CardTable
        {
            public readonly string hand, played;

            public CardTable()
            {
                const string Room = "GameWorld/RoomUIResource/RoomPanel/", Menu = "GameWorld/Ddzmenu/ThreePeople/anchorcenterpc/";
                using (var start = new Start())
                {
                    JobCardsTests.Login(start);
                    JobCardsTests.Click(start, Room + "GamePage/SelectGameScroll/Table/2/game_icon");
                    JobCardsTests.Click(start, Room + "NormalPage/SelectRoomScroll/UiGrid/0/0");
                    JobCardsTests.Click(start, Menu + "jiaofen/btnone", "^J20-");
                    int from = start.Log().Length;
                    start.RestartServer();
                    for (int i = 0; i < 90 && !start.Log().Substring(from).Contains("^1^1^J20-"); i++)
                        start.Do("frames 10");
                    hand = start.Do("frames 30\ndump " + Cards);
                    JobCardsTests.Click(start, Cards + "/5");
                    JobCardsTests.Click(start, Menu + "chupai/btnchupai", "K018,5");
                    played = start.Log().Substring(from);
                }
            }

            const string Cards = "GameWorld/Handpoker/ThreePeople/anchorbtmpc/mypoker";
        }

        /// <summary>
        /// tdhmj's gold room (its game's load joins the update view's end): the game server stopped and started again once my
        /// hand is dealt, my turn's time let run out: the turn's bar goes, and my tile still goes to the new server.
        /// </summary>
        public class TimedOutTurn
        {
            public readonly string bar, played, output;

            public TimedOutTurn()
            {
                const string Hand = JobMahjongTests.Hand;
                using (var start = new Start())
                {
                    JobMahjongTests.Login(start);
                    JobCardsTests.Click(start, "GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/Table/9/game_icon");
                    JobCardsTests.Click(start, "GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
                    start.Shown(Hand + "Panel/card/14");
                    int from = start.Log().Length;
                    start.RestartServer();
                    for (int i = 0; i < 90 && !start.Log().Substring(from).Contains("#1#On_MessageFromClient^1^1^J0,30"); i++)
                        start.Do("frames 10");
                    bar = start.Do("wait 31\ndump " + Hand + "progress_fire");
                    start.Do("click " + Hand + "Panel/card/14\nframes 30");
                    played = start.Log().Substring(from);
                    output = start.Output;
                }
            }
        }

        public class Run : IDisposable
        {
            // the card table's and the mahjong turn's runs first, done before this one's start
            public readonly CardTable cards = new CardTable();
            public readonly TimedOutTurn turn = new TimedOutTurn();
            public readonly Start start = new Start();
            public readonly string player, bug;

            public Run()
            {
                start.Shown("GameWorld/Login/Panel_win");
                loginDown = start.RestartServer("type " + Login + "input_name lobbyist\ntype " + Login + "input_pwd secret12\nclick " +
                    Login + "btn_login\nframes 100\ndump GameWorld/Alert\nclick GameWorld/Alert/type0/btn_center\nframes 120\ndump " + Login);
                start.Do("type " + Login + "input_pwd secret12\nclick " + Login + "btn_login");
                start.Shown("GameWorld/LobbyUIResource/bottomleft/player/Label_name");
                player = start.Dump("GameWorld/LobbyUIResource/bottomleft");

                // the messages, and the first one read
                Open("click GameWorld/LobbyUIResource/topright/btn_msg", Messages + "MsgList/Scroll View/Table/2");
                messages = start.Dump(Messages + "MsgList");
                message = Open("click " + Messages + "MsgList/Scroll View/Table/1/bg", Messages + "MsgBody/content");
                start.Do("click " + Messages + "Sprite\nframes 30");

                Open("click GameWorld/LobbyUIResource/topright/btn_set", "GameWorld/CommonLobbyUIResource/center/Panel/menu");
                Open("click GameWorld/CommonLobbyUIResource/center/Panel/menu/btn_bug", "GameWorld/QA/FeedbackPage/FeedbackInput");
                start.Do("type GameWorld/QA/FeedbackPage/FeedbackInput too short\nclick GameWorld/QA/FeedbackPage/Submit_Btn");
                start.Shown("GameWorld/QA/FeedbackPage/Errorbox");
                bug = start.Dump("GameWorld/QA/FeedbackPage");

                // the hall server stopped and started again while the lobby shows: the network notice; a report sent meanwhile
                // gets the network alert, whose retry sends it once the hall is back; then a room is entered
                down = start.RestartServer("wait 1\ndump common/Res_loadin_g(Clone)\ntype " + Report + "FeedbackInput " + Text + "\nclick " +
                    Report + "Submit_Btn\nframes 60\ndump GameWorld/Alert");
                for (int i = 0; i < 60 && !start.Log().Contains("<< ReLogin^"); i++)
                    start.Do("frames 10");
                start.Do("click GameWorld/Alert/type0/btn_right");
                for (int i = 0; i < 60 && !(sent = start.Dump("GameWorld/Alert")).Contains("提交成功"); i++)
                    start.Do("frames 10");
                start.Do("click GameWorld/Alert/base/btn_center\nframes 30\nclick GameWorld/QA/QA_Back");
                start.Shown(Games + "Table/1/game_icon");
                for (int i = 0; i < 60 && !start.Dump("common/Res_loadin_g(Clone)/Texture").Contains("no active object"); i++)
                    start.Do("frames 10");
                const string Rooms = "GameWorld/RoomUIResource/RoomPanel/";
                Open("click " + Games + "Table/1/game_icon", Rooms + "MainPage/SelectRoomScroll/Table/0");
                Open("click " + Rooms + "MainPage/SelectRoomScroll/Table/0", Rooms + "NormalPage/SelectRoomScroll/UiGrid/0/0");
                back = Open("click " + Rooms + "NormalPage/SelectRoomScroll/UiGrid/0/0", "GameWorld/Desk/0/gameinfo/Panel_playerinfo/1");

                // the server started again in the hand: my seat keeps my name
                int from = start.Log().Length;
                start.RestartServer();
                for (int i = 0; i < 90 && !start.Log().Substring(from).Contains("#1#On_MessageFromClient^1^1^@D"); i++)
                    start.Do("frames 10");
                table = start.Do("frames 30\ndump GameWorld/Desk/0/gameinfo/Panel_playerinfo/0");
                hall = start.Log();
            }

            // the click, again while what it opens is not up (the lobby takes no click for a moment after a view closes)
            string Open(string click, string path)
            {
                string screen = string.Empty;
                for (int i = 0; i < 5 && (i == 0 || screen.Contains("Player: no active object at " + path)); i++)
                {
                    start.Do(click);
                    screen = start.Shown(path, 20);
                }
                return screen;
            }

            const string Games = "GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/", Login = "GameWorld/Login/Panel_win/",
                Messages = "GameWorld/MsgActivity/", Report = "GameWorld/QA/FeedbackPage/";
            public const string Text = "登录后大厅的金豆数不对，请查看";
            public readonly string loginDown, messages, message, down, sent, back, table, hall;

            public void Dispose() { start.Dispose(); }
        }

        readonly Run run;
        public JobLobbyTests(Run run) { this.run = run; }

        [Fact]
        public void MyCardsComeBackWhenTheServerStartsAgainInACardHandThatGoesOn()
        {
            Assert.Equal(17, Regex.Matches(run.cards.hand, @"\n  \d+\n    cardnomal").Count);
            Assert.Contains("<< PlayAction^2^01^1^C0", run.cards.played);
            Assert.Contains("<< PlayAction^2^01^1^K18,5", run.cards.played);
        }

        [Fact]
        public void MyTurnsTimeRunsOutAfterTheServerStartsAgainAtAMahjongTableAndTheHandGoesOn()
        {
            Assert.Contains("Player: no active object at " + JobMahjongTests.Hand + "progress_fire", run.turn.bar);
            Assert.DoesNotContain("Exception", run.turn.output);
            Assert.Contains("<< PlayAction^2^01^1^K35", run.turn.played);
        }

        [Fact]
        public void LoginWithTheHallServerDownShowsTheConnectFailTextAndTheLoginAgain()
        {
            Assert.Contains("Label_msg  text=\"" + Text("130001") + "\"", run.loginDown);
            Assert.Contains("Sprite  text=\"" + Text("130056") + "\"", run.loginDown);
            Assert.Contains("btn_login", run.loginDown.Substring(run.loginDown.IndexOf("Panel_win")));
            Assert.Single(Regex.Matches(run.hall, "<< Login\\^"));
        }

        [Fact]
        public void LobbyShowsTheGoldAndNameTheServersUserInfoSends()
        {
            Assert.Contains("Label_gold  text=\"100000\"", run.player);
            Assert.Contains("Label_name  text=\"lobbyist\"", run.player);
        }

        [Fact]
        public void TheMessagesListShowsAndAMessageReads()
        {
            Assert.Contains("title  text=\"欢迎来到游戏大厅\"", run.messages);
            Assert.Contains("title  text=\"新手礼包\"", run.messages);
            Assert.Contains("content  text=\"祝您游戏愉快\"", run.message);
            Assert.Contains("<< Support^4^0011^18^18^1^", run.hall);
        }

        [Fact]
        public void ABugReportSentWhileTheServerIsDownIsSentOnRetry()
        {
            Assert.Contains("btn_right", run.down.Substring(run.down.IndexOf("Alert")));
            Assert.Contains("<< Support^4^0011^27^27^" + Run.Text + "^", run.hall.Substring(run.hall.IndexOf("<< ReLogin^")));
            Assert.Contains("Label_msg  text=\"提交成功，感谢您的反馈\"", run.sent);
        }

        [Fact]
        public void MySeatKeepsMyNameWhenTheServerStartsAgainInTheHand()
        {
            Assert.Contains("Label_name  text=\"lobbyist\"", run.table);
        }

        static string Text(string key)
        {
            string texts = File.ReadAllText(Path.Combine(Start.Root, "stubs/ConfigServer/config/speconfig/config/text.txt"));
            return Regex.Match(texts, "<Key>" + key + "</Key><Value>([^<]*)</Value>").Groups[1].Value;
        }

        [Fact]
        public void ATooShortBugReportShowsItsMessageInTheInput()
        {
            string texts = File.ReadAllText(Path.Combine(Start.Root, "stubs/ConfigServer/config/speconfig/config/text.txt"));
            string message = Regex.Match(texts, "<Key>190009</Key><Value>([^<]*)</Value>").Groups[1].Value;
            Assert.NotEqual("", message);
            Assert.Contains("InputLabel  text=\"" + message + "\"", run.bug);
            Assert.DoesNotContain("Exception", run.bug);
        }

        [Fact]
        public void TheLobbyLogsInAgainWhenTheHallServerIsBackAndARoomIsEntered()
        {
            string texts = File.ReadAllText(Path.Combine(Start.Root, "stubs/ConfigServer/config/speconfig/config/text.txt"));
            string notice = Regex.Match(texts, "<Key>230003</Key><Value>([^<]*)</Value>").Groups[1].Value;
            Assert.Contains("Label  text=\"" + notice + "\"", run.down);
            Assert.Contains("<< ReLogin^4^0100^", run.hall);
            Assert.Contains("<< LoginRoom^2^10^hhmj^1", run.hall.Substring(run.hall.IndexOf("<< ReLogin^")));
            Assert.Contains("Label_name  text=\"bob\"", run.back);
        }
    }
}
