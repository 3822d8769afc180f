using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Login, account, store and tasks as a user meets them, in one run from the start (Start) that the facts check part
    /// by part: the update prompt that the config server asks for, a password reset by code, the lobby's tasks, tickets,
    /// store, address, package gift, trade and help, and a relogin after clear cache.
    /// </summary>
    public class JobHallTests : IClassFixture<JobHallTests.Run>
    {
        const string Lobby = "GameWorld/LobbyUIResource/";
        const string Pwd = "GameWorld/GetPassworld/";
        const string Alert = "GameWorld/Alert/base/btn_center";

        /// <summary>
        /// The run: what the Player printed at each step, by the step's name. The config server serves the start's own
        /// config but for its version, which the run sets.
        /// </summary>
        public class Run : IDisposable
        {
            public readonly Dictionary<string, string> seen = new Dictionary<string, string>();
            /// <summary>What the game server and the config server logged in the run.</summary>
            public string gameLog, configLog;
            Start start;
            readonly string config = Path.Combine(Path.GetTempPath(), "hall-config-" + Guid.NewGuid().ToString("N"));

            public Run()
            {
                string source = Path.Combine(Start.Root, "stubs/ConfigServer/config");
                Directory.CreateDirectory(Path.Combine(config, "speconfig"));
                foreach (string e in Directory.GetFileSystemEntries(source))
                    if (Path.GetFileName(e) != "speconfig")
                        Link(e, config);
                foreach (string e in Directory.GetFileSystemEntries(Path.Combine(source, "speconfig")))
                    if (Path.GetFileName(e) != "tconfiglist.txt")
                        Link(e, Path.Combine(config, "speconfig"));
                // a third version number apart: an update is offered
                Version("2.8.2");
                start = new Start(config: config);
                Show("notify", "", "GameWorld/Alert/type0");
                Show("login screen", "click GameWorld/Alert/type0/btn_left", "GameWorld/Login/Panel_win/btn_login");

                Show("password", "click GameWorld/Login/Panel_win/btn_getpwd", Pwd + "Panel_main/btn_user");
                Show("password", "click " + Pwd + "Panel_main/btn_user", Pwd + "Panel_name/btn_next");
                Show("password", "type " + Pwd + "Panel_name/input_phone player2\nclick " + Pwd + "Panel_name/btn_next", Pwd + "Panel_confirm/btn_next");
                Show("wrong code", "type " + Pwd + "Panel_confirm/input_confirm 000000\nclick " + Pwd + "Panel_confirm/btn_next", Alert,
                    "GameWorld/Alert/base");
                Show("wrong code", "click " + Alert + "\nframes 30", Pwd + "Panel_confirm/btn_next");
                seen["server down"] = start.RestartServer("type " + Pwd + "Panel_confirm/input_confirm 123456\nclick " + Pwd +
                    "Panel_confirm/btn_next\nframes 90\ndump GameWorld/Alert/type0");
                Show("retry", "click GameWorld/Alert/type0/btn_right", Pwd + "Panel_finish/btn_finish");
                Show("reset", "type " + Pwd + "Panel_finish/input_phone newpass12\nclick " + Pwd + "Panel_finish/btn_finish", Alert, "GameWorld/Alert/base");
                Show("reset", "click " + Alert + "\nframes 60", "GameWorld/Login/Panel_win/btn_login");
                Show("login", "type GameWorld/Login/Panel_win/input_name player1\n" +
                    "type GameWorld/Login/Panel_win/input_pwd newpass12\nclick GameWorld/Login/Panel_win/btn_login", Lobby + "bottomleft/player");

                Show("tickets", "click " + Lobby + "bottomcenter/btn_ticket", "GameWorld/TicketsView/TicketsPanel/SelectRoomScroll/Grid/Item00");
                Show("closed", "click GameWorld/TicketsView/TicketsPanel/CloseBtn\nframes 20", Lobby + "bottomleft");
                Show("store", "click " + Lobby + "bottomleft/gold/btn_store", "GameWorld/Store/cz_netpage/panel/gird/1");
                Show("cards", "click GameWorld/Store/Bottom/btn_realcard", "GameWorld/Store/cz_card/panel/gird/3", "GameWorld/Store/cz_card/panel");
                Show("pay", "click GameWorld/Store/cz_card/btnBack\nframes 20\nclick GameWorld/Store/cz_netpage/panel/gird/1/btn_cz",
                    "GameWorld/Store/cznetPanel/PayTypeview/table/0");
                // WeChat pay is not here: the order answers unpaid and the store is back at its offers
                Show("unpaid", "click GameWorld/Store/cznetPanel/PayTypeview/table/0", "GameWorld/Store/cz_netpage/panel/gird/1/btn_cz");
                // the pay panel's total, then the diamond offers
                Show("store texts", "click GameWorld/Store/cz_netpage/panel/gird/1/btn_cz", "GameWorld/Store/cznetPanel/tips/buyinfo/buy",
                    "GameWorld/Store/cznetPanel/tips");
                Show("store texts", "click GameWorld/Store/cznetPanel/btnBack", "GameWorld/Store/tableBox/tab1", "GameWorld/Store/tableBox");
                Show("store texts", "click GameWorld/Store/tableBox/tab1", "GameWorld/Store/cz_diamondspage/panel/gird/1");
                Show("closed", "click GameWorld/Store/btnExit\nframes 20", Lobby + "bottomleft");

                const string address = "GameWorld/SetAddress/";
                Show("address", "click " + Lobby + "bottomleft/Label_address", address + "province/Grid/130000");
                Show("address", "click " + address + "province/Grid/130000\nframes 5\nclick " + address + "btn_province", address + "city/Grid/130900");
                Show("address", "click " + address + "city/Grid/130900\nframes 5\nclick " + address + "btn_city", address + "area/Grid/130983");
                Show("address", "click " + address + "area/Grid/130983\nframes 5\ndump " + address + "Label_msg\nclick " + address + "btn_finish", Alert,
                    "GameWorld/Alert/base");
                Show("closed", "click " + Alert + "\nframes 30", Lobby + "bottomleft");

                Show("package gift", "click " + Lobby + "PackageGift/btn_PackageGift/btn_package_gift", "GameWorld/Alert/RechargeFavourable/btn_recharge");
                Show("package gift", "click GameWorld/Alert/RechargeFavourable/btn_recharge", "GameWorld/Store/cznetPanel/PayTypeview/table/0",
                    "GameWorld/Store/cznetPanel");
                // unpaid, the store that opened on the gift's pay channels is back at its offers
                Show("gift unpaid", "click GameWorld/Store/cznetPanel/PayTypeview/table/0", "GameWorld/Store/cz_netpage/panel/gird/2/btn_cz",
                    "GameWorld/Store/cz_netpage/panel/gird");
                Show("closed", "click GameWorld/Store/btnExit\nframes 20", Lobby + "bottomleft");
                Show("trade", "click " + Lobby + "PackageGift/btn_Trade/btn_trade", "GameWorld/Trade/List/gird/item2", "GameWorld/Trade/List");
                Show("closed", "click GameWorld/Trade/BtnClose\nframes 20", Lobby + "bottomleft");
                Show("help", "click GameWorld/RoomUIResource/RoomPanel/Friend", "GameWorld/FriendLobbyUIResource/FriendPage/RuleShowBtn");
                Show("help", "click GameWorld/FriendLobbyUIResource/FriendPage/RuleShowBtn", "GameWorld/HelpMain/Main/List/Scroll View/Grid/0",
                    "GameWorld/HelpMain/Main/List");
                Show("closed", "click GameWorld/HelpMain/Main/bg/btnExit\nframes 20\nclick GameWorld/FriendLobbyUIResource/FriendPage/BackOff\nframes 20", Lobby + "bottomleft");

                Show("clear cache", "click " + Lobby + "topright/btn_set", "GameWorld/CommonLobbyUIResource/center/Panel/menu/btn_Clear");
                Show("clear cache", "click GameWorld/CommonLobbyUIResource/center/Panel/menu/btn_Clear", "GameWorld/Alert/base/btn_right");
                Show("clear cache", "click GameWorld/Alert/base/btn_right", "GameWorld/Alert/type0/btn_left");
                Show("clear cache", "click GameWorld/Alert/type0/btn_left", "GameWorld/Login/Panel_win/btn_login");
                Show("relogin", "type GameWorld/Login/Panel_win/input_pwd newpass12\nclick GameWorld/Login/Panel_win/btn_login", Lobby + "bottomleft/player",
                    Lobby + "bottomleft");

                // the reward's lucky card is the last: ten cards dealt face up turn and shuffle; I pick one, it turns to the
                // card won, the others follow, the award's chest opens, and the draw lets go of the screen
                Show("tasks", "click " + Lobby + "bottomcenter/btn_task", "GameWorld/Task/TaskPanel/Panel/SelectTaskScroll/Table/01/Submit",
                    "GameWorld/Task/TaskPanel");
                Show("reward", "click GameWorld/Task/TaskPanel/Panel/SelectTaskScroll/Table/01/Submit", Alert, "GameWorld/Alert/base");
                Show("lucky card", "click " + Alert, "GameWorld/LuckyCard/cardRoot/card9", "GameWorld/LuckyCard/cardRoot");
                // a few frames after the cards have shuffled, the countdown to the pick shows its seconds
                start.Shown("GameWorld/LuckyCard/msg/msgTexture");
                seen["shuffled"] = start.Do("frames 5\ndump GameWorld/LuckyCard");
                Show("picked", "click GameWorld/LuckyCard/cardRoot/card3/card3", "GameWorld/LuckyCard/cardRoot/card3");
                Show("result", "wait 1", "GameWorld/LuckyCard/cardRoot");
                Show("award", "", "GameWorld/Alert/CrabEffect");
                seen["unlocked"] = start.Do("wait 3\ndump GameWorld/LuckyCard\nclick GameWorld/Task/TaskPanel/CloseBtn\nframes 30\ndump common\ndump " +
                    Lobby + "bottomleft/gold");
                gameLog = start.Log();
                configLog = start.Log("config");
                start.Dispose();

                // the first two version numbers apart: an update is a must
                Version("2.9.1");
                start = new Start(config: config);
                Show("update", "", "GameWorld/Alert/type0");
            }

            /// <summary>
            /// Types the commands (again while the game's input is locked), then lets frames pass until PATH shows (or a
            /// few seconds went by), and keeps what the Player printed and SCREEN (PATH by default) under NAME.
            /// </summary>
            void Show(string name, string commands, string path, string screen = null)
            {
                string said = commands.Length > 0 ? start.Do(commands) : string.Empty;
                for (int i = 0; i < 30 && said.Contains("input is locked"); i++)
                    said = start.Do("frames 10\n" + commands);
                string shown = start.Shown(path), before;
                seen[name] = (seen.TryGetValue(name, out before) ? before : string.Empty) + said + (screen != null ? start.Dump(screen) : shown);
            }

            static void Link(string entry, string into)
            {
                Process.Start(new ProcessStartInfo("ln", "-s " + entry + " " + Path.Combine(into, Path.GetFileName(entry))) { UseShellExecute = false }).WaitForExit();
            }

            void Version(string version)
            {
                string list = File.ReadAllText(Path.Combine(Start.Root, "stubs/ConfigServer/config/speconfig/tconfiglist.txt"));
                File.WriteAllText(Path.Combine(config, "speconfig/tconfiglist.txt"), list.Replace("\n100100000,2.8.1,", "\n100100000," + version + ","));
            }

            public void Dispose()
            {
                start.Dispose();
            }
        }

        readonly Run run;

        public JobHallTests(Run run) { this.run = run; }

        [Fact]
        public void UpdatePromptsAsTheConfigServerAsks()
        {
            // an offered update can be put off (close and update) and the start goes on to the login; a must has update alone
            Assert.Contains("btn_left", run.seen["notify"]);
            Assert.Contains("btn_right", run.seen["notify"]);
            Assert.Contains("btn_login", run.seen["login screen"]);
            Assert.Contains("btn_center", run.seen["update"]);
            Assert.DoesNotContain("btn_left", run.seen["update"]);
        }

        [Fact]
        public void PasswordIsResetByCodeAndAWrongCodeIsRefused()
        {
            Assert.Contains("Label_msg  text=\"验证码错误\"", run.seen["wrong code"]);
            // the support server is down: the request ends in the network alert, whose retry reaches it once it is back
            Assert.Contains("Sprite  text=\"重试\"", run.seen["server down"]);
            Assert.Contains("Label_msg  text=\"连接服务器失败\"", run.seen["server down"]);
            Assert.Contains("btn_finish", run.seen["retry"]);
            // the account asked (another than the one logging in after) gets the new password
            Assert.Contains("<< Support^4^0011^54^54^2\tplayer2\t123456\tnewpass12^0", run.gameLog);
            Assert.Contains("Label_msg  text=\"账号player2的密码已重置，请用新密码登录\"", run.seen["reset"]);
            Assert.Contains("<< Login^8^01110011^0^player1^newpass12^", run.gameLog);
            Assert.Contains("Label_name  text=\"player1\"", run.seen["login"]);
        }

        [Fact]
        public void TaskButtonOpensTheTasksAndADoneTasksRewardIsTaken()
        {
            Assert.Contains("TaskName  text=\"玩5局麻将\"", run.seen["tasks"]);
            Assert.Contains("text  text=\"领奖\"", run.seen["tasks"]);
            // the empty list's background is not left under the tasks
            Assert.DoesNotContain("Nothing_BK", run.seen["tasks"]);
            Assert.Contains("<< Support^4^0011^20^20^2^", run.gameLog);
            Assert.Contains("Label_msg  text=\"奖励已领取\"", run.seen["reward"]);
        }

        [Fact]
        public void TheRewardsLuckyCardTurnsThePickedCardToItsAwardAndPaysIt()
        {
            Assert.Contains("card9", run.seen["lucky card"]);
            Assert.Contains("Label  text=\"50000快乐豆\"", run.seen["lucky card"]);
            Assert.Contains("<< LuckCardOk", run.gameLog);
            // turned and shuffled: every card shows its back, the lanterns flash and the clock counts down to a pick
            Assert.Equal(10, Regex.Matches(run.seen["shuffled"], "\n {10}back").Count);
            Assert.DoesNotContain("快乐豆", run.seen["shuffled"]);
            Assert.Matches("lantern0\\s+(on|off)\\s+lantern1\\s+(on|off)", run.seen["shuffled"]);
            Assert.Matches("timer  text=\"\\d\"", run.seen["shuffled"]);
            // the card picked turns to the card won (6: 20000 beans), then the others to theirs
            Assert.Matches("kuailedou\\s+icon\\d\\s+Label  text=\"20000快乐豆\"\\s+bg\\s+front", run.seen["picked"]);
            Assert.Equal(10, Regex.Matches(run.seen["result"], "\n {6}bg\\s+front").Count);
            Assert.Contains("Label  text=\"50元 话费\"", run.seen["result"]);
            // the award's chest, then the draw is gone, the tasks close to an unmasked lobby, and my gold holds the award
            Assert.Matches("Reward\\s+coin\\s+count  text=\"x20,000\"", run.seen["award"]);
            Assert.Contains("Player: no active object at GameWorld/LuckyCard", run.seen["unlocked"]);
            Assert.DoesNotContain("Res_mas_k", run.seen["unlocked"]);
            Assert.Contains("Label_gold  text=\"120000\"", run.seen["unlocked"]);
        }

        [Fact]
        public void TicketButtonShowsTheTickets()
        {
            Assert.Contains("GameName  text=\"麻将冠军赛门票\"", run.seen["tickets"]);
        }

        [Fact]
        public void StoreShowsTheBonusAndTheCardTypesAndAPaymentAnswersUnpaid()
        {
            Assert.Contains("Label_zengsong  text=\"赠10%\"", run.seen["store"]);
            Assert.Contains("cz_title  text=\"移动充值卡\"", run.seen["cards"]);
            Assert.Contains("icon  sprite=电信-灰", run.seen["cards"]);
            Assert.Contains("pricelable  text=\"￥30\"", run.seen["unpaid"]);
            Assert.Contains("Label_gold  text=\"100000\"", run.seen["relogin"]);
        }

        [Fact]
        public void StoreNamesTheRateTheDiamondBonusAndThePaysTotal()
        {
            Assert.Contains("percent_duihuan  text=\"1元=1.1万金豆\"", run.seen["store"]);
            Assert.Contains("percent_duihuan  text=\"赠送30钻石\"", run.seen["store texts"]);
            Assert.Contains("buy  text=\"购买33万金豆\"", run.seen["store texts"]);
        }

        [Fact]
        public void LobbysAddressSetsTheCity()
        {
            Assert.Contains("Label_msg  text=\"当前所在地：冀 沧州市 黄骅市\"", run.seen["address"]);
            Assert.Contains("<< Support^4^0011^43^43^130000\t130900\t130900\t冀沧州市黄骅市^", run.gameLog);
            Assert.Contains("Label_msg  text=\"修改所在地成功\"", run.seen["address"]);
        }

        [Fact]
        public void PackageGiftAndTradeButtonsOpenTheirOffers()
        {
            // after a store visit, the recharge offer shows its pay button and leads to the store's pay channels at its own
            // price (6, after the store's 30), its payment answers unpaid and the store shows its offers; the market shows its
            // three goods
            Assert.Contains("title  text=\"微信支付\"", run.seen["package gift"]);
            Assert.Contains("price  text=\"6元\"", run.seen["package gift"]);
            Assert.Contains("pricelable  text=\"￥98\"", run.seen["gift unpaid"]);
            Assert.Contains("cost  text=\"3万\"", run.seen["trade"]);
        }

        [Fact]
        public void FriendHallsHelpShowsTheGamesRules()
        {
            Assert.Contains("Label  text=\"黄骅麻将\"", run.seen["help"]);
        }

        [Fact]
        public void ClearCacheLogsInAgainAtTheStandIns()
        {
            Assert.Contains("Label_name  text=\"player1\"", run.seen["relogin"]);
            Assert.Equal(3, run.configLog.Split(new[] { "tconfiglist" }, StringSplitOptions.None).Length);
        }

        [Fact]
        public void ChallengeTaskCountdownShowsTheTwoLargestUnits()
        {
            var proxy = (BririBex.RALREVANChallengTaskPController)BririBex.GameFacade.Instance.RetrieveProxy("ChallengTaskProxy");
            Assert.Equal("1:3:", proxy.DateDiff(86400 + 3 * 3600 + 5));
            Assert.Equal("1:2:", proxy.DateDiff(3725));
            Assert.Equal("02:05", proxy.DateDiff(125));
            Assert.Equal("00:07", proxy.DateDiff(7));
        }
    }
}
