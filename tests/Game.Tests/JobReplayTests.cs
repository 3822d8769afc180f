using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Playback from the start (Start): the friend lobby's records, then a replay code typed on the records' keypad plays that
    /// part back, a mahjong part and a card game's part, with the server's replay records of the start's scenario, and a code
    /// it does not list is refused. One run plays them all (ReplayRun).
    /// </summary>
    public class JobReplayTests : IClassFixture<JobReplayTests.ReplayRun>
    {
        const string Codes = "GameWorld/Record/InputReplayCode/";
        const string Poker = "GameWorld/PokerPlayback/";

        public class ReplayRun
        {
            public readonly string Game, Records, Mahjong, Cards, CardsNext, Unknown;

            public ReplayRun()
            {
                using (var start = new Start())
                {
                    JobCardsTests.Login(start);
                    JobCardsTests.Click(start, JobCardsTests.Lobby + "Friend");
                    JobCardsTests.Click(start, "GameWorld/FriendLobbyUIResource/FriendPage/RecordShowBtn");
                    Records = JobCardsTests.Until(start, "GameWorld/Record/RecordInfo", "Lab_RoomNum");
                    Mahjong = Replay(start, "5010002", "GameWorld/mahjongplayback", "lbWin");
                    JobCardsTests.Click(start, "GameWorld/mahjongplayback/righttop/btn/btnExit");
                    // the part after the record's two, which the server does not list
                    Unknown = Replay(start, "5010003", "GameWorld/Alert/type0", "Label_msg");
                    JobCardsTests.Click(start, "GameWorld/Alert/type0/btn_center");
                    Cards = Replay(start, "6010001", Poker + "Handpoker", "sprite=3");
                    JobCardsTests.Click(start, Poker + "Menu/center/stepProgress/btnNext");
                    CardsNext = start.Do("frames 40\ndump " + Poker + "Handpoker/ThreePeople/center");
                    Game = start.Log();
                }
            }

            // the code typed anew on the keypad of another's record, and its replay asked for; gives PATH once it shows TEXT
            static string Replay(Start start, string code, string path, string text)
            {
                JobCardsTests.Click(start, "GameWorld/Record/RecordInfo/Btn_OtherRecord");
                JobCardsTests.Click(start, Codes + "keyboard/Btn_reinput");
                foreach (char digit in code)
                    JobCardsTests.Click(start, Codes + "keyboard/keycode" + digit);
                JobCardsTests.Click(start, Codes + "keyCode/Btn_Replay");
                return JobCardsTests.Until(start, path, text);
            }
        }

        readonly ReplayRun run;

        public JobReplayTests(ReplayRun run) { this.run = run; }

        [Fact]
        public void TheRecordsListTheServersFriendRooms()
        {
            Assert.Contains("<< GameRecList^0", run.Game);
            Assert.Contains("Lab_RoomNum  text=\"123456\"", run.Records);
        }

        [Fact]
        public void AMahjongReplayCodePlaysThePartBackToItsSettlement()
        {
            Assert.Contains("<< GameRecPartVideo^1^1^5010002", run.Game);
            // the settlement of the part's end: I won on carol's discard, with its fans
            Assert.Contains("lbWin  text=\"player1\"", run.Mahjong);
            Assert.Contains("lbLose  text=\"carol\"", run.Mahjong);
            Assert.Contains("lbFanName  text=\"平胡\"", run.Mahjong);
        }

        [Fact]
        public void ACardGamesReplayCodeDealsItsHandsAndStepsThroughThePlays()
        {
            Assert.Contains("<< GameRecPartVideo^1^1^6010001", run.Game);
            // the dealt hands of the three seats; the next step plays my 3
            Assert.Contains("3  sprite=3", run.Cards);
            Assert.Contains("17  sprite=17", run.Cards);
            Assert.DoesNotContain("3  sprite=3", run.CardsNext);
            Assert.Contains("4  sprite=4", run.CardsNext);
        }

        [Fact]
        public void AReplayCodeTheServerDoesNotListIsRefused()
        {
            Assert.Contains("<< GameRecPartVideo^1^1^5010003", run.Game);
            Assert.Contains("Label_msg  text=\"回放码不存在\"", run.Unknown);
        }

        [Fact]
        public void AReplayLinkTheGameStartedFromPlaysItsCode()
        {
            // the replay's share link (the Player's -url) carries more parameters after an '&': after the login its code
            // is asked about, and played
            using (var start = new Start(args: "launcher open -url 'PlayBackCode_5010002&from=wx'"))
            {
                start.Shown("GameWorld/Login/Panel_win");
                start.Do("type GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                         "click GameWorld/Login/Panel_win/btn_login");
                Assert.Contains("Label_msg  text=\"是否观看回放码[5010002]的回放？\"", start.Shown("GameWorld/Alert/type0"));
                JobCardsTests.Click(start, "GameWorld/Alert/type0/btn_right");
                Assert.Contains("lbWin  text=\"player1\"", JobCardsTests.Until(start, "GameWorld/mahjongplayback", "lbWin"));
            }
        }
    }
}
