/*
 * Tests each game's table window without a network. A Client subclass builds the window under test
 * through a factory, and SitDown feeds server lines straight into OnServerLine to create user 7
 * and seat it at table 1. Play wraps a payload as a table-1 message, which the window follows and
 * GameClient hands on to the receiver. Most tests then read what the window worked out into static
 * state: card tips, the card recorder, ting and hu hints, or race data. Tests that replace the
 * static receiver or game id restore it in finally.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.CBase.Mahjong;
using Xunit;

/// <summary>
/// The games' table windows as the hall client joins them: seated at a table, each table line
/// from the server reaches the game's window, which follows it and hands it on.
/// </summary>
[Collection("ElteNo")]
public class ElteNoGamesTests
{
    /// <summary>
    /// Overrides getNewTableWin so each test picks which game's TableWin the client makes for the
    /// table.
    /// </summary>
    private class Client : ElteNo.CBase.GameClient
    {
        private Func<ElteNo.CBase.GameClient, GameTable, TableWin> make;

        public Client(Func<ElteNo.CBase.GameClient, GameTable, TableWin> make)
            : base(null)
        {
            this.make = make;
        }

        public override TableWin getNewTableWin(GameTable gtable)
        {
            return make(this, gtable);
        }
    }

    /// <summary>
    /// Keeps only table lines, each with its table id in front.
    /// </summary>
    private class Received : ClientMessage
    {
        public List<string> table_msgs = new List<string>();
        public override void On_ClientMsgEvent(string msg) { }
        public override void On_TableMsgEvent(int tableid, string msg) { table_msgs.Add(tableid + ":" + msg); }
        public override void Init_TableMsgEvent(int tableid) { }
    }

    /// <summary>
    /// Seats me (user 7) at table 1 of three seats and returns the client.
    /// </summary>
    private static Client SitDown(Func<ElteNo.CBase.GameClient, GameTable, TableWin> make)
    {
        // The lines go in order: my user info, then table 1 with three seats, then seat 0 of that
        // table holding user 7, so the seat line follows the table it fills.
        Client client = new Client(make);
        client.OnServerLine(ElteNo.CBase.GameClient.MakeMessage("Svr_UserInfo", 7, "me", "-", 100, 0, 0, 0, "-"));
        client.OnServerLine(ElteNo.CBase.GameClient.MakeMessage("Svr_Table", 1, 3, 0));
        client.OnServerLine(ElteNo.CBase.GameClient.MakeMessage("Svr_Site", 1, 0, 7, "me", 100, 1, "-", "-"));
        return client;
    }

    private static void Play(Client client, string payload)
    {
        // A table line is #<table id># followed by the message; here it is always table 1, with
        // On_MessageFromClient^1^1^ in front of the payload.
        client.OnServerLine("#1#On_MessageFromClient^1^1^" + payload);
    }

    [Fact]
    public void TableMessagesReachTheGameWindowAndAreHandedOnUnchanged()
    {
        // The receiver is static, so the old one is put back in finally even when an assertion
        // fails.
        ClientMessage keep = ElteNo.CBase.GameClient.m_clientMessage;
        Received received = new Received();
        ElteNo.CBase.GameClient.m_clientMessage = received;
        try
        {
            Client client = SitDown((c, t) => new ElteNo.Jzd.TableWin(c, t));
            Assert.IsType<ElteNo.Jzd.TableWin>(client.getGameTable(1).table_win);
            // The line must reach the receiver unchanged. GetNotifyCards then works from the hand
            // that the Z payload dealt.
            Play(client, "Z7,20;17;17");
            Assert.Equal(new[] { "1:On_MessageFromClient^1^1^Z7,20;17;17" }, received.table_msgs);
            Assert.Equal("7,20", ElteNo.Jzd.TableWin.GetNotifyCards(7, "7"));
        }
        finally
        {
            ElteNo.CBase.GameClient.m_clientMessage = keep;
        }
    }

    [Fact]
    public void CardTipsBeatTheLastPlayOfAnotherSeat()
    {
        Client client = SitDown((c, t) => new ElteNo.Ddz.TableWin(c, t));
        // 4 4 7 7 7 8 9 10 J Q
        Play(client, "Z4,17,7,20,33,8,9,10,11,12;15;15");
        // Leading: all my cards of the picked rank.
        Assert.Equal("7,20,33", ElteNo.Ddz.TableWin.GetNotifyCards(20, "20"));
        // A pair of fives from seat 1: a pair of sevens holding the picked card; fours can't.
        Play(client, "K15,18;2;5;0");
        Assert.Equal("7,20", ElteNo.Ddz.TableWin.GetNotifyCards(20, "20"));
        Assert.Equal("", ElteNo.Ddz.TableWin.GetNotifyCards(4, "4"));
        // My sevens pass round: I lead again, the longest straight out of the selection.
        Play(client, "K07,20;2;7;0");
        Play(client, "K1");
        Play(client, "K2");
        // This overload tips from a selection. All six cards (7 to Q, 33 being the third seven)
        // form the longest straight. 7 to 10 is only four cards, so it gives an empty string.
        Assert.Equal("33,8,9,10,11,12", ElteNo.Ddz.TableWin.GetNotifyCards("33,8,9,10,11,12"));
        Assert.Equal("", ElteNo.Ddz.TableWin.GetNotifyCards("33,8,9,10"));
        // A straight from seat 2 is beaten by the lowest higher one of the same length.
        Play(client, "K23,4,5,6,7;3;7;0");
        // From the selection 7 to Q, the cards 7 to J are given rather than 8 to Q: both beat 3 to
        // 7, and the lower one wins. No 5 or 6 is held, so nothing lower can be built.
        Assert.Equal("33,8,9,10,11", ElteNo.Ddz.TableWin.GetNotifyCards("33,8,9,10,11,12"));
    }

    [Fact]
    public void CardTipsFallBackToBombsAndRocket()
    {
        Client client = SitDown((c, t) => new ElteNo.Ddz.TableWin(c, t));
        // 3 3 3 3 small and big joker, 5
        Play(client, "Z3,16,29,42,53,54,5;17;17");
        Play(client, "K113;1;13;0");
        // Against a single card from seat 1, picking a 3 offers the whole bomb of threes. Picking
        // the small joker offers that card alone, not the rocket.
        Assert.Equal("3,16,29,42", ElteNo.Ddz.TableWin.GetNotifyCards(3, "3"));
        Assert.Equal("53", ElteNo.Ddz.TableWin.GetNotifyCards(53, "53"));
        // A bomb of fours: only the rocket beats it, not the lower bomb.
        Play(client, "K24,17,30,43;4;4;1");
        Assert.Equal("53,54", ElteNo.Ddz.TableWin.GetNotifyCards("3,16,29,42,53,54"));
        Assert.Equal("", ElteNo.Ddz.TableWin.GetNotifyCards("3,16,29,42"));
    }

    [Fact]
    public void CardRecorderCountsCardsStillOutAndPlayedBottomCards()
    {
        Client client = SitDown((c, t) => new ElteNo.Ddz.TableWin(c, t));
        Play(client, "F54;2;12;25");
        Play(client, "G03,2,53,1,14");
        Play(client, "K153;1;16;0");
        // big joker (mine), small joker (played), 2, A, K, Q; bottom cards 53 (played), 1, 14
        Assert.Equal(new[] { 0, 0, 3, 4, 4, 2, 1, 0, 0 }, ElteNo.Ddz.TableWin.Get_Remember_Cards());
        // After F5 the first six counts read one of each joker and four of each of the next four
        // ranks.
        Play(client, "F5");
        Assert.Equal(new[] { 1, 1, 4, 4, 4, 4, 0, 0, 0 }, ElteNo.Ddz.TableWin.Get_Remember_Cards());
    }

    [Fact]
    public void MahjongTingHintsFollowMyHandAndTheDiscards()
    {
        Client client = SitDown((c, t) => new ElteNo.Hhmj.TableWin(c, t));
        Play(client, "F2;0;10,11,12,13,14,15,16,17,18,20,20,21,22,35;13;13;13");
        List<TingPrompt> ting = TingPromptList.GetTingPromptList();
        Assert.Equal(new[] { "20", "35" }, ting.ConvertAll(tp => tp.playout_card.GetValue()));
        Assert.Equal(new[] { "35" }, ting[0].hucard_list.ConvertAll(h => h.hu_card.GetValue()));
        Assert.Equal(new[] { "20", "23" }, ting[1].hucard_list.ConvertAll(h => h.hu_card.GetValue()));
        Assert.Null(TingPromptList.GetHuPromptList());
        // Every other tile of the hand is listed as not to be played, so only 20 and 35 carry ting
        // hints.
        Assert.Equal("10,11,12,13,14,15,16,17,18,21,22", TingPromptList.GetCanNotPlayCard());

        Play(client, "K0,0,35");
        Play(client, "K1,0,23");
        // The two K lines leave 13 tiles waiting, so hu hints replace ting hints. 20:2 and 23:3
        // are four copies of each, less the two 20s in my hand and the 23 in the second K line.
        List<HuCardItem> hu = TingPromptList.GetHuPromptList();
        Assert.Null(TingPromptList.GetTingPromptList());
        Assert.Equal(new[] { "20:2", "23:3" }, hu.ConvertAll(h => h.hu_card.GetValue() + ":" + h.leftcard_num));

        // A new Z deal clears the hu list and empties the can-not-play string.
        Play(client, "Z0;10,11,13,14,20,21,22,24,25,30,31,32,35;;");
        Assert.Null(TingPromptList.GetHuPromptList());
        Assert.Equal("", TingPromptList.GetCanNotPlayCard());
    }

    [Fact]
    public void WinningHandsSplitIntoSetsAndOnePair()
    {
        // Counts are indexed by tile value; IsWinning reads whether they split into sets and one
        // pair.
        int[] counts = new int[40];
        // 000, 123, 303030 and 313131 are the sets; the remaining 3 3 is the pair.
        foreach (int t in new[] { 0, 0, 0, 1, 2, 3, 3, 3, 30, 30, 30, 31, 31, 31 })
            counts[t]++;
        Assert.True(MahjongTableWin.IsWinning(counts));
        // With one 31 turned into 32, 31 31 32 would have to be a run of honours, so no split
        // works.
        counts[31]--;
        counts[32]++;
        Assert.False(MahjongTableWin.IsWinning(counts));
        // Honours make no runs.
        counts = new int[40];
        foreach (int t in new[] { 30, 31, 32, 20, 20 })
            counts[t]++;
        Assert.False(MahjongTableWin.IsWinning(counts));
    }

    [Fact]
    public void KouZaListsTilesHeldThreeAndFourTimes()
    {
        Client client = SitDown((c, t) => new ElteNo.Zjmj.TableWin(c, t));
        Play(client, "Z0;12,30,12,30,12,30,30,05;;");
        // Three 12s give one entry; four 30s give both a three-tile and a four-tile entry; the
        // single 05 gives none.
        Assert.Equal(new[] { "121212", "303030", "30303030" }, ElteNo.Zjmj.TableWin.GetKouZaCardsList());
    }

    [Fact]
    public void AnimalRaceTakesBetsOddsAndTheWinnerFromTheTable()
    {
        Client client = SitDown((c, t) => new ElteNo.Animal.TableWin(c, t));
        Play(client, "B10,20,50,100,200,99;2,3,5,10,20,40");
        // The start line carries the 7 used as the first argument below and the 3 that ends the
        // game record.
        client.OnServerLine("#1#On_AnimalRun_Start^2^00^7^3");
        Assert.Equal(new[] { 10, 20, 50, 100, 200, 99 }, ElteNo.Animal.TableWin.GetJetonSetting());
        Assert.Equal(new[] { 2, 3, 5, 10, 20, 40 }, ElteNo.Animal.TableWin.GetJetonOdds());
        Assert.Equal(3, ElteNo.Animal.TableWin.GetGameReco()[ElteNo.Animal.TableWin.GetGameReco().Count - 1]);
        float[] total = new float[6];
        for (int a = 0; a < 6; a++)
        {
            for (int s = 0; s < 10; s++)
            {
                float[] run = ElteNo.Animal.TableWin.get_animal_range_speed(7, a, s);
                // run[1] equals run[0] / 400 to four decimal places, and a repeat call gives an
                // equal array, so results depend only on the arguments.
                Assert.Equal(run[0] / 400f, run[1], 4);
                Assert.Equal(run, ElteNo.Animal.TableWin.get_animal_range_speed(7, a, s));
                total[a] += run[0];
            }
        }
        // Summed over s from 0 to 9, animal 3, the winner, has a run[0] total strictly above every
        // other animal's.
        for (int a = 0; a < 6; a++)
            Assert.True(a == 3 || total[a] < total[3]);
        // Only animals 0 to 5 are accepted; 6 throws ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => ElteNo.Animal.TableWin.get_animal_range_speed(7, 6, 0));
    }

    [Fact]
    public void InitGameIdMakesTheGameCurrentUnderItsOwnType()
    {
        string keep = ElteNo.CBase.GlobalVar.GAME_ID;
        try
        {
            // Every InitGameID sets the shared GAME_ID. For the mahjong games an argument picks
            // the variant: Hhmj with 0 gives HHMJ_18, with 1 HHMJ_36.
            var games = new List<KeyValuePair<Action, GameId_Type>>
            {
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Hhmj.GlobalVar.InitGameID(0), GameId_Type.HHMJ_18),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Hhmj.GlobalVar.InitGameID(1), GameId_Type.HHMJ_36),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Ysmj.GlobalVar.InitGameID(1), GameId_Type.YSMJ_36),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Mcmj.GlobalVar.InitGameID(0), GameId_Type.MCMJ_18),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Tdhmj.GlobalVar.InitGameID(0), GameId_Type.TDHMJ_24),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Hxmj.GlobalVar.InitGameID(0), GameId_Type.HXMJ_28),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Ndgmj.GlobalVar.InitGameID(0), GameId_Type.NDGMJ_18),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Zjmj.GlobalVar.InitGameID(0), GameId_Type.ZJMJ_24),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Ddz.GlobalVar.InitGameID(), GameId_Type.DDZ_20),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Jzd.GlobalVar.InitGameID(), GameId_Type.JZD_20),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.JzdFive.GlobalVar.InitGameID(), GameId_Type.JZD_5),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.JzdFour.GlobalVar.InitGameID(), GameId_Type.POLLBALL_16),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Wangsan.GlobalVar.InitGameID(), GameId_Type.WANGSAN_18),
                new KeyValuePair<Action, GameId_Type>(() => ElteNo.Animal.GlobalVar.InitGameID(), GameId_Type.ANIMAL_24),
            };
            foreach (var game in games)
            {
                game.Key();
                Assert.Equal(game.Value, ElteNo.CBase.GlobalVar.GetGameIdType(ElteNo.CBase.GlobalVar.GAME_ID));
            }
        }
        finally
        {
            // GAME_ID is static, so it is restored for the tests that follow.
            ElteNo.CBase.GlobalVar.GAME_ID = keep;
        }
    }

    [Fact]
    public void EachListedGameNamesItsGameListTypeAndTheRoomTypesMatchTheRooms()
    {
        string list = System.IO.File.ReadAllText(System.IO.Path.Combine(Game.Tests.Start.Root, "stubs/ConfigServer/config/speconfig/config/game_list.txt"));
        // The first line of the list is skipped as its header, and blank lines are skipped too.
        foreach (string line in list.Split('\n').Skip(1).Where(l => l.Trim() != ""))
        {
            string type = line.Split(',')[0];    // the ball game (poolball) is no GameId_Type
            // Only types that GetGameIdType knows are checked; each must round-trip, with the enum
            // name equal to the list's text.
            if (GlobalVar.GetGameIdType(type) != GameId_Type.GAMEID_NONE)
                Assert.Equal(type, GlobalVar.GetGameIdType(type).ToString());
        }
        // The two enums are compared by number, so these room types must keep the same values as
        // their GameId_Type members.
        Assert.Equal((int)BririBex.RoomType.FriendRoom, (int)GameId_Type.FRIEND_TABLE);
        Assert.Equal((int)BririBex.RoomType.ChampionRoom, (int)GameId_Type.SIGN_POINT_CHAMP);
    }
}
