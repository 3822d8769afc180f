using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The account's jobs from the start (Start): the login's check of an empty password, the bag, VIP's tiers, the head
    /// picker, and a start again on the same folder that logs in with the login the first one saved. One run drives the
    /// jobs and a second one the restart (AccountRun); each fact checks its part.
    /// </summary>
    public class JobAccountTests : IClassFixture<JobAccountTests.AccountRun>
    {
        const string Login = "GameWorld/Login/Panel_win/";
        const string Lobby = "GameWorld/LobbyUIResource/";
        const string Heads = "GameWorld/HeadPortrait/HeadPortraitPanel/MainPage/";

        public class AccountRun
        {
            public readonly string EmptyPassword, Bag, Vip, HeadList, Game, Restart, RestartGame;
            public string EmptyName, ShortRealName;

            public AccountRun()
            {
                string folder;
                using (var first = new Start())
                {
                    Until(first, Login + "btn_login");
                    Act(first, "type " + Login + "input_name player1");
                    EmptyPassword = Open(first, "click " + Login + "btn_login", Login + "input_pwd", "message  text=");
                    Act(first, "type " + Login + "input_pwd secret12");
                    Act(first, "click " + Login + "btn_rem");
                    Open(first, "click " + Login + "btn_login", Lobby + "bottomleft/player/Label_name", "player1");
                    Bag = Open(first, "click " + Lobby + "bottomcenter/btn_bag", "GameWorld/BackPack/BackPackPanel");
                    Vip = Open(first, "click " + Lobby + "bottomright/VIP", "GameWorld/RANK", "vip6");
                    Open(first, "click " + Lobby + "bottomleft/player/bg_photo", "GameWorld/UserInfo/btn_changeHead");
                    HeadList = Open(first, "click GameWorld/UserInfo/btn_changeHead", Heads + "SelectRoomScroll/UiTable", "03");
                    Act(first, "click " + Heads + "SelectRoomScroll/UiTable/02");
                    Open(first, "click " + Heads + "NextBtn", Lobby + "bottomleft/player/bg_photo", "sprite=0");
                    Names(first);
                    Game = first.Log();
                    folder = first.Folder;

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
                }
            }

            // the account's name checks: an emptied new name, then a one-character real name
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
        public void RestartRemembersTheSavedLoginAndLogsInWithIt()
        {
            // the first login's password as the client keeps it: its MD5
            Assert.Contains("SaveLoginUserInfo^4^1011^player1^10001^-^8b2fee48cd255fddee9a662b55da4fd4", run.Game);
            Assert.Contains("<< Login^8^01110011^0^player1^8b2fee48cd255fddee9a662b55da4fd4^", run.RestartGame);
            Assert.Contains("Label_name  text=\"player1\"", run.Restart);
        }

        [Fact]
        public void ASoundSwitchSetOffStaysOffWhenReopenedAndAfterARestart()
        {
            Assert.Contains("effect_btn  toggle=off", run.SoundReopened);
            Assert.Contains("music_btn  toggle=on", run.SoundReopened);
            Assert.Contains("effect_btn  toggle=off", run.SoundRestarted);
        }
    }
}
