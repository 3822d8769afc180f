/*
 * Holds the friend-club screen's state as a PureMVC proxy and turns the server's club callbacks
 * into UI notifications. The callbacks cover joining, changing and leaving a club, room scores,
 * closing rooms, room list changes and game record pages. Each callback first releases the UI mask
 * and loading indicator keyed by the request's string. It drops the result while a game scene
 * exists or game resources are loading. Otherwise it sends mediator notifications on success, or
 * maps the error code to an alert or a disconnect. Shared fields carry the connection flag, the
 * record paging (currentDay, tempDay, currentPageRecord) and the last seen room count between
 * calls.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using ElteNo.CBase;
using System;


namespace BririBex
{
	public class RALREVANFriendClubPController : Proxy
	{
		
		/// <summary>
		/// Hides the base Proxy NAME; this value is passed to the base constructor and is the name
		/// the proxy is registered under.
		/// </summary>
		public new const string NAME="FriendClubProxy";

        public bool isActive;

        /// <summary>
        /// Selected club; zero or less means none is selected, and it is also the club used for
        /// record list requests.
        /// </summary>
        public int currentClubID;

        public int currentDay;

        public int currentPageRecord;

        public int totalRecordPage;

        /// <summary>
        /// Set true when add succeeds and when update or change return op_code 0; only
        /// DisConnectSever clears it.
        /// </summary>
        public bool bFrdClubConnect;

        /// <summary>
        /// Club whose record page was last loaded; a successful add for a different club closes the
        /// old record view.
        /// </summary>
        public int currRecordClubid;

        /// <summary>
        /// Room count seen at the last room update; it starts at 0, so the first create or update
        /// for a club with rooms forces a full list refresh.
        /// </summary>
        private int preClubRoomCount;

        /// <summary>
        /// Starts at -1 so that the first record request for any day, including day 0, resets the
        /// page to 1.
        /// </summary>
        private int tempDay;




		public RALREVANFriendClubPController(): base(NAME)
		{
            currentPageRecord = 1;
            tempDay = -1;
		}

        /// <summary>
        /// Returns null when no club is selected, or whatever FrdClub returns for the stored id.
        /// </summary>
        public FrdClubObj GetCurSlectClub()
        {
            if (currentClubID > 0)
            {
                return FrdClub.GetClubObj(currentClubID);
            }
            return null;
        }

       

        /// <summary>
        /// Routes a club response by act. For add and leave, op_code is an error code where values
        /// above 0 fail and 0 or below succeed. For update and change, op_code 0 marks the
        /// connection live. For onlineCount, it is the argument for the online user query.
        /// </summary>
        public void On_FriendRoom_Club(int act,int op_code,int clubid)
        {
            // Released before the scene check so the generic lock never stays on when the result
            // is dropped.
            SSWYUIMask.Instance.UnLock("FriendClubMediator");
            SSWYUILoading.Instance.Hide("FriendClubMediator");

            // During a game scene or resource load, only the action-specific lock is released and
            // no view is touched.
            if (Main.instance.scene != null || Main.instance.IsLoadIngGameResouse)
            {
                if (act == (int)CLubAc.add)
                {
                    SSWYUIMask.Instance.UnLock("openfriendclub");
                    SSWYUILoading.Instance.Hide("openfriendclub");
                }
                else if (act == (int)CLubAc.change)
                {
                    SSWYUIMask.Instance.UnLock("FriendClubMediatorchangclub");
                    SSWYUILoading.Instance.Hide("FriendClubMediatorchangclub");
                }
                else if (act == (int)CLubAc.leave)
                {
                    SSWYUIMask.Instance.UnLock("FriendClubMediatorleave");
                    SSWYUILoading.Instance.Hide("FriendClubMediatorleave");
                }
                return;
            }


            FrdClubObj frdClubObj = null;

            // The club object is looked up only for positive ids; the change, frdclubupdate and
            // onlineCount branches do nothing when it stays null.
            if (clubid > 0)
            {
                frdClubObj = FrdClub.GetClubObj(clubid);
            }
            if (act == (int)CLubAc.add)
            {
                SSWYUIMask.Instance.UnLock("openfriendclub");
                SSWYUILoading.Instance.Hide("openfriendclub");
                // Error codes not listed in the switch are ignored without any message.
                if (op_code > 0)
                {
                    switch (op_code)
                    {
                        case (int)CLubErrorCode.Exception:
                            DisConnectSever();
                            break;
                        case (int)CLubErrorCode.ClubNotExist:
                            PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("130002"));							
							break;
                        case (int)CLubErrorCode.ClubAlreadyExist:
                            PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302180"));
                            break;
                    }
                }
                else
                {
                    bFrdClubConnect = true;
                    // Closing the record view here keeps records of the previous club from showing
                    // under the newly opened one.
                    if (currRecordClubid != clubid)
                    {
                        SendNotification("RecordMediatorcloseoldclubrecord");
                    }

                    GameFacade.Instance.SendNotification("openfriendclub", clubid);
                }
            }
            else if (act == (int)CLubAc.update)
            {
                // The refresh notification is sent even when op_code is nonzero; only the flag
                // depends on success.
                if (op_code == 0)
                {
                    bFrdClubConnect = true;
                }
                GameFacade.Instance.SendNotification("FriendClubMediatorupdateclubdata");

            }
            else if (act == (int)CLubAc.change)
            {
                SSWYUIMask.Instance.UnLock("FriendClubMediatorchangclub");
                SSWYUILoading.Instance.Hide("FriendClubMediatorchangclub");
                if (op_code == 0)
                {
                    bFrdClubConnect = true;
                }
                // Change reopens the club view only when the club is already known locally.
                if (frdClubObj != null)
                {              
                    GameFacade.Instance.SendNotification("openfriendclub", clubid);   
                }
            }
            else if (act == (int)CLubAc.leave)
            {
                SSWYUIMask.Instance.UnLock("FriendClubMediatorleave");
                SSWYUILoading.Instance.Hide("FriendClubMediatorleave");
                
                if (op_code > 0)
                {
                    switch (op_code)
                    {
                        case (int)CLubErrorCode.Exception:
                            DisConnectSever();
                            break;
                        case (int)CLubErrorCode.ClubNotExist:
                            PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("130002"));
                            break;
                        case (int)CLubErrorCode.ClubAlreadyExist:
                            PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302180"));
                            break;
                    }
                }
                else
                {
                    // the club view's hide closes the public alert, so it goes first
                    GameFacade.Instance.SendNotification("FriendClubMediatorhide");
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                        new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("1302181")));
                }
            }
            else if (act == (int)CLubAc.frdclubupdate)
            {
                if (frdClubObj != null)
                {
                    GameFacade.Instance.SendNotification("FriendClubMediatorupdateclubdata");

                }
            }
            else if (act == (int)CLubAc.onlineCount)
            {
                if (frdClubObj != null)
                {
                    // op_code is reused as the query argument and is also sent as the
                    // notification's type string.
                    List<FrdClubOnlineUser> onlineUserList = frdClubObj.GetOnlineUserList(op_code);
                    GameFacade.Instance.SendNotification("FriendClubMediatorupdatecurclubonlinelayer", onlineUserList, op_code.ToString());
                }
            }
        }

        /// <summary>
        /// Handles a room score response; err_code 0 shows the room's scores only if both the club
        /// and the room are found locally, and unlisted error codes are ignored.
        /// </summary>
        public void On_FriendRoom_Club_Score(int clubid,int err_code,string roomnum)
        {
            SSWYUIMask.Instance.UnLock("FriendClubMediatorRunTimeScore");
            SSWYUILoading.Instance.Hide("FriendClubMediatorRunTimeScore");
            // The result is dropped after unlocking, as in the other callbacks.
            if (Main.instance.scene != null || Main.instance.IsLoadIngGameResouse) return;
             
            if (err_code == 0)
            {
                FrdClubObj frdClubObj = FrdClub.GetClubObj(clubid);
                if (frdClubObj != null)
                {
                    FrdClubRoom frdClubRoom = frdClubObj.GetFrdClubRoom(roomnum);
                    if (frdClubRoom != null)
                    {
                        GameFacade.Instance.SendNotification("FriendClubMediatorshowruntimescore", frdClubRoom);
                    }
                    
                }
                
            }
            else
            {
				switch (err_code) 
				{
				case (int)FrdClubRoomScoreErrorCode.exception:
					DisConnectSever();
					break;
				case (int)FrdClubRoomScoreErrorCode.clubIsNotMyClub:
					PopErrorWithReConnect(RALREVANTextManager.Instance.GetByID("1302182"));						
					break;
				case (int)FrdClubRoomScoreErrorCode.roomNotExist:
                    PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302183"));
					
					break;
				case (int)FrdClubRoomScoreErrorCode.roomHasClose:
                    PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302184"));
					break;
				}
            }
        }

        /// <summary>
        /// Handles a cancel-room response; success shows a notice and forces a room list refresh,
        /// while each error code maps to one message or a disconnect.
        /// </summary>
        public void On_FriendRoom_Club_Close(int clubid,int err_code,string roomnum)
        {
            SSWYUIMask.Instance.UnLock("FriendClubMediatorcancerroom");
            SSWYUILoading.Instance.Hide("FriendClubMediatorcancerroom");
            if (Main.instance.scene != null || Main.instance.IsLoadIngGameResouse) return;
             
            if(err_code == 0)
            {
                GameFacade.Instance.SendNotification ("AlertMediatorshow_message_public", 
					new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID("280060"), RALREVANTextManager.Instance.GetByID("280061")));
                GameFacade.Instance.SendNotification("FriendClubMediatorforceupdatecurrentclubroomlist");
            }
            else
            {
				switch (err_code) 
				{
				case (int)FrdClubRoomCancelErrorCode.exception:
					DisConnectSever();
					
					break;
				case (int)FrdClubRoomCancelErrorCode.clubIsNotMyClub:
					PopErrorWithReConnect(RALREVANTextManager.Instance.GetByID("1302182"));	 					
					break;
				case (int)FrdClubRoomCancelErrorCode.roomNotExist:
                    PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302183"));				
					break;
				case (int)FrdClubRoomCancelErrorCode.isNotRoomCreator:
                    PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302185"));

					break;
				case (int)FrdClubRoomCancelErrorCode.roomHasClose:
                    PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302186"));
				
					break;
				case (int)FrdClubRoomCancelErrorCode.roomHasStart:
                    PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302187"));
					break;
				}
			
            }
        }

        /// <summary>
        /// Handles a room change push. A room still present is either redrawn alone or triggers a
        /// full list refresh, depending on act and count. A room no longer found always triggers a
        /// full refresh and resyncs the stored count. Acts other than 0 to 3 are ignored.
        /// </summary>
        public void On_FriendRoom_Club_Update(int act, int clubid, string roomnum)
        {
            if (Main.instance.scene != null || Main.instance.IsLoadIngGameResouse) return;
            FrdClubObj frdClubObj = FrdClub.GetClubObj(clubid);
            if (frdClubObj != null)
            {
                FrdClubRoom frdClubRoom = frdClubObj.GetFrdClubRoom(roomnum);
                if (frdClubRoom != null)
                {
                    switch (act)
                    {
                        case 0://创建
						case 1://更新
                             // A changed count means rooms were added or removed, so the whole
                             // list is rebuilt; e.g. stored 3, list now 4 after a create: refresh
                             // and store 4, then a later update with 4 rooms redraws just that
                             // room.
                             if(preClubRoomCount != frdClubObj.GetRoomList().Count)
                            {
                                preClubRoomCount = frdClubObj.GetRoomList().Count;
							    GameFacade.Instance.SendNotification("FriendClubMediatorforceupdatecurrentclubroomlist");
                            }
                            else
                            {
							    GameFacade.Instance.SendNotification("FriendClubMediatorupdateclubroom",frdClubObj.GetFrdClubRoom (roomnum));
                            }

                            break;
                        case 2://关闭
                        case 3://开始
                            // Closing or starting changes list membership or order, so the count
                            // is resynced and the list fully refreshed.
                            preClubRoomCount = frdClubObj.GetRoomList().Count;
                            GameFacade.Instance.SendNotification("FriendClubMediatorforceupdatecurrentclubroomlist");
                            break;
                    }
                }
                else
                {
                    preClubRoomCount = frdClubObj.GetRoomList().Count;
                    GameFacade.Instance.SendNotification("FriendClubMediatorforceupdatecurrentclubroomlist");
                }
            }
        }
      
        /// <summary>
        /// Releases the generic lock, marks the club connection down and asks for a friend hall
        /// login with argument 100.
        /// </summary>
        public void DisConnectSever()
        {
            SSWYUIMask.Instance.UnLock("FriendClubMediator");
            SSWYUILoading.Instance.Hide("FriendClubMediator");
            bFrdClubConnect = false;
            SendNotification("login friendhall", 100);
        }

        /// <summary>
        /// Fetches the room proxy by its registered name and starts its friend room hall login.
        /// </summary>
        void networkTryAgain()
        {
            RALREVANRoomPController roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            roomProxy.LoginFriendRoomHall();
        }
       
        void doNotTryAgain()
        {
 
        }

        /// <summary>
        /// Single-message alert with a fixed title and no callbacks.
        /// </summary>
        public void PopNomalErrorTips(string msg)
        {
            SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", msg));
        }

        /// <summary>
        /// Alert whose retry button runs ReconnectFriendClub, which sends the open club
        /// notification.
        /// </summary>
        public void PopErrorWithReConnect( string msg)
        {
            SendNotification("AlertMediatorshow_message_public",
                              new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, 
                               "重试", ReconnectFriendClub, true));
        }

        void ReconnectFriendClub()
        {
            SendNotification("open club");
        }

        /// <summary>
        /// Two-button alert: the first returns by hiding the club view, the second retries through
        /// ReconnectFriendClub.
        /// </summary>
        public void PopError( string msg)
        {
            SendNotification("AlertMediatorshow_message_public",
                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg,
                "返回大厅", "重试", BackToFrdLobby, ReconnectFriendClub, BtnColor.red, BtnColor.green, true));
        }

        void BackToFrdLobby()
        {
            SendNotification("FriendClubMediatorhide");
        }

        /// <summary>
        /// Requests the current page again for the day last requested.
        /// </summary>
        public void SendGetClubRecoList()
        {
            SendGetClubRecoList(currentDay);
        }
        
        /// <summary>
        /// A new day resets the page to 1, while the same day keeps currentPageRecord so a caller
        /// can set the page first; e.g. day 7 page 3, then call with 7 requests page 3, call with 8
        /// requests page 1.
        /// </summary>
        public void SendGetClubRecoList(int day)
        {
            currentDay = day;
            if (tempDay != currentDay)
            {
                tempDay = currentDay;
                currentPageRecord = 1; 
            }
            // Without a persistent connection, or when the start call returns nonzero, the pending
            // record request is stored in iReconnectFriendHallState and the club connection is
            // dropped.
            if(RALREVANRoomPController.bPersistentConnection)
            {
                int func_ret = FrdClub.StartGetClubGameRecList(currentClubID, day, currentPageRecord);
                // The lock is taken only after a successful send; On_FriendRoom_Club_RecoList
                // releases it.
                if (func_ret == 0)
                {
                    SSWYUIMask.Instance.Lock("FriendClubMediator", MaskDepthEnum.LockDepth);
                    SSWYUILoading.Instance.Show("FriendClubMediator");
                }
                else
                {                   
                    RALREVANRoomPController.iReconnectFriendHallState = Convert.ToInt32(PureFriendHallNetWorkState.GetClubGameRecPartInfo);
                    DisConnectSever();
                }
            }
            else
            {
                RALREVANRoomPController.iReconnectFriendHallState = Convert.ToInt32(PureFriendHallNetWorkState.GetClubGameRecPartInfo);
                DisConnectSever();
            }
        }

        /// <summary>
        /// Record page response; nonzero err_code leaves the view and paging unchanged.
        /// </summary>
        public void On_FriendRoom_Club_RecoList(int clubid,int cday,int err_code,int pagenum)
        {
            SSWYUIMask.Instance.UnLock("FriendClubMediator");
            SSWYUILoading.Instance.Hide("FriendClubMediator");
            // Cleared before the scene check so a dropped response still ends the pending
            // reconnect state.
            RALREVANRoomPController.iReconnectFriendHallState = -1;
            if (Main.instance.scene != null || Main.instance.IsLoadIngGameResouse) return;
 
            if (err_code == 0)
            {
                // Stores the club and page that actually arrived so paging and the add handler's
                // club comparison follow the server's answer.
                currRecordClubid = clubid;
                currentPageRecord = pagenum;
                int pagecount = FrdGameRecList.GetGetClubGameRecPageCount(clubid, cday);
                totalRecordPage = pagecount;
                List<FrdGameRecObj> frdClubGameRecList = FrdGameRecList.GetClubGameRecList(clubid, cday, pagenum);
                SendNotification("RecordMediatorshow club record", frdClubGameRecList);
            }
        }
    }
}
