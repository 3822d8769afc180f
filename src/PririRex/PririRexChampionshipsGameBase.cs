using DalroRia;
using UnityEngine;
using BririBex;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace PririRex
{
    public class PririRexChampionshipsGameBase : PririRexBarGameBase
    {
        public const string LOGTAG = "[JzdChampionShipsGameBase]:~~~:";
        /// <summary>
        /// Seconds left in the refresh countdown. It runs down from 10 and is set back to 10 in the
        /// frame the whole-second value reaches 0.
        /// </summary>
        float expectTime = 10f;
        int currsecond;
        /// <summary>
        /// Last whole second that triggered a refresh. It starts at 0, so the first frame (about
        /// 9.98 s left, floor 9) already sends a refresh.
        /// </summary>
        int persecone;  

        public override void InitLoadList()
        {
            base.InitLoadList();
        }

        /// <summary>
        /// Adds only the three championship mediator bundle names to pm.bundleName. The base method
        /// is not called here.
        /// </summary>
        public override void InitLoadNonCommonList()
        {
            { pm.bundleName.Add("ChampionshipMediator"); }
            { pm.bundleName.Add("ChampinShipRankingMediator"); }
            { pm.bundleName.Add("InterestingMediator"); }
            
        }

        public override void Load()
        {
            // Locks input and shows the loading label before the base load starts.
            // InitNonCommonRes later hides a loading key different from the one shown here.
            SSWYUIMask.Instance.Lock("JzdbarGamebase", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("JzdbarGamebase");  
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230006"));           
            base.Load();           
        }

        public override void LoadNonCommonRes()
        {
            // For each of the three mediators, LoadBunlefinish is set as the callback before that
            // mediator's load notification is sent.
            RALREVANMediatorBase.SetMediatorCallBack("InterestingMediator", LoadBunlefinish);
            SendNotification("InterestingMediatorload");           
            RALREVANMediatorBase.SetMediatorCallBack("ChampionshipMediator", LoadBunlefinish);
            SendNotification("ChampionshipMediatorload");           
            RALREVANMediatorBase.SetMediatorCallBack("ChampinShipRankingMediator", LoadBunlefinish);
            SendNotification("ChampinShipRankingMediatorload");           
        }

        public override void InitNonCommonRes()
        {
            SendNotification("JzdMenuMediatorshowwaitting", string.Empty);            
            SSWYUILoading.Instance.Hide("toppricematch");
            // Removing the handler before adding it keeps one subscription, even if
            // InitNonCommonRes runs more than once.
            Main.updateEvent -= UpdateChampinshiInfo;
            Main.updateEvent += UpdateChampinshiInfo;
            SendNotification("ChampionshipMediatorshow");
            SendNotification("ChampinShipRankingMediatorshow");
            SendNotification("JzdSettlementMediatorseletbackground");
            SendNotification("JzdMenuMediatorsetbuttonexittoggleactive", false);
            SendNotification("JzdMenuMediatorsetbtnrankingactive", false);
            SendNotification("JzdMenuMediatorsetbtnexitbisai", true);
            SendNotification("open funny view");
            SendNotification("JzdDeskMediatorupdatemychampinshioinfo");
            // Runs after the views are shown, so the state update reaches the championship
            // mediators that have just opened.
            UpdateGameState();
        }

        void UpdateChampinshiInfo()
        {
            // Sends a refresh once per change of the floored countdown. Trace: at 1.01 s the floor
            // is 1; next frame at 0.99 s the floor is 0, so it refreshes and resets to 10; the
            // frame after (about 9.98 s) gives 9 and refreshes again.
            expectTime -= Time.deltaTime;
            currsecond = Mathf.FloorToInt(expectTime);
            if (currsecond != persecone)
            {
                persecone = currsecond;
                SendNotification("JzdDeskMediatorupdatemychampinshioinfo");
            }
            if (persecone == 0)
            { expectTime = 10f; }
        }



        /// <summary>
        /// 初始化比赛状态
        /// </summary> 
        public void UpdateGameState()
        {
            // Sets the static flag InitTableComplete before asking for the championship state
            // update. Init, End and Restitution all pass through here.
            TableMessageEvent.InitTableComplete = true;         
            SendNotification("update championship state");
        }

          protected override void WaitChampinPeople()
        {        
            // Sends the sit-down click at once instead of running the base wait logic.
            XDataMessage.click_site_down();         
        }

        public override void DealCards(string cmd)
        {
            // The base deal runs first; then the ranking and exit buttons are enabled, the info is
            // refreshed, and the top info is shown while the top dipai view is hidden.
            base.DealCards(cmd);
            SendNotification("JzdMenuMediatorsetbtnrankingactive", true);
            SendNotification("JzdMenuMediatorsetbtnexitbisai", true);
            SendNotification("JzdMenuMediatorsetbtnexitbisaienable", true);
            SendNotification("JzdDeskMediatorupdatemychampinshioinfo");
            SendNotification("ChampionshipMediatorshow alert");
            SendNotification("JzdMenuMediatorsettopinfoactive", true);
            SendNotification("JzdPokerMediatorsettopdipaiactive", false);
        }

        /// <summary>
        /// An empty override, so the base lucky-box handling does not run in this mode.
        /// </summary>
        public override void LuckBoxCallBack()
        {
        }

        public override void End()
        {
            UpdateGameState();
            // Passes the seat held in ddzproxy.NDizhuSite, before base.End runs.
            SendNotification("JzdDeskMediatorsetheroheadnoanmation", ddzproxy.NDizhuSite);
            base.End();
        }

        public override void InitPlayerInfo()
        {
            base.InitPlayerInfo();
            SendNotification("JzdMenuMediatorsetbtnrankingactive", true);
            SendNotification("JzdMenuMediatorsetbtnexitbisai", true);
            SendNotification("JzdMenuMediatorsetbtnexitbisaienable", true);
            UpdateGameState();
            SendNotification("JzdDeskMediatorupdatemychampinshioinfo");

        }

        public override void ReInitPlayerInfo()
        {
            // Rebuilds the seat display itself and does not call the base method.
            ddzproxy.IsEmptyDesk = false;
            GameTable gameTable = TableMessageEvent.m_gameTable;
            int num;
            for (num = 0; num < gameTable.site_count; num++)
            {
                // Seat 0 is skipped. With site_count 3, only seats 1 and 2 are shown, and only
                // when GetTableSiteByDSite returns a non-null site.
                if (num == 0) { continue; }
                TableSite tableSiteByDSite = gameTable.GetTableSiteByDSite(num);
                if (tableSiteByDSite != null)
                {
                    SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(num, true));
                    SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(num, tableSiteByDSite.m_player.username));
                }
            }
            SendNotification("JzdMenuMediatorsetbtnexitbisai", true);
            { SendNotification("JzdMenuMediatorshowemptydeskmens", false); }
            // Turns off the warning light on every seat from 1 up, whatever its card count, unlike
            // the checks in Restitution and DealCommandsH.
            for (num = 1; num < ddzproxy.cardNum.Length; num++)
            {
                GameFacade.Instance.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(num, false));
            }
        }


        public override void Restitution(string cmd)
        {
            // Stops running coroutines and the settlement script before the UI is reset, as
            // CleatTable does.
            CoroutineManager.Instance.Stop();
            if (PririRexSettmentScript.Instance != null)
            { PririRexSettmentScript.Instance.Stop(); }
            UpdateGameState();
            SendNotification("ChampionshipMediatorshow");
            SendNotification("ChampinShipRankingMediatorshow");
            SendNotification("JzdMenuMediatorsetbuttonexittoggleactive", false);
            SendNotification("JzdMenuMediatorsetbtnexitbisaienable", true);
            SendNotification("JzdMenuMediatorsetbtnexitbisai", true);
            // Clears the warning light only on seats from 1 up whose card count is 0 or less. With
            // cardNum {x, 0, 5}, seat 1 is cleared and seat 2 is left as is.
            for (int i = 1; i < ddzproxy.cardNum.Length; i++)
            {
                if (ddzproxy.cardNum[i] <= 0)
                {
                    GameFacade.Instance.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
                }
            }
            // The base restitution runs last, after the championship views and buttons are reset.
            base.Restitution(cmd);
        }

        public override void BackLoginUnLoad()
        {
            base.BackLoginUnLoad();
            // Pairs with the subscription in InitNonCommonRes, so the countdown stops sending
            // refreshes after unload.
            Main.updateEvent -= UpdateChampinshiInfo;
            SendNotification("ChampinShipRankingMediatordestroy");
            SendNotification("ChampionshipMediatordestroy");
        }

        public override void DealCommandsH(string cmd)
        {
            base.DealCommandsH(cmd);
            // Reads the second character as a digit: "H1" gives 1, which enables the buttons; "H0"
            // gives 0, which disables them and closes the ranking. Any other character gives a
            // nonzero value, so the buttons are enabled. A cmd shorter than two characters throws
            // IndexOutOfRangeException.
            var num = cmd[1] - '0';
            SendNotification("JzdMenuMediatorsetbtnrankingstate", num != 0);
            SendNotification("JzdMenuMediatorsetbtnexitbisaienable", num != 0);
            if (num == 0)
            {
                SendNotification("ChampinShipRankingMediatorcloseranking");
            }
            for (int i = 1; i < ddzproxy.cardNum.Length; i++)
            {
                if (ddzproxy.cardNum[i] <= 0)
                {
                    GameFacade.Instance.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
                }
            }
            SendNotification("JzdMenuMediatorsettopinfoactive", true);
            SendNotification("JzdPokerMediatorsettopdipaiactive", false);
        }

        public override void DealCommandsI(string cmd)
        {
            base.DealCommandsI(cmd);
            // Unlike DealCommandsH, this clears the warning light on every seat from 1 up,
            // whatever its card count.
            for (int i = 1; i < ddzproxy.cardNum.Length; i++)
            {
                GameFacade.Instance.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
            }
            SendNotification("JzdMenuMediatorsettopinfoactive", true);
            SendNotification("JzdPokerMediatorsettopdipaiactive", false);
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
            var str = cmd;
            // Uses the same one-digit rule as DealCommandsH, so cmd needs at least two
            // characters.
            var num = str[1] - '0';
            SendNotification("JzdMenuMediatorsetbtnrankingstate", num != 0);
            SendNotification("JzdMenuMediatorsetbtnexitbisaienable", num != 0);
            if (num == 0)
            {
                SendNotification("ChampinShipRankingMediatorcloseranking");
            }
        }

        public override void Settlement(string str)
        {
            base.Settlement(str);
            // Settlement always ends in the same state as the num == 0 branch of DealCommandsH and
            // CardEvent: ranking and exit buttons off and the ranking closed.
            SendNotification("JzdMenuMediatorsetbtnrankingstate", false);
            SendNotification("JzdMenuMediatorsetbtnexitbisaienable", false);
            SendNotification("ChampinShipRankingMediatorcloseranking");
        }

        public override void CleatTable()
        {
            // Stops the same coroutine and settlement work as Restitution, then hides the
            // empty-desk view. The base method is not called.
            CoroutineManager.Instance.Stop();
            if (PririRexSettmentScript.Instance != null)
            { PririRexSettmentScript.Instance.Stop(); }
            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
        }



        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        { base.UsedProps(siteFrom, siteTo, type, count); }
    }
}
