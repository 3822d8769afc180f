/*
 * Builds the create-room option model from the CreateRoom XML config and runs club auto-room
 * requests, as a PureMVC proxy. InitRoomUIData parses the config into three UINode lists: per-game
 * play-way items, common items and tabs. It must run before the lookup methods, which search those
 * lists by game id, option id, node Name or tab ID and return display text, share text or node
 * paths. The add, modify and remove senders read the current selections from
 * RALREVANRoomPController.ftablesvrinfo and lock the UI under LOCK. On_FriendClub_AutoPlaySet
 * later releases that lock and reports the result.
 */
using PureMVC.Patterns;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace BririBex
{
    public class RALREVANCreateRoomPController: Proxy
    {
        /// <summary>
        /// Passes the base class's NAME constant, so the proxy is registered under that shared name
        /// rather than one specific to this class.
        /// </summary>
        public RALREVANCreateRoomPController() : base(PureMVC.Patterns.Proxy.NAME)
        {
        }

        /// <summary>
        /// Holds the parsed config. It is null until InitRoomUIData runs, and that method replaces
        /// it on every call.
        /// </summary>
        private CreateRoomUIData createRoomUIData;

        public static bool IsEnableCache = false;
        /// <summary>
        /// Key used both to show the loading view and mask before a request and to hide and unlock
        /// them in On_FriendClub_AutoPlaySet, so both sides must use the same value.
        /// </summary>
        private const string LOCK = "ClubAutoPlaySet";


        /// <summary>
        /// Reads text entry 260055. Any non-empty value other than "0" counts as enabled, so "1"
        /// gives true and "0" gives false, and a missing or empty entry also gives false.
        /// </summary>
        public static bool IsClubDiamondEnable
        {
            get
            {
                bool bResult = false;
                string result = RALREVANTextManager.Instance.GetByID("260055");
                if(!string.IsNullOrEmpty(result))
                {
                    return (result == "0") ? false : true;
                }
                return bResult;
            }
        }

        /// <summary>
        /// All three list getters return null before InitRoomUIData has run.
        /// </summary>
        public List<UINodeGameItem> GetGameItems
		{
			get
			{
				if (createRoomUIData != null)
				{
					return createRoomUIData.gameList;
				}
				return null;
			}
		}
		
		public List<UINode> GetCommonItems
		{
			get
			{
				if (createRoomUIData != null)
				{
					return createRoomUIData.commonList;
				}
				return null;
			}
		}

		public List<UINode> GetTabItems
		{
			get
			{
				if (createRoomUIData != null)
				{
					return createRoomUIData.GetTabList;
				}
				return null;
			}
		}


        /// <summary>
        /// Returns the first play-way node of the game whose foreText contains the literal marker
        /// and whose ID equals id. It gives an empty string when the game has no items or nothing
        /// matches.
        /// </summary>
        public string GetPlayWayPaoFenName(string gameid, string id)
        {
            List<UINode> nodes = GetPlayWayAllUINode(gameid);
            if (nodes == null)
            {
                return string.Empty;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].foreText.Contains("上庄") && nodes[i].ID == id)
                {
                    return nodes[i].foreText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds the first tab whose ID equals gameid and delegates the check to
        /// CreateRoomUIData.IsActive. An unknown game or uninitialised data gives false.
        /// </summary>
        public bool IsActiveGame(string gameid)
        {
            var items = GetTabItems;
			if (items != null)
			{
				for (int i = 0; i < items.Count; i++)
				{
					var item = items[i];
					if (item.ID == gameid)
					{
						return IsActive(item);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Dereferences createRoomUIData directly, so it is only valid after InitRoomUIData.
		/// </summary>
		public bool IsActive(UINode node)
		{
			return createRoomUIData.IsActive(node);
		}

		/// <summary>
		/// Prefers the tab's foreText. Otherwise it falls back to a play-way item of that game
		/// whose ID is the game id itself: an untabbed "hhmj" looks for an item with ID "hhmj"
		/// under game "hhmj".
		/// </summary>
		public string GetGameName(string gameid)
		{
			var items = GetTabItems;
			if (items != null)
			{
				for (int i = 0; i < items.Count; i++)
				{
					var item = items[i];
					if (item.ID == gameid)
					{
						return item.foreText;
					}
				}
			}
			return GetPlayWayName(gameid, gameid);
		}

        /// <summary>
        /// Same lookup order as GetGameName, but returns shareText.
        /// </summary>
        public string GetGameShareName(string gameid)
        {
            var items = GetTabItems;
            if (items != null)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    if (item.ID == gameid)
                    {
                        return item.shareText;
                    }
                }
            }
            return GetPlayWayShareName(gameid, gameid);
        }

        public string GetPlayWayName(string gameid, string id)
        {
            var node = GetPlayWayUINode(gameid, id);
            if (node == null)
            {
                return string.Empty;
            }
            return node.foreText;
        }

        public string GetPlayWayShareName(string gameid, string id)
        {
            var node = GetPlayWayUINode(gameid, id);
            if (node == null)
            {
                return string.Empty;
            }
            return node.shareText;
        }

        /// <summary>
        /// The turn type bypasses the XML. id is used as a numeric index into part_num_select of
        /// the first friend-table game with this gameid: id "2" gives part_num_select[2] plus the
        /// suffix. id must therefore be a numeric string within range.
        /// </summary>
        public string GetCommonPlayWayName(string gameid, string id, CommonType type)
        {
            if (type == CommonType.turn)
            {
                var friendTableSvrInfoList = ElteNo.CBase.FriendTable.GetFriendTalbeGameList();
                for (int k = 0; k < friendTableSvrInfoList.Count; k++)
                {
                    if (friendTableSvrInfoList[k].gameid == gameid)
                    {
                        return friendTableSvrInfoList[k].part_num_select[System.Convert.ToInt32(id)] + "局";
                    }
                }
                return string.Empty;
            }
            else
            {
                // Every other type resolves through the common nodes filtered by Name.
                var node = GetCommonUINode(gameid, id, type);
                if (node == null)
                {
                    return string.Empty;
                }
                return node.foreText;
            }
        }


        /// <summary>
        /// Starts from the pay option's display name. It then appends the diamond count at
        /// part_num_diamond[partnumid][costwayid] and a suffix, so partnumid "1" with costwayid "0"
        /// reads [1][0]. costwayid serves both as the common node ID and as the column index. If
        /// the game is not in the friend-table list, only the pay name is returned.
        /// </summary>
        public string GetCostWayString(string gameid, string costwayid, string partnumid)
        {
            var costway = GetCommonPlayWayName(gameid, costwayid, CommonType.Pay);
            var friendTableSvrInfoList = ElteNo.CBase.FriendTable.GetFriendTalbeGameList();
            for (int i = 0; i < friendTableSvrInfoList.Count; i++)
            {
                if (friendTableSvrInfoList[i].gameid == gameid)
                {
                    costway += friendTableSvrInfoList[i].part_num_diamond[System.Convert.ToInt32(partnumid)][System.Convert.ToInt32(costwayid)] + "钻";
                    break;
                }
            }
            return costway;
        }

        public string GetCommonPlayWayShareName(string gameid, string id, CommonType type)
        {
            var node = GetCommonUINode(gameid, id, type);
            if (node == null)
            {
                return string.Empty;
            }
            return node.shareText;
        }

		/// <summary>
		/// Splits the game's DiFen node ID on commas and picks the entry at index id. An ID of
		/// "1,2,5" with id 1 gives "2"; an index past the end, or no DiFen node, gives an empty
		/// string.
		/// </summary>
		public string GetDiFen(string gameid, int id)
		{
			var uiNode = GetDiFenUINode(gameid, id);
			if (uiNode != null)
			{
				string[] diFens = uiNode.ID.Split(new char[]{ ','});
				if (diFens.Length > id)
				{
					return diFens[id];
				}
			}
			return string.Empty;
		}

        public string GetPlayWayNodePath(string gameid, string id)
        {
            var node = GetPlayWayUINode(gameid, id);
            if (node == null)
            {
                return string.Empty;
            }
            return node.NodePath;
        }

        public string GetCommonPlayWayNodePath(string gameid, string id, CommonType type)
        {
            var node = GetCommonUINode(gameid, id, type);
            if (node == null)
            {
                return string.Empty;
            }
            return node.NodePath;
        }

        public string GetDiFenNodePath(string gameid, int id)
        {
            var uiNode = GetDiFenUINode(gameid, id);
            if (uiNode != null)
            {
                return uiNode.NodePath;
            }
            return string.Empty;
        }

		/// <summary>
		/// Two-stage search: the first game whose gameId matches, then the first of its items whose
		/// ID matches. It returns null if either stage finds nothing.
		/// </summary>
		public UINode GetPlayWayUINode(string gameid, string id)
		{
			UINodeGameItem uiNodeGameItem = null;
			var gameitems = GetGameItems;
			for (int i = 0; i < gameitems.Count; i++)
			{
				var gameItem = gameitems[i];
				if (gameid == gameItem.gameId)
				{
					uiNodeGameItem = gameItem;
					break;
				}
			}

			if (uiNodeGameItem != null)
			{
				for (int i = 0; i < uiNodeGameItem.items.Count; i++)
				{
					var item = uiNodeGameItem.items[i];
					if (item.ID == id)
					{
						return item;
					}
				}
			}
			return null;
		}

        /// <summary>
        /// Returns the game's live items list itself, or null for an unknown game.
        /// </summary>
        public List<UINode> GetPlayWayAllUINode(string gameid)
        {
            var gameitems = GetGameItems;
            for (int i = 0; i < gameitems.Count; i++)
            {
                var gameItem = gameitems[i];
                if (gameid == gameItem.gameId)
                {
                    return gameItem.items;
                }
            }
            return null;
        }

		public UINode GetCommonUINode(string gameid, string id, CommonType type)
		{
			// Maps the type to the node Name to search: turn uses "TurnSelection", limit uses
			// "MultipleSelection", and every other type uses "Toggle".
			string commonName = "Toggle";
			switch (type)
			{
			case CommonType.turn:
				commonName = "TurnSelection";
				break;
			case CommonType.limit:
				commonName = "MultipleSelection";
				break;
			}

			var commonitems = GetCommonItems;
			for (int i = 0; i < commonitems.Count; i++)
			{
				var commonNode = commonitems[i];
				// Every branch compares ID, so the result is the first common node with both the
				// chosen Name and the given id.
				if (commonNode.Name == commonName)
				{
					if (type == CommonType.turn)
					{
						if (id == commonNode.ID)
						{
							return commonNode;
						}
					}
					else if (type == CommonType.limit)
					{
						if (id == commonNode.ID)
						{
							return commonNode;
						}
					}
					else if (commonNode.ID == id)
					{
						return commonNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Matches by node Name "DiFen" only and returns the first such item of the game.
		/// </summary>
		public UINode GetDiFenUINode(string gameid, int id)
		{
			UINodeGameItem uiNodeGameItem = null;
			var gameitems = GetGameItems;
			for (int i = 0; i < gameitems.Count; i++)
			{
				var gameItem = gameitems[i];
				if (gameid == gameItem.gameId)
				{
					uiNodeGameItem = gameItem;
					break;
				}
			}

			if (uiNodeGameItem != null)
			{
				for (int i = 0; i < uiNodeGameItem.items.Count; i++)
				{
					var item = uiNodeGameItem.items[i];
					if (item.Name == "DiFen")
					{
						return item;
					}
				}
			}
			return null;
		}


		/// <summary>
		/// Defaults to "hhmj" when tabs are missing or none qualifies. The loop does not break, so
		/// the last tab that is both selected and active wins: if tabs 0 and 2 both qualify, tab
		/// 2's ID is returned.
		/// </summary>
		public string GetDefaultGameID
		{
			get
			{
				string gameid = "hhmj";
				if (GetTabItems == null)
					return gameid;
				for (int i = 0; i < GetTabItems.Count; i++)
				{
					if (GetTabItems[i].IsSelect && GetTabItems[i].IsActive)
					{
						gameid = GetTabItems[i].ID;
					}
				}
				return gameid;
			}
		}

		/// <summary>
		/// Returns the given id unchanged.
		/// </summary>
		public static string GetStoreGameid(string gameid)
		{
			string outgameid = gameid;
			return outgameid;
		}

		/// <summary>
		/// Collapses variant ids onto their group's base id: LRMJ, ZJMJ and NDGMJ map to HHMJ, and
		/// JZDFOUR and JZDFIVE map to JZD. Any other id, including the base ids, is returned as is.
		/// </summary>
		public static string GetGameidByGroup(string gameid)
		{
			string result = gameid;

			if (gameid == RALREVANConstant.GAMEID_LRMJ
				|| gameid == RALREVANConstant.GAMEID_ZJMJ
					|| gameid == RALREVANConstant.GAMEID_NDGMJ)
			{
				result = RALREVANConstant.GAMEID_HHMJ;
			}
			else if(gameid == RALREVANConstant.GAMEID_JZDFOUR
				|| gameid == RALREVANConstant.GAMEID_JZDFIVE)
			{
				result = RALREVANConstant.GAMEID_JZD;
			}
			else
			{
				result = gameid;
			}
			return result;
		}

		/// <summary>
		/// True for HHMJ and the three ids GetGameidByGroup maps onto it.
		/// </summary>
		public static bool IsHHMJGroup(string gameid)
		{
			if( gameid == RALREVANConstant.GAMEID_HHMJ 
				|| gameid == RALREVANConstant.GAMEID_LRMJ
				|| gameid == RALREVANConstant.GAMEID_NDGMJ
				|| gameid == RALREVANConstant.GAMEID_ZJMJ)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// True for JZD and its two variants.
		/// </summary>
		public static bool IsJZDGroup(string gameid)
		{
			if(gameid == RALREVANConstant.GAMEID_JZD 
				|| gameid == RALREVANConstant.GAMEID_JZDFIVE
				|| gameid ==  RALREVANConstant.GAMEID_JZDFOUR)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Expects Root to hold GameItems with Game children, Common with Item children, and Tab
		/// with Item children. Each section must exist, because SelectSingleNode yields null for a
		/// missing one and the next call dereferences it.
		/// </summary>
		public void InitRoomUIData()
		{
			var xmlstr = RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.CreateRoom);
			createRoomUIData = new CreateRoomUIData();
			var xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xmlstr);
			var xmlRoot = xmlDoc.SelectSingleNode("Root");
			var xmlGamelist = xmlRoot.SelectSingleNode("GameItems");
			var xmlGame = xmlGamelist.SelectNodes("Game");
			for (int i = 0; i < xmlGame.Count; i++)
			{
				var item = xmlGame.Item(i);
				var game = new UINodeGameItem();
				// Adding the game before its items are filled is fine, because the list keeps the
				// same object that the inner loop then populates.
				createRoomUIData.gameList.Add(game);
				game.gameId = AttributeToString(item, "GameId");
				var nodeItem = item.SelectNodes("Item");
				for (int j = 0; j < nodeItem.Count; j++)
				{
					var uiItem = nodeItem.Item(j);
					var uiNode = ReturnUINode(uiItem);
					game.items.Add(uiNode);
				}
			}

			var xmlCommonlist = xmlRoot.SelectSingleNode("Common");
			var xmlCommon = xmlCommonlist.SelectNodes("Item");
			for (int i = 0; i < xmlCommon.Count; i++)
			{
				var item = xmlCommon.Item(i);
				var uiNode = ReturnUINode(item);
				createRoomUIData.commonList.Add(uiNode);
			}

			var xmlTablist = xmlRoot.SelectSingleNode("Tab");
			var xmlTab = xmlTablist.SelectNodes("Item");
			for (int i = 0; i < xmlTab.Count; i++)
			{
				var item = xmlTab.Item(i);
				var uiNode = ReturnUINode(item);
				createRoomUIData.tabList.Add(uiNode);
			}
		}


		/// <summary>
		/// Missing attributes fall back to each helper's default: an empty string, 0 or false.
		/// LPosition is built from three separate axis attributes, so an omitted axis becomes 0.
		/// </summary>
		private UINode ReturnUINode(XmlNode xmlNode)
		{
			var uiNode = new UINode
			{
				bgText = AttributeToString(xmlNode, "BgText"),
				foreText = AttributeToString(xmlNode, "ForeText"),
				shareText = AttributeToString(xmlNode, "ShareText"),
				Group = AttributeToInt(xmlNode, "Group"),
				ID = AttributeToString(xmlNode, "ID"),
				IsActive = AttributeToBool(xmlNode, "IsActive"),
				IsSelect = AttributeToBool(xmlNode, "IsSelect"),
				LPosition = new Vector3(AttributeToFloat(xmlNode, "LPositionX"), AttributeToFloat(xmlNode, "LPositionY"), AttributeToFloat(xmlNode, "LPositionZ")),
				Name = AttributeToString(xmlNode, "Name"),
				NodePath = AttributeToString(xmlNode, "NodePath"),
                type = AttributeToString(xmlNode, "Type"),
                LimitDate = AttributeToString(xmlNode, "LimitDate"),
                VipLimit = AttributeToString(xmlNode, "VipLimit"),
                GradeLimit = AttributeToString(xmlNode, "GradeLimit"),
                State = AttributeToString(xmlNode, "State")
            };
			return uiNode;
		}

		private bool AttributeIsNull(XmlNode pNode, string attribute)
		{
			if (pNode.Attributes [attribute] == null){ return true;}else{return false;}
		}

		/// <summary>
		/// Uses float.Parse, which follows the current culture's number format and throws on text
		/// it cannot parse.
		/// </summary>
		private float AttributeToFloat(XmlNode pNode, string attribute)
		{
			float result;
			if (pNode.Attributes [attribute] == null) {
				result = 0;
			} else {
				result = float.Parse (pNode.Attributes[attribute].Value);
			}
			return result;
		}

		private string AttributeToString(XmlNode pNode, string attribute)
		{
			string result = string.Empty;
			if (pNode.Attributes [attribute] == null) {
				result = string.Empty;
			} else {
				result = pNode.Attributes[attribute].Value;
			}
			return result;
		}

		/// <summary>
		/// Convert.ToInt32 throws FormatException for non-numeric text such as "a".
		/// </summary>
		private int AttributeToInt(XmlNode pNode, string attribute)
		{
			int result = 0;
			if (pNode.Attributes [attribute] == null) {
				result = 0;
			} else {
				result = System.Convert.ToInt32 (pNode.Attributes[attribute].Value);
			}
			return result;
		}

		/// <summary>
		/// Convert.ToBoolean accepts "true" or "false" in any case; other text such as "1" throws
		/// FormatException.
		/// </summary>
		private bool AttributeToBool(XmlNode pNode, string attribute)
		{
			bool result = false;
			if (pNode.Attributes [attribute] == null) {
				result = false;
			} else {
				result =System.Convert.ToBoolean(pNode.Attributes[attribute].Value);
			}
			return result ;
		}

        //新增自动房
        public void SendCreateAutomatic(int clubid, string gameid)
        {
            // All selection values come from the static ftablesvrinfo, so the create-room UI must
            // have filled it before this call.
            int err_code = ElteNo.CBase.FrdClub.AddClubAutoPlaySet(clubid, gameid, RALREVANRoomPController.ftablesvrinfo.part_select, RALREVANRoomPController.ftablesvrinfo.di_select, RALREVANRoomPController.ftablesvrinfo.costway_select, RALREVANRoomPController.ftablesvrinfo.playway_select, RALREVANRoomPController.ftablesvrinfo.disable_daoju, RALREVANRoomPController.ftablesvrinfo.isReqMobile, RALREVANRoomPController.ftablesvrinfo.isRegGps);

            // Code 0 means the request went out. The loading view and mask stay up under LOCK
            // until On_FriendClub_AutoPlaySet releases them; the loading duration passed is one
            // more than the mask's.
            if (err_code == 0)
            {
                SSWYUILoading.Instance.Show(LOCK, 61);
                SSWYUIMask.Instance.Lock(LOCK, 60);
            }else
            {
                if(err_code == 1)
                {
                    // Code 1 shows an alert whose button calls ResetConnectHall. Any other
                    // non-zero code is only logged.
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("130002"), "重试", ResetConnectHall));
                }else
                {
                    ModifyAutomaticException(err_code);
                }
             
            }

        }

        //修改自动房
        public void SendModifyAutomatic(int clubid,int autoplay_id,string gameid)
        {
            // Same selection source as SendCreateAutomatic, plus the id of the auto-room being
            // changed.
            int err_code = ElteNo.CBase.FrdClub.ModifyClubAutoPlaySet(clubid, autoplay_id, gameid, RALREVANRoomPController.ftablesvrinfo.part_select, RALREVANRoomPController.ftablesvrinfo.di_select, RALREVANRoomPController.ftablesvrinfo.costway_select, RALREVANRoomPController.ftablesvrinfo.playway_select, RALREVANRoomPController.ftablesvrinfo.disable_daoju, RALREVANRoomPController.ftablesvrinfo.isReqMobile, RALREVANRoomPController.ftablesvrinfo.isRegGps);

            if (err_code == 0)
            {
                SSWYUILoading.Instance.Show(LOCK, 61);
                SSWYUIMask.Instance.Lock(LOCK, 60);
            }
            else
            {
                // Code 3 closes the create-room view and shows the same text entry that
                // On_FriendClub_AutoPlaySet shows for act 0. Codes 1 and 4 show alerts, and the
                // rest are only logged.
                if(err_code == 3)
                {
                    SendNotification("CreateRoomMediatorHide");
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("1302196")));
                }else if(err_code == 1)
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示",  RALREVANTextManager.Instance.GetByID("130002"), RALREVANTextManager.Instance.GetByID("110082"), ResetConnectHall));
                }else if(err_code == 4)
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", "没有找到对应的自动房"));
                }
                else
                {
                    ModifyAutomaticException(err_code);
                }

            }
        }

        //重连大厅
        private void ResetConnectHall()
        {
            // Looks up the proxy registered as "RoomProxy" and asks it to log in to the friend
            // room hall again. It is reached only through the alert buttons above.
            RALREVANRoomPController mProxy = Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            mProxy.LoginFriendRoomHall();
        }

        /// <summary>
        /// The shared fallback for unhandled codes in all three senders; it only writes to the
        /// Unity log.
        /// </summary>
        private void ModifyAutomaticException(int errorCode)
        {
            Debug.Log("ModifyAutomaticException:"+errorCode);
        }

        //删除自动房
        public void SendRemoveAutoMatic(int clubid,int autoplay_id)
        {
            Debug.Log("SendRemoveAutoMatic   clubid:" + clubid + "   autoplay_id:" + autoplay_id);
            // Unlike add and modify, removal needs only the club and auto-room ids, not the table
            // selections.
            int err_code = ElteNo.CBase.FrdClub.RemoveClubAutoPlaySet(clubid, autoplay_id);
            if (err_code == 0)
            {
                SSWYUILoading.Instance.Show(LOCK, 61);
                SSWYUIMask.Instance.Lock(LOCK, 60);
            }
            else
            {
                if(err_code == 1)
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("130002"), RALREVANTextManager.Instance.GetByID("110082"), ResetConnectHall));
                }else
                {
                    ModifyAutomaticException(err_code);
                }
            }
        }

        /// <summary>
        /// Releases the LOCK set by whichever sender ran, before any branching, so the UI unlocks
        /// on every reply.
        /// </summary>
        public void On_FriendClub_AutoPlaySet(int act,int err_code,int clubid,int aplay_id)
        {
            SSWYUILoading.Instance.Hide(LOCK);
            SSWYUIMask.Instance.UnLock(LOCK);

            RALREVANFriendClubPController mProxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;

            // Positive codes 1 to 3 each show their own text, and any other positive code shows
            // nothing. A code of zero or below counts as success.
            if(err_code > 0)
            {
                switch(err_code)
                {
                    case 1:
                        SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("1302197")));
                        break;
                    case 2:
                        SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("1302198")));
                        break;

                    case 3:
                        SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("1302199")));
                        break;
                }

            }else
            {
                // On success the create-room view is closed. Acts 0, 1 and 2 each show their own
                // message and then ask the club view to refresh its auto-room settings and current
                // room list; any other act only closes the view.
                SendNotification("CreateRoomMediatorHide");
                if(act == 0)
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("1302196")));
                    SendNotification("FriendClubMediatorupdateautoroomplayset");
                    SendNotification("FriendClubMediatorforceupdatecurrentclubroomlist");
                }else if(act == 1)
                {
                    // Acts 1 and 2 report through the FriendClubProxy's tip method rather than an
                    // alert, so that proxy must be registered by the time a reply arrives.
                    mProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302200"));
                    SendNotification("FriendClubMediatorupdateautoroomplayset");
                    SendNotification("FriendClubMediatorforceupdatecurrentclubroomlist");
                }else if(act == 2)
                {
                    mProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302201"));
                    SendNotification("FriendClubMediatorupdateautoroomplayset");
                    SendNotification("FriendClubMediatorforceupdatecurrentclubroomlist");
                }
            }



        }
    }
}
