using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The mahjong games from the start (one run of the program, shared by the facts): login, a game of the lobby, its
    /// plain room type, a room, and a whole hand at the table on the game server stand-in (the start's scenario, its
    /// mahjong section): the deal shows my hand, I play out the clicked tile, the gang on the next seat's discard is
    /// offered and taken, I draw the winning tile and win, the settlement shows the server's scores, and the hand's end
    /// (leaving after it, as asked during the hand) brings me back to the lobby.
    /// </summary>
    public class JobMahjongTests : IClassFixture<JobMahjongTests.Run>
    {
        public const string Hand = "GameWorld/Desk/0/handcard/";

        /// <summary>What a hand at a game's table showed, and the server's log of it.</summary>
        public class Played
        {
            public string dealt, offer, outOfTurn, win, settlement, lobby, server;
        }

        public class Run : IDisposable
        {
            public readonly Start start = new Start();
            public readonly Played hhmj;

            public Run()
            {
                start.Shown("GameWorld/Login/Panel_win");
                start.Do("type GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                         "click GameWorld/Login/Panel_win/btn_login");
                start.Shown("GameWorld/LobbyUIResource/bottomleft/player");
                hhmj = Play(start, 1);
            }

            public void Dispose() { start.Dispose(); }
        }

        /// <summary>
        /// From the lobby, the game at ICON's slot: its first room type, its first room, and the hand.
        /// </summary>
        public static Played Play(Start start, int icon)
        {
            Played p = new Played();
            int from = start.Log().Length;
            start.Do("click GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/Table/" + icon + "/game_icon");
            if (!start.Shown("GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/0", 10).Contains("Player: no active"))
                start.Do("click GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/0");
            start.Shown("GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
            start.Do("click GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
            // the deal: my tiles, the drawn one in slot 14, once the deal's show lets them be clicked
            start.Shown(Hand + "Panel/card/14");
            p.dealt = start.Do("frames 90\ndump " + Hand + "Panel/card");
            start.Do("click " + Hand + "Panel/card/14");
            // the next seat's 33 offers me a gang; my tiles are not mine to play now
            p.offer = start.Shown(Hand + "Panel_btn/Grid/grid1/2_33");
            int before = start.Log().Length;
            start.Do("click " + Hand + "Panel/card/1\nframes 15");
            p.outOfTurn = start.Log().Substring(before);
            // the gang, then leaving after this hand (the menu's toggle) and the win on the drawn tile
            start.Do("click " + Hand + "Panel_btn/Grid/grid1/2_33");
            start.Shown(Hand + "Panel_btn/8_33");
            // (a button's press holds the input for its effect's second)
            p.win = start.Do("frames 40\nclick GameWorld/Desk/0/gamemenu/Panel_menu_exit/btn_state\nclick " + Hand + "Panel_btn/8_33");
            start.Shown("GameWorld/Desk/0/settlement/Panel_fen/0/Label_+-", 90);
            // the scores roll up to the server's in a second and a half
            p.settlement = start.Do("frames 60\ndump GameWorld/Desk/0/settlement/Panel_fen");
            for (int i = 0; i < 120 && !start.Log().Substring(from).Contains("<< LogoutRoom"); i++)
                start.Do("frames 10");
            p.lobby = start.Do("frames 30\ndump GameWorld/Desk\ndump GameWorld/LobbyUIResource/bottomleft/player");
            p.server = start.Log().Substring(from);
            return p;
        }

        readonly Run run;
        public JobMahjongTests(Run run) { this.run = run; }

        [Fact]
        public void HhmjDealsMyHandAndPlaysOutTheClickedTile()
        {
            Assert.Matches("14  sprite=\\S*  toggle=off\\s+Sprite  sprite=35", run.hhmj.dealt);
            Assert.Contains("<< PlayAction^2^01^1^K35", run.hhmj.server);
            Assert.Contains(">> #1#On_MessageFromClient^1^1^K0,0,35", run.hhmj.server);
        }

        [Fact]
        public void HhmjOffersTheGangAndAClickOutOfTurnSendsNothing()
        {
            Assert.Contains("2_33", run.hhmj.offer);
            Assert.DoesNotContain("<<", run.hhmj.outOfTurn);
            Assert.Contains("<< PlayAction^2^01^1^J1,2,33", run.hhmj.server);
        }

        [Fact]
        public void HhmjWinsShowsTheServersScoresAndGoesBackToTheLobby()
        {
            Assert.DoesNotContain("Player:", run.hhmj.win);
            Assert.Contains("<< PlayAction^2^01^1^J2,8,", run.hhmj.server);
            Assert.Matches("0(\\s+\\S.*\\n)*?\\s+Label_\\+-  text=\"\\+30\"", run.hhmj.settlement);
            Assert.Matches("1(\\s+\\S.*\\n)*?\\s+Label_\\+-  text=\"-10\"", run.hhmj.settlement);
            // the hand's end with leaving asked (B23) continues with H3, which ends my stay in the room
            Assert.Contains("<< PlayAction^2^01^1^H3", run.hhmj.server);
            Assert.True(run.hhmj.server.Contains("<< LogoutRoom"), run.hhmj.server.Substring(run.hhmj.server.Length - 1500));
            Assert.Contains("Player: no active object at GameWorld/Desk", run.hhmj.lobby);
            Assert.Contains("Label_name  text=\"player1\"", run.hhmj.lobby);
        }
    }

    /// <summary>
    /// The game server stand-in stopped and started again while I sit at a mahjong table mid-hand (a run of its own).
    /// </summary>
    public class JobMahjongServerRestartTests
    {
        [Fact]
        public void TheServerStartedAgainAtTheTableRecoversTheHand()
        {
            using (Start start = new Start())
            {
                start.Shown("GameWorld/Login/Panel_win");
                start.Do("type GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                         "click GameWorld/Login/Panel_win/btn_login");
                start.Shown("GameWorld/LobbyUIResource/bottomleft/player");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/Table/1/game_icon");
                start.Shown("GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/0");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/0");
                start.Shown("GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
                start.Shown(JobMahjongTests.Hand + "Panel/card/14");
                start.RestartServer();
                // the client logs in again and the table asks the new server for the hand
                for (int i = 0; i < 90 && !start.Log().Contains("#1#On_MessageFromClient^1^1^@D"); i++)
                    start.Do("frames 10");
                string hand = start.Do("frames 90\ndump " + JobMahjongTests.Hand + "Panel/card");
                Assert.Matches("14  sprite=\\S*  toggle=off\\s+Sprite  sprite=35", hand);
                // and it goes on: the clicked tile is played out to the new server (its log since it listens)
                start.Do("click " + JobMahjongTests.Hand + "Panel/card/14\nframes 30");
                string again = start.Log().Substring(start.Log().LastIndexOf("listening", StringComparison.Ordinal));
                Assert.Contains("<< ReLogin^6^010010^", again);
                Assert.Contains("<< PlayAction^2^01^1^C0", again);
                Assert.Contains("<< PlayAction^2^01^1^K35", again);
            }
        }
    }
}
