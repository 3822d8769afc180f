using System;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start as README says: login, the lobby's first game, its room list, a room, and the room login on the
    /// game server stand-in (one run of the program, shared by the facts).
    /// </summary>
    public class JobStartTests : IClassFixture<JobStartTests.Run>
    {
        public class Run : IDisposable
        {
            public readonly Start start = new Start();
            public readonly string rooms, server;

            public Run()
            {
                start.Do("frames 300\ntype GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                         "click GameWorld/Login/Panel_win/btn_login\nframes 200");
                rooms = start.Do("click GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/Table/1/game_icon\nframes 100\n" +
                                 "dump GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0\nframes 50");
                server = start.Log("game");
            }

            public void Dispose() { start.Dispose(); }
        }

        readonly Run run;
        public JobStartTests(Run run) { this.run = run; }

        [Fact]
        public void TheFirstGamesClickListsItsRoomsFromTheRoomListConfig()
        {
            // hhmj's room list (spegame/HHMJ 101000017): room 1, under its room type's slot (roomtype_list)
            Assert.Contains("gameid  text=\"hhmj\"", run.rooms);
            Assert.Contains("roomid  text=\"1\"", run.rooms);
        }

        [Fact]
        public void ARoomsClickLogsInToThatRoom()
        {
            Assert.Contains("<< LoginRoom^2^10^hhmj^1", run.server);
            Assert.Contains(">> Svr_EnterRoom^2^10^hhmj^1", run.server);
        }
    }
}
