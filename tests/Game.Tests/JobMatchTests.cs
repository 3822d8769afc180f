using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Matches from the start (tests/Game.Tests/Start.cs, the start's own scenario): the mahjong game's championship
    /// room lists its matches, a match's awards, signing up and giving up, and a match that starts as I sign up: its table
    /// waits for the part; given up there, the game goes back to the lobby.
    /// </summary>
    public class JobMatchTests : IClassFixture<JobMatchTests.Run>
    {
        const string Page = "GameWorld/TopPriceMatchSignUp/";

        public class Run
        {
            public readonly string list, awards, signedUp, gaveUp, started, asked, log;

            public Run()
            {
                using (var start = new Start())
                {
                    JobFriendTests.Login(start);
                    start.Do("click GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/Table/1/game_icon");
                    start.Shown("GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/1");
                    start.Do("click GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/1");
                    list = start.Shown(Page + "signUpList");
                    awards = start.Do("click " + Page + "signUpList/list/panel/table/element0/BtnDetails\nframes 60\ndump " + Page + "signUp");
                    signedUp = start.Do("click " + Page + "signUp/right/BtnSignUp\nframes 60\ndump GameWorld/Alert\ndump " + Page + "signUp/right");
                    gaveUp = start.Do("click GameWorld/Alert/base/btn_center\nframes 60\nclick " + Page + "signUp/right/BtnSignUp\nframes 30\n" +
                        "click GameWorld/Alert/type0/btn_right\nframes 60\ndump GameWorld/Alert");
                    // the quick match, which starts as I sign up: its table waits for the first part
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_center");
                    JobCardsTests.Click(start, Page + "signUp/background_head/leftTop/Btnback");
                    JobCardsTests.Click(start, Page + "signUpList/list/panel/table/element1/BtnDetails");
                    JobCardsTests.Click(start, Page + "signUp/right/BtnSignUp", "On_ChampMatchLoginOk");
                    started = start.Shown("GameWorld/ChampinShipUI/Panel_wait");
                    // given up at its table: asked first, then the match is given up and the game leaves its room
                    JobCardsTests.Click(start, "GameWorld/Desk/0/gamemenu/Panel_menu_exit/btn_exit");
                    asked = start.Shown("GameWorld/Alert/base/Label_msg");
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_right", "On_ExitGameRoom");
                    log = start.Log();
                }
            }
        }

        readonly Run run;
        public JobMatchTests(Run run) { this.run = run; }

        [Fact]
        public void TheChampionshipRoomListsItsMatchesAndAMatchItsAwards()
        {
            Assert.Contains("<< LoginRoom^2^10^hhmj^9", run.log);
            Assert.Contains("lb_title  text=\"麻将冠军赛\"", run.list);
            Assert.Contains("lb_reward  text=\"亚军\"", run.awards);
            Assert.Contains("Label_time  text=\"90分钟\"", run.awards);
        }

        [Fact]
        public void AMatchIsSignedUpForThenGivenUp()
        {
            Assert.Contains("<< ChampMatchSignUp^2^01^7^-", run.log);
            Assert.Contains("Label_msg  text=\"报名成功，比赛将在", run.signedUp);
            Assert.Contains("Label_count  text=\"[3a9a2c]13[-]\"", run.signedUp);
            Assert.Contains("<< ChampMatchQuit^1^0^7", run.log);
            Assert.Contains("Label_msg  text=\"已退赛\"", run.gaveUp);
        }

        [Fact]
        public void AMatchThatStartsIsLoggedIntoAndItsTableWaitsForThePart()
        {
            Assert.Contains("<< ChampMatchLogin^1^0^8", run.log);
            Assert.Contains("Label  text=\"正在等待麻将快赛其他玩家开始\"", run.started);
            Assert.Contains("Label_time  text=\"开赛时间：30秒\"", run.started);
        }

        [Fact]
        public void AMatchGivenUpAtItsTableGoesBackToTheLobby()
        {
            Assert.Contains("Label_msg  text=\"确定退出比赛吗？\"", run.asked);
            Assert.Contains("<< ChampMatchGiveUp^1^0^8\n>> On_ChampMatchGiveUp^2^00^8^0\n<< LogoutRoom^0", run.log);
        }
    }
}
