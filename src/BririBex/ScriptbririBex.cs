/*
 * Holds the node data behind a room-creation screen: tab nodes, per-game node groups and shared
 * nodes, plus a holder for scene objects. Reading GetTabList orders the tabs so that those passing
 * IsActive come first. It also rewrites each tab's NodePath to match its new grid slot. IsActive
 * combines a hidden-game grade check, the node's own flag, and VIP and grade thresholds read from
 * the current player.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;

namespace BririBex
{
    public class CreateRoomUIData
    {
        /// <summary>
        /// Raw tab list in load order; GetTabList reads it and rewrites NodePath on these same
        /// objects every time it is read.
        /// </summary>
        public List<UINode> tabList;
        public List<UINodeGameItem> gameList;
        public List<UINode> commonList;

        public CreateRoomUIData()
        {
            tabList = new List<UINode>();
            gameList = new List<UINodeGameItem>();
            commonList = new List<UINode>();
        }

        /// <summary>
        /// Both groups keep their original relative order. For example, tabs A (active), B
        /// (inactive), C (active) come back as A at "tab/Grid/0", C at "tab/Grid/1" and B at
        /// "tab/Grid/2".
        /// </summary>
        public List<UINode> GetTabList
        {
            get
            {
                var activeTab = new List<UINode>();
                var unActiveTab = new List<UINode>();

                int index = 0;
                for (int i = 0; i < tabList.Count; i++)
                {
                    var item = tabList[i];
                    if (IsActive(item))
                    {
                        item.NodePath = "tab/Grid/" + index;
                        activeTab.Add(item);
                        index++;
                    }
                    else
                    {
                        unActiveTab.Add(item);
                    }
                }

                // Inactive tabs still get slots after the active ones, so every tab keeps a unique
                // path; index carries on from the active count.
                for (int i = 0; i < unActiveTab.Count; i++)
                {
                    var item = unActiveTab[i];
                    item.NodePath = "tab/Grid/" + index;
                    index++;
                    activeTab.Add(item);
                }

                return activeTab;
            }
        }

        /// <summary>
        /// Checks run in this order: hidden-game state first, then the IsActive flag, then limits.
        /// The player proxy and VIP grade are only queried when at least one limit string is set.
        /// </summary>
        public bool IsActive(UINode node)
        {
            //是否隐藏游戏
            if (FrdCenterClient.GetGameHiddenGrade() > 0 && !string.IsNullOrEmpty(node.State))
            {
                // State must be numeric here, or Convert.ToInt32 throws a FormatException. Any
                // positive value hides the node while the hidden grade is above zero.
                int state = Convert.ToInt32(node.State);
                if (state > 0)
                    return false;
            }

            if (!node.IsActive) return false;
            if (node.VipLimit == string.Empty && node.GradeLimit == string.Empty)
                return node.IsActive;

            var playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            int vip = GameClient.GetMyVipGrade();
            int grade = playerProxy.MyInfo.Level;

            //判断vip限制和钻石大厅限制
            if (node.VipLimit != string.Empty && node.GradeLimit != string.Empty)
            {
                // Both thresholds must be met. With vip 3, level 5, VipLimit "2" and GradeLimit
                // "6", this returns false.
                int vipLimit = Convert.ToInt32(node.VipLimit);
                int gradeLimit = Convert.ToInt32(node.GradeLimit);
                if (vip >= vipLimit && grade >= gradeLimit)
                    return true;
                return false;
            }

            //vip限制
            if (node.VipLimit != string.Empty)
            {
                int vipLimit = Convert.ToInt32(node.VipLimit);
                if (vip >= vipLimit)
                    return true;
                return false;
            }

            //钻石大厅限制
            if (node.GradeLimit != string.Empty)
            {
                int gradeLimit = Convert.ToInt32(node.GradeLimit);
                if (grade >= gradeLimit)
                    return true;
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Groups the nodes that belong to one game under its gameId.
    /// </summary>
    public class UINodeGameItem
    {
        public string gameId;
        public List<UINode> items;
        public UINodeGameItem()
        {
            gameId = string.Empty;
            items = new List<UINode>();
        }
    }

    public class UINode
    {
        public string Name;
        public string type;
        public string State;
        public string ID;
        public string bgText;
        public string foreText;
        public string shareText;
        public bool IsActive;
        public bool IsSelect;
        public int Group;
        public Vector3 LPosition;
        public string NodePath;  //节点的路径
        public string LimitDate; //限时游戏时间
        public string VipLimit; //限定VIP
        public string GradeLimit; //限定段位
        public UINode()
        {
            Name = string.Empty;
            // Stored as text; defaults to "0" rather than empty.
            type = "0";
            State = string.Empty;
            ID = string.Empty;
            bgText = string.Empty;
            foreText = string.Empty;
            shareText = string.Empty;
            LPosition = Vector3.zero;
            NodePath = string.Empty;
            LimitDate = string.Empty;
            VipLimit = string.Empty;
            GradeLimit = string.Empty;
        }
    }

    /// <summary>
    /// Holds scene object references; difen is not initialised and stays null until assigned.
    /// </summary>
    public class UIElement
    {
        public GameObject difen;
        public List<GameObject> toggles;
        public List<GameObject> btns;
        public UIElement()
        {
            toggles = new List<GameObject>();
            btns = new List<GameObject>();
        }
    }
}
