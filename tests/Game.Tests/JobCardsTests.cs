using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The card games from the start (Start): a hand of each from the lobby's game and room to its settlement and back to the
    /// lobby, as the user clicks it (the bid, the cards, the play and pass buttons, leaving after the hand), against the start's
    /// scenario; a bet of the ball game and of the animal run. One run plays them all (CardsRun); each fact checks a game's part.
    /// The animal run's small win and its next parts play against a scenario of their own (AnimalRun).
    /// </summary>
    public class JobCardsTests : IClassFixture<JobCardsTests.CardsRun>, IClassFixture<JobCardsTests.AnimalRun>
    {
        internal const string Lobby = "GameWorld/RoomUIResource/RoomPanel/";
        const string Menu = "GameWorld/Ddzmenu/ThreePeople/";
        const string Hand = "GameWorld/Handpoker/ThreePeople/anchorbtmpc/mypoker/";
        const string Run = "GameWorld/Animalrun/UIPart/";

        public class CardsRun
        {
            public readonly string Game, Ddz, Jzd, Five, Four, Wangsan, Ball, Bets, Race, Win, Gold;

            public CardsRun()
            {
                using (var start = new Start())
                {
                    Login(start);
                    Ddz = PlayHand(start, 2, "L1-300,600,-300");
                    Jzd = PlayHand(start, 3, "L1-200,400,-200");
                    Five = PlayFriendHand(start, "jzd", "top/0", "FivePeople/anchorcenter/controlbtns/", "FivePeople",
                        "DdzDesk/FivePeople/anchorrt/eventIcon", 2, "firstround/btnmeishi");
                    Four = PlayFriendHand(start, "jzd", "top/1", "FourPeople/0/controlbtns/", "FourPeople",
                        "DdzDesk/FourPeople/2/eventIcon,DdzPoker/FourPeople/s_4/0/redA", 1, "firstround/btnmeishi");
                    Wangsan = PlayFriendHand(start, "wangsan", null, "FourPeople_WS/0/controlbtns/", "FourPeople_WS",
                        "DdzDesk/FourPeople/3/eventIcon", 1, "firstround/btnmeishi", "thirdround/btnone");
                    // the ball game: the second wheel's bet, its result, then back to the lobby
                    Click(start, Lobby + "GamePage/SelectGameScroll/Table/6/game_icon", "On_PoolBall_Connect");
                    Click(start, "GameWorld/PoolBall/Bet/1", "On_PoolBall_Jeton");
                    Ball = Until(start, "GameWorld/PoolBall", "Award");
                    Click(start, "GameWorld/PoolBall/Exit");
                    Until(start, Lobby + "GamePage/SelectGameScroll/Table/1/game_icon");
                    // the animal run: two chips on the cat, one on animal 4, then the bets go at once
                    Click(start, Lobby + "GamePage/SelectGameScroll/Table/5/game_icon", "^FX1,20");
                    start.Do("frames 30");
                    foreach (int animal in new[] { 2, 2, 4 })
                        Click(start, Run + "Bottom/Button/AnimalGroup/Animal" + animal);
                    Bets = start.Do("dump " + Run + "Bottom/Number");
                    Click(start, Run + "Center/BeforeStart/StartNow", "^V1,");
                    // the run, the winner's number counting up to what my bets won, and my gold growing by it
                    Race = Until(start, "GameWorld/Animalrun/Main/Animal", "Move") + start.Dump(Run + "Top/Gold");
                    start.Do("wait 9");
                    Win = Until(start, Run + "Bottom/Number/Number2/Panel", "num  text=\"100\"");
                    Gold = Until(start, Run + "Top/Gold", "100070");
                    Game = start.Log();
                }
            }

            // a game of the lobby (its slot on the game page), its first room; I bid 1, follow bob's pair with my pair of 5s
            // (a click on a card raises the cards of its rank that beat the table's), try my 3 against bob's next play (refused),
            // take it back and pass; bob goes out. Gives the landlord's icon at bob's seat (top right) once he took the
            // bottom cards, and the settlement's screen; then I leave after the hand
            static string PlayHand(Start start, int game, string scores)
            {
                Click(start, Lobby + "GamePage/SelectGameScroll/Table/" + game + "/game_icon");
                Click(start, Lobby + "NormalPage/SelectRoomScroll/UiGrid/0/0");
                Click(start, Menu + "anchorcenterpc/jiaofen/btnone");
                string landlord = Until(start, "GameWorld/DdzDesk/ThreePeople/anchorrt", "dizhupan\n    dizhu\n");
                Click(start, Hand + "5");
                Click(start, Menu + "anchorcenterpc/chupai/btnchupai", "^J20-");
                Click(start, Hand + "3");
                Click(start, Menu + "anchorcenterpc/chupai/btnchupai", "^J20-");
                Click(start, Hand + "3");
                Click(start, Menu + "anchorcenterpc/chupai/btnbuchu", scores);
                string settlement = Until(start, "GameWorld/DdzSettlement", "scoresucess");
                Click(start, Menu + "anthortop/exitpannel/btnexittogol");
                Until(start, Lobby + "GamePage/SelectGameScroll/Table/1/game_icon");
                return landlord + settlement;
            }
        }

        // the animal run against a scenario of its own: a small win, then two more parts, by the button and by the countdown
        public class AnimalRun
        {
            public readonly string Win, Gold, Second, Third, Game;

            public AnimalRun()
            {
                using (var start = new Start(scenario: "tests/Game.Tests/AnimalRunScenario.txt"))
                {
                    Login(start);
                    Click(start, Lobby + "GamePage/SelectGameScroll/Table/5/game_icon", "^FX1,20");
                    // 10 on animal 0, started by the button: the win counts up, then my gold
                    Click(start, Run + "Bottom/Button/AnimalGroup/Animal0");
                    Click(start, Run + "Center/BeforeStart/StartNow", "^V1,");
                    start.Shown(Run + "Bottom/Number/Number0/Panel");
                    Win = Until(start, Run + "Bottom/Number/Number0/Panel", "num  text=\"20\"");
                    Gold = Until(start, Run + "Top/Gold", "100010");
                    // the second part's countdown shows the start button once a bet is made: 10 on animal 1, started by the button
                    start.Shown(Run + "Center/BeforeStart", 120);
                    Click(start, Run + "Bottom/Button/AnimalGroup/Animal1");
                    Second = start.Dump(Run + "Center") + start.Dump(Run + "Bottom/Number/Number1");
                    Click(start, Run + "Center/BeforeStart/StartNow", "^V2,");
                    // the third part: 10 on animal 3 and no click; the countdown's end starts it
                    start.Shown(Run + "Center/BeforeStart", 120);
                    Click(start, Run + "Bottom/Button/AnimalGroup/Animal3");
                    start.Do("wait 20");
                    Third = Until(start, "GameWorld/Animalrun/Main/Animal", "Move");
                    Game = start.Log();
                }
            }
        }

        // a friend table of a game (its tab on the create panel, the game in the tab's group, shown under the group's chosen
        // game), created from the friend lobby; my calls (nothing to call, or nothing and then a bid of 1), my pair of 5s after
        // bob's pair, a pass after his bomb; bob goes out. Gives the head at the top right seat after the calls, the objects
        // SHOWN names (under GameWorld, once they show a sprite), the settlement's screen and the desk's part counter of each
        // of the room's PARTS (the next dealt on my ready on the last one's scores); then the room is dissolved, its end
        // scores, back to the lobby
        static string PlayFriendHand(Start start, string tab, string game, string menu, string seats, string shown, int parts, params string[] calls)
        {
            const string Panel = "GameWorld/CreateTable/CreatTable/";
            Click(start, Lobby + "Friend");
            Click(start, "GameWorld/FriendLobbyUIResource/FriendPage/MainBK/CreateRoom");
            // the tabs stand the last game's first
            string tabs = Until(start, Panel + "tab/Grid", "id  text");
            Click(start, Panel + "tab/Grid/" + Regex.Match(tabs, "(\\d+)\\s+Toggle[^\\n]*\\s+id  text=\"" + tab + "\"").Groups[1].Value + "/Toggle");
            if (game != null)
                Click(start, Panel + "Detail/Items/" + Regex.Match(start.Do("dump " + Panel + "Detail/Items"), "Items\\s+(\\w+)").Groups[1].Value +
                    "/" + game + "/Toggle");
            Click(start, Panel + "CreatBtn");
            // wang san's hand and desk are drawn on the four seats' layout
            string layout = seats.Replace("_WS", string.Empty), desk = string.Empty, settlement = string.Empty;
            for (int part = 1; part <= parts; part++)
            {
                if (part > 1)
                    Click(start, "GameWorld/DdzSettlement/" + seats + "/fTablebuttons/btnContinue", "^H0,0,15,0");
                for (int i = 0; i < calls.Length; i++)
                    Click(start, "GameWorld/Ddzmenu/" + menu + calls[i], i == calls.Length - 1 ? "^J20-" : null);
                if (part == 1)
                {
                    desk = start.Do("frames 100\ndump GameWorld/DdzDesk/" + seats + "/anchorrt/chair/man/headobj");
                    foreach (string path in shown.Split(','))
                        desk += Until(start, "GameWorld/" + path, "sprite=");
                }
                Click(start, "GameWorld/Handpoker/" + layout + "/anchorbtm/mypoker/5");
                Click(start, "GameWorld/Ddzmenu/" + menu + "chupai/btnchupai", "^J20-");
                Click(start, "GameWorld/Ddzmenu/" + menu + "chupai/btnbuchu", "^L");
                settlement += Until(start, "GameWorld/DdzSettlement/" + seats, "scoresucess") +
                    Regex.Match(start.Dump("GameWorld/DdzDesk/" + layout), "friendgamecount(\n +\\w+  text=\"[^\"]*\")*").Value;
            }
            // dissolving after the part is a vote: the room is dissolved, its end scores, back
            Click(start, "GameWorld/DdzSettlement/" + seats + "/fTablebuttons/btnCancerRoom");
            Click(start, "GameWorld/Alert/base/btn_right", "On_Exit_FriendRoom^3^000^2^0^9");
            Click(start, "GameWorld/Alert/type0/btn_center");
            settlement += start.Shown("GameWorld/DdzFriendTable/totalSettment");
            Click(start, "GameWorld/DdzFriendTable/totalSettment/buttons/btnback");
            Until(start, Lobby + "GamePage/SelectGameScroll/Table/1/game_icon");
            return desk + settlement;
        }

        internal static void Login(Start start)
        {
            start.Do("frames 300\ntype GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12");
            Click(start, "GameWorld/Login/Panel_win/btn_login");
            Until(start, Lobby + "GamePage/SelectGameScroll/Table/1/game_icon");
        }

        // a click, again after some frames while its object is not up yet or the game's input is locked; then frames until
        // the game server has sent ANSWER
        internal static void Click(Start start, string path, string answer = null)
        {
            int from = start.Log().Length;
            for (int i = 0; i < 60 && Regex.IsMatch(start.Do("click " + path), "Player: (input is locked|no active object)"); i++)
                start.Do("frames 10");
            for (int i = 0; i < 60 && answer != null && start.Log().IndexOf(answer, from) < 0; i++)
                start.Do("frames 10");
        }

        // frames until PATH is on the screen holding TEXT (about 10 s at most); gives its dump
        internal static string Until(Start start, string path, string text = "")
        {
            string dump = string.Empty;
            for (int i = 0; i < 30 && (dump.Length == 0 || dump.Contains("no active object at") || !dump.Contains(text)); i++)
                dump = start.Do("frames 10\ndump " + path);
            return dump;
        }

        readonly CardsRun run;
        readonly AnimalRun animal;

        public JobCardsTests(CardsRun run, AnimalRun animal) { this.run = run; this.animal = animal; }

        // the hand of that game's room as the server logged it: the requests my clicks made and what came back
        string Logged(string game)
        {
            int from = run.Game.IndexOf("<< LoginRoom^2^10^" + game + "^");
            return run.Game.Substring(from, run.Game.IndexOf("<< LogoutRoom", from) - from);
        }

        static void PlaysTheClickedCards(string hand)
        {
            // my bid and my pair of 5s (the card clicked raised its pair) went as clicked and were shown to the table
            Assert.Contains("<< PlayAction^2^01^1^I01\n>> #1#On_MessageFromClient^1^1^I001", hand);
            Assert.Contains("<< PlayAction^2^01^1^K18,5\n>> #1#On_MessageFromClient^1^1^K018,5;", hand);
            // the lone 3 against bob's play was refused (my turn again); the pass after it ended the hand
            Assert.Contains("<< PlayAction^2^01^1^K3\n>> #1#On_MessageFromClient^1^1^J20-", hand);
            Assert.Contains("<< PlayAction^2^01^1^K\n>> #1#On_MessageFromClient^1^1^K0", hand);
            // ready for the next hand, then leaving it for the lobby
            Assert.Contains("<< PlayAction^2^01^1^B23\n>> On_ExitGameRoom", hand);
        }

        [Fact]
        public void DdzHandGoesFromTheLobbyToItsSettlementAndBack()
        {
            string hand = Logged("ddz");
            // a table of the room's three seats
            Assert.Contains(">> Svr_Table^3^000^1^3^0", hand);
            PlaysTheClickedCards(hand);
            // bob took the bottom cards: the landlord's icon at his seat; the server's scores: bob won, carol and I lost
            Assert.Matches("dizhupan\\s+dizhu\n", run.Ddz);
            Assert.Matches("scorefail\\s+Label  text=\"-300\"", run.Ddz);
            Assert.Matches("scoresucess\\s+Label  text=\"\\+600\"", run.Ddz);
        }

        [Fact]
        public void JzdHandGoesFromTheLobbyToItsSettlementAndBack()
        {
            string hand = Logged("jzd");
            Assert.Contains(">> Svr_Table^3^000^1^3^0", hand);
            PlaysTheClickedCards(hand);
            Assert.Matches("dizhupan\\s+dizhu\n", run.Jzd);
            Assert.Matches("scoresucess\\s+Label  text=\"\\+400\"", run.Jzd);
        }

        [Fact]
        public void TheFriendTablesCardGamesGoFromTheLobbyToTheirSettlementAndBack()
        {
            foreach (string game in new[] { "jzdfive", "jzdfour", "wangsan" })
            {
                int from = run.Game.IndexOf("^" + game + "^0^8^");
                string hand = run.Game.Substring(from, run.Game.IndexOf("<< LogoutRoom", from) - from);
                // the friend table of the game's seats, my pair of 5s as clicked, the pass, the server's scores, then the room dissolved
                Assert.Contains(">> Svr_Table^3^000^1^" + (game == "jzdfive" ? 5 : 4) + "^0", hand);
                Assert.Contains("<< PlayAction^2^01^1^K18,5\n>> #1#On_MessageFromClient^1^1^K018,5;", hand);
                Assert.Contains("<< PlayAction^2^01^1^K\n>> #1#On_MessageFromClient^1^1^K0", hand);
            }
            // bob called to play alone and won: his +40 (a tenth of the server's 400) and my -10
            Assert.Matches("scorefail\\s+Label  text=\"-10\"", run.Five);
            Assert.Matches("scoresucess\\s+Label  text=\"\\+40\"", run.Five);
            // the five seats' second part, a plain hand that bob won (rate 1, mode 2): the losers' banner of the mode whose win
            // banner is getOne
            Assert.Matches("effect\\s+wasgetOne\n", run.Five);
            // the part counted from its deal (1 of 8), the room's end scores after the vote: bob's +80 (+40 a part) at five seats
            foreach (string table in new[] { run.Five, run.Four, run.Wangsan })
                Assert.Matches("friendgamecount(\\s+\\w+  text=\"[^\"]*\")*\\s+cur  text=\"1\"\\s+total  text=\"/8\"", table);
            Assert.Matches("name  text=\"bob\"[^\\n]*\\s+uid  text=\"ID:20001\"\\s+score\\s+win  text=\"\\+80\"", run.Five);
            Assert.Matches("name  text=\"bob\"[^\\n]*\\s+uid  text=\"ID:20001\"\\s+score\\s+win  text=\"\\+30\"", run.Wangsan);
            // carol, at the top right, shows the big king she holds (daguodi): her head turns to its holder's
            Assert.Contains("head  sprite=ddz-513", run.Five);
            // the event shown at each table, on the seat it names: carol's big king, carol's and dave's red aces
            Assert.Matches("eventIcon\\s+event0  sprite=小图标-大王", run.Five);
            Assert.Matches("eventIcon\\s+event0  sprite=红a", run.Four);
            Assert.Matches("eventIcon\\s+event0  sprite=红a", run.Wangsan);
            // jzdfour's red aces in the hand: their clip over, my heart ace's face in its slot
            Assert.Matches("redA\\s+down\\s+0  sprite=s14", run.Four);
            Assert.DoesNotContain("head  sprite=ddz-513", run.Four);
            Assert.Matches("scoresucess\\s+Label  text=\"\\+30\"", run.Four);
            Assert.Matches("scoresucess\\s+Label  text=\"\\+30\"", run.Wangsan);
            // wang san's calls: nothing in the first round, a bid of 1
            Assert.Contains("<< PlayAction^2^01^1^I00\n", run.Game);
            Assert.Contains("<< PlayAction^2^01^1^I21\n", run.Game);
        }

        [Fact]
        public void BallGameShowsItsWheelsTakesABetAndShowsItsAward()
        {
            // the server's wheels, the bet on the second, where the ball landed and the field of its wheel that it won
            Assert.Matches("1\\s+0  text=\"5000金币\"\\s+1  text=\"50钻石\"\\s+2  text=\"2金蛋\"", run.Ball);
            Assert.Contains("<< PoolBallJeton^2^00^1^0\n>> On_PoolBall_Jeton^6^000000^0^1^0^1^0^10", run.Game);
            Assert.Matches("Field  text=\"0\"\\s+Award  text=\"50钻石\"", run.Ball);
            Assert.Contains("<< PoolBallLogout", run.Game);
        }

        [Fact]
        public void AnimalRunTakesMyBetsRunsThePartAndPaysTheWin()
        {
            // chips of 10: 20 on the cat, 10 on animal 4
            Assert.Matches("Number2\\s+Label  text=\"20\"\\s+Number3\\s+Label  text=\"0\"\\s+Number4\\s+Label  text=\"10\"", run.Bets);
            // the bets as one count an animal, the part's run, its result (the cat won, my bets won 100) and my gold
            Assert.Contains("<< PlayAction^2^01^1^A0,0,20,0,10,0\n>> #1#On_AnimalRun_Start^2^00^1^2\n>> #1#On_MessageFromClient^1^1^V1,2,0,100\n" +
                ">> Svr_Site^9^001010111^1^0^10001^player1^100070", run.Game);
            // the six run, my gold less my bets; the cat's number shows my 20 and what it won; my gold grows by the win
            Assert.Equal(6, Regex.Matches(run.Race, "Animal\\dMove").Count);
            Assert.Contains("Label  text=\"99970\"", run.Race);
            Assert.Matches("Label  text=\"20\"\\s+num  text=\"100\"", run.Win);
            Assert.Contains("Label  text=\"100070\"", run.Gold);
        }

        [Fact]
        public void AnimalRunCountsASmallWinAndStartsItsNextParts()
        {
            // 10 on animal 0 (odds 2) won 20: the winner's number counts up to it, my gold to the server's
            Assert.Contains("<< PlayAction^2^01^1^A10,0,0,0,0,0\n>> #1#On_AnimalRun_Start^2^00^1^0\n>> #1#On_MessageFromClient^1^1^V1,0,0,20\n" +
                ">> Svr_Site^9^001010111^1^0^10001^player1^100010", animal.Game);
            Assert.Contains("num  text=\"20\"", animal.Win);
            Assert.Contains("Label  text=\"100010\"", animal.Gold);
            // the second part: the countdown's start button, my bet, sent by the button
            Assert.Matches("BeforeStart\\s+StartNow", animal.Second);
            Assert.Contains("Label  text=\"10\"", animal.Second);
            Assert.Contains("<< PlayAction^2^01^1^A0,10,0,0,0,0\n", animal.Game);
            // the third part, sent by the countdown's end, runs
            Assert.Contains("<< PlayAction^2^01^1^A0,0,0,10,0,0\n", animal.Game);
            Assert.Equal(6, Regex.Matches(animal.Third, "Animal\\dMove").Count);
        }
    }
}
