using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Friend tables and clubs from the start (tests/Game.Tests/Start.cs, the start's own scenario): the friend hall and its
    /// list, a table created with the create panel's rules and one joined by the code typed on the keypad, each played from
    /// the ready to the dealt hand and the room's end scores, props thrown at a table's seats, a table's location warning
    /// (dou di zhu: the hand's clicks as JobCardsTests makes them), a code on the clipboard in the friend hall, the club and
    /// its tables, another seat's ask to close a room, a kick and a seat change.
    /// </summary>
    public class JobFriendTests : IClassFixture<JobFriendTests.Runs>
    {
        public const string Hall = "GameWorld/FriendLobbyUIResource/FriendPage/";
        const string Panel = "GameWorld/CreateTable/CreatTable/";
        public const string Table = "GameWorld/DdzDesk/ThreePeopleFriendTable/";
        const string Menu = "GameWorld/Ddzmenu/ThreePeople/";
        const string Cards = "GameWorld/Handpoker/ThreePeople/anchorbtmpc/mypoker/";
        const string Settlement = "GameWorld/DdzSettlement/ThreePeople/fTablebuttons/";
        const string End = "GameWorld/DdzFriendTable/totalSettment";
        const string FriendEnd = "GameWorld/FriendTable/Settlement";
        const string Lobby = "GameWorld/LobbyUIResource/bottomleft/player";
        const string Card = "GameWorld/PlayerCard/Panel_playerinfo_card/";
        const string Props = "GameWorld/PlayerCard/common/props";
        const string Seats = "GameWorld/Desk/0/gameinfo/Panel_playerinfo_friend/";

        /// <summary>Logs in as README's example does and waits for the lobby.</summary>
        public static void Login(Start start)
        {
            start.Shown("GameWorld/Login/Panel_win");
            start.Do("type GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                "click GameWorld/Login/Panel_win/btn_login");
            start.Shown("GameWorld/LobbyUIResource/bottomleft/player");
        }

        /// <summary>The lobby's friend table button: the friend hall, its screen once its list is in.</summary>
        public static string FriendHall(Start start)
        {
            start.Do("click GameWorld/RoomUIResource/RoomPanel/Friend");
            return start.Shown(Hall + "GameRoomList/ScrollViewList/Grid/123456");
        }

        /// <summary>A code typed on the friend hall's keypad.</summary>
        public static string Keypad(Start start, string code)
        {
            JobCardsTests.Click(start, Hall + "MainBK/JoinGame");
            foreach (char c in code)
                JobCardsTests.Click(start, Hall + "KeyCode/keyboard/" + c);
            return start.Do("frames 60");
        }

        /// <summary>
        /// I am ready; the hand is dealt (gives the screen of my cards), I bid 1, follow with my pair of 5s, try a 3 (refused)
        /// and pass: bob goes out and the part's scores come.
        /// </summary>
        static string ReadyAndPlay(Start start, string ready)
        {
            JobCardsTests.Click(start, ready, "On_MessageFromClient^1^1^H001111");
            start.Shown(Cards + "5");
            string dealt = start.Dump(Cards);
            JobCardsTests.Click(start, Menu + "anchorcenterpc/jiaofen/btnone");
            JobCardsTests.Click(start, Cards + "5");
            JobCardsTests.Click(start, Menu + "anchorcenterpc/chupai/btnchupai", "^J20-");
            JobCardsTests.Click(start, Cards + "3");
            JobCardsTests.Click(start, Menu + "anchorcenterpc/chupai/btnchupai", "^J20-");
            JobCardsTests.Click(start, Cards + "3");
            JobCardsTests.Click(start, Menu + "anchorcenterpc/chupai/btnbuchu", "L1-300,600,-300");
            return dealt;
        }

        /// <summary>
        /// One run creates a table (the hall's list and a wrong code first) and plays it to its dissolving; one joins a
        /// table by its code and plays its one part, whose end scores' back button leaves for the lobby; one plays tdhmj's
        /// table to its end scores, ready clicked at once; one pastes the code of a table no list holds in the lobby, leaves it and
        /// pastes it again, another game's room now; one joins a table from the clipboard and leaves it, creates one in the
        /// club and dissolves it, shows a playing club table's scores and joins the club's table; one joins a table where
        /// another seat asks to close it, refused then agreed, and my waiting room, where the owner kicks a seat and moves.
        /// </summary>
        public class Runs
        {
            public readonly string list, refused, gps, panel, created, ownerDealt, continued, vote, ownerEnd, ownerLog;
            public readonly string joined, guestDealt, guestEnd, guestLobby, guestLog, rules, clubHand, clipboardLog, pasted, reused;
            public readonly string tdhEnd, tdhLater, tdhLobby, clubScore, propCard, propFlying, propsGone, propRefused;
            public readonly string closeAsked, closeRefused, closeEnd, closeLog, kicked, moved, kickLog;

            public Runs()
            {
                using (var owner = new Start())
                {
                    Login(owner);
                    list = FriendHall(owner);
                    refused = Keypad(owner, "999999") + owner.Shown("GameWorld/Alert");
                    JobCardsTests.Click(owner, "GameWorld/Alert/type0/btn_center");
                    gps = Keypad(owner, "222222") + owner.Shown("GameWorld/Alert/type0");
                    JobCardsTests.Click(owner, "GameWorld/Alert/type0/btn_left");
                    JobCardsTests.Click(owner, Hall + "MainBK/CreateRoom");
                    panel = owner.Shown(Panel + "tab");
                    // dou di zhu, the second base score
                    owner.Do("click " + Panel + "tab/Grid/1/Toggle\nclick " + Panel + "Detail/Items/ddz/difen/DiFen/AddBtn\nclick " + Panel + "CreatBtn");
                    created = owner.Shown(Table + "Object");
                    // a press on bob's head opens his card; a prop tapped there flies to him; one held 2 s on carol's throws ten;
                    // ten of the dearest are more than my diamonds left
                    owner.Shown(Table + "anchorrt/chair/man/headobj/head");
                    owner.Do("press " + Table + "anchorrt/chair/man/headobj/head\nrelease " + Table + "anchorrt/chair/man/headobj/head");
                    propCard = owner.Shown(Card + "1");
                    JobCardsTests.Click(owner, Card + "1/below/Panel/Grid/0", "On_Use_Daoju");
                    propFlying = JobCardsTests.Until(owner, Props, "effectplaying");
                    owner.Do("press " + Table + "anchorlt/chair/man/headobj/head\nrelease " + Table + "anchorlt/chair/man/headobj/head");
                    owner.Shown(Card + "2");
                    owner.Do("press " + Card + "2/below/Panel/Grid/0\nwait 2\nrelease " + Card + "2/below/Panel/Grid/0");
                    propsGone = owner.Do("wait 5\ndump " + Props);
                    owner.Do("press " + Table + "anchorlt/chair/man/headobj/head\nrelease " + Table + "anchorlt/chair/man/headobj/head");
                    owner.Shown(Card + "2");
                    owner.Do("press " + Card + "2/below/Panel/Grid/3\nwait 2\nrelease " + Card + "2/below/Panel/Grid/3");
                    propRefused = owner.Shown("GameWorld/Alert");
                    JobCardsTests.Click(owner, "GameWorld/Alert/base/btn_center");
                    ownerDealt = ReadyAndPlay(owner, "GameWorld/Ddzmenu/common/friendtablebuttons/btnready");
                    continued = ReadyAndPlay(owner, Settlement + "btnContinue");
                    // dissolving after a part is a vote
                    JobCardsTests.Click(owner, Settlement + "btnCancerRoom");
                    JobCardsTests.Click(owner, "GameWorld/Alert/base/btn_right", "On_Exit_FriendRoom^3^000^2^0^9");
                    vote = owner.Shown("GameWorld/Alert/type0");
                    JobCardsTests.Click(owner, "GameWorld/Alert/type0/btn_center");
                    ownerEnd = owner.Shown(End);
                    ownerLog = owner.Log();
                }
                using (var guest = new Start())
                {
                    Login(guest);
                    FriendHall(guest);
                    Keypad(guest, "123456");
                    joined = guest.Shown(Table + "Object");
                    guestDealt = ReadyAndPlay(guest, "GameWorld/Ddzmenu/common/friendtablebuttons/btnready");
                    guestEnd = guest.Shown(End);
                    JobCardsTests.Click(guest, End + "/buttons/btnback");
                    guestLobby = guest.Shown(Lobby);
                    guestLog = guest.Log();
                }
                // tdhmj's table of one part, created and played to its win; ready clicked as its settlement shows ends the room
                using (var start = new Start())
                {
                    Login(start);
                    string hand = JobMahjongTests.Hand, settlement = "GameWorld/Desk/0/settlement/Panel_jiesuan/";
                    FriendHall(start);
                    JobCardsTests.Click(start, Hall + "MainBK/CreateRoom");
                    string tab = System.Text.RegularExpressions.Regex.Match(start.Shown(Panel + "tab/Grid"), "(\\d+)\\s+Toggle[^\\n]*\\s+id  text=\"tdhmj\"").Groups[1].Value;
                    JobCardsTests.Click(start, Panel + "tab/Grid/" + tab + "/Toggle");
                    JobCardsTests.Click(start, Panel + "CreatBtn");
                    start.Shown(hand + "Panel/card/14");
                    start.Do("frames 90\nclick " + hand + "Panel/card/14");
                    JobCardsTests.Click(start, hand + "Panel_btn/Grid/grid1/2_33");
                    start.Shown(hand + "Panel_btn/8_33");
                    start.Do("frames 40\nclick " + hand + "Panel_btn/8_33");
                    start.Shown(settlement + "Container_friend/btn_ready", 90);
                    JobCardsTests.Click(start, settlement + "Container_friend/btn_ready", "On_Exit_FriendRoom");
                    tdhEnd = start.Shown(FriendEnd);
                    // past the settlement's 3.5 s, when its lucky box opens
                    tdhLater = start.Do("wait 5\nframes 30\ndump " + FriendEnd);
                    JobCardsTests.Click(start, FriendEnd + "/Buttom/btn_back");
                    tdhLobby = start.Shown(Lobby);
                }
                // another program's copy of a table's invitation in the lobby, of a table the friend hall never listed
                using (var start = new Start("tests/Game.Tests/FriendCodeScenario.txt"))
                {
                    Login(start);
                    start.Do("clipboard 打牌吧 微信房号[531975] 自动入桌");
                    pasted = start.Shown(Table + "Object");
                    // left, its number is a mahjong room's, whose answer comes late
                    JobCardsTests.Click(start, "GameWorld/Ddzmenu/common/friendtablebuttons/btnback");
                    start.Shown("GameWorld/RoomUIResource/RoomPanel/Friend");
                    start.Do("clipboard 打牌吧 微信房号[531975] 自动入桌");
                    reused = start.Shown("GameWorld/Desk/0/gameinfo/Panel_playerinfo_friend/info");
                }
                using (var start = new Start())
                {
                    Login(start);
                    FriendHall(start);
                    // another program's copy of a table's invitation: its code (of chat platform 0, "微信") joins that table
                    start.Do("clipboard 打牌吧 微信房号[123456] 自动入桌");
                    start.Shown(Table + "Object");
                    JobCardsTests.Click(start, "GameWorld/Ddzmenu/common/friendtablebuttons/btnback");
                    start.Shown("GameWorld/RoomUIResource/RoomPanel/Friend");
                    // the club: a table of my own in it (dou di zhu), dissolved before it begins
                    FriendHall(start);
                    JobCardsTests.Click(start, Hall + "MainBK/Btn_Club");
                    JobCardsTests.Click(start, "GameWorld/FriendClub/BgPanel/Btn_CustomTable");
                    JobCardsTests.Click(start, Panel + "tab/Grid/1/Toggle");
                    JobCardsTests.Click(start, Panel + "CustomTableBtn", "On_FriendTable_Act");
                    start.Shown(Table + "Object");
                    JobCardsTests.Click(start, "GameWorld/Ddzmenu/common/friendtablebuttons/btncancerroom");
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_right");
                    start.Shown("GameWorld/RoomUIResource/RoomPanel/Friend");
                    // then its table
                    FriendHall(start);
                    start.Do("click " + Hall + "MainBK/Btn_Club");
                    start.Shown("GameWorld/FriendClub/BgPanel/GameTable/Panel/Grid/654321");
                    // a table that is playing shows its players' scores
                    JobCardsTests.Click(start, "GameWorld/FriendClub/BgPanel/GameTable/Panel/Grid/654322/joinbg", "On_FriendRoom_Club_Score");
                    clubScore = start.Shown("GameWorld/FriendClub/GameRecordWnd");
                    start.Do("click GameWorld/FriendClub/GameRecordWnd/Btn_Close\nframes 30");
                    start.Do("click GameWorld/FriendClub/BgPanel/GameTable/Panel/Grid/654321/joinbg");
                    rules = start.Shown("GameWorld/FriendClub/RuleShowWnd");
                    JobCardsTests.Click(start, "GameWorld/FriendClub/RuleShowWnd/Btn_JoinGame", "On_FriendTable_Act");
                    start.Shown(JobMahjongTests.Hand + "Panel/card/14");
                    clubHand = start.Do("frames 90\ndump " + JobMahjongTests.Hand + "Panel/card");
                    clipboardLog = start.Log();
                }
                // bob's table joined by its code: carol asks to close it once I am ready; refused, the hand goes on to its
                // scores; asked again after the next ready, agreed, the room ends with its end scores
                using (var start = new Start())
                {
                    Login(start);
                    FriendHall(start);
                    Keypad(start, "627153");
                    start.Shown(Table + "Object");
                    JobCardsTests.Click(start, "GameWorld/Ddzmenu/common/friendtablebuttons/btnready", "On_Exit_FriendRoom^3^000^1^2^0");
                    closeAsked = start.Shown("GameWorld/Alert/base");
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_left", "On_Exit_FriendRoom^3^000^1^0^1");
                    JobCardsTests.Click(start, Menu + "anchorcenterpc/jiaofen/btnone", "^J20-");
                    JobCardsTests.Click(start, Menu + "anchorcenterpc/chupai/btnbuchu", "L1-300,600,-300");
                    closeRefused = start.Shown(Settlement + "btnContinue");
                    JobCardsTests.Click(start, Settlement + "btnContinue", "On_Exit_FriendRoom^3^000^1^2^0");
                    start.Shown("GameWorld/Alert/base/btn_right");
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_right", "On_Exit_FriendRoom^3^000^2^0^9");
                    start.Shown("GameWorld/Alert/type0");
                    JobCardsTests.Click(start, "GameWorld/Alert/type0/btn_center");
                    closeEnd = start.Shown(End);
                    JobCardsTests.Click(start, End + "/buttons/btnback");
                    start.Shown(Lobby);
                    closeLog = start.Log();
                    // my waiting room, joined by its code: bob's player card kicks him, then I move to his seat
                    FriendHall(start);
                    Keypad(start, "518346");
                    start.Shown(Seats + "3");
                    JobCardsTests.Click(start, "GameWorld/Desk/0/gameinfo/boxcollider/1/bg_info");
                    JobCardsTests.Click(start, "GameWorld/PlayerCard/Panel_playerinfo_card/1/btn_kickout");
                    JobCardsTests.Click(start, "GameWorld/Alert/base/btn_right", "On_Kick_User");
                    kicked = start.Do("frames 30\ndump " + Seats);
                    JobCardsTests.Click(start, "GameWorld/Desk/0/gameinfo/invite_collider/1/bg_info", "On_ChangeSite");
                    moved = start.Do("frames 30\ndump " + Seats);
                    kickLog = start.Log();
                }
            }
        }

        readonly Runs runs;
        public JobFriendTests(Runs runs) { this.runs = runs; }

        [Fact]
        public void TheFriendHallListsMyRoomsWithTheirGame()
        {
            Assert.Contains("num  text=\"123456\"", runs.list);
            Assert.Contains("GameType  text=\"斗地主\"", runs.list);
        }

        [Fact]
        public void AWrongTableCodeIsRefused()
        {
            Assert.Contains("<< LoginFriendRoom^2^10^999999^0", runs.ownerLog);
            Assert.Contains("Label_msg  text=\"房间不存在\"", runs.refused);
        }

        [Fact]
        public void ATableThatWantsTheLocationWarnsToTurnItOn()
        {
            Assert.Contains(">> On_FriendTable_Act^4^0011^1^8^222222^-", runs.ownerLog);
            Assert.Contains("Label_msg  text=\"请开启定位后再进入房间\"", runs.gps);
        }

        [Fact]
        public void ATableIsCreatedWithTheRulesChosenOnThePanel()
        {
            Assert.Contains("Label  text=\"推倒胡麻将\"", runs.panel);
            // dou di zhu's server, 8 parts, the second base score, AA (the panel's default), no play ways, props allowed
            Assert.Contains("<< CreateFriendRoom^9^000010000^103^0^1^2^^0^0^0^0", runs.ownerLog);
            Assert.Contains("Label  text=\"135790\"", runs.created);
        }

        [Fact]
        public void APropThrownAtASeatFliesThereAtThePriceTheServerGaveAndItsCopiesGo()
        {
            // each prop's price, as the server gave them
            Assert.Matches("0\\s+icon\\s+type\\s+Label  text=\"1\"\\s+1\\s+icon\\s+type\\s+Label  text=\"2\"\\s+2\\s+icon\\s+type\\s+Label  text=\"3\"\\s+" +
                "3\\s+icon\\s+type\\s+Label  text=\"5\"", runs.propCard);
            Assert.Contains(">> #1#On_Use_Daoju^5^00000^0^1^0^1^0", runs.ownerLog);
            Assert.Contains("effectplaying", runs.propFlying);
            Assert.Contains(">> #1#On_Use_Daoju^5^00000^0^2^0^10^0", runs.ownerLog);
            Assert.Contains("props", runs.propsGone);
            Assert.DoesNotContain("effectplaying", runs.propsGone);
            // 11 of my 20 diamonds paid: ten at 5 are refused at their price, and nothing is sent
            Assert.Contains("使用道具需要5钻石", runs.propRefused);
            Assert.DoesNotContain("<< UseDaoju^3^000^2^3^10", runs.ownerLog);
        }

        [Fact]
        public void TheOwnersTableDealsOnReadyContinuesAndEndsByAVote()
        {
            Assert.Contains("<< FriendReady^1^0^1", runs.ownerLog);
            Assert.Equal(17, System.Text.RegularExpressions.Regex.Matches(runs.ownerDealt, "cardnomal").Count);
            // after the first part's scores, continuing is a ready again: the second part is dealt
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(runs.ownerLog, ">> #1#On_MessageFromClient\\^1\\^1\\^L1-300").Count);
            Assert.Equal(17, System.Text.RegularExpressions.Regex.Matches(runs.continued, "cardnomal").Count);
            // my ask to close the room, the others' consent, the room dissolved
            Assert.Contains("<< ExitFriendRoom^1^0^1", runs.ownerLog);
            Assert.Contains("Label_msg  text=\"房间已解散\"", runs.vote);
            Assert.Contains("name  text=\"player1\"", runs.ownerEnd);
            Assert.Contains("win  text=\"+2\"", runs.ownerEnd);
            Assert.Contains("roomid  text=\"房号：135790\"", runs.ownerEnd);
        }

        [Fact]
        public void ATableJoinedByItsTypedCodeIsPlayedToItsEndScores()
        {
            Assert.Contains("<< LoginFriendRoom^2^10^123456^0", runs.guestLog);
            Assert.Contains("Label  text=\"123456\"", runs.joined);
            Assert.Equal(17, System.Text.RegularExpressions.Regex.Matches(runs.guestDealt, "cardnomal").Count);
            // its one part over: bob, the owner, won the room
            Assert.Contains(">> On_Exit_FriendRoom^3^000^0^0^8", runs.guestLog);
            Assert.Contains("win  text=\"+6\"", runs.guestEnd);
            Assert.Contains("roomid  text=\"房号：123456\"", runs.guestEnd);
            // its back button leaves it for the lobby
            Assert.Contains("Label_name  text=\"player1\"", runs.guestLobby);
        }

        [Fact]
        public void ATdhmjTableReadyAtOnceKeepsItsEndScoresUntilTheirBackButton()
        {
            Assert.Contains("gamecount  text=\"1 / 1\"", runs.tdhEnd);
            Assert.Contains("Title  text=\"推倒胡\"", runs.tdhLater);
            Assert.Contains("number  text=\"246810\"", runs.tdhLater);
            Assert.Contains("Label_name  text=\"player1\"", runs.tdhLobby);
        }

        [Fact]
        public void ACodeOnTheClipboardInTheLobbyOpensItsRoomsGame()
        {
            Assert.Contains("Label  text=\"531975\"", runs.pasted);
        }

        [Fact]
        public void ANumberItsLastTableHadOpensTheGameOfItsLateAnswer()
        {
            Assert.Contains("Label_type  text=\"黄骅麻将\"", runs.reused);
        }

        [Fact]
        public void ACodeOnTheClipboardJoinsItsTable()
        {
            int clipboard = runs.clipboardLog.IndexOf("<< LoginFriendRoom^2^10^123456^0");
            Assert.True(clipboard > 0 && clipboard < runs.clipboardLog.IndexOf("<< ClubHall^"));
        }

        [Fact]
        public void AClubsOwnTableIsCreatedFromTheClub()
        {
            Assert.Contains("<< CreateFriendRoom^9^000010000^103^0^0^2^^0^0^0^301", runs.clipboardLog);
        }

        [Fact]
        public void AClubTablesScoreListsItsPlayersWithTheirScores()
        {
            Assert.Contains("<< ClubRoomScore^1^1^654322", runs.clipboardLog);
            Assert.Contains("TableNum  text=\"654322\"", runs.clubScore);
            Assert.Matches("player0\\s+name  text=\"bob\"\\s+id  text=\"20001\"\\s+HeadIcon\\s+headimg\\s+score  text=\"\\[6EF047\\]\\+30\"", runs.clubScore);
            Assert.Matches("player1\\s+name  text=\"player1\"[^\\n]*\\s+id  text=\"\\d+\"\\s+HeadIcon\\s+headimg\\s+score  text=\"\\[FF8E8E\\]-10\"", runs.clubScore);
        }

        [Fact]
        public void AClubTableIsJoinedFromItsRulesAndDeals()
        {
            Assert.Contains("Label (1)  text=\"坐拉跑\"", runs.rules);
            Assert.Contains("<< ClubRoomLogin^1^1^654321", runs.clipboardLog);
            Assert.Contains(">> On_FriendTable_Act^4^0011^1^0^654321^-", runs.clipboardLog);
            // its mahjong hand dealt: my fourteen tiles
            Assert.Equal(14, System.Text.RegularExpressions.Regex.Matches(runs.clubHand, "sprite=big").Count);
        }

        [Fact]
        public void AnotherSeatsAskToCloseTheRoomIsRefusedThenAgreedToItsEndScores()
        {
            Assert.Contains("Label_msg  text=\"carol申请解散房间，是否同意？\"", runs.closeAsked);
            Assert.Contains("Sprite  text=\"拒绝\"", runs.closeAsked);
            // refused, the hand goes on to its scores
            Assert.Contains("<< FriendRoomClose^2^00^0^2", runs.closeLog);
            Assert.Contains("btnContinue", runs.closeRefused);
            // agreed when asked again: the room is dissolved and its end scores show
            Assert.Contains("<< FriendRoomClose^2^00^1^2", runs.closeLog);
            Assert.Contains("roomid  text=\"房号：627153\"", runs.closeEnd);
        }

        [Fact]
        public void TheOwnerKicksASeatAndMovesToTheFreeSeat()
        {
            Assert.Contains("<< KickUser^1^0^1", runs.kickLog);
            Assert.DoesNotContain("bob", runs.kicked);
            Assert.Matches("\n  3\\s+Label_name  text=\"dave\"", runs.kicked);
            // moved to bob's seat: carol on my right now, dave opposite
            Assert.Contains("<< ChangeSite^2^00^1^1", runs.kickLog);
            Assert.Matches("\n  1\\s+Label_name  text=\"carol\"", runs.moved);
            Assert.Matches("\n  2\\s+Label_name  text=\"dave\"", runs.moved);
        }
    }
}
