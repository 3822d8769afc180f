using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Matches from the start (tests/Game.Tests/Start.cs, the start's own scenario): the mahjong game's championship
    /// room lists its matches, a match's awards, signing up and giving up, and a quick match that I am logged into as I
    /// sign up: its table waits, counting down to the part; at its time the match starts by itself, the others sit down,
    /// the hand is dealt and played out, my rank shows and the match ends with my place and award, back to the lobby.
    /// Signed up again, the match given up at its table goes back to the lobby.
    /// </summary>
    public class JobMatchTests : IClassFixture<JobMatchTests.Run>
    {
        const string Page = "GameWorld/TopPriceMatchSignUp/";
        const string Champ = "GameWorld/ChampinShipUI/";

        public class Run
        {
            public readonly string list, awards, signedUp, gaveUp, started, counting, dealt, ranks, ended, lobby, asked, log;

            public Run()
            {
                using (var start = new Start())
                {
                    JobFriendTests.Login(start);
                    list = ChampionshipRoom(start);
                    awards = start.Do("click " + Page + "signUpList/list/panel/table/element0/BtnDetails\nframes 60\ndump " + Page + "signUp");
                    signedUp = start.Do("click " + Page + "signUp/right/BtnSignUp\nframes 60\ndump GameWorld/Alert\ndump " + Page + "signUp/right");
                    gaveUp = start.Do("click GameWorld/Alert/base/btn_center\nframes 60\nclick " + Page + "signUp/right/BtnSignUp\nframes 30\n" +
                        "click GameWorld/Alert/type0/btn_right\nframes 60\ndump GameWorld/Alert");
                    // the quick match, which starts 20 s after I sign up: its table waits for the first part, counting down
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_center");
                    JobCardsTests.Click(start, Page + "signUp/background_head/leftTop/Btnback");
                    SignUpQuickMatch(start);
                    started = start.Shown(Champ + "Panel_wait");
                    counting = start.Do("wait 3\ndump " + Champ + "Panel_wait");
                    // at its time the others sit down and the hand is dealt; I play it out and win, as at a gold room
                    start.Shown(JobMahjongTests.Hand + "Panel/card/14", 150);
                    dealt = start.Do("frames 90\ndump " + JobMahjongTests.Hand + "Panel/card\ndump GameWorld/Desk/0/gamemenu/topleft/championship");
                    JobCardsTests.Click(start, JobMahjongTests.Hand + "Panel/card/14");
                    JobCardsTests.Click(start, JobMahjongTests.Hand + "Panel_btn/Grid/grid1/2_33");
                    start.Shown(JobMahjongTests.Hand + "Panel_btn/8_33");
                    start.Do("frames 40");
                    JobCardsTests.Click(start, JobMahjongTests.Hand + "Panel_btn/8_33");
                    // after the hand's settlement my rank while the other tables play, then the match's end: my place
                    ranks = start.Shown(Champ + "Panel_message", 120);
                    ended = start.Shown(Champ + "Panel_settlement", 120);
                    JobCardsTests.Click(start, Champ + "Panel_settlement/btn_back");
                    lobby = start.Shown("GameWorld/LobbyUIResource/bottomleft/player");
                    // signed up again and given up at its table: asked first, then the match is given up and the game
                    // leaves its room
                    ChampionshipRoom(start);
                    SignUpQuickMatch(start);
                    start.Shown(Champ + "Panel_wait");
                    JobCardsTests.Click(start, "GameWorld/Desk/0/gamemenu/Panel_menu_exit/btn_exit");
                    asked = start.Shown("GameWorld/Alert/base/Label_msg");
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_right", "<< LogoutRoom");
                    log = start.Log();
                }
            }

            // the mahjong game's championship room from the lobby: its list of matches
            static string ChampionshipRoom(Start start)
            {
                start.Do("click GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/Table/1/game_icon");
                start.Shown("GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/1");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/1");
                return start.Shown(Page + "signUpList");
            }

            static void SignUpQuickMatch(Start start)
            {
                JobCardsTests.Click(start, Page + "signUpList/list/panel/table/element1/BtnDetails");
                JobCardsTests.Click(start, Page + "signUp/right/BtnSignUp", "On_ChampMatchLoginOk");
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
            // the server's 20 s, counting down while the table waits
            int first = Left(run.started), later = Left(run.counting);
            Assert.InRange(first, 17, 20);
            Assert.InRange(later, 1, first - 3);
        }

        static int Left(string wait) { return int.Parse(Regex.Match(wait, "Label_time  text=\"开赛时间：(\\d+)秒\"").Groups[1].Value); }

        [Fact]
        public void AtItsTimeTheMatchDealsShowsMyRankAndEndsWithMyPlaceAndAward()
        {
            Assert.Matches("14  sprite=\\S*  toggle=off\\s+Sprite  sprite=35", run.dealt);
            Assert.Matches("bg_rank\\s+Label  text=\"1\"\\s+Label_totle  text=\"/4\"", run.dealt);
            Assert.Contains("<< PlayAction^2^01^1^J2,8,33", run.log);
            Assert.Contains("Label_rank  text=\"1/4\"", run.ranks);
            Assert.Contains("Label_score  text=\"30\"", run.ranks);
            Assert.Contains("Label_rank  text=\"1\"", run.ended);
            Assert.Contains("Label_award  text=\"获得奖品：10000快乐豆\"", run.ended);
            Assert.Contains("Label_name  text=\"player1\"", run.lobby);
        }

        [Fact]
        public void TheMatchsEndNamesItsGame()
        {
            Assert.Contains("Label_desc  text=\"黄骅麻将\\n麻将快赛 共计4人比赛\"", run.ended);
        }

        [Fact]
        public void AMatchGivenUpAtItsTableGoesBackToTheLobby()
        {
            Assert.Contains("Label_msg  text=\"确定退出比赛吗？\"", run.asked);
            Assert.Contains("<< ChampMatchGiveUp^1^0^8\n>> On_ChampMatchGiveUp^2^00^8^0\n<< LogoutRoom^0", run.log);
        }
    }
}
