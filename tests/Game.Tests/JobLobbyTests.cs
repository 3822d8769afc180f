using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lobby after a login from the start (the start's own scenario): the player's gold and name, and the bug
    /// report's message for a too-short text (one run of the program, shared by the facts).
    /// </summary>
    public class JobLobbyTests : IClassFixture<JobLobbyTests.Run>
    {
        public class Run : IDisposable
        {
            public readonly Start start = new Start();
            public readonly string player, bug;

            public Run()
            {
                start.Shown("GameWorld/Login/Panel_win");
                start.Do("type GameWorld/Login/Panel_win/input_name lobbyist\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                         "click GameWorld/Login/Panel_win/btn_login");
                player = start.Shown("GameWorld/LobbyUIResource/bottomleft");
                start.Do("click GameWorld/LobbyUIResource/topright/btn_set");
                start.Shown("GameWorld/CommonLobbyUIResource/center/Panel/menu");
                start.Do("click GameWorld/CommonLobbyUIResource/center/Panel/menu/btn_bug");
                start.Shown("GameWorld/QA/FeedbackPage/FeedbackInput");
                start.Do("type GameWorld/QA/FeedbackPage/FeedbackInput too short\nclick GameWorld/QA/FeedbackPage/Submit_Btn");
                start.Shown("GameWorld/QA/FeedbackPage/Errorbox");
                bug = start.Dump("GameWorld/QA/FeedbackPage");

                // the hall server stopped and started again while the lobby shows: the network notice, then a room is entered
                start.Do("click GameWorld/QA/QA_Back");
                start.Shown(Games + "Table/1/game_icon");
                down = start.RestartServer("wait 1\ndump common/Res_loadin_g(Clone)");
                for (int i = 0; i < 60 && !start.Dump("common/Res_loadin_g(Clone)/Texture").Contains("no active object"); i++)
                    start.Do("frames 10");
                start.Do("click " + Games + "Table/1/game_icon");
                start.Shown("GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/0");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/0");
                start.Shown("GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
                back = start.Shown("GameWorld/Desk/0/gameinfo/Panel_playerinfo/1");
                hall = start.Log();
            }

            const string Games = "GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/";
            public readonly string down, back, hall;

            public void Dispose() { start.Dispose(); }
        }

        readonly Run run;
        public JobLobbyTests(Run run) { this.run = run; }

        [Fact]
        public void LobbyShowsTheGoldAndNameTheServersUserInfoSends()
        {
            Assert.Contains("Label_gold  text=\"100000\"", run.player);
            Assert.Contains("Label_name  text=\"lobbyist\"", run.player);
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
