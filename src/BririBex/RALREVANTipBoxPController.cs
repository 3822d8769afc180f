/*
 * Proxy that builds Award arrays for the tip box and holds the confirm-button state. Each
 * AwardType value is used as an index into awardIcons, so an award's sprite name comes from its
 * type's position in that array. A caller can set m_OnClickConfirm and m_bShowConfirmBtn.
 * OnClickConfirm runs the callback only when one is set.
 */
using System;
using UnityEngine;
using XLua;

namespace BririBex
{
    [Hotfix]
    [LuaCallCSharp]
    public class RALREVANTipBoxPController : PureMVC.Patterns.Proxy
    {
        public new const string NAME = "TipBoxProxy";
        public enum AwardType
        {
            gold = 0,
            diamond,
            huafei,
            goldegg,
            carb,
            redticked,
            blueticked,
            matchticked,
        }
        public Award[] m_aAward;
        public System.Action m_OnClickConfirm = null;
        public bool m_bShowConfirmBtn = true;

        

        private string[] awardIcons;

        public RALREVANTipBoxPController() : base(NAME)
        {
            // Eight entries, one for each AwardType value in declaration order; a new enum member
            // needs a matching entry here.
            awardIcons = new string[]
            {
                "102",
                "502",
                "502",
                "2300",
                "602",
                "603",
                "604",
                "605",
            };
        }
        /// <summary>
        /// types and counts are parallel arrays: a counts array shorter than types, or a type
        /// outside 0 to 7, throws IndexOutOfRangeException. For example, {diamond} with {5} gives
        /// one Award with Amount 5, the sprite from awardIcons[1], and awardType 1.
        /// </summary>
        public Award[] GetAward(AwardType[] types, int[] counts)
        {
            Award[] aReturn = new Award[types.Length];

            for (int i = 0; i < types.Length; i++)
            {
                aReturn[i] = new Award();
                aReturn[i].Amount = counts[i];
                aReturn[i].SpriteName = awardIcons[(int)types[i]];
                aReturn[i].awardType = (int)types[i];
            }
            
            return aReturn;
        }
        /// <summary>
        /// Same as the overload above, except that it also copies names[i] into Name; names must be
        /// at least as long as types.
        /// </summary>
        public Award[] GetAward(AwardType[] types, int[] counts, string[] names)
        {
            Award[] aReturn = new Award[types.Length];

            for (int i = 0; i < types.Length; i++)
            {
                aReturn[i] = new Award();
                aReturn[i].Amount = counts[i];
                aReturn[i].SpriteName = awardIcons[(int)types[i]];
                aReturn[i].Name = names[i];
                aReturn[i].awardType = (int)types[i];
            }

            return aReturn;
        }
        [Hotfix]
        public void OnClickConfirm()
        {
            if (m_OnClickConfirm != null)
                m_OnClickConfirm();
        }
    }
    public class Award
    {
        /// <summary>
        /// 奖励道具编号
        /// </summary>
        [Hotfix]
        public int ID;
        /// <summary>
        /// 奖励道具名称
        /// </summary>
        [Hotfix]
        public string Name;
        /// <summary>
        /// 奖励数量
        /// </summary>
        [Hotfix]
        public int Amount;
        /// <summary>
        /// 图片地址
        /// </summary>
        [Hotfix]
        public string SpriteName;
        [Hotfix]
        public int awardType;
        [Hotfix]
        public float price;
        [Hotfix]
        public Award()
        {
            Name = string.Empty;
            SpriteName = string.Empty;
            awardType = -1;
        }

    }
}
