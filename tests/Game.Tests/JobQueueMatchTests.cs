using System.Diagnostics;
using System.Threading;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The queue match (room type 2, the wheel match) from the start (the start's own scenario): hhmj's wheel page lists its
    /// room, whose sign-up enters the room; its table waits in the queue, whose 退赛 leaves it for the lobby. Signed up
    /// again, three players join after the wait, the hand is played and won, the match's ranks and its end show, and the
    /// end's next match opens the wheel's sign-up at the table, which signs up and waits again.
    /// </summary>
    public class JobQueueMatchTests : IClassFixture<JobQueueMatchTests.Run>
    {
        const string Room = "GameWorld/RoomUIResource/RoomPanel/";
        const string SignUp = "GameWorld/WheelToSignUp/WheelToSignUpPanel/";
        const string Wait = "GameWorld/Desk/0/gamemenu/Panel_alert";
        const string Match = "GameWorld/ZLS/";

        public class Run
        {
            public readonly string page, signUp, waiting, left, settlement, rank, end, again, waitingAgain, log;

            public Run()
            {
                using (var start = new Start())
                {
                    JobMahjongTests.Login(start);
                    page = SignUpAtTheWheel(start, out signUp);
                    waiting = start.Shown(Wait + "/btn_tuisai/Sprite") + start.Dump(Wait);
                    // the first wait's players would come 5.5 s after it began: they find me gone
                    Stopwatch queued = Stopwatch.StartNew();
                    JobCardsTests.Click(start, Wait + "/btn_tuisai/Sprite", "On_MatchQuit_Re");
                    left = start.Shown("GameWorld/Alert/base/Label_msg") + start.Shown("GameWorld/LobbyUIResource/bottomleft/player");
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_center");
                    Thread.Sleep(System.Math.Max(0, 6000 - (int)queued.ElapsedMilliseconds));
                    SignUpAtTheWheel(start, out _);
                    // the match's hand: as at hhmj's gold room, after the jackpot's reel
                    start.Shown(JobMahjongTests.Hand + "Panel/card/14", 120);
                    start.Do("frames 90\nclick " + JobMahjongTests.Hand + "Panel/card/14");
                    start.Shown(JobMahjongTests.Hand + "Panel_btn/Grid/grid1/2_33");
                    start.Do("click " + JobMahjongTests.Hand + "Panel_btn/Grid/grid1/2_33");
                    start.Shown(JobMahjongTests.Hand + "Panel_btn/8_33");
                    start.Do("frames 40\nclick " + JobMahjongTests.Hand + "Panel_btn/8_33");
                    start.Shown("GameWorld/Desk/0/settlement/Panel_fen/0/Label_+-", 150);
                    // the scores roll up to the server's in a second and a half
                    settlement = start.Do("frames 60\ndump GameWorld/Desk/0/settlement/Panel_fen/0/Label_+-");
                    rank = start.Shown(Match + "Panel_rank", 90);
                    end = start.Shown(Match + "Panel_settlement", 90);
                    // the end's next match: the wheel's sign-up at the table, and the queue again
                    JobCardsTests.Click(start, Match + "Panel_settlement/Container_normal/btn_next");
                    again = start.Shown(SignUp + "titel");
                    JobCardsTests.Click(start, SignUp + "SignBtn", "On_MatchSignUp_Re");
                    waitingAgain = start.Shown(Wait + "/waiting");
                    log = start.Log();
                }
            }

            // from the lobby: hhmj, its wheel page and room, the room's sign-up; gives the wheel page and the sign-up
            static string SignUpAtTheWheel(Start start, out string signUp)
            {
                JobCardsTests.Click(start, Room + "GamePage/SelectGameScroll/Table/1/game_icon");
                JobCardsTests.Click(start, Room + "MainPage/SelectRoomScroll/Table/2");
                string wheel = start.Shown(Room + "WheelPage/SelectRoomScroll/UiGrid/1");
                JobCardsTests.Click(start, Room + "WheelPage/SelectRoomScroll/UiGrid/1");
                signUp = start.Shown(SignUp.TrimEnd('/'));
                JobCardsTests.Click(start, SignUp + "SignBtn", "On_MatchSignUp_Re");
                return wheel;
            }
        }

        readonly Run run;
        public JobQueueMatchTests(Run run) { this.run = run; }

        [Fact]
        public void TheWheelPageListsTheQueueMatchWhoseSignUpEntersItsRoom()
        {
            Assert.Contains("score  text=\"5万\"", run.page);
            Assert.Contains("roomtitles  text=\"1000豆\"", run.page);
            Assert.Contains("titel  text=\"快乐豆转轮赛【1000豆场】\"", run.signUp);
            Assert.Contains("text  text=\"1000快乐豆\"", run.signUp);
            Assert.Contains("<< LoginRoom^3^100^hhmj^2^1", run.log);
        }

        [Fact]
        public void TheTableWaitsInTheQueueAndItsExitLeavesItForTheLobby()
        {
            Assert.Contains("<< MatchPaidui^0", run.log);
            Assert.Matches("btn_tuisai\\s+\\S*\\s*Sprite\\s+Label  text=\"退赛\"\\s+waiting", run.waiting);
            Assert.Contains("<< MatchQuit^0", run.log);
            Assert.Contains("Label_msg  text=\"已退出排队\"", run.left);
            Assert.Contains("Label_name  text=\"player1\"", run.left);
        }

        [Fact]
        public void TheMatchPlaysAHandAndEndsWithItsRanks()
        {
            Assert.Contains("<< PlayAction^2^01^1^J2,8,33", run.log);
            Assert.Contains("Label_+-  text=\"+30\"", run.settlement);
            Assert.Matches("item1\\s+bg_my\\s+rank_my\\s+Label_lv  text=\"\"\\s+Label_name  text=\"player1\"", run.rank);
            Assert.Contains("Label_name  text=\"dave\"", run.rank);
            Assert.Contains("Label  text=\"+6,000\"", run.end);
            Assert.Contains("Label_alert  text=\"恭喜获得冠军\"", run.end);
        }

        [Fact]
        public void TheWheelAtTheTableSignsUpAgainAndWaits()
        {
            Assert.Contains("titel  text=\"快乐豆转轮赛【1000豆场】\"", run.again);
            Assert.Contains("<< MatchSignUp^1^0^1", run.log);
            Assert.Contains("waiting", run.waitingAgain);
            Assert.DoesNotContain("Player: no active object", run.waitingAgain);
        }
    }
}
