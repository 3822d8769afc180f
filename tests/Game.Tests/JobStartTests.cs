using System;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start: a new account registered from the login screen and logged in, the lobby's first game, its room types, a
    /// type's room list, a room, and the room login on the game server stand-in (one run of the program, shared by the facts).
    /// </summary>
    public class JobStartTests : IClassFixture<JobStartTests.Run>
    {
        public class Run : IDisposable
        {
            public readonly Start start = new Start();
            public readonly string registered, player, types, rooms, server;

            public Run()
            {
                const string Reg = "GameWorld/Login/Panel_reg/";
                start.Shown("GameWorld/Login/Panel_win");
                start.Do("click GameWorld/Login/Panel_win/btn_reg\ntype " + Reg + "input_account newbie7\ntype " + Reg + "input_pwd secret123\n" +
                         "type " + Reg + "input_cpwd secret123\ntype " + Reg + "input_name 张三\ntype " + Reg + "input_id 11010519491231002X\n" +
                         "click " + Reg + "btn_register");
                registered = start.Shown("GameWorld/Login/PanelRegFinish");
                start.Do("click GameWorld/Login/PanelRegFinish/bg/btnStartGame");
                player = start.Shown("GameWorld/LobbyUIResource/bottomleft/player");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/GamePage/SelectGameScroll/Table/1/game_icon");
                types = start.Shown("GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/MainPage/SelectRoomScroll/Table/0");
                rooms = start.Shown("GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid");
                start.Do("click GameWorld/RoomUIResource/RoomPanel/NormalPage/SelectRoomScroll/UiGrid/0/0");
                for (int i = 0; i < 30 && !start.Log("game").Contains(">> Svr_EnterRoom"); i++)
                    start.Do("frames 10");
                server = start.Log("game");
            }

            public void Dispose() { start.Dispose(); }
        }

        readonly Run run;
        public JobStartTests(Run run) { this.run = run; }

        [Fact]
        public void ANewAccountRegistersAndLogsIn()
        {
            Assert.Contains("title  text=\"注册成功\"", run.registered);
            Assert.Contains("Label_name  text=\"newbie7\"", run.player);
        }

        [Fact]
        public void TheFirstGamesClickShowsItsRoomTypesAndATypesClickItsRooms()
        {
            // hhmj's room list (spegame/HHMJ 101000017) has three types (普通场, 冠军赛, 转轮赛), each in the slot roomtype_list gives it
            Assert.Contains("text  text=\"普通场\"", run.types);
            Assert.Contains("text  text=\"冠军赛\"", run.types);
            // the plain type's room 1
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
