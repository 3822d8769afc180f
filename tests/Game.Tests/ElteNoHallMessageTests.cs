/*
 * Drives the hall's GameClient against a GameServer.Server running in-process on a scenario file.
 * It then polls static message queues until the expected wire lines show up. The login answer is
 * looked for in ClientMessageEvent's private dataMessages list, reached by reflection. Sitting
 * down and one play action must leave a play message in TableMessageEvent. Both queues are static,
 * so they are cleared before and after the run.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using ElteNo.CBase;
using ElteNo.GameHall;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The hall's own client (ElteNo.GameHall.GameClient) against the game-server stand-in: what the
    /// server answers reaches the hall's message queue (ClientMessageEvent) and the table's
    /// (TableMessageEvent) in the wire form their dispatchers read.
    /// </summary>
    [Collection("ElteNo")]
    public class ElteNoHallMessageTests
    {
        /// <summary>
        /// Polls every 50 ms for at most 100 rounds, about 5 s, then checks once more so a
        /// condition met during the last sleep still counts.
        /// </summary>
        static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(50);
            return done();
        }

        [Fact]
        public void LoginAnswerReachesClientMessageEventAndADealReachesTableMessageEvent()
        {
            string scenario = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scenario.txt");
            int port = new GameServer.Server(GameServer.Scenario.Load(scenario), 0).Start();
            ClientMessageEvent.ClearMessage();
            TableMessageEvent.ClearMessage();
            ElteNo.GameHall.GameClient client = new ElteNo.GameHall.GameClient(null);
            ArrayList hall = (ArrayList)typeof(ClientMessageEvent).GetField("dataMessages", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            try
            {
                client.startLoginHall(new LoginData { server_ip = "127.0.0.1", server_port = port, username = "alice", userpsw = "pw" });
                Assert.True(WaitFor(() => hall.Contains("On_LoginHallOk^1^1^-")));

                client.startLoginGameRoom("ddz", 2);
                client.site_down(0, -1, null);
                Assert.True(WaitFor(() => client.tableWinIsShow()));
                // Checked before the action, so the play message awaited next can only come from
                // sendPlayAction.
                Assert.False(TableMessageEvent.CheckHasPlayMessage());
                client.sendPlayAction(1, "C0");
                Assert.True(WaitFor(TableMessageEvent.CheckHasPlayMessage));
            }
            finally
            {
                client.LogoutHall();
                ClientMessageEvent.ClearMessage();
                TableMessageEvent.ClearMessage();
            }
        }
    }
}
