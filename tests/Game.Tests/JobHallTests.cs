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
    /// The hall's store, bag and tasks, opened as the lobby's buttons open them, against the
    /// game-server stand-in with this job's scenario (JobHall/scenario.txt).
    /// </summary>
    public class JobHallTests : IClassFixture<JobHallTests.HallLogout>
    {
        /// <summary>
        /// After the last of these tests the hall client logs out, so the next login connects afresh.
        /// </summary>
        public class HallLogout : IDisposable
        {
            public void Dispose() { XDataMessage.LogoutHall(); }
        }

        static bool ready;
        static readonly MethodInfo update = typeof(Main).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);

        static string Here([CallerFilePath] string path = "") { return Path.GetDirectoryName(path); }

        /// <summary>
        /// The scene's part (Main on GameWorld), the panels' entries of the downloaded ui list, and a
        /// logged-in hall client.
        /// </summary>
        static void Hall()
        {
            if (ready)
                return;
            ready = true;
            int port = new GameServer.Server(GameServer.Scenario.Load(Path.Combine(Here(), "JobHall", "scenario.txt")), 0).Start();
            PlayerPrefs.SetString(ElteNo.CBase.GameClient.HostSetting, "127.0.0.1");
            PlayerPrefs.SetInt(ElteNo.CBase.GameClient.PortSetting, port);
            if (Main.instance == null)
            {
                var world = new GameObject("GameWorld");
                world.SetActive(false);
                typeof(Main).GetField("_singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, world.AddComponent<Main>());
            }
            // awake as the launcher's start leaves it (its Awake checks this process's arguments): active, hosting the downloads
            typeof(Behaviour).GetField("awoken", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Main.instance, true);
            Main.instance.gameObject.SetActive(true);
            if (Main.instance.common == null)
                Main.instance.common = new GameObject("common");
            // what the start's first steps make: the addresses, the camera, the loading and the mask
            RALREVANEntry.instance.Prog_Init();
            RALREVANGameCamera.InstanceVriSuf.Prog_Load();
            SSWYUILoading.InstanceVriSuf.Prog_Load();
            SSWYUIMask.InstanceVriSuf.Prog_Load();
            // the ui list's entries of these panels, and their bundles as the update step leaves them in the cache
            // (blank: the art is not shipped)
            var ui = (Dictionary<SSWYUILib, SSWYUIAsset>)typeof(RALREVANAssetsManager).GetField("_uiAssets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RALREVANAssetsManager.Instance);
            foreach (SSWYUILib lib in new[] { SSWYUILib.Task, SSWYUILib.BackPack, SSWYUILib.Store, SSWYUILib.Mall, SSWYUILib.ChallengeTask })
            {
                var asset = new SSWYUIAsset((uint)lib, lib.ToString(), RALREVANEntry.getpath + "/ui/" + lib, 1);
                ui[lib] = asset;
                string cached = RALREVANCachingMng.CacheUrl(asset.Url);
                Directory.CreateDirectory(Path.GetDirectoryName(cached));
                File.WriteAllBytes(cached, new byte[0]);
                RALREVANCachingMng.MarkAsUsed(asset.Url, asset.Version);
            }
            // the text config's entries these panels show, read as the program reads the downloaded config
            var configs = new Dictionary<RALREVANConfigManager.ConfigLib, string>();
            foreach (var lib in new[] { RALREVANConfigManager.ConfigLib.text, RALREVANConfigManager.ConfigLib.area })
                configs[lib] = File.ReadAllText(Path.Combine(Here(), "JobHall", lib + ".xml"));
            typeof(RALREVANConfigManager).GetField("_configValue", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(RALREVANConfigManager.instance, configs);
            RALREVANTextManager.Instance.Load();
            // the store's pay channels, as the start's loading sets them up
            ((RALREVANStorePController)GameFacade.Instance.RetrieveProxy("StoreProxy")).InitLib();
            ClientMessageEvent.InitComplete = true;
            // a hall client of its own, made as the start makes it, logged in (an earlier one logs out first)
            XDataMessage.LogoutHall();
            XDataMessage.m_GameClient = null;
            XDataMessage.InitStart();
            XDataMessage.StartLoginGameHall(new LoginData { username = "buyer", userpsw = "pw" });
            Pump(() => XDataMessage.m_GameClient.GetMyUserName() == "buyer" && RechargeItemList.rechargeItemList.Count == 3);
        }

        static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!until())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException(Dump(Main.instance.transform, ""));
                // a frame, with Main's Update in it (the hall's messages, the downloads)
                PlayerLoop.Frame();
                update.Invoke(Main.instance, null);
                System.Threading.Thread.Sleep(5);
            }
        }

        static string Dump(Transform t, string pre)
        {
            string r = pre + t.name + (t.gameObject.activeSelf ? "" : " (off)") + "\n";
            foreach (Transform c in t)
                r += Dump(c, pre + "  ");
            return r;
        }

        /// <summary>
        /// Keeps the bodies of the notifications it is told the names of, as a mediator of the program hears them.
        /// </summary>
        class Heard : PureMVC.Patterns.Mediator
        {
            readonly string[] names;
            public readonly List<KeyValuePair<string, object>> notes = new List<KeyValuePair<string, object>>();
            public Heard(params string[] names) : base("JobHallHeard") { this.names = names; }
            public override IList<string> ListNotificationInterests() { return names; }
            public override void HandleNotification(PureMVC.Interfaces.INotification n) { notes.Add(new KeyValuePair<string, object>(n.Name, n.Body)); }
        }

        static Heard Hear(params string[] names)
        {
            GameFacade.Instance.RemoveMediator("JobHallHeard");
            var heard = new Heard(names);
            GameFacade.Instance.RegisterMediator(heard);
            return heard;
        }

        static GameObject Screen(string path)
        {
            Transform t = Main.instance.transform.Find(path);
            return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        /// <summary>
        /// A click as NGUI's camera gives it: press, release, click; then the button's tween plays out.
        /// </summary>
        static void Click(string path)
        {
            GameObject go = Screen(path);
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            PlayerLoop.Frames(30);
        }

        static string Text(string path) { return Screen(path).GetComponent<UILabel>().text; }

        [Fact]
        public void TaskButtonOpensTheTaskPanelWithTheServersTasks()
        {
            Hall();
            GameFacade.Instance.SendNotification("open task");
            Pump(() => Screen("Task/TaskPanel/Panel/SelectTaskScroll/Table/01") != null);
            const string rows = "Task/TaskPanel/Panel/SelectTaskScroll/Table/";
            Assert.Equal("玩5局麻将", Text(rows + "00/TaskName"));
            Assert.Equal("2", Text(rows + "00/Progress_text/molecular"));
            Assert.Equal("5", Text(rows + "00/Progress_text/denominator"));
            // in progress: "do it"; done: the award is claimed by the task's id
            Assert.Null(Screen(rows + "00/Submit"));
            Assert.Equal("做任务", Text(rows + "00/Quick/text"));
            Assert.Null(Screen(rows + "01/Quick"));
            Assert.Equal("领奖", Text(rows + "01/Submit/text"));

            Heard heard = Hear("AlertMediatorshow_message_public", "update role info");
            Click(rows + "01/Submit");
            Pump(() => heard.notes.Count == 2);
            Assert.Equal("update role info", heard.notes[0].Key);
            Assert.Equal("奖励已领取", ((RALREVANAlertInfo)heard.notes[1].Value).Message);
            GameFacade.Instance.SendNotification(RALREVANTaskMController.DESTROY);
        }

        [Fact]
        public void BagButtonOpensTheBagAndOpeningABoxTakesOneFromIt()
        {
            Hall();
            GameFacade.Instance.SendNotification("open bag");
            const string bag = "BackPack/BackPackPanel/";
            Pump(() => Screen(bag + "Grid/1/Item") != null);
            Assert.Equal("3", Text(bag + "Grid/0/Item/TipsOffset/tips/text"));
            Assert.Equal("0", Text(bag + "Grid/1/Item/TipsOffset/tips/text"));
            Assert.Null(Screen(bag + "Grid/2/Item"));
            // the first slot is chosen: its name, lots and what may be done with it
            Assert.Equal("章鱼壳管", Text(bag + "BK3/name/text"));
            Assert.Equal("2", Text(bag + "BK3/num1/text"));
            Assert.Equal("2027-02-01", Text(bag + "BK3/timelimit2/text"));
            Assert.Equal("使用", Text(bag + "BK3/Use/text"));

            Heard heard = Hear("AlertMediatorshow_message_public", "update role info");
            Click(bag + "BK3/Use");
            Click("BackPack/UseBoxPanel/group/0/button");
            Pump(() => heard.notes.Count == 1);
            var alert = (RALREVANAlertInfo)heard.notes[0].Value;
            Assert.Equal("恭喜获得5000快乐豆", alert.Message);
            alert.CenterEvent();
            Assert.Equal("2", Text(bag + "Grid/0/Item/TipsOffset/tips/text"));
            Assert.Null(Screen("BackPack/UseBoxPanel"));
            Assert.Equal("update role info", heard.notes[1].Key);
            Click(bag + "CloseBtn");
            Assert.Null(Screen("BackPack"));
        }

        [Fact]
        public void StoreButtonOpensTheOffersAndAPaymentAnswersUnpaid()
        {
            Hall();
            long beans = ElteNo.CBase.GameClient.GetMyCurMoney();
            GameFacade.Instance.SendNotification("open store", -10);
            const string offers = "Store/cz_netpage/panel/gird/";
            Pump(() => Screen(offers + "2") != null);
            Assert.Equal("￥6", Text(offers + "0/btn_cz/pricelable"));
            Assert.Equal("￥30", Text(offers + "1/btn_cz/pricelable"));
            Assert.Equal("￥98", Text(offers + "2/btn_cz/pricelable"));

            // the 30 offer: its pay channels, the App Store's closed on this platform
            Click(offers + "1/btn_cz");
            Assert.NotNull(Screen("Store/cznetPanel/PayTypeview/table/0"));
            Assert.Null(Screen("Store/cz_netpage"));
            Assert.NotNull(Screen("Store/cznetPanel/PayTypeview/table/3/enableicon"));

            // WeChat: the pay service is not here, the order answers unpaid and the store goes back to its offers
            Heard heard = Hear("update role info", "AlertMediatorshow message");
            Screen("Store/cznetPanel/PayTypeview/table/0").SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            PlayerLoop.Frames(5);
            Assert.NotNull(Screen(offers + "1"));
            Assert.Null(Screen("Store/cznetPanel"));
            Assert.Empty(heard.notes);
            Assert.Equal(beans, ElteNo.CBase.GameClient.GetMyCurMoney());
            GameFacade.Instance.SendNotification("StoreMediatordestroy");
        }

        [Fact]
        public void GiftButtonOpensTheMallWithTheServersGoods()
        {
            Hall();
            GameFacade.Instance.SendNotification("open gift");
            const string table = "Mall/ItemMallPanel/MainPage/ItemScrollViewAnchor/ItemScrollView/UITable";
            Pump(() => Screen(table) != null && Screen(table).transform.childCount >= 2);
            var ids = new List<string>();
            foreach (Transform row in Screen(table).transform)
                if (row.gameObject.activeSelf)
                    ids.Add(row.Find("ID").GetComponent<UILabel>().text);
            Assert.Equal(new[] { "101", "102" }, ids.ToArray());
            GameFacade.Instance.SendNotification("MallMediatorDestroy");
            Assert.Null(Screen("Mall"));
        }

        [Fact]
        public void ChallengeTaskCountdownShowsTheTwoLargestUnits()
        {
            var proxy = (RALREVANChallengTaskPController)GameFacade.Instance.RetrieveProxy("ChallengTaskProxy");
            Assert.Equal("1:3:", proxy.DateDiff(86400 + 3 * 3600 + 5));
            Assert.Equal("1:2:", proxy.DateDiff(3725));
            Assert.Equal("02:05", proxy.DateDiff(125));
            Assert.Equal("00:07", proxy.DateDiff(7));
        }
    }
}
