using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The account's jobs from the start (Start): the login's check of an empty password, the bag and its gift to a friend's
    /// account (friend1, which the game server keeps), VIP's tiers, the head picker, and a start again on the same folder
    /// that logs in with the login the first one saved; there, the jobs on the default scenario's answers (Jobs), and a third
    /// start after their rename, where the bag's safe box keeps coins and the exchange shop exchanges crabs for goods (the
    /// phone bound in Jobs); last, another account's safe box, the phone bound from it, and its month card's money of the
    /// day. One run drives the jobs and later ones the restarts (AccountRun); each fact checks its part.
    /// </summary>
    public class JobAccountTests : IClassFixture<JobAccountTests.AccountRun>
    {
        const string Login = "GameWorld/Login/Panel_win/";
        const string Lobby = "GameWorld/LobbyUIResource/";
        const string Heads = "GameWorld/HeadPortrait/HeadPortraitPanel/MainPage/";

        public class AccountRun
        {
            public readonly string EmptyPassword, Bag, Gift, Vip, HeadList, Game, Restart, RestartGame, Renamed, RenamedGame, SafeBox, Region, Exchange, BoundFromBox, CardClaimed;
            public string EmptyName, ShortRealName, CorrectedRealName;

            public AccountRun()
            {
                string folder = FolderWith("10000\taccount=friend1\tname=friend1\n");
                using (var first = new Start(folder: folder))
                {
                    Until(first, Login + "btn_login");
                    Act(first, "type " + Login + "input_name player1");
                    EmptyPassword = Open(first, "click " + Login + "btn_login", Login + "input_pwd", "message  text=");
                    Act(first, "type " + Login + "input_pwd secret12");
                    Act(first, "click " + Login + "btn_rem");
                    Open(first, "click " + Login + "btn_login", Lobby + "bottomleft/player/Label_name", "player1");
                    Bag = Open(first, "click " + Lobby + "bottomcenter/btn_bag", "GameWorld/BackPack/BackPackPanel");
                    Gift = Give(first);
                    Vip = Open(first, "click " + Lobby + "bottomright/VIP", "GameWorld/RANK", "vip6");
                    Open(first, "click " + Lobby + "bottomleft/player/bg_photo", "GameWorld/UserInfo/btn_changeHead");
                    HeadList = Open(first, "click GameWorld/UserInfo/btn_changeHead", Heads + "SelectRoomScroll/UiTable", "03");
                    Act(first, "click " + Heads + "SelectRoomScroll/UiTable/02");
                    Open(first, "click " + Heads + "NextBtn", Lobby + "bottomleft/player/bg_photo", "sprite=0");
                    Names(first);
                    Game = first.Log();

                    // the sound settings: the effects switch set off, then the settings opened again
                    Open(first, "click " + Lobby + "topright/btn_set", Menu + "btn_sound");
                    Open(first, "click " + Menu + "btn_sound", Voice + "/effect_btn", "toggle=on");
                    Act(first, "click " + Voice + "/effect_btn");
                    Act(first, "click " + Voice + "/btn_exit");
                    Open(first, "click " + Lobby + "topright/btn_set", Menu + "btn_sound");
                    SoundReopened = Open(first, "click " + Menu + "btn_sound", Voice, "effect_btn");
                }
                using (var again = new Start(folder: folder))
                {
                    Until(again, Login + "input_pwd", "text=\"8b2f");
                    Restart = Open(again, "click " + Login + "btn_login", Lobby + "bottomleft/player/Label_name", "player1");
                    RestartGame = again.Log();

                    Open(again, "click " + Lobby + "topright/btn_set", Menu + "btn_sound");
                    SoundRestarted = Open(again, "click " + Menu + "btn_sound", Voice, "effect_btn");
                    Act(again, "click " + Voice + "/btn_exit");
                    Jobs(again);
                }
                // started again after the rename: the login it saved, the account's from then on, reaches the same account
                using (var third = new Start(folder: folder))
                {
                    Renamed = Until(third, Login + "input_name", "新名字");
                    Act(third, "type " + Login + "input_pwd newpass12");
                    Open(third, "click " + Login + "btn_login", Lobby + "bottomleft/player/Label_name", "新名字");
                    Renamed += Open(third, "click " + Lobby + "bottomleft/player/bg_photo", "GameWorld/UserInfo", "Label_phone");
                    SafeBox = Safe(third);
                    Region = Regions(third);
                    Exchange = Exchanged(third);
                    RenamedGame = third.Log();
                }
                // another account, its phone not bound: its safe box asks for the binding; the server keeps a month card for it
                using (var fresh = new Start(folder: FolderWith("10001\taccount=player2\tname=player2\tcardleft=20\n")))
                {
                    Until(fresh, Login + "btn_login");
                    Act(fresh, "type " + Login + "input_name player2");
                    Act(fresh, "type " + Login + "input_pwd secret12");
                    Open(fresh, "click " + Login + "btn_login", Lobby + "bottomleft/player/Label_name", "player2");
                    BoundFromBox = BoundFromSafeBox(fresh);
                    // the month card's money of the day claimed, then the card opened again
                    Open(fresh, "click " + Lobby + "bottomright/month_card", "GameWorld/MonthCard/monthcardget/btnExit");
                    CardClaimed = Answer(fresh, "click GameWorld/MonthCard/monthcardget/btnget");
                    CardClaimed += Open(fresh, "click " + Lobby + "bottomright/month_card", "GameWorld/MonthCard/monthcardget", "getIcon");
                }
            }

            // the account's name checks: an emptied new name, then a one-character real name, corrected before the ID field
            void Names(Start first)
            {
                Open(first, "click " + Lobby + "bottomleft/player/bg_photo", "GameWorld/UserInfo/btn_changename");
                Open(first, "click GameWorld/UserInfo/btn_changename", "GameWorld/ChangeName/input_name", "快乐玩家");
                Act(first, "type GameWorld/ChangeName/input_name");
                EmptyName = Open(first, "click GameWorld/ChangeName/btn_ok", "GameWorld/ChangeName/error");
                Act(first, "click GameWorld/ChangeName/btn_exit");
                Open(first, "click GameWorld/UserInfo/btn_binding_idcard", "GameWorld/IDVerification/btn_finish");
                Act(first, "type GameWorld/IDVerification/input_name 王");
                ShortRealName = Open(first, "click GameWorld/IDVerification/btn_finish", "GameWorld/IDVerification/input_name/error");
                Act(first, "type GameWorld/IDVerification/input_name 王五\nclick GameWorld/IDVerification/input_id");
                CorrectedRealName = Until(first, "GameWorld/IDVerification/input_name");
            }

            // the bag's gift of a box: its check fills the give panel, a gift to friend1's user id is made and an unknown id is
            // refused; gives the panel, the two alerts and the bag's box after them
            /// <summary>A new working folder whose game server keeps these accounts (users.txt's lines).</summary>
            static string FolderWith(string users)
            {
                string folder = Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "users.txt"), users);
                return folder;
            }

            static string Give(Start start)
            {
                const string Panel = "GameWorld/BackPack/GivePanel/", Send = "click GameWorld/BackPack/BackPackPanel/BK3/Send";
                string seen = Open(start, Send, Panel + "num", "可赠送");
                Act(start, "type " + Panel + "FriendsInput 10000");
                seen += Answer(start, "click " + Panel + "NextBtn");
                Open(start, Send, Panel + "num", "可赠送");
                Act(start, "type " + Panel + "FriendsInput 99999");
                seen += Answer(start, "click " + Panel + "NextBtn");
                Act(start, "click " + Panel + "CloseBtn");
                return seen + Until(start, "GameWorld/BackPack/BackPackPanel/Grid/0");
            }

            // the bag's safe box, the phone bound (the user info shown tells it): its password set (typed once), then the coins
            // carried put in it; gives the deposit's message, the box opened again and the lobby's gold
            static string Safe(Start start)
            {
                const string Box = "GameWorld/SafeBox/SafeBoxPanel/", SafeBoxBtn = "click GameWorld/BackPack/BackPackPanel/BK3/SafeBoxBtn";
                Open(start, "click " + Lobby + "bottomcenter/btn_bag", "GameWorld/BackPack/BackPackPanel/BK3/SafeBoxBtn");
                Open(start, SafeBoxBtn, Box + "SelectPenl/S_DouBtn");
                Open(start, "click " + Box + "SelectPenl/S_DouBtn", Box + "SetSecurityPanel/SetSecurityPanelInput");
                Act(start, "type " + Box + "SetSecurityPanel/SetSecurityPanelInput abc123");
                Open(start, "click " + Box + "SetSecurityPanel/Determinebtn", Box + "SelectPenl/S_DouBtn");
                Open(start, "click " + Box + "SelectPenl/S_DouBtn", Box + "ExtractStoragePenl/DepositPage/Addbtn");
                Act(start, "press " + Box + "ExtractStoragePenl/DepositPage/Addbtn");
                string seen = Answer(start, "click " + Box + "ExtractStoragePenl/DepositPage/Depositbtn");
                Open(start, SafeBoxBtn, Box + "SelectPenl/S_DouBtn");
                return seen + Open(start, "click " + Box + "SelectPenl/S_DouBtn", Box + "ExtractStoragePenl", "100,000") + Until(start, Lobby + "bottomleft/gold");
            }

            // the bag's safe box of an account whose phone is not bound: the binding it asks for, done by code; gives the screen
            // once the binding's alert is closed
            static string BoundFromSafeBox(Start start)
            {
                const string Bind = "GameWorld/BindingNum/";
                Open(start, "click " + Lobby + "bottomcenter/btn_bag", "GameWorld/BackPack/BackPackPanel/BK3/SafeBoxBtn");
                Open(start, "click GameWorld/BackPack/BackPackPanel/BK3/SafeBoxBtn", "GameWorld/SafeBox/SafeBoxPanel/BindingPenl/BindingBtn");
                Open(start, "click GameWorld/SafeBox/SafeBoxPanel/BindingPenl/BindingBtn", Bind + "Binding/Input");
                Act(start, "type " + Bind + "Binding/Input 13912345678");
                Open(start, "click " + Bind + "Binding/ButtonNext", Bind + "VerificationCode/LabelMsg", "139");
                Act(start, "type " + Bind + "VerificationCode/Input 1234");
                Answer(start, "click " + Bind + "VerificationCode/ButtonNext");
                return Until(start, "GameWorld/SafeBox", "S_DouBtn");
            }

            // the exchange shop: the beans (快乐豆) exchanged for crabs, sent to the address kept; gives the goods' detail page,
            // the order, the order list it leads to and the lobby's crabs
            static string Exchanged(Start start)
            {
                const string Mall = "GameWorld/Mall/ItemMallPanel/";
                Open(start, "click " + Lobby + "topright/btn_gift", Mall + "MainPage/ItemScrollViewAnchor", "快乐豆");
                string seen = Open(start, "click " + Mall + "MainPage/ItemScrollViewAnchor/ItemScrollView/UITable/0001", Mall + "SecondPage", "快乐豆");
                Act(start, "click " + Mall + "SecondPage/TopBorder/exchange/Normal/Submit");
                seen += Until(start, Mall + "OrderPage", "张三");
                Act(start, "click " + Mall + "OrderPage/Information/SettlementInfo/Submit");
                Until(start, Mall + "GenerateOrdersPage", "快乐豆");
                seen += Open(start, "click " + Mall + "GenerateOrdersPage/TopBorder/BackOff", Mall + "OrderListPage", "快乐豆");
                Act(start, "click " + Mall + "OrderListPage/TopBorder/CloseBtn");
                return seen + Until(start, Lobby + "bottomleft/bill", "Label_bill  text=\"200\"");
            }

            // the exchange shop's address kept, edited: another province chosen offers its cities and the first one's areas;
            // gives the address's places, then the shop is closed
            static string Regions(Start start)
            {
                const string Mall = "GameWorld/Mall/ItemMallPanel/", Places = Mall + "ModifyAddressPage/Information/";
                Open(start, "click " + Lobby + "topright/btn_gift", Mall + "MainPage/ItemScrollViewAnchor", "快乐豆");
                Open(start, "click " + Mall + "MainPage/ItemScrollViewAnchor/ItemScrollView/UITable/0001", Mall + "SecondPage", "快乐豆");
                Open(start, "click " + Mall + "SecondPage/TopBorder/exchange/Normal/Submit", Mall + "OrderPage", "张三");
                Open(start, "click " + Mall + "OrderPage/Information/ConsigneeInfo/NextBtn", Mall + "ConsigneeInfoPage/AddressScrollView/UITable/0/modify");
                Open(start, "click " + Mall + "ConsigneeInfoPage/AddressScrollView/UITable/0/modify", Places + "ProvincesList");
                Open(start, "click " + Places + "ProvincesList", Places + "ProvincesList/Drop-down List/北京市");
                Act(start, "click " + Places + "ProvincesList/Drop-down List/北京市");
                Act(start, "click " + Places + "CityList");
                Act(start, "click " + Places + "AreaList");
                string seen = Until(start, Places);
                Open(start, "click " + Mall + "ModifyAddressPage/TopBorder/CloseBtn", Lobby + "topright/btn_gift");
                return seen;
            }

            /// <summary>What the user saw of each job on the default scenario's answers, by the job's name.</summary>
            public readonly Dictionary<string, string> Seen = new Dictionary<string, string>();

            // the gift mall, the month card up to its pay screen, the agent code, a bug report; in the user info the ID, a new
            // name, a phone bound and unbound by code (0000 is refused, 1234 does it) and bound again, a head, the city, the
            // server started again, the user info opened again, and the password changed by code, which asks for a new login
            void Jobs(Start start)
            {
                const string Info = "GameWorld/UserInfo/", Bind = "GameWorld/BindingNum/", Code = "GameWorld/AgentCodeResource/BindCode/";
                Seen["gift"] = Open(start, "click " + Lobby + "topright/btn_gift", "GameWorld/Mall/ItemMallPanel/MainPage/ItemScrollViewAnchor", "话费卡");
                // the lobby takes clicks again once the mall has closed
                Act(start, "click GameWorld/Mall/ItemMallPanel/MainPage/TopBorder/CloseBtn\nframes 60");
                Seen["month card"] = Open(start, "click " + Lobby + "bottomright/month_card", "GameWorld/MonthCard/MonthcardCz/buyInfo", "元");
                Seen["month card pay"] = Open(start, "click GameWorld/MonthCard/MonthcardCz/btnCz", "GameWorld/Store/cznetPanel/tips", "月卡");
                Act(start, "click GameWorld/Store/cznetPanel/PayTypeview/table/0");
                Open(start, "click GameWorld/Store/btnExit", Lobby + "bottomleft/gold/btn_store");

                Open(start, "click " + Lobby + "bottomleft/gold/btn_store", "GameWorld/Store/cz_netpage/panel/gird/1");
                Open(start, "click GameWorld/Store/tableBox/tab1", "GameWorld/Store/Bottom/AgentCode/btn_BindingAgentCode");
                Open(start, "click GameWorld/Store/Bottom/AgentCode/btn_BindingAgentCode", Code + "Binding_Code/Btn_Bind");
                foreach (string code in new[] { "1111", "8888" })
                {
                    Act(start, "type " + Code + "Binding_Code/Input " + code);
                    Open(start, "click " + Code + "Binding_Code/Btn_Bind", "GameWorld/Alert/base/btn_right");
                    Add("agent code", Answer(start, "click GameWorld/Alert/base/btn_right"));
                }
                Add("agent code", Until(start, Code + "Unbind_Code", "8888"));
                Act(start, "click " + Code + "BtnClose");

                Open(start, "click " + Lobby + "topright/btn_set", "GameWorld/CommonLobbyUIResource/center/Panel/menu/btn_bug");
                Open(start, "click GameWorld/CommonLobbyUIResource/center/Panel/menu/btn_bug", "GameWorld/QA/FeedbackPage/FeedbackInput");
                Act(start, "type GameWorld/QA/FeedbackPage/FeedbackInput 登录后大厅的金豆数不对，请查看");
                Seen["bug report"] = Answer(start, "click GameWorld/QA/FeedbackPage/Submit_Btn");
                Act(start, "click GameWorld/QA/QA_Back");

                Open(start, "click " + Lobby + "bottomleft/player/bg_photo", Info + "btn_binding_idcard");
                Open(start, "click " + Info + "btn_binding_idcard", "GameWorld/IDVerification/input_id");
                Act(start, "type GameWorld/IDVerification/input_name 张三\ntype GameWorld/IDVerification/input_id 130983199001011239");
                Seen["id"] = Answer(start, "click GameWorld/IDVerification/btn_finish") + Until(start, Info + "Label_idcard", "1239");
                Open(start, "click " + Info + "btn_changename", "GameWorld/ChangeName/input_name");
                Act(start, "type GameWorld/ChangeName/input_name 新名字");
                Seen["rename"] = Answer(start, "click GameWorld/ChangeName/btn_ok") + Until(start, Lobby + "bottomleft/player/Label_name", "新名字");

                foreach (string job in new[] { "bind", "unbind", "bind again" })
                {
                    if (job == "unbind")
                    {
                        Open(start, "click " + Info + "btn_unbundling_phone", Bind + "UnbundlingHelp/ButtonNext");
                        Open(start, "click " + Bind + "UnbundlingHelp/ButtonNext", Bind + "VerificationCode/ButtonSendVCodeT");
                        Open(start, "click " + Bind + "VerificationCode/ButtonSendVCodeT", Bind + "VerificationCode/ButtonSendVCodeF");
                    }
                    else
                    {
                        Open(start, "click " + Info + "btn_bindling_phone", Bind + "Binding/Input");
                        Act(start, "type " + Bind + "Binding/Input 13912345678");
                        Open(start, "click " + Bind + "Binding/ButtonNext", Bind + "VerificationCode/LabelMsg", "139");
                    }
                    foreach (string code in job == "bind again" ? new[] { "1234" } : new[] { "0000", "1234" })
                    {
                        Act(start, "type " + Bind + "VerificationCode/Input " + code);
                        Add(job, Answer(start, "click " + Bind + "VerificationCode/ButtonNext"));
                    }
                    Add(job, Until(start, Info + "Label_phone", job == "unbind" ? "未绑定" : "139"));
                }
                Open(start, "click " + Info + "btn_changeHead", Heads + "SelectRoomScroll/UiTable", "03");
                Act(start, "click " + Heads + "SelectRoomScroll/UiTable/03\nclick " + Heads + "NextBtn");
                for (int i = 0; i < 30 && !start.Log().Contains(">> On_SupportServerData^3^001^37^"); i++)
                    start.Do("frames 10");
                Seen["head"] = Until(start, Lobby + "bottomleft/player/Label_name");
                const string Address = "GameWorld/SetAddress/";
                Open(start, "click " + Lobby + "bottomleft/Label_address", Address + "province/Grid/130000");
                Act(start, "click " + Address + "province/Grid/130000\nclick " + Address + "btn_province");
                Act(start, "click " + Address + "city/Grid/130900\nclick " + Address + "btn_city");
                Act(start, "click " + Address + "area/Grid/130983");
                Answer(start, "click " + Address + "btn_finish");
                start.RestartServer();
                for (int i = 0; i < 60 && !start.Dump("common/Res_loadin_g(Clone)/Texture").Contains("no active object"); i++)
                    start.Do("frames 10");
                Seen["restart"] = Until(start, Lobby + "bottomleft/player/Label_name");
                Seen["reopened"] = Open(start, "click " + Lobby + "bottomleft/player/bg_photo", "GameWorld/UserInfo", "Label_phone");
                Open(start, "click " + Info + "btn_changepwd", "GameWorld/ChangePassword/btnGetCode");
                Act(start, "click GameWorld/ChangePassword/btnGetCode");
                Until(start, "GameWorld/ChangePassword/info", "139");
                Act(start, "type GameWorld/ChangePassword/input_code 1234\ntype GameWorld/ChangePassword/input_pwd newpass12");
                Seen["password"] = Answer(start, "click GameWorld/ChangePassword/btn_finish") + Until(start, Login + "btn_login");
                Seen["game"] = start.Log();
            }

            void Add(string job, string seen)
            {
                Seen[job] = (Seen.ContainsKey(job) ? Seen[job] : string.Empty) + seen;
            }

            // the command, then the alert of one button it brings, which is closed; gives the alert
            static string Answer(Start start, string command)
            {
                Act(start, command);
                Until(start, "GameWorld/Alert/base/btn_center");
                string alert = start.Dump("GameWorld/Alert");
                Act(start, "click GameWorld/Alert/base/btn_center");
                return alert;
            }

            // one typed command, again after some frames while its object is not up yet or the game's input is locked
            static void Act(Start start, string command)
            {
                for (int i = 0; i < 60 && Regex.IsMatch(start.Do(command), "Player: (input is locked|no active object)"); i++)
                    start.Do("frames 10");
            }

            // frames until PATH is on the screen holding TEXT (about 7 s at most); gives its dump
            static string Until(Start start, string path, string text = "")
            {
                string dump = string.Empty;
                for (int i = 0; i < 20; i++)
                {
                    dump = start.Do("frames 10\ndump " + path);
                    if (!dump.Contains("no active object at") && dump.Contains(text))
                        break;
                }
                return dump;
            }

            // the command, again while what it opens is not up (the lobby takes no second click within a moment)
            static string Open(Start start, string command, string path, string text = "")
            {
                string dump = string.Empty;
                for (int i = 0; i < 5 && (dump.Length == 0 || dump.Contains("no active object at") || !dump.Contains(text)); i++)
                {
                    Act(start, command);
                    dump = Until(start, path, text);
                }
                return dump;
            }

            const string Menu = "GameWorld/CommonLobbyUIResource/center/Panel/menu/", Voice = "GameWorld/SetVoice";
            public readonly string SoundReopened, SoundRestarted;
        }

        readonly AccountRun run;

        public JobAccountTests(AccountRun run) { this.run = run; }

        [Fact]
        public void EmptyPasswordLoginShowsThePasswordMessage()
        {
            Assert.Contains("message  text=\"密码长度为7到16位\"", run.EmptyPassword);
            // only the login with a password reached the server
            Assert.Single(Regex.Matches(run.Game, "<< Login\\^"));
        }

        [Fact]
        public void BagOpensWithItsItems()
        {
            Assert.Contains("text=\"章鱼壳管\"", run.Bag);
            Assert.Contains("text=\"打开可得金豆或钻石\"", run.Bag);
            Assert.Matches("0  toggle=on\\s+Item\\s+TipsOffset\\s+tips  sprite=数字底\\s+text  text=\"3\"", run.Bag);
        }

        [Fact]
        public void BagGivesABoxToAnAccountsUserIdAndRefusesAnUnknownId()
        {
            Assert.Contains("num  text=\"可赠送3个章鱼壳管\"", run.Gift);
            Assert.Contains("Label_msg  text=\"已赠送1个章鱼壳管\"", run.Gift);
            Assert.Contains("Label_msg  text=\"用户ID不存在\"", run.Gift);
            Assert.Matches("tips  sprite=数字底\\s+text  text=\"2\"", run.Gift);
        }

        [Fact]
        public void SafeBoxKeepsTheCoinsPutInItWithThePasswordSet()
        {
            Assert.Contains("<< Support^4^0011^30^30^abc123^", run.RenamedGame);
            Assert.Contains("Label_msg  text=\"存入成功，存入100000\"", run.SafeBox);
            Assert.Contains("Remind  text=\"随身携带：0\"", run.SafeBox);
            Assert.Contains("Remind  text=\"[888888]保险箱里的 :[108801]100,000 快乐豆\"", run.SafeBox);
            Assert.Contains("Label_gold  text=\"0\"", run.SafeBox);
        }

        [Fact]
        public void APhoneBoundFromTheSafeBoxBringsTheBoxBack()
        {
            Assert.Matches("S_DouBtn\\s+text  text=\"金豆\"", run.BoundFromBox);
        }

        [Fact]
        public void AnExchangeTakesTheGoodsPriceFromTheCrabsAndListsItsOrder()
        {
            Assert.Contains("Name  text=\"[333333]快乐豆\"", run.Exchange);
            Assert.Contains("text  text=\"[dd4400]300\"", run.Exchange);
            // the order goes to the address kept
            Assert.Contains("address  text=\"河北省沧州市黄骅市新华路1号\"", run.Exchange);
            Assert.Contains("<< Support^4^0011^59^59^102\t3\t300\t1\t1\t张三\t13000000000\t", run.RenamedGame);
            Assert.Matches("name  text=\"快乐豆\"\\s+id  text=\"\\d+\"\\s+Icon\\s+amount\\s+text  text=\"300螃蟹币\"", run.Exchange);
            Assert.Contains("text  text=\"待发货\"", run.Exchange);
            Assert.Contains("text  text=\"200螃蟹币\"", run.Exchange);
            Assert.Contains("Label_bill  text=\"200\"", run.Exchange);
        }

        [Fact]
        public void AnAddressEditedInTheExchangeShopOffersTheCitiesAndAreasOfTheProvinceChosen()
        {
            Assert.Matches("CityList\\s+id  text=\"110100\"\\s+Drop-down List\\s+北京市  text=\"北京市\"", run.Region);
            Assert.Matches("AreaList\\s+id  text=\"110101\"\\s+Drop-down List\\s+东城区  text=\"东城区\"", run.Region);
        }

        [Fact]
        public void VipShowsItsTiers()
        {
            Assert.Equal(7, Regex.Matches(run.Vip, "Spr_VIPlevel  sprite=vip\\d_L").Count);
            Assert.Contains("text=\"VIP7：全部特权\"", run.Vip);
            Assert.Contains("Lab_TipTable  text=\"当前VIP1，升到VIP2还需充值500元\"", run.Vip);
        }

        [Fact]
        public void HeadPickerListsTheHeadsAndTheChosenOneReachesTheServer()
        {
            Assert.Equal(4, Regex.Matches(run.HeadList, "headid  text=\"0110\\d{5}\"").Count);
            Assert.Contains("<< Support^4^0011^37^37^011001110^", run.Game);
        }

        [Fact]
        public void NameChecksShowTheirErrorsAndSendNothing()
        {
            Assert.Contains("Label  text=\"昵称不能为空\"", run.EmptyName);
            Assert.Contains("Label  text=\"请输入至少2个字的姓名\"", run.ShortRealName);
            Assert.DoesNotContain("<< Support^4^0011^13^", run.Game);
        }

        [Fact]
        public void ARealNameCorrectedLosesItsError()
        {
            Assert.Contains("input_name  text=\"王五\"", run.CorrectedRealName);
            Assert.DoesNotContain("请输入至少2个字的姓名", run.CorrectedRealName);
        }

        [Fact]
        public void RestartRemembersTheSavedLoginAndLogsInWithIt()
        {
            // the first login's password as the client keeps it: its MD5
            Assert.Contains("SaveLoginUserInfo^4^1011^player1^10001^-^8b2fee48cd255fddee9a662b55da4fd4", run.Game);
            Assert.Contains("<< Login^8^01110011^0^player1^8b2fee48cd255fddee9a662b55da4fd4^", run.RestartGame);
            Assert.Contains("Label_name  text=\"player1\"", run.Restart);
        }

        [Fact]
        public void AStartAfterTheRenameLogsInWithTheSavedLoginToTheSameAccount()
        {
            Assert.Contains("input_name  text=\"新名字\"", run.Renamed);
            Assert.Contains("<< Login^8^01110011^0^新名字^", run.RenamedGame);
            Assert.Contains("Label_playerid  text=\"10001\"", run.Renamed);
            Assert.Contains("Label_name  text=\"[490500]新名字\"", run.Renamed);
            Assert.Contains("Label_phone  text=\"139******78\"", run.Renamed);
        }

        [Fact]
        public void ASoundSwitchSetOffStaysOffWhenReopenedAndAfterARestart()
        {
            Assert.Contains("effect_btn  toggle=off", run.SoundReopened);
            Assert.Contains("music_btn  toggle=on", run.SoundReopened);
            Assert.Contains("effect_btn  toggle=off", run.SoundRestarted);
        }

        // the jobs on the default scenario's answers (AccountRun.Jobs)

        [Fact]
        public void GiftMallListsItsGoods()
        {
            Assert.Contains("Describing  text=\"[494949]话费卡\"", run.Seen["gift"]);
            Assert.Contains("Praise  text=\"[333333]好评 98 %\"", run.Seen["gift"]);
        }

        [Fact]
        public void MonthCardsPayScreenAsksForTheCardsPrice()
        {
            Assert.Contains("left  text=\"30元可得\"", run.Seen["month card"]);
            Assert.Contains("buy  text=\"购买月卡\"", run.Seen["month card pay"]);
            Assert.Contains("price  text=\"30元\"", run.Seen["month card pay"]);
        }

        [Fact]
        public void AMonthCardWithDaysLeftGivesTheDaysMoneyOnce()
        {
            Assert.Contains("Label_msg  text=\"今日领取1万金豆\"", run.CardClaimed);
            Assert.Matches("btnExit\\s+getIcon", run.CardClaimed);
        }

        [Fact]
        public void AgentCodeUnknownToTheServerIsRefusedAndAnAgentsIsBound()
        {
            Assert.Contains("<< Support^4^0011^8^8^2\t1111^", run.Seen["game"]);
            Assert.Contains("Label_msg  text=\"推广码不存在\"", run.Seen["agent code"]);
            Assert.Contains("Label_msg  text=\"绑定成功\"", run.Seen["agent code"]);
            Assert.Contains("BindingCode  text=\"已绑定推广码：8888\"", run.Seen["agent code"]);
        }

        [Fact]
        public void BugReportIsSaved()
        {
            Assert.Contains("<< Support^4^0011^27^27^登录后大厅的金豆数不对，请查看^", run.Seen["game"]);
            Assert.Contains("Label_msg  text=\"提交成功，感谢您的反馈\"", run.Seen["bug report"]);
        }

        [Fact]
        public void IdVerifiedAndNewNameShowInTheUserInfoAndTheLobby()
        {
            Assert.Contains("Label_msg  text=\"实名认证成功\"", run.Seen["id"]);
            Assert.Contains("Label_idcard  text=\"**************1239\"", run.Seen["id"]);
            Assert.Contains("Label_msg  text=\"昵称修改成功\"", run.Seen["rename"]);
            Assert.Contains("Label_name  text=\"新名字\"", run.Seen["rename"]);
        }

        [Fact]
        public void PhoneIsBoundAndUnboundByItsCodeAndAnotherCodeIsRefused()
        {
            // the unbind's code request (its third value 123456) is the unbind's, not a password's by code
            Assert.Contains(">> On_SupportServerData^3^001^14^14^1-\n", run.Seen["game"]);
            foreach (string job in new[] { "bind", "unbind" })
                Assert.Contains("Label_msg  text=\"验证码错误\"", run.Seen[job]);
            Assert.Contains("Label_msg  text=\"手机绑定成功\"", run.Seen["bind"]);
            Assert.Contains("Label_phone  text=\"139******78\"", run.Seen["bind"]);
            Assert.Contains("Label_msg  text=\"手机解绑成功\"", run.Seen["unbind"]);
            Assert.Contains("Label_phone  text=\"未绑定\"", run.Seen["unbind"]);
        }

        [Fact]
        public void TheNewNameStaysAfterAHeadIsPickedAndAfterTheServerStartsAgain()
        {
            Assert.Contains("<< Support^4^0011^37^", run.Seen["game"]);
            Assert.Contains("Label_name  text=\"新名字\"", run.Seen["head"]);
            Assert.Contains("Label_name  text=\"新名字\"", run.Seen["restart"]);
        }

        [Fact]
        public void TheUserInfoOpenedAgainShowsThePhoneIdAndCitySet()
        {
            Assert.Contains("Label_phone  text=\"139******78\"", run.Seen["reopened"]);
            Assert.Contains("Label_idcard  text=\"**************1239\"", run.Seen["reopened"]);
            // renamed once: no rename button
            Assert.DoesNotContain("btn_changename", run.Seen["reopened"]);
            Assert.Contains(",冀沧州市黄骅市,13912345678,", run.Seen["game"].Substring(run.Seen["game"].LastIndexOf(">> On_SupportServerData^3^001^19^")));
        }

        [Fact]
        public void PasswordChangedByCodeAsksForANewLogin()
        {
            Assert.Contains("<< Support^4^0011^53^53^1234\tnewpass12^", run.Seen["game"]);
            Assert.Contains("Label_msg  text=\"密码修改成功，请重新登录\"", run.Seen["password"]);
            Assert.Contains("btn_login", run.Seen["password"]);
        }
    }
}
