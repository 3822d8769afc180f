using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using BririBex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start: Main's Start (GameFacade.Startup) loads the config list and the config bundle from the
    /// config/update server stand-in (stubs/ConfigServer) and brings up the login view.
    /// </summary>
    public class JobStartTests : IDisposable
    {
        static readonly MethodInfo update = typeof(Main).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly FieldInfo configValue = typeof(RALREVANConfigManager).GetField("_configValue", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly string[] heads = { "configServerHeadNew", "_backUpConfigServerHead", "updateServerHeadNew" };
        // the server heads and the loaded config as they were before the test
        readonly string[] saved = Array.ConvertAll(heads, key => PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : null);
        readonly object savedConfig = configValue.GetValue(RALREVANConfigManager.instance);

        /// <summary>
        /// Puts the server heads and the config back as the other tests' harnesses set them: a later test's Main
        /// then does not start up against this test's server, and a later hall login does not take this config
        /// into the lobby's entry (which holds the hall's messages until the lobby's scene is up).
        /// </summary>
        public void Dispose()
        {
            configValue.SetValue(RALREVANConfigManager.instance, savedConfig);
            for (int i = 0; i < heads.Length; i++)
                if (saved[i] == null)
                    PlayerPrefs.DeleteKey(heads[i]);
                else
                    PlayerPrefs.SetString(heads[i], saved[i]);
            PlayerPrefs.Save();
        }

        static string Here([CallerFilePath] string path = "") { return Path.GetDirectoryName(path); }

        [Fact]
        public void Startup_LoadsTheConfigAndShowsTheLoginView()
        {
            string folder = Path.Combine(Here(), "..", "..", "stubs", "ConfigServer", "config");
            int port = new ConfigServer.Server(folder, 0).Start();
            // the server heads, saved as the game saves them (the Player's -config option does the same)
            string head = RALREVANDesEncrypt.Encrypt("http://127.0.0.1:" + port);
            foreach (string key in heads)
                PlayerPrefs.SetString(key, head);
            if (Main.instance == null)
            {
                var world = new GameObject("GameWorld");
                world.SetActive(false);
                Main main = world.AddComponent<Main>();
                main.common = new GameObject("common");
                typeof(Main).GetField("_singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
                // awake as the launcher's start leaves it (its Awake checks this process's arguments)
                typeof(Behaviour).GetField("awoken", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, true);
                world.SetActive(true);
            }
            // Main's Start: the facade's startup (which marks the hall's init as not done: the other tests' hall keeps it)
            bool initComplete = ElteNo.GameHall.ClientMessageEvent.InitComplete;
            typeof(Main).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main.instance, null);
            var login = (RALREVANLoginMController)GameFacade.Instance.RetrieveMediator("LoginMediator");
            for (int i = 0; i < 600 && (login.ViewComponent == null || login.ViewComponent._view == null); i++)
            {
                Thread.Sleep(5);
                PlayerLoop.Frame();
                // Main's Update, which the frame loop does not call on a Main that skipped its Awake
                update.Invoke(Main.instance, null);
            }
            ElteNo.GameHall.ClientMessageEvent.InitComplete = initComplete;

            Assert.NotNull(login.ViewComponent);
            Assert.NotNull(login.ViewComponent._view);

            // the hall login's "gameconfig" fills the room proxy's game list from the loaded game_list: each hall game
            // with a table is there under its type's name, with the numeric room config id that a room login reads, and a
            // click on it (RALREVANRoomVController.Prog_SetConfig) gives back the hall's id of the game
            GameFacade.Instance.SendNotification("gameconfig");
            foreach (string gameid in "hhmj,ddz,jzd,jzdfive,dwkp,ysmj,mcmj,tdhmj,jzdfour,wangsan,ndgmj,zjmj,hxmj".Split(','))
            {
                string type = ElteNo.CBase.GlobalVar.GetGameIdType(gameid).ToString();
                Assert.True(RALREVANRoomPController.gameroomListVriSuf.ContainsKey(type), gameid);
                uint.Parse(RALREVANRoomPController.gameroomListVriSuf[type].game_csv);
                Assert.Equal(gameid, ElteNo.CBase.GlobalVar.GetGameID((ElteNo.CBase.GameId_Type)Enum.Parse(typeof(ElteNo.CBase.GameId_Type), type)));
            }

            // a room login's update check (startupdategameassets' CheckUpdateList) loads the game's own configs, the
            // room list among them under the game's room config id, which its room login then lists
            string gameId = ElteNo.CBase.GlobalVar.GAME_ID;
            ElteNo.CBase.GlobalVar.GAME_ID = "hhmj";
            bool listChecked = false;
            RALREVANAssetsManager.Instance.CheckUpdateList((isUpdate, sizeSum) => listChecked = true);
            for (int i = 0; i < 600 && !listChecked; i++)
            {
                Thread.Sleep(5);
                PlayerLoop.Frame();
            }
            ElteNo.CBase.GlobalVar.GAME_ID = gameId;
            ElteNo.GameHall.ClientMessageEvent.InitComplete = initComplete;
            Assert.True(listChecked);
            uint roomConfig = uint.Parse(RALREVANRoomPController.gameroomListVriSuf[ElteNo.CBase.GlobalVar.GetGameIdType("hhmj").ToString()].game_csv);
            ElteNo.CBase.GameRoomList.InitRoomList(RALREVANConfigManager.instance.GetCur(roomConfig), "hhmj");
            Assert.Equal(4, ElteNo.CBase.GameRoomList.GetRoomById("hhmj", 1).site_count);
        }
    }
}
