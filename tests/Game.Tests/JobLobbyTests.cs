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
            }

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
    }
}
