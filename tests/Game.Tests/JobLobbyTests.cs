using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using BririBex;
using ElteNo.CBase;
using ElteNo.GameHall;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lobby after a login through the game-server stand-in with the start's own scenario
    /// (stubs/GameServer/scenario.txt): the player's gold and chat name, and the challenge task's bar.
    /// </summary>
    public class JobLobbyTests : IClassFixture<JobLobbyTests.HallLogout>
    {
        /// <summary>
        /// After the last of these tests the hall client logs out, so the next login connects afresh.
        /// </summary>
        public class HallLogout : IDisposable
        {
            public void Dispose() { XDataMessage.LogoutHall(); }
        }

        static bool ready;
        static string Here([CallerFilePath] string path = "") { return Path.GetDirectoryName(path); }
        static readonly MethodInfo update = typeof(Main).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// The scene's part (Main on GameWorld), the panels' entries of the downloaded ui list, and a hall
        /// client logged in to the start's server.
        /// </summary>
        static void Lobby()
        {
            if (ready)
                return;
            ready = true;
            string scenario = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scenario.txt");
            int port = new GameServer.Server(GameServer.Scenario.Load(scenario), 0).Start();
            PlayerPrefs.SetString(ElteNo.CBase.GameClient.HostSetting, "127.0.0.1");
            PlayerPrefs.SetInt(ElteNo.CBase.GameClient.PortSetting, port);
            if (Main.instance == null)
            {
                var world = new GameObject("GameWorld");
                world.SetActive(false);
                typeof(Main).GetField("_singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, world.AddComponent<Main>());
            }
            typeof(Behaviour).GetField("awoken", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Main.instance, true);
            Main.instance.gameObject.SetActive(true);
            if (Main.instance.common == null)
                Main.instance.common = new GameObject("common");
            RALREVANEntry.instance.Prog_Init();
            RALREVANGameCamera.InstanceVriSuf.Prog_Load();
            SSWYUILoading.InstanceVriSuf.Prog_Load();
            SSWYUIMask.InstanceVriSuf.Prog_Load();
            var ui = (Dictionary<SSWYUILib, SSWYUIAsset>)typeof(RALREVANAssetsManager).GetField("_uiAssets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RALREVANAssetsManager.Instance);
            foreach (SSWYUILib lib in new[] { SSWYUILib.LobbyUIResource, SSWYUILib.PackageGift, SSWYUILib.ChallengeTask })
            {
                var asset = new SSWYUIAsset((uint)lib, lib.ToString(), RALREVANEntry.getpath + "/ui/" + lib, 1);
                ui[lib] = asset;
                string cached = RALREVANCachingMng.CacheUrl(asset.Url);
                Directory.CreateDirectory(Path.GetDirectoryName(cached));
                File.WriteAllBytes(cached, new byte[0]);
                RALREVANCachingMng.MarkAsUsed(asset.Url, asset.Version);
            }
            ClientMessageEvent.InitComplete = true;
            XDataMessage.LogoutHall();
            XDataMessage.m_GameClient = null;
            XDataMessage.InitStart();
            XDataMessage.StartLoginGameHall(new LoginData { username = "lobbyist", userpsw = "pw" });
            Pump(() => XDataMessage.m_GameClient.GetMyUserName() == "lobbyist" && ElteNo.CBase.GameClient.GetMyCurMoney() > 0);
        }

        static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!until())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                PlayerLoop.Frame();
                update.Invoke(Main.instance, null);
                System.Threading.Thread.Sleep(5);
            }
        }

        static GameObject Screen(string path)
        {
            Transform t = Main.instance.transform.Find(path);
            return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        [Fact]
        public void LobbyShowsTheGoldAndNameTheServersUserInfoSends()
        {
            Lobby();
            // the hall scene holds the lobby's view (a blank placeholder scene: its art is not shipped)
            UnityEngine.SceneManagement.SceneManager.LoadScene("JobLobbyHall", UnityEngine.SceneManagement.LoadSceneMode.Additive);
            PlayerLoop.Frame();
            // the shipped texts, as the program reads the downloaded config (another test's are given back after)
            var field = typeof(RALREVANConfigManager).GetField("_configValue", BindingFlags.NonPublic | BindingFlags.Instance);
            var configs = field.GetValue(RALREVANConfigManager.instance) as Dictionary<RALREVANConfigManager.ConfigLib, string>;
            if (configs == null)
                field.SetValue(RALREVANConfigManager.instance, configs = new Dictionary<RALREVANConfigManager.ConfigLib, string>());
            string texts;
            configs.TryGetValue(RALREVANConfigManager.ConfigLib.text, out texts);
            configs[RALREVANConfigManager.ConfigLib.text] = File.ReadAllText(Path.Combine(Here(), "..", "..", "stubs", "ConfigServer", "config", "speconfig", "config", "text.txt"));
            RALREVANTextManager.Instance.Load();
            try
            {
                // entering the lobby loads the gift buttons' panel first, then the lobby
                GameFacade.Instance.SendNotification("PackageGiftMediatorload");
                Pump(() => RALREVANPackageGiftVController._btnShareAward != null);
                GameFacade.Instance.SendNotification("LobbyMediatorload");
                GameFacade.Instance.SendNotification("update role info");
                Transform lobby = ((RALREVANLobbyMController)GameFacade.Instance.RetrieveMediator("LobbyMediator")).ViewComponent.Root.transform;
                Assert.Equal("100000", lobby.Find("bottomleft/gold/Label_gold").GetComponent<UILabel>().text);
                Assert.Equal("lobbyist", lobby.Find("bottomleft/player/Label_name").GetComponent<UILabel>().text);
            }
            finally
            {
                GameFacade.Instance.SendNotification("LobbyMediatordestroy");
                GameFacade.Instance.SendNotification(RALREVANPackageGiftMController.DESTROY);
                UnityEngine.SceneManagement.SceneManager.UnloadScene("JobLobbyHall");
                PlayerLoop.Frame();
                if (texts == null)
                    configs.Remove(RALREVANConfigManager.ConfigLib.text);
                else
                {
                    configs[RALREVANConfigManager.ConfigLib.text] = texts;
                    RALREVANTextManager.Instance.Load();
                }
            }
        }

        /// <summary>
        /// Keeps the names of the notifications it is told of, as a mediator of the program hears them.
        /// </summary>
        class Heard : PureMVC.Patterns.Mediator
        {
            readonly string[] names;
            public readonly List<string> notes = new List<string>();
            public Heard(params string[] names) : base("JobLobbyHeard") { this.names = names; }
            public override IList<string> ListNotificationInterests() { return names; }
            public override void HandleNotification(PureMVC.Interfaces.INotification n) { notes.Add(n.Name); }
        }

        [Fact]
        public void FriendRoomActsUseTheChatNameTheLoginSends()
        {
            Lobby();
            Assert.Equal("lobbyist", FriendTable.GetWxUserName());
            var heard = new Heard("AlertMediatorshow message", "setchatplatform");
            GameFacade.Instance.RegisterMediator(heard);
            try
            {
                // with the name the chat platform is taken at once (and the room's act goes on); without it the
                // player is asked to sign in to the chat first
                ((RALREVANRoomPController)GameFacade.Instance.RetrieveProxy("RoomProxy")).ChangeChatPlatform(0, string.Empty, string.Empty);
                Assert.Equal(new[] { "setchatplatform" }, heard.notes.ToArray());
            }
            finally
            {
                GameFacade.Instance.RemoveMediator("JobLobbyHeard");
            }
        }

        [Fact]
        public void ChallengeTaskBarShowsTheChosenTiersStagesAtTheTable()
        {
            Lobby();
            GameFacade.Instance.SendNotification(RALREVANChallengTaskMController.LOAD);
            var mediator = (RALREVANChallengTaskMController)GameFacade.Instance.RetrieveMediator("ChallengTaskMediator");
            var waiting = typeof(RALREVANChallengTaskMController).GetProperty("waiting", BindingFlags.NonPublic | BindingFlags.Instance);
            Pump(() => !(bool)waiting.GetValue(mediator));
            try
            {
                // a task under way (state 1) on its second tier, one stage of three done, 2 of 5 games played
                ElteNo.CBase.GameClient.GetInstance().OnServerLine("Svr_LpRenWu^12^010000000000^1^挑战^1000,2000,5000^0,1,2^100,200,300;200,400,600;500,1000,1500^1,1,2^1^5^2^1^0^1");
                GameFacade.Instance.SendNotification(RALREVANChallengTaskMController.UPDATETASKBAR);
                Transform bar = Main.instance.transform.Find("ChallengeTask/taskbar/anchor/MovingTaskGrid");
                Assert.Equal("3", bar.Find("bg/cur_need").GetComponent<UILabel>().text);
                Transform grid = bar.Find("MovingPanel/Grid");
                Assert.Equal("x400", grid.Find("1/awardcount/Label").GetComponent<UILabel>().text);
                Assert.Equal("小快乐豆", grid.Find("1/awardcount/Sprite").GetComponent<UISprite>().spriteName);
                Assert.True(grid.Find("0/Spr_done").gameObject.activeSelf);
                Assert.False(grid.Find("1/Spr_done").gameObject.activeSelf);
                Assert.True(grid.Find("1/Spr_current").gameObject.activeSelf);
            }
            finally
            {
                ElteNo.CBase.GameClient.GetInstance().OnServerLine("Svr_LpRenWu^1^0^0");
                GameFacade.Instance.SendNotification(RALREVANChallengTaskMController.DESTROY);
            }
        }
    }
}
