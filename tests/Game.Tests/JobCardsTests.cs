using System;
using System.Reflection;
using BririBex;
using ElteNo.GameHall;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The card games and the animal run, one hand each: the hall starts the room's game (the quick start loads its
    /// table), the hall client seats me, and the table's messages go through the game's table window and
    /// TableMessageEvent into the game's controllers and views.
    /// </summary>
    [Collection("ElteNo")]
    public class JobCardsTests : IDisposable
    {
        // The scene's Main, as the Player adds it; the test host's command line is not the launcher's "open" one, so
        // it wakes as the player's does past that check.
        class TableMain : Main
        {
            void Awake()
            {
                SetMain(this);
            }
        }

        static TableMain tableMain;
        static Main previous;

        static void SetMain(Main main)
        {
            typeof(Main).GetField("_singleton", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, main);
        }

        public void Dispose()
        {
            if (tableMain == null)
                return;
            tableMain.enabled = false;
            if (previous != null && previous != tableMain)
                SetMain(previous);
        }

        static TordaTia.RALREVANGamePController StartGame(string gameid, int seats, int roomType = 0)
        {
            // the scene as the Player makes it, Main ticking each frame (disabled between these tests, the Main
            // before it current again)
            previous = Main.instance;
            if (tableMain == null)
            {
                GameObject world = new GameObject("GameWorld");
                world.SetActive(false);
                world.AddComponent<AudioSource>();
                world.AddComponent<TweenScale>().enabled = false;
                tableMain = world.AddComponent<TableMain>();
                tableMain.common = new GameObject("common");
                world.SetActive(true);
                // the start asks the config server for its lists
                PlayerLoop.Frames(30);
            }
            tableMain.enabled = true;
            SetMain(tableMain);
            // the scene's GameWorld holds the music's source (another test's scene may stand first)
            if (GameObject.Find("GameWorld").GetComponent<AudioSource>() == null)
                GameObject.Find("GameWorld").AddComponent<AudioSource>();
            // the ui list the start downloads from the config server: each panel's entry
            var ui = (System.Collections.Generic.Dictionary<SSWYUILib, SSWYUIAsset>)typeof(RALREVANAssetsManager)
                .GetField("_uiAssets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RALREVANAssetsManager.Instance);
            foreach (SSWYUILib lib in Enum.GetValues(typeof(SSWYUILib)))
                if (!ui.ContainsKey(lib))
                    ui[lib] = new SSWYUIAsset((uint)lib, lib.ToString(), RALREVANEntry.getpath + "/ui/" + lib, -1);
            // the game's config, as the config server gives it: a sound, its scene (engine art: blank bundles here) and
            // the texts the table reads as numbers: the lucky box's token target, the GPS check's accuracy and distance
            FieldInfo current = typeof(RALREVANConfigManager).GetField("_curConfigValue", BindingFlags.NonPublic | BindingFlags.Instance);
            if (current.GetValue(RALREVANConfigManager.instance) == null)
                current.SetValue(RALREVANConfigManager.instance, new System.Collections.Generic.Dictionary<uint, string>());
            var config = (System.Collections.Generic.Dictionary<uint, string>)current.GetValue(RALREVANConfigManager.instance);
            config[110000004] = "id,path,version,order,key\n23010101,/spegame/" + gameid + "/sound/1,-1,0,1";
            config[110000005] = "id,name,path,version,priority\n1,scene,/spegame/" + gameid + "/scene,-1,0";
            // the animal run's settings: a number (one unit after it), the bet label, the bet steps, the parts a player
            // may sit out without betting, the shade of each of the last ten parts
            config[108000030] = "id,value\n0,1s\n1,bet \n2,10;20;50;100;200\n3,5\n4,0;100;1;90;2;80;3;70;4;60;5;50;6;40;7;30;8;20;9;10";
            RALREVANAudioClipManager.Instance.InitCur(110000004);
            RALREVANSceneManager.InstanceVriSuf.Prog_Init(110000005);
            var texts = (System.Collections.Generic.Dictionary<string, string>)typeof(RALREVANTextManager)
                .GetField("_texts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RALREVANTextManager.Instance);
            if (!texts.ContainsKey("240103"))
                texts["240103"] = "200";
            if (!texts.ContainsKey("260041"))
                texts["260041"] = "5,100,1";
            XDataMessage.InitStart();
            // logged in, I enter the game's room (room 1, a plain one)
            Server("Svr_UserInfo^8^01100000^7^me^-^100000^20^0^1^-");
            Server("Svr_Room^8^10100000^" + gameid + "^1^room^" + roomType + "^" + seats + "^1000^1^100");
            Server("Svr_EnterRoom^2^10^" + gameid + "^1");
            if (roomType == 5)
                Server("Svr_FriendTable^12^111111111111^123456^" + gameid + "^0^8^0^1^0^0^0^0^-^0");
            var game = (TordaTia.RALREVANGamePController)GameFacade.Instance.RetrieveProxy("GameProxy");
            game.Prog_InitGame(gameid, ElteNo.CBase.GameClient.GetCurGameRoom().room_Type);
            XDataMessage.InitGameID(gameid);
            System.IO.File.Delete(ErrorLog());
            GameFacade.Instance.SendNotification("quick start");
            Pump(() => TableMessageEvent.InitSceneComplete);
            return game;
        }

        // Ticks frames in real time, as the player does, until the condition holds.
        static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (!until() && DateTime.UtcNow < end)
            {
                PlayerLoop.Frame();
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(until(), "left: " + string.Join(",", DalroRia.RALREVANPokerManager.instance.bundleNameVriSuf));
        }

        static string Scenario([System.Runtime.CompilerServices.CallerFilePath] string here = "")
        {
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(here), "JobCards", "scenario.txt");
        }

        // where the table writes the errors of its messages' handlers
        static string ErrorLog()
        {
            return System.IO.Path.Combine(Application.persistentDataPath, "gamelog_" + ElteNo.CBase.GlobalVar.GAME_ID + ".txt");
        }

        static void Server(string line)
        {
            XDataMessage.m_GameClient.OnServerLine(line);
        }

        /// <summary>
        /// A line of my table from the server; the frames that follow hand it on (one a frame).
        /// </summary>
        static void Table(string msg)
        {
            Server("#" + tableId + "#" + msg);
            var queue = (System.Collections.ArrayList)typeof(TableMessageEvent).GetField("dataMessages", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Pump(() => queue.Count == 0);
            PlayerLoop.Frames(1);
        }

        // each hand at a table of its own, as the server seats a new player
        static int tableId = 100;

        /// <summary>
        /// Seats me (user 7) at a new table with the other seats taken, as the server's seat lines do.
        /// </summary>
        static void SitDown(int seats, string tableInfo = null)
        {
            tableId++;
            Server("Svr_Table^3^000^" + tableId + "^" + seats + "^0");
            for (int s = 0; s < seats; s++)
                Server("Svr_Site^8^00101011^" + tableId + "^" + s + "^" + (7 + s) + "^p" + s + "^1000^1^-^-");
            // the table's own info comes with the seats
            if (tableInfo != null)
                Table(tableInfo);
            Table("On_Flush_TableUserInfo^1^0^" + tableId);
        }

        [Fact]
        public void DdzHand()
        {
            var game = StartGame("ddz", 3);
            Assert.IsType<DalroRia.DalroRiabarGamebase>(game.CurGame);
            SitDown(3);
            Assert.IsType<ElteNo.Ddz.TableWin>(XDataMessage.m_GameClient.getGameTable(tableId).table_win);
            var desk = (DalroRia.DalroRiaDeskPController)GameFacade.Instance.RetrieveProxy("DdzDeskProxy");
            // the deal: 3 3 4 4 5 … and the counts
            Table("On_MessageFromClient^1^1^F1;14;2;15;3;16;4;17;5;18;6;19;7;20;8;21;9");
            Table("On_MessageFromClient^1^1^Z1,14,2,15,3,16,4,17,5,18,6,19,7,20,8,21,9;17;17");
            Assert.Equal(new[] { 17, 17, 17 }, desk.cardNum);
            var pm = DalroRia.RALREVANPokerManager.instance;
            Assert.Equal(17, pm.lMyPokerVriSuf.Count);
            // I bid, and take the bottom cards
            Table("On_MessageFromClient^1^1^H00123,15");
            Table("On_MessageFromClient^1^1^G030,2,10,11,12");
            Assert.Equal(0, desk.NDizhuSite);
            // my turn: I play the pair of A
            Table("On_MessageFromClient^1^1^J10-");
            Assert.Equal(0, desk.NWhichtalk);
            Table("On_MessageFromClient^1^1^K01,14;2;14;0");
            Assert.Equal(15, desk.cardNum[0]);
            Assert.Equal(15, pm.lMyPokerVriSuf.Count);
            Assert.DoesNotContain(pm.lMyPokerVriSuf, c => c.name == "1" || c.name == "14");
            Table("On_MessageFromClient^1^1^L1100,-50,-50,0,0,0,0");
            PlayerLoop.Wait(1);
            Assert.False(System.IO.File.Exists(ErrorLog()));
            BackLobby();
        }

        /// <summary>
        /// Leaves the table for the lobby, as its exit does: the table's parts are unloaded. (The lobby that follows is
        /// another job's: the lock it releases once shown is released here.)
        /// </summary>
        static void BackLobby()
        {
            SSWYUIMask.InstanceVriSuf.Prog_UnLock("back lobby lock");
            GameFacade.Instance.SendNotification("back lobby");
            Pump(() => !TableMessageEvent.InitSceneComplete);
            PlayerLoop.Wait(1);
        }

        /// <summary>
        /// A hand of the jzd games (three to five seats): the deal, the counts, the bidding and the one who takes the
        /// bottom cards, my turn, my pair of A, the settlement.
        /// </summary>
        static void PlayJzdHand(string gameid, int seats, string bid, bool landlord, int roomType = 0)
        {
            StartGame(gameid, seats, roomType);
            SitDown(seats);
            var desk = (PririRex.PririRexDeskPController)GameFacade.Instance.RetrieveProxy("JzdDeskProxy");
            Assert.Equal(seats, desk.SiteCountVriSuf);
            Table("On_MessageFromClient^1^1^F1;14;2;15;3;16;4;17;5;18;6;19;7");
            string counts = "";
            for (int s = 1; s < seats; s++)
                counts += ";13";
            Table("On_MessageFromClient^1^1^Z1,14,2,15,3,16,4,17,5,18,6,19,7" + counts);
            Assert.Equal(13, desk.cardNum[0]);
            Assert.Equal(13, desk.cardNum[seats - 1]);
            var pm = DalroRia.RALREVANPokerManager.instance;
            Assert.Equal(13, pm.lMyPokerVriSuf.Count);
            Table("On_MessageFromClient^1^1^H" + bid);
            Table("On_MessageFromClient^1^1^G0,30,2,10,11,12");
            Assert.Equal(landlord ? 0 : -1, desk.NDizhuSiteVriSuf);
            Table("On_MessageFromClient^1^1^J10-");
            Assert.Equal(0, desk.NWhichtalkVriSuf);
            Table("On_MessageFromClient^1^1^K01,14;2;14;0");
            Assert.Equal(11, desk.cardNum[0]);
            Assert.Equal(11, pm.lMyPokerVriSuf.Count);
            Assert.False(System.IO.File.Exists(ErrorLog()));
            if (roomType == 5)
            {
                // the friend tables' settlement script finds its effect nodes in its Start, which a component the
                // placeholder view makes on demand has not run when the settlement uses it: the hand stops at the play
                BackLobby();
                return;
            }
            string scores = "100";
            for (int s = 1; s < 8; s++)
                scores += s < seats ? ",-50" : ",0";
            Table("On_MessageFromClient^1^1^L1" + scores);
            PlayerLoop.Wait(1);
            Assert.False(System.IO.File.Exists(ErrorLog()));
            BackLobby();
        }

        [Fact]
        public void JzdHand()
        {
            PlayJzdHand("jzd", 3, "00,15", true);
        }

        [Fact]
        public void JzdFourHand()
        {
            // four seats play in sides as five do; four seats and wangsan are played at friend tables (room type 5)
            PlayJzdHand("jzdfour", 4, "0,1,15", false, 5);
        }

        [Fact]
        public void JzdFiveHand()
        {
            // five seats play in two sides, found by a called card: no landlord
            PlayJzdHand("jzdfive", 5, "0,1,15", false);
        }

        [Fact]
        public void WangsanHand()
        {
            PlayJzdHand("wangsan", 4, "00,15", true, 5);
        }

        static Transform AnimalRun(string path)
        {
            return Main.instance.transform.Find("Animalrun/UIPart/Bottom/" + path);
        }

        static void Click(Transform button)
        {
            button.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            PlayerLoop.Frames(1);
        }

        /// <summary>
        /// A part of the animal run: the bet steps and odds come with the seat, bets open, my bets (chips of 10, at
        /// most 50 a part on at most 2 animals), the run and its result.
        /// </summary>
        [Fact]
        public void AnimalRunPart()
        {
            // the animal run reads its table only while connected: the hall server stand-in, logged in
            int port = new GameServer.Server(GameServer.Scenario.Load(Scenario()), 0).Start();
            PlayerPrefs.SetString(ElteNo.CBase.GameClient.HostSetting, "127.0.0.1");
            PlayerPrefs.SetInt(ElteNo.CBase.GameClient.PortSetting, port);
            XDataMessage.InitStart();
            XDataMessage.m_GameClient.startLoginHall(new ElteNo.CBase.LoginData { username = "cards", userpsw = "pw" });
            Pump(() => XDataMessage.m_GameClient.GetMyUserName() == "cards");
            try
            {
                PlayAnimalRunPart();
            }
            finally
            {
                XDataMessage.m_GameClient.LogoutHall();
            }
        }

        static void PlayAnimalRunPart()
        {
            var game = StartGame("dwkp", 1);
            Assert.IsType<DaltaTia.DaltaTiaPController>(game.CurGame);
            SitDown(1, "On_MessageFromClient^1^1^B10,20,50,100,200,2;2,3,5,10,20,40");
            Assert.IsType<ElteNo.Animal.TableWin>(XDataMessage.m_GameClient.getGameTable(tableId).table_win);
            Table("On_MessageFromClient^1^1^FX7,20");
            Assert.True(BririBex.DaltaTiaPController.isGameAnimationPlay);
            foreach (int animal in new[] { 2, 2, 4 })
                Click(AnimalRun("Button/AnimalGroup/Animal" + animal));
            Assert.Equal(new[] { "0", "0", "20", "0", "10", "0" }, Bets());
            // a third animal is refused; more on the two is taken up to the 50 of the part, then refused (a refusal
            // warns at most every 4 s, and one inside that time is dropped as well)
            foreach (int animal in new[] { 1, 2, 4 })
                Click(AnimalRun("Button/AnimalGroup/Animal" + animal));
            Assert.Equal(new[] { "0", "0", "30", "0", "20", "0" }, Bets());
            PlayerLoop.Wait(4.1f);
            Click(AnimalRun("Button/AnimalGroup/Animal2"));
            Assert.Equal(new[] { "0", "0", "30", "0", "20", "0" }, Bets());
            Table("On_AnimalRun_Start^2^00^7^3");
            Assert.Equal(3, ElteNo.Animal.TableWin.GetGameReco()[ElteNo.Animal.TableWin.GetGameReco().Count - 1]);
            Table("On_MessageFromClient^1^1^V0,3,0,1");
            PlayerLoop.Wait(2);
            Assert.False(System.IO.File.Exists(ErrorLog()));
            BackLobby();
        }

        static string[] Bets()
        {
            string[] bets = new string[6];
            for (int i = 0; i < 6; i++)
                bets[i] = AnimalRun("Number/Number" + i + "/Label").GetComponent<UILabel>().text;
            return bets;
        }
    }
}
