/*
 * Feeds raw server lines straight into GameClient.OnServerLine, with no socket, and reads back the
 * table state and where each line was dispatched. A Received subclass of ClientMessage goes into
 * the static GameClient.m_clientMessage, so hall and table callbacks are recorded in order.
 * MakeMessage and GlobalVar.GetGameIdType are checked as plain functions.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The hall state GameClient keeps from the server's lines: seats seen from my own seat, which
    /// lines go to a table and which to the hall, and the game id kinds.
    /// </summary>
    [Collection("ElteNo")]
    public class ElteNoTableStateTests
    {
        /// <summary>
        /// Records each callback in arrival order, prefixing table ones with their table id, so a
        /// test can compare whole sequences.
        /// </summary>
        class Received : ClientMessage
        {
            public List<string> hall = new List<string>();
            public List<string> table = new List<string>();

            public override void On_ClientMsgEvent(string msg) { hall.Add(msg); }
            public override void On_TableMsgEvent(int tableid, string msg) { table.Add(tableid + ":" + msg); }
            public override void Init_TableMsgEvent(int tableid) { table.Add(tableid + ":init"); }
        }

        [Fact]
        public void SeatsAreCountedFromMySeatAndStandingUpEmptiesThem()
        {
            Received received = new Received();
            GameClient client = new GameClient(null);
            // m_clientMessage is static, so each test installs its own recorder before feeding any
            // line.
            GameClient.m_clientMessage = received;
            client.OnServerLine("Svr_UserInfo^8^01100000^7^me^-^500^0^0^0^-");
            client.OnServerLine("Svr_Table^3^000^9^4^0");
            client.OnServerLine("Svr_Site^8^00101011^9^0^5^west^100^1^-^-");
            client.OnServerLine("Svr_Site^8^00101011^9^3^7^me^500^6^-^-");

            GameTable table = client.getGameTable(9);
            // The user line comes first, so the seat line naming the same user at real seat 3
            // makes 3 my seat. Real seat 0 then shows at display seat 1, and my own seat at
            // display seat 0.
            Assert.Equal(3, table.my_rsite);
            Assert.Equal("me", table.GetTableSiteByDSite(0).m_player.username);
            Assert.Equal("west", table.GetTableSiteByDSite(1).m_player.username);
            Assert.Equal(1, table.getUserDSiteByUID(5));
            Assert.Equal(-1, table.getUserDSiteByUID(6));
            Assert.Equal(2, table.getPlayerNum());
            Assert.Equal(6, table.GetTableSiteByDSite(0).g_site_state);
            Assert.Null(table.GetTableSiteByDSite(4));
            // Two seat lines for table 9 still give a single init callback, and seat lines are not
            // passed on as table messages.
            Assert.Equal(new[] { "9:init" }, received.table);

            string before = table.GetTableInfo();
            // A seat line with an empty user for real seat 0 clears that seat: display seat 1
            // turns null, the count drops from 2 to 1 and the table info changes.
            client.OnServerLine("Svr_Site^8^00101011^9^0^0^-^0^0^-^-");
            Assert.Null(table.GetTableSiteByDSite(1));
            Assert.Equal(1, table.getPlayerNum());
            Assert.NotEqual(before, table.GetTableInfo());
        }

        [Fact]
        public void TableLinesGoToTheirTableAndOtherLinesToTheHall()
        {
            Received received = new Received();
            GameClient client = new GameClient(null);
            GameClient.m_clientMessage = received;
            client.OnServerLine("Svr_UserInfo^8^01100000^7^me^-^500^0^0^0^-");
            client.OnServerLine("Svr_Table^3^000^4^2^0");
            client.OnServerLine("Svr_Site^8^00101011^4^1^7^me^500^1^-^-");

            client.OnServerLine("#4#On_MessageFromClient^1^1^K1,23");
            // Table 12 was never announced, yet its line is still routed to it; the non-numeric id
            // on the next line reaches neither list.
            client.OnServerLine("#12#On_Site_StandUp^1^0^1");
            client.OnServerLine("#x#On_Site_StandUp^1^0^1");
            client.OnServerLine("On_MatchQuit_Re^2^01^1^done");
            // Playing lines reach neither list; they only set the static state read through
            // IsOnPlaying and IsPartEnd.
            client.OnServerLine("Svr_Playing^1^0^1");

            Assert.Equal(new[] { "4:init", "4:On_MessageFromClient^1^1^K1,23", "12:On_Site_StandUp^1^0^1" }, received.table);
            Assert.Equal(new[] { "On_MatchQuit_Re^2^01^1^done" }, received.hall);
            Assert.True(GameClient.IsOnPlaying());
            client.OnServerLine("Svr_Playing^1^0^0");
            Assert.True(GameClient.IsPartEnd());
        }

        [Fact]
        public void RequestsAreWrittenInTheWireFormWithIntFlags()
        {
            // Worked form: the name, then the argument count 3, then one flag per argument (0 for
            // the two ints, 1 for the string), then the values. The caret inside the string
            // becomes a space so it cannot split the fields.
            Assert.Equal("SiteDown^3^001^4^2^a b", GameClient.MakeMessage("SiteDown", 4, 2, "a^b"));
            Assert.Equal("LogoutRoom^0", GameClient.MakeMessage("LogoutRoom"));
        }

        [Fact]
        public void GameIdsNameTheirKindWithTheShortIdsAsTheDefaultVariant()
        {
            // A lowercase short id maps to the _18 variant; unknown names and a bare number give
            // GAMEID_NONE.
            Assert.Equal(GameId_Type.HHMJ_18, GlobalVar.GetGameIdType("hhmj"));
            Assert.Equal(GameId_Type.HHMJ_36, GlobalVar.GetGameIdType("HHMJ_36"));
            Assert.Equal(GameId_Type.POLLBALL_16, GlobalVar.GetGameIdType("jzdfour"));
            Assert.Equal(GameId_Type.GAMEID_NONE, GlobalVar.GetGameIdType("nosuchgame"));
            Assert.Equal(GameId_Type.GAMEID_NONE, GlobalVar.GetGameIdType("5"));
        }
    }
}
