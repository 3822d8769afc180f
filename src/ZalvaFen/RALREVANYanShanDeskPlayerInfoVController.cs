/*
 * View for the desk avatar panel that shows or hides each seat's liang marker. Counts and the open
 * and closed flags come from the mahjong proxy fetched once in the constructor. Markers are drawn
 * under the desk root and, when present, the friend-room root, at the child path made of the seat
 * number plus "/liang".
 */
using System.Collections.Generic;
using UnityEngine;
using TordaTia;

namespace ZalvaFen
{
    /// <summary>
    /// 桌面玩家头像信息视图控制器
    /// </summary>
    public class RALREVANYanShanDeskPlayerInfoVController : RALREVANDeskPlayerInfoBaseVController
    {
        protected RALREVANYanShanMajongPController _ysProxy;//麻将的大量数据存储在这里
        public RALREVANYanShanDeskPlayerInfoVController(Transform root)
            : base(root)
        {
            // The as cast leaves _ysProxy null if the proxy registered under this name is of
            // another type.
            _ysProxy = BririBex.GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANYanShanMajongPController;
        }

        /// <summary>
        /// 显示玩家信息中的亮口信息
        /// 亮口玩家亮口数
        /// </summary>
        public void SHowLiangInfo()
        {
            foreach (KeyValuePair<BririBex.RALREVANPlayerSite, RALREVANGamePlayer> a in _ysProxy.PlayerModels)
            {
                int seat = (int)a.Key;
                // Only seats with a positive count are touched; for seat 2 with count 3, the node
                // "2/liang" is shown with the label "3".
                int count = _ysProxy.GetRealKouCount(a.Key);
                if (count > 0)
                {
                    Transform t = _deskInfo.Find(seat + "/liang");
                    t.gameObject.SetActive(true);
                    t.Find("Label").GetComponent<UILabel>().text = count.ToString();

                    GameObject mingKou = t.Find("liang").gameObject;
                    GameObject anKou = t.Find("kou").gameObject;

                    // Both icons are reset first so an earlier state does not linger; if both
                    // proxy flags are true, both icons show.
                    mingKou.SetActive(false);
                    anKou.SetActive(false);
                    if (_ysProxy.IsAnKou)
                        anKou.SetActive(true);
                    if (_ysProxy.IsMingKou)
                        mingKou.SetActive(true);

                    // Without a friend panel, the loop moves on to the next seat after updating
                    // the desk marker.
                    if (_friend == null)
                        continue;
                    t = _friend.Find(seat + "/liang");
                    t.gameObject.SetActive(true);
                    t.Find("Label").GetComponent<UILabel>().text = count.ToString();

                    mingKou = t.Find("liang").gameObject;
                    anKou = t.Find("kou").gameObject;

                    mingKou.SetActive(false);
                    anKou.SetActive(false);
                    if (_ysProxy.IsAnKou)
                        anKou.SetActive(true);

                    if (_ysProxy.IsMingKou)
                        mingKou.SetActive(true);

                }
            }
        }

        /// <summary>
        /// 隐藏亮口信息
        /// </summary>
        public void HideLiangInfo()
        {
            // Seats 0 to 3 are cleared in each root that exists, whatever their counts are.
            for (int seat = 0; seat < 4; seat++)
            {
                if (_deskInfo != null)
                {
                    Transform t = _deskInfo.Find(seat + "/liang");
                    t.gameObject.SetActive(false);
                }
                if (_friend != null)
                {
                    Transform t = _friend.Find(seat + "/liang");
                    t.gameObject.SetActive(false);
                }
            }
        }
    }
}
