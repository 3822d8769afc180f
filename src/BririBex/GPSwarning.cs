/*
 * Keeps per-seat GPS warnings as a dictionary from seat number to player name, alongside public
 * fields for the warning panel's objects and flags. add inserts, replaces or removes one seat's
 * entry. PlayerName and PlayerSite each read the entry at a given position, so indices 0 through
 * WarningCount() - 1 reach every entry.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BririBex
{
    public class GPSwarning
    {  
        //倒计时对象
        public GameObject _target = null;
        //录制对象位置
        public Transform _Yellow_light = null;
        public Transform _Red_light= null;
        public Transform _Tip_left= null;
        public Transform _Tip_right= null;
        //位置
        public int _nSite = 0;
        //将出现在那边
        public bool _bleft = false;
        //是否已经播放出现动画
        public bool _bActive = false;
        //是否打开预警界面
        public bool _bOpen = false;
        //用于存储警告信息
        protected Dictionary<int ,string> _Warning_info;

        public GPSwarning ()
		{			
			_Warning_info = new Dictionary<int, string>();
		}

        //是否已有该位置的玩家警告
        public bool HaveSame(int nSite)
        {
            if (_Warning_info.ContainsKey(nSite))
            {
                return true;
            }
            return false;
        }

        //添加玩家警告
        public void add(bool bAdd,int nSite,string name)
        {
            // When true, sets the name for nSite and overwrites any existing one, so each seat has
            // at most one entry. When false, removes the seat, and removing an absent seat does
            // nothing.
            if (bAdd)
            {   
                //如果有相同的玩家则替换,防止相同的玩家
                if (_Warning_info.ContainsKey(nSite))
                {
                    _Warning_info[nSite] = name;
                }
                else
                {
                    _Warning_info.Add(nSite, name);
                }
            }
            else
            {
                if (_Warning_info.ContainsKey(nSite))
                {
                    _Warning_info.Remove(nSite);
                }
            }
        }

        public int WarningCount()
        {
            if (_Warning_info != null)
                return _Warning_info.Count;
            else
                return 0;
        }

        //清除内部数据
        public void ClearaLL()
        {
            _Warning_info.Clear();
        }

        //获取玩家名字
        public string PlayerName(int nIndex)
        {
            int i = 0;
            // Walks the entries in enumeration order to the nIndex-th one. PlayerSite uses the
            // same walk, so if the dictionary is unchanged between calls, both return parts of the
            // same entry. A negative or too-large index returns the empty string.
            foreach (KeyValuePair<int ,string > kp in _Warning_info)  
            {
                if (i == nIndex)
                {
                    return kp.Value;
                }
                i++;
            }
            return string.Empty;
        }
        //获取玩家位置
        public int PlayerSite(int nIndex)
        {
            int i = 0;
            foreach (KeyValuePair<int,string> kp in _Warning_info)  
            {
                if (i == nIndex)
                {
                    return kp.Key;
                }
                i++;
            }
            // An out-of-range index returns 0, which cannot be told apart from a real entry for
            // seat 0.
            return 0;
        }

    }
}
