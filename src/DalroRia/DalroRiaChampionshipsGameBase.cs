/*
 * Adapts the shared card-table game flow to a championship match. It registers championship
 * mediators, loads three extra bundles and wires a completion callback for each. Each game phase
 * (deal, command, card event, settlement, end, restore) then runs the base handler and updates the
 * menu, desk and poker views by sending named notifications through the facade. A per-frame
 * handler hooked to Main.updateEvent runs a repeating ten-second countdown and asks for a desk
 * info refresh whenever the whole-second value changes. It is subscribed in InitNonCommonRes and
 * removed in BackLoginUnLoad. Phases share state through ddzproxy: cardNum, IsEmptyDesk,
 * IsSelecteExit and NChuaiSite.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using BririBex;
using UnityEngine;
namespace DalroRia
{
    public class DalroRiaChampionshipsGameBase : DalroRiabarGamebase
    {
        public const string LOGTAG = "[DdzChampionshipsGameBase]:~~~:";

        /// <summary>
        /// Seconds left in the countdown driven by UpdateChampinshiInfo; set to 10 by the
        /// constructor and again whenever the last refreshed second is 0.
        /// </summary>
        private float expectTime;

        /// <summary>
        /// Whole-second value of expectTime, recomputed every frame by Mathf.FloorToInt.
        /// </summary>
        private int currsecond;

        /// <summary>
        /// Last whole-second value that triggered a refresh; it starts at the default 0, so the
        /// first frame (e.g. 10 - 0.02 = 9.98, floored to 9) already differs and sends a refresh.
        /// </summary>
        private int persecone;

        public DalroRiaChampionshipsGameBase()
        {
            expectTime = 10f;
        }

        public override void InitLoadList()
        {
            base.InitLoadList();
        }

        public override void RegisterMediator()
        {
            Facade.RegisterMediator(new DalroRiaPokerMController());
            Facade.RegisterMediator(new DalroRiaHandPokerMController());
            Facade.RegisterMediator(new DalroRiaChampSettmentMController());
            Facade.RegisterMediator(new DalroRiaChampDeskMController());
            Facade.RegisterMediator(new DalroRiaChampMenuMController());
        }

        public override void InitLoadNonCommonList()
        {
            // These names match the three mediators whose loads LoadNonCommonRes requests with a
            // "load" suffix.
            pm.bundleName.Add("InterestingMediator");
            pm.bundleName.Add("ChampionshipMediator");
            pm.bundleName.Add("ChampinShipRankingMediator");
        }

        public override void Load()
        {
            // The mask lock and loading overlay go up under the "DdzbarGamebase" key before base
            // loading starts, so the table cannot be touched while resources load.
            SSWYUIMask.Instance.Lock("DdzbarGamebase", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("DdzbarGamebase");
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230006"));
            base.Load();
        }

        public override void LoadNonCommonRes()
        {
            // Each callback is registered before its load notification is sent, so LoadBunlefinish
            // is already attached when that mediator reports its bundle loaded.
            RALREVANMediatorBase.SetMediatorCallBack("InterestingMediator", LoadBunlefinish);
            SendNotification("InterestingMediatorload", null);
            RALREVANMediatorBase.SetMediatorCallBack("ChampionshipMediator", LoadBunlefinish);
            SendNotification("ChampionshipMediatorload", null);
            RALREVANMediatorBase.SetMediatorCallBack("ChampinShipRankingMediator", LoadBunlefinish);
            SendNotification("ChampinShipRankingMediatorload", null);
        }

        protected override void WaitChampinPeople()
        {
            // Looks up the current match room after the seat-down call and returns quietly if
            // there is none.
            XDataMessage.click_site_down();
            MatchRoom curMatchRoom = XDataMessage.m_GameClient.curMatchRoom;
            if (curMatchRoom == null)
            {
                return;
            }
            // The cast result is used without a null check, so this assumes GameProxy is
            // registered as a RALREVANGamePController.
            RALREVANGamePController sswygamePController = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            ChampMatchObj matchObj = curMatchRoom.GetMatchObj(sswygamePController.MatchID);
            if (matchObj != null)
            {
                UserChMatch_State user_mstate = matchObj.user_mstate;
                // The "recoverygame" overlay and mask are cleared here only when the player's
                // match state is ChMATCH_SetOut; other states leave them as they are.
                if (user_mstate == UserChMatch_State.ChMATCH_SetOut)
                {
                    SSWYUILoading.Instance.Hide("recoverygame");
                    SSWYUIMask.Instance.UnLock("recoverygame");
                }
            }
        }

        public override void InitNonCommonRes()
        {
            SendNotification("open funny view", null);
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
            SSWYUILoading.Instance.Hide("toppricematch");
            // Removing before adding keeps exactly one subscription even if this init runs again;
            // without it each call would add another handler and the refresh would fire several
            // times per second.
            Main.updateEvent -= UpdateChampinshiInfo;
            Main.updateEvent += UpdateChampinshiInfo;
            SendNotification("ChampionshipMediatorshow", null);
            SendNotification("ChampinShipRankingMediatorshow", null);
            SendNotification("DdzSettlementMediatorseletbackground", null);
            SendNotification("DdzMenuMediatorsetbuttonexittoggleactive", false);
            SendNotification("DdzMenuMediatorsetbtnrankingactive", false);
            SendNotification("DdzMenuMediatorsetbtnexitbisai", true);
            SendNotification("DdzDeskMediatorupdatemychampinshioinfo", null);
            // Marks the table as initialised and broadcasts the championship state once the views
            // have been shown.
            UpdateGameState();
        }

        private void UpdateChampinshiInfo()
        {
            // Trace: 1.01 minus a 0.02 frame gives 0.99, which floors to 0, differs from the
            // stored 1, sends a refresh and stores 0.
            expectTime -= Time.deltaTime;
            currsecond = Mathf.FloorToInt(expectTime);
            if (currsecond != persecone)
            {
                persecone = currsecond;
                SendNotification("DdzDeskMediatorupdatemychampinshioinfo", null);
            }
            // Once the stored second reaches 0 the countdown restarts at 10, so the next frame
            // floors to 9 and refreshes again: ten refreshes per cycle.
            if (persecone == 0)
            {
                expectTime = 10f;
            }
        }

        public void UpdateGameState()
        {
            // The flag is set before the broadcast so listeners reacting to the state update see
            // the table as initialised.
            TableMessageEvent.InitTableComplete = true;
            SendNotification("update championship state", null);
        }

        public override void DealCards(string cmd)
        {
            base.DealCards(cmd);
            SendNotification("DdzMenuMediatorsetbtnrankingactive", true);
            SendNotification("DdzMenuMediatorsetbtnexitbisai", true);
            SendNotification("DdzMenuMediatorsetbtnexitbisaienable", true);
            SendNotification("DdzDeskMediatorupdatemychampinshioinfo", null);
            SendNotification("ChampionshipMediatorshow alert", null);
            SendNotification("DdzMenuMediatorsettopinfoactive", true);
            SendNotification("DdzPokerMediatorsettopdipaiactive", false);
        }

        public override void End()
        {
            UpdateGameState();
            // Resets the landlord seat's animated head before the per-seat loop returns all heads
            // to normal.
            SendNotification("DdzDeskMediatorsetheroheadnoanmation", ddzproxy.NDizhuSite);
            GameRoom curGameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            // Seats 0 to 2 are cleared: normal head image and no pokers left on the table for that
            // seat.
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzDeskMediatorsetnomalhead", i);
                SendNotification("DdzPokerMediatorclearsendpokerbysite", i);
            }
            // Base score comes from the game client as text, and the multiplier display is reset
            // to "1" for the next hand.
            SendNotification("DdzMenuMediatorupdatedifen", XDataMessage.m_GameClient.onebase_score.ToString());
            SendNotification("openluckybox", LuckyType.Update);
            SendNotification("DdzMenuMediatorupdatebeishu", "1");
            SendNotification("DdzDeskMediatorhidealldizhuicon", null);
            SendNotification("DdzDeskMediatorhideallchuaiorfanhcuaiicons", null);
            SendNotification("DdzSettlementMediatorclosesettlement", null);
            TableSite myPlaySite = ElteNo.GameHall.GameClient.getMyPlaySite();
            if (myPlaySite != null)
            {
                // True only when the seat's end action is 3; any other value clears it, and a
                // missing seat keeps the previous value.
                ddzproxy.IsSelecteExit = ((myPlaySite.g_end_action != 3) ? false : true);
            }
            // End action 0 on a non-empty desk means the player stays, so the exit toggle is reset
            // and the matching-a-new-table waiting text is shown.
            if (myPlaySite != null && myPlaySite.g_end_action == 0 && ddzproxy.IsEmptyDesk == false)
            {
                SendNotification("DdzMenuMediatorsetbtntoggleexitstate", false);
                SendNotification("DdzMenuMediatorshowwaitting", "  新桌匹配中...");
                SendNotification("DdzMenuMediatorsetbuttonexittoggleactive", true);
            }
            if (curGameRoom != null)
            {
                // Passes the exit choice made above to the game client, but only while a game room
                // exists.
                ElteNo.CBase.GameClient.SetExitPartState(ddzproxy.IsSelecteExit);
            }
            // The next part is allowed and background music resumes only when the desk is not
            // empty.
            if (ddzproxy.IsEmptyDesk == false)
            {
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
                DalroRiaSoundHelper.instance.PlayBgMusic();
            }
            // Clears the kick seat so no kick marker carries over into the next hand.
            ddzproxy.NChuaiSite = -1;
            SendNotification("DdzDeskMediatorupdatemybean", null);
            SendNotification("DdzDeskMediatorupdatemycrab", null);
            SendNotification("PlayerCareMediatorhide card", null);
        }

        public override void InitPlayerInfo()
        {
            base.InitPlayerInfo();
            SendNotification("DdzMenuMediatorsetbtnrankingactive", true);
            SendNotification("DdzMenuMediatorsetbtnexitbisaienable", true);
            UpdateGameState();
            SendNotification("DdzDeskMediatorupdatemychampinshioinfo", null);
        }

        public override void ReInitPlayerInfo()
        {
            // Seat 0 is skipped; every other seat found in the table has its occupant and username
            // shown.
            ddzproxy.IsEmptyDesk = false;
            GameTable m_gameTable = TableMessageEvent.m_gameTable;
            for (int i = 0; i < m_gameTable.site_count; i++)
            {
                if (i != 0)
                {
                    TableSite tableSiteByDSite = m_gameTable.GetTableSiteByDSite(i);
                    if (tableSiteByDSite != null)
                    {
                        SendNotification("DdzDeskMediatorshow persion", new RALREVANDeskInfo(i, true));
                        SendNotification("DdzDeskMediatorshow other person name", new RALREVANDeskInfo(i, tableSiteByDSite.m_player.username));
                    }
                }
            }
            SendNotification("DdzMenuMediatorshowemptydeskmens", false);
            SendNotification("DdzMenuMediatorsetbtnexitbisai", true);
            // Warning lights are hidden for seats 1 to cardNum.Length - 1.
            for (int j = 1; j < ddzproxy.cardNum.Length; j++)
            {
                GameFacade.Instance.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(j, false));
            }
        }

        public override void Restitution(string cmd)
        {
            // Coroutines and the settlement script are stopped first so animations from the
            // interrupted hand do not run over the restored table.
            CoroutineManager.Instance.Stop();
            if (DalroRiaSettmentScript.Instance != null)
            {
                DalroRiaSettmentScript.Instance.Stop();
            }
            UpdateGameState();
            SendNotification("DdzMenuMediatorsetbuttonexittoggleactive", false);
            SendNotification("ChampionshipMediatorshow", null);
            SendNotification("ChampinShipRankingMediatorshow", null);
            SendNotification("DdzMenuMediatorsetbtnexitbisai", true);
            // Only seats whose card count is 0 or less have their warning light hidden; seats
            // still holding cards keep theirs.
            for (int i = 1; i < ddzproxy.cardNum.Length; i++)
            {
                if (ddzproxy.cardNum[i] <= 0)
                {
                    GameFacade.Instance.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
                }
            }
            // The base restore runs last, after the championship views have been reset.
            base.Restitution(cmd);
        }

        public override void BackLoginUnLoad()
        {
            base.BackLoginUnLoad();
            // Undoes the subscription made in InitNonCommonRes, so the countdown stops sending
            // refreshes after unloading.
            Main.updateEvent -= UpdateChampinshiInfo;
            SendNotification("ChampinShipRankingMediatordestroy", null);
            SendNotification("ChampionshipMediatordestroy", null);
        }

        public override void DealCommandsH(string cmd)
        {
            base.DealCommandsH(cmd);
            // The second character is read as a digit: "x1" gives 1 and enables the ranking and
            // leave-match buttons, while "x0" gives 0, disables them and closes the ranking panel.
            // A string shorter than two characters throws.
            int num2 = cmd[1] - '0';
            SendNotification("DdzMenuMediatorsetbtnrankingstate", num2 != 0);
            SendNotification("DdzMenuMediatorsetbtnexitbisaienable", num2 != 0);
            if (num2 == 0)
            {
                SendNotification("ChampinShipRankingMediatorcloseranking", null);
            }
            for (int i = 1; i < ddzproxy.cardNum.Length; i++)
            {
                GameFacade.Instance.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
            }
            SendNotification("DdzMenuMediatorsettopinfoactive", true);
            SendNotification("DdzPokerMediatorsettopdipaiactive", false);
        }

        public override void DealCommandsI(string cmd)
        {
            base.DealCommandsI(cmd);
            // Unlike DealCommandsH, this handler leaves the button states alone and only hides
            // warning lights and restores the top info.
            for (int i = 1; i < ddzproxy.cardNum.Length; i++)
            {
                GameFacade.Instance.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
            }
            SendNotification("DdzMenuMediatorsettopinfoactive", true);
            SendNotification("DdzPokerMediatorsettopdipaiactive", false);
        }

        public override void PlayCard(string cmd)
        {
            base.PlayCard(cmd);
        }

        public override void ShowFirst(string msg)
        {
            base.ShowFirst(msg);
        }

        public override void CardEvent(string cmd)
        {
            base.CardEvent(cmd);
            string text = cmd;
            // Same one-digit flag as in DealCommandsH: zero disables the ranking and
            // leave-match buttons and closes any open ranking panel, anything else enables them.
            int num = text[1] - '0';
            SendNotification("DdzMenuMediatorsetbtnrankingstate", num != 0);
            SendNotification("DdzMenuMediatorsetbtnexitbisaienable", num != 0);
            if (num == 0)
            {
                SendNotification("ChampinShipRankingMediatorcloseranking", null);
            }
        }

        public override void Settlement(string str)
        {
            base.Settlement(str);
            // Settlement disables both buttons and closes the ranking unconditionally, whatever
            // the last command flag was.
            SendNotification("DdzMenuMediatorsetbtnrankingstate", false);
            SendNotification("DdzMenuMediatorsetbtnexitbisaienable", false);
            SendNotification("ChampinShipRankingMediatorcloseranking", null);
        }

        public override void CleatTable()
        {
            // Stops the same coroutines and settlement script as Restitution, but does not call a
            // base implementation.
            CoroutineManager.Instance.Stop();
            if (DalroRiaSettmentScript.Instance != null)
            {
                DalroRiaSettmentScript.Instance.Stop();
            }
            SendNotification("DdzMenuMediatorshowemptydeskmens", false);
            SendNotification("PlayerCareMediatorhide card", null);
        }

        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            base.UsedProps(siteFrom, siteTo, type, count);
        }

        /// <summary>
        /// Destroys the lucky box and challenge task mediators that belong to this mode.
        /// </summary>
        public override void DestoryExclusiveResource()
        {
            SendNotification("LuckBoxMediatordestroy", null);
            SendNotification("ChallengTaskMediatordestroy", null);
        }
    }
}
