/*
 * Drives per-seat GPS warning widgets. Each child of the view is named by an integer seat number
 * and carries yellow and red light effects plus left and right tip panels. SetParnet moves a
 * seat's widget under a caller-supplied parent and registers a GPSwarning record in
 * _GPSwarningDic. ActiveSite and FlushPlayer switch records on or off, then UpdataWarning
 * recomputes every light from each player's comma-separated gps_info on the game table.
 * CheckWarning measures distances between active players and, in friend rooms, records danger
 * against the GPS proxy's safe distance; Out undoes those records when a seat goes inactive, and
 * SetWarningPart fills the tip text on demand.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;
using UnityEngine;

namespace BririBex
{
    public class SSWYGPSVController : RALREVANViewBase
    {
        public delegate void PressBtnWarning(GameObject go, bool ispress);
        /// <summary>
        /// Backing delegate for pressBtnWarningDic; PressBtnBoxEvent invokes it directly, so it
        /// needs at least one subscriber before any light is pressed.
        /// </summary>
        private PressBtnWarning pressBtnWarningEvent;
        /// <summary>
        /// Warning records keyed by seat number; SetParnet stores each under its own _nSite, so key
        /// and _nSite agree. GPSwarning is a reference type, since its fields are assigned through
        /// the indexer, so changes made through iterated KeyValuePair values persist in the
        /// dictionary.
        /// </summary>
        protected Dictionary<int, GPSwarning> _GPSwarningDic;
        /// <summary>
        /// Fetched once in the constructor; only its IsCurrengMahjong flag is read, to pick panel
        /// render queues.
        /// </summary>
        RALREVANGamePController gameProxy;
        
        protected Dictionary<int, int> _Show_siteDic;

        public SSWYGPSVController(SSWYUIAsset asset) : base(asset) 
        {
            gameProxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            _GPSwarningDic = new Dictionary<int, GPSwarning>();
            _Show_siteDic = new Dictionary<int, int>();
        }

        public event PressBtnWarning pressBtnWarningDic
        {
            add
            {
                PressBtnWarning preHandler;
                PressBtnWarning newHandler;
                PressBtnWarning retrievedHandler = pressBtnWarningEvent;
                // Lock-free subscribe: read the current delegate, build the combined one, and
                // publish it only if the field still holds what was read. If another thread
                // swapped it in between, CompareExchange returns the newer value and the loop
                // retries with it, so no concurrent subscription is lost.
                do
                {
                    preHandler = retrievedHandler;
                    newHandler = (PressBtnWarning)Delegate.Combine(preHandler, value);
                    retrievedHandler = System.Threading.Interlocked.CompareExchange<PressBtnWarning>(ref pressBtnWarningEvent, newHandler, preHandler);
                } while (retrievedHandler != preHandler);
            }
            remove
            {
                PressBtnWarning preHandler;
                PressBtnWarning newHandler;
                PressBtnWarning retrievedHandler = pressBtnWarningEvent;
                do
                {
                    preHandler = retrievedHandler;
                    // Same retry pattern for unsubscribe; Delegate.Remove yields null once the
                    // last handler is removed.
                    newHandler = (PressBtnWarning)Delegate.Remove(preHandler, value);
                    retrievedHandler = System.Threading.Interlocked.CompareExchange<PressBtnWarning>(ref pressBtnWarningEvent, newHandler, preHandler);
                } while (retrievedHandler != preHandler);
            }
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            // Walks the children while they are still under _view; widgets later moved away by
            // SetParnet keep the press listeners attached here.
            for (int i = 0; i < _view.transform.childCount; i++)
            {
                // Each child is expected to hold Effect_light_yellow and Effect_light_red
                // children; Find returns null otherwise and the .gameObject access throws.
                var item = _view.transform.GetChild(i).gameObject;

                UIPanel panel = item.GetComponent<UIPanel>();
                if (panel != null)
                {
                    // StartAt makes the panel draw from startingRenderQueue onward, and the start
                    // value depends on whether the current game is mahjong.
                    panel.renderQueue = UIPanel.RenderQueue.StartAt;
                    if (gameProxy.IsCurrengMahjong)
                    {
                        panel.startingRenderQueue = 2860;
                    }
                    else
                    {
                        panel.startingRenderQueue = 1600;
                    }
                }

                //light
                UIEventListener.Get(item.transform.Find("Effect_light_yellow").gameObject).onPress += new UIEventListener.BoolDelegate(PressBtnBoxEvent);
                // Both lights report press and release to the same handler, which passes the
                // pressed object along so subscribers can tell them apart.
                UIEventListener.Get(item.transform.Find("Effect_light_red").gameObject).onPress += new UIEventListener.BoolDelegate(PressBtnBoxEvent);
            }
        }

        /// <summary>
        /// sInfo is "seat,side": "3,0" moves the child named 3 under sObj and marks its tips as
        /// left, while any other side value selects the right tip. Once moved, the child is no
        /// longer under _view, so a repeat call for that seat finds nothing and returns early.
        /// </summary>
        public void SetParnet(GameObject sObj, string sInfo)
        {
            string[] gpsInfo = sInfo.Split(',');
            int nSite = Convert.ToInt32(gpsInfo[0]);
            if (this.GetGameobject(nSite) == null)
            {
                return;
            }

            GameObject obj = this.GetGameobject(nSite);

            obj.transform.parent = sObj.transform;
            // Reset local placement so the widget sits on the new parent's origin at unit scale.
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;

            GPSwarning setData = new GPSwarning();
            setData._target = obj;
            setData._Yellow_light = obj.transform.Find("Effect_light_yellow").transform;
            setData._Red_light = obj.transform.Find("Effect_light_red").transform;
            setData._Tip_left = obj.transform.Find("Tip_Left").transform;
            setData._Tip_right = obj.transform.Find("Tip_Right").transform;
            setData._bleft = gpsInfo[1] == "0" ? true : false;
            // A new record starts inactive and closed; lights stay as they are until ActiveSite or
            // FlushPlayer triggers UpdataWarning.
            setData._bActive = false;
            setData._bOpen = false;
            setData._nSite = nSite;
            setData._target.gameObject.SetActive(true);

            // Re-registering a seat replaces its record, dropping any warnings collected in the
            // old one.
            if (!_GPSwarningDic.ContainsKey(nSite))
            {
                _GPSwarningDic.Add(nSite, setData);
            }
            else
            {
                _GPSwarningDic[nSite] = setData;
            }
        }

        /// <summary>
        /// Linear search that parses each child's name as an integer; a non-numeric child name
        /// makes Convert.ToInt32 throw FormatException. Returns null when no child matches.
        /// </summary>
        private GameObject GetGameobject(int nIndex)
        {
            for (int i = 0; i < _view.transform.childCount; i++)
            {
                var item = _view.transform.GetChild(i).gameObject;
                if (nIndex == System.Convert.ToInt32(item.name))
                    return _view.transform.GetChild(i).gameObject;
            }
            return null;
        }

        /// <summary>
        /// Forwards light presses (true on press, false on release) to pressBtnWarningDic
        /// subscribers; a null object is ignored.
        /// </summary>
        protected void PressBtnBoxEvent(GameObject go, bool press)
        {
            if (go != null)
            {
                pressBtnWarningEvent(go, press);
            }
        }

        /// <summary>
        /// 激活站位 nsite为对应的D_sites
        /// </summary>
        /// <param name="nsite"></param>
        public void ActiveSite(int nsite, bool bActive)
        {
            // Unknown seats are ignored without a refresh; a known seat triggers a recompute of
            // every record, not just this one.
            if (_GPSwarningDic.ContainsKey(nsite))
            {
                _GPSwarningDic[nsite]._bActive = bActive;
                UpdataWarning();
            }
        }

        /// <summary>
        /// sSites is comma-separated seat numbers, e.g. "1,,3": the empty piece is skipped, seats 1
        /// and 3 get bActive if registered, and one UpdataWarning follows. A non-numeric piece
        /// throws FormatException.
        /// </summary>
        public void FlushPlayer(string sSites, bool bActive)
        {
            string[] siteDApai = sSites.Split(',');

            foreach (string item in siteDApai)
            {
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }
                if (_GPSwarningDic.ContainsKey(Convert.ToInt32(item)))
                {
                    _GPSwarningDic[Convert.ToInt32(item)]._bActive = bActive;
                }
            }
            UpdataWarning();
        }

        /// <summary>
        /// For each active record the player's gps_info is split on commas. Fields 0 and 1 both "0"
        /// show the GPS-disabled tip with lights off, exactly "1,0,0" shows yellow only, and
        /// anything else goes to the distance check. Inactive records go through Out, which clears
        /// the record and marks it non-danger in the others.
        /// </summary>
        private void UpdataWarning()
        {
            foreach (var light in _GPSwarningDic)
            {
                GPSwarning item = light.Value;
                if (item == null)
                {
                    continue;
                }

                if (item._bActive)
                {
                    // A seat with no table entry keeps its current lights untouched.
                    TableSite siteInfo = TableMessageEvent.m_gameTable.GetTableSiteByDSite(item._nSite);
                    if (siteInfo == null)
                    {
                        continue;
                    }
                    string[] gps_info = siteInfo.m_player.gps_info.Split(',');

                    // The tip used is the side chosen in SetParnet.
                    Transform objLightAni = _GPSwarningDic[item._nSite]._bleft ? _GPSwarningDic[item._nSite]._Tip_left : _GPSwarningDic[item._nSite]._Tip_right;

                    if (gps_info[0] == "0" && gps_info[1] == "0")//gps未授权用户
                    {
                        objLightAni.gameObject.SetActive(true);
                        objLightAni.transform.Find("Object_GPSdisabled").gameObject.SetActive(true);
                        OnOffLight(item._Yellow_light.gameObject, false);
                        OnOffLight(item._Red_light.gameObject, false);
                    }
                    else
                    {
                        // Hide any tip left over from an earlier GPS-disabled state before
                        // re-evaluating.
                        objLightAni.gameObject.SetActive(false);
                        objLightAni.transform.Find("Object_GPSdisabled").gameObject.SetActive(false);

                        if (siteInfo.m_player.gps_info == "1,0,0")//未获取到GPS权限
                        {
                            OnOffLight(item._Yellow_light.gameObject, true);
                            OnOffLight(item._Red_light.gameObject, false);
                        }
                        else//判断距离
                        {
                            // CheckWarning may set the red light from collected warnings; yellow
                            // is forced off afterwards.
                            CheckWarning(item._nSite, siteInfo.m_player.gps_info, light);
                            OnOffLight(item._Yellow_light.gameObject, false);
                        }
                    }
                }
                else
                {
                    Out(item._nSite);
                }
            }
        }

        /// <summary>
        /// Compares the checked seat, whose coordinates are fields 1 and 2 of gps_info, with every
        /// other active seat for which iterCheck.Value.HaveSame is false. Records change only in
        /// friend rooms with a GPS_proxy registered; elsewhere distances are computed but lights
        /// stay unchanged.
        /// </summary>
        public void CheckWarning(int nSite, string gps_info, KeyValuePair<int, GPSwarning> iterCheck)
        {
            foreach (KeyValuePair<int, GPSwarning> iterSite in _GPSwarningDic)
            {
                GPSwarning SiteInfo = iterSite.Value;
                if (SiteInfo != null && SiteInfo._bActive && (SiteInfo._nSite != nSite) && !iterCheck.Value.HaveSame(SiteInfo._nSite))
                {
                    TableSite siteInfo = TableMessageEvent.m_gameTable.GetTableSiteByDSite(SiteInfo._nSite);
                    if (siteInfo == null)
                    {
                        continue;
                    }

                    string[] siteGpsInfo = siteInfo.m_player.gps_info.Split(',');
                    // A "0" coordinate on the other seat means no usable fix, so no distance is
                    // measured against it.
                    if (siteGpsInfo[1] == "0" || siteGpsInfo[2] == "0")
                    {
                        continue;
                    }


                    string[] myGPSInfo = gps_info.Split(',');
                    string[] otherGPSInfo = siteInfo.m_player.gps_info.Split(',');
                    double nDis = GPSManager.Instance.GetDistance(Convert.ToDouble(myGPSInfo[1]), Convert.ToDouble(myGPSInfo[2]),
                        Convert.ToDouble(otherGPSInfo[1]), Convert.ToDouble(otherGPSInfo[2]));


                    GameRoom curGameRoom = GameClient.GetCurGameRoom();
                    if (curGameRoom != null && curGameRoom.room_Type == (int)RALREVANGameRoomType.Friend)
                    {
                        GPS_proxy gps_Proxy = GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
                        if (gps_Proxy != null)
                        {
                            // Inclusive threshold: with safe_distance 100, a distance of 100
                            // counts as danger and 100.5 does not.
                            bool bDanger = nDis <= gps_Proxy.safe_distance ? true : false;

                            // The result goes into the checked seat's record under the other
                            // seat's number and username; the red light then follows whether its
                            // warning count is non-zero.
                            iterCheck.Value.add(bDanger, SiteInfo._nSite, siteInfo.m_player.username);
                            int nCount = iterCheck.Value.WarningCount();
                            bool bActive = nCount != 0 ? true : false;
                            if (nCount != 0)
                            {
                                OnOffLight(iterCheck.Value._Red_light.gameObject, bActive);
                            }
                            else
                            {
                                OnOffLight(iterCheck.Value._Red_light.gameObject, bActive);
                            }
                            OnOffLight(iterCheck.Value._Yellow_light.gameObject, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called for a seat going inactive. Each other record for which HaveSame(nSite) is true
        /// gets a non-danger entry for nSite, and if its count drops to zero its lights go off and
        /// nSite's tip is hidden. Such a record whose own gps_info has fields 0 and 1 both "0", or
        /// is exactly "1,0,0", then gets yellow on and red off. The leaving seat's own record has
        /// its lights and tip hidden and is cleared.
        /// </summary>
        public void Out(int nSite)
        {
            foreach (KeyValuePair<int, GPSwarning> iterSite in _GPSwarningDic)
            {
                if (iterSite.Value != null && iterSite.Value._nSite != nSite && iterSite.Value.HaveSame(nSite))
                {
                    iterSite.Value.add(false, nSite, string.Empty);
                    if (iterSite.Value.WarningCount() == 0)
                    {
                        OnOffLight(iterSite.Value._Red_light.gameObject, false);
						OnOffLight(iterSite.Value._Yellow_light.gameObject, false);//场景有时也有这个黄光，需要关掉
                        HidePart(nSite);
                    }

                    TableSite siteInfo = TableMessageEvent.m_gameTable.GetTableSiteByDSite(iterSite.Key);
                    if (siteInfo != null)
                    {
                        string[] gpsInfo = siteInfo.m_player.gps_info.Split(',');
                        if (gpsInfo[0] == "0" && gpsInfo[1] == "0")
                        {
                            OnOffLight(iterSite.Value._Yellow_light.gameObject, true);
                            OnOffLight(iterSite.Value._Red_light.gameObject, false);
                        }
                        else if (siteInfo.m_player.gps_info == "1,0,0")//未获取到GPS权限
                        {
                            OnOffLight(iterSite.Value._Yellow_light.gameObject, true);
                            OnOffLight(iterSite.Value._Red_light.gameObject, false);
                        }
                    }
                }
                else if (iterSite.Value._nSite == nSite)
                {
                    OnOffLight(iterSite.Value._Yellow_light.gameObject, false);
                    OnOffLight(iterSite.Value._Red_light.gameObject, false);
                    HidePart(nSite);
                    iterSite.Value.ClearaLL();
                }
            }
        }

        /// <summary>
        /// Null-guarded toggle for a light or tip object.
        /// </summary>
        public void OnOffLight(GameObject gameObject, bool bOn)
        {
            if (gameObject != null)
            {
                gameObject.SetActive(bOn);
            }
        }

        /// <summary>
        /// Hides the seat's chosen tip and each of its direct children, so the next open starts
        /// with all sub-panels off.
        /// </summary>
        public void HidePart(int nSite)
        {
            if (_GPSwarningDic.ContainsKey(nSite) && _GPSwarningDic[nSite]._nSite == nSite)
            {
                Transform objLightAni = _GPSwarningDic[nSite]._bleft ? _GPSwarningDic[nSite]._Tip_left : _GPSwarningDic[nSite]._Tip_right;

                objLightAni.gameObject.SetActive(false);

                for (int j = 0; j < objLightAni.transform.childCount; j++)
                {
                    var item = objLightAni.transform.GetChild(j).gameObject;
                    item.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Only resets the open flag without hiding anything, for an active seat whose go is active
        /// in the hierarchy, so the next SetWarningPart with bOpen true is not skipped as a repeat.
        /// </summary>
        public void SetWarningClose(GameObject go, int nSite)
        {
            if (_GPSwarningDic.ContainsKey(nSite) && _GPSwarningDic[nSite]._nSite == nSite && _GPSwarningDic[nSite]._bActive && go.activeInHierarchy)
            {
                _GPSwarningDic[nSite]._bOpen = false;
            }
        }

        /// <summary>
        /// Shows or hides the tip for an active seat; a request matching the current _bOpen returns
        /// early. byellow selects the no-signal view, otherwise the distance list is shown.
        /// </summary>
        public void SetWarningPart(GameObject go, int nSite, bool byellow, bool bOpen)
        {
            if (_GPSwarningDic.ContainsKey(nSite) && _GPSwarningDic[nSite]._nSite == nSite && _GPSwarningDic[nSite]._bActive && go.activeInHierarchy)
            {
                if (_GPSwarningDic[nSite]._bOpen == bOpen)
                {
                    return;
                }

                int nCount = _GPSwarningDic[nSite].WarningCount();
                Transform objTip = _GPSwarningDic[nSite]._bleft ? _GPSwarningDic[nSite]._Tip_left : _GPSwarningDic[nSite]._Tip_right;

                objTip.gameObject.SetActive(bOpen);
                TableSite curSite = TableMessageEvent.m_gameTable.GetTableSiteByDSite(nSite);
                if (byellow)
                {
                    objTip.transform.Find("Object_GPSdisabled").gameObject.SetActive(false);
                    objTip.transform.Find("Object_NoSignal").gameObject.SetActive(false);
                    // Only a player whose gps_info is exactly "1,0,0" gets the no-signal panel and
                    // its label.
                    if (curSite != null && curSite.m_player.gps_info == "1,0,0")
                    {
                        objTip.transform.Find("Object_NoSignal").gameObject.SetActive(bOpen);
                        UILabel lab_warning = objTip.transform.Find("Object_NoSignal").transform.Find("Label").GetComponent<UILabel>();
                        lab_warning.text = "GPS信号弱";
                    }

                    // Opening the yellow view hides the distance panel for the current warning
                    // count so the two views don't overlap.
                    if (bOpen && nCount != 0)
                    {
                        objTip.transform.Find("Object_player" + nCount).gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (bOpen)
                    {
                        objTip.transform.Find("Object_GPSdisabled").gameObject.SetActive(false);
                        objTip.transform.Find("Object_NoSignal").gameObject.SetActive(false);
                    }
                    // Panels are named by count: two warnings use Object_player2 holding
                    // Lab_player1 and Lab_player2.
                    Transform show_bg = objTip.transform.Find("Object_player" + nCount).transform;
                    show_bg.gameObject.SetActive(bOpen);
                    for (int i = 0; i < nCount; i++)
                    {
                        int site = _GPSwarningDic[nSite].PlayerSite(i);
                        string name = _GPSwarningDic[nSite].PlayerName(i);

                        TableSite siteto = TableMessageEvent.m_gameTable.GetTableSiteByDSite(site);
                        // Distances are recomputed from the current gps_info of both seats rather
                        // than taken from the record.
                        string[] myGPSInfo = curSite.m_player.gps_info.Split(',');
                        string[] otherGPSInfo = siteto.m_player.gps_info.Split(',');
                        double nDis = GPSManager.Instance.GetDistance(Convert.ToDouble(myGPSInfo[1]), Convert.ToDouble(myGPSInfo[2])
                                , Convert.ToDouble(otherGPSInfo[1]), Convert.ToDouble(otherGPSInfo[2]));
                        string info = "与";
                        int length = name.Length;
                        // Names longer than four characters are cut to three plus "...": "ABCDEF"
                        // becomes "ABC...", while a four-character name is kept whole.
                        if (length > 4)
                        {
                            name = name.Substring(0, 3);
                            info += name;
                            info += "...";
                        }
                        else
                        {
                            info += name;
                        }

                        // Convert.ToInt32 on a double rounds to nearest with ties to even, so 12.5
                        // shows as 12 and 13.5 as 14.
                        info += "距离" + Convert.ToInt32(nDis) + "米";

                        UILabel lab_warning = show_bg.transform.Find("Lab_player" + (i + 1)).GetComponent<UILabel>();
                        lab_warning.text = info;
                    }
                }
                // Stored last, so the early-return check above compares against what was actually
                // shown.
                _GPSwarningDic[nSite]._bOpen = bOpen;
            }
        }

        /// <summary>
        /// Hides every registered widget; records and flags remain, so later updates still act on
        /// them.
        /// </summary>
        public void OffUI()
        {
            foreach (KeyValuePair<int, GPSwarning> iterSite in _GPSwarningDic)
            {
                GPSwarning SiteInfo = iterSite.Value;
                if (SiteInfo != null)
                {
                    SiteInfo._target.gameObject.SetActive(false);
                }
            }
        }
    }
}
