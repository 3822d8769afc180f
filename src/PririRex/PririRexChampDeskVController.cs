using TordaTia;
using DalroRia;
using BririBex;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;

namespace PririRex
{
    /// <summary>
    /// Tournament table view: shows match name, score and rank in place of seat IDs and currency
    /// panels, and lays out the three-player seats.
    /// </summary>
    public class PririRexChampDeskVController : PririRexDeskBaseVController
    {
        public PririRexChampDeskVController(SSWYUIAsset asset) : base(asset) { }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Removing before adding keeps a repeated init from attaching the press handler twice.
            UIEventListener.Get(_myHeadVriSuf).onPress -= Prog_OnPressMyHead;
            UIEventListener.Get(_myHeadVriSuf).onPress += Prog_OnPressMyHead;

            MatchRoom matchRoom = XDataMessage.m_GameClient.curMatchRoom;
            // As in the update method below, a missing match object or ranking leaves the panel as
            // it is.
            ChampMatchObj match_info = matchRoom != null ? matchRoom.GetCurChampMatchObj() : null;
            if (match_info != null && match_info.champmatch_Ranking != null)
            {
                ChampMatch_Ranking ranking = match_info.champmatch_Ranking;
                _champininfoVriSuf.SetActive(true);
                _anchorrbVriSuf.Find("scenelevel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250086", match_info.match_name);
                _champininfoVriSuf.transform.Find("myscore").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250075", ranking.my_score.ToString()); ;
                _champininfoVriSuf.transform.Find("myrank").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250076", ranking.my_ranking.ToString(), ranking.live_count.ToString()); ;

                //底分
                _champininfoVriSuf.transform.Find("basescore").gameObject.SetActive(false);
            }

            // Seat 0 is the local player, so its label always shows the player's own nickname with
            // the seat ID hidden.
            _usernameVriSuf[0].GetComponent<UILabel>().text = proxyVriSuf.MyInfo.NickVriSuf;
            _usernameVriSuf[0].transform.Find("uid").gameObject.SetActive(false);

            // The three-player container must be set before it is activated; the base class builds
            // seats from this parent.
            baseParentVriSuf = threePeopleVriSuf;
            baseParentVriSuf.gameObject.SetActive(true);
        }

        //鼠标按下自己头像
        void Prog_OnPressMyHead(GameObject go, bool pressed)
        {
            // The balance tip is visible only while the avatar is held: pressed true shows it,
            // release hides it, and values are refreshed on each press.
            _tipsMymoneyInfoVriSuf.SetActive(pressed);
            int num = proxyVriSuf.MyInfo.MyBeanVriSuf;
            _tipsMymoneyInfoVriSuf.transform.Find("bean/beanCount").GetComponent<UILabel>().text = num.ToString();
            int num1 = proxyVriSuf.MyInfo.PangXieVriSuf;
            _tipsMymoneyInfoVriSuf.transform.Find("crab/crabCount").GetComponent<UILabel>().text = num1.ToString();
        }


        /// <summary>
        /// Each missing link (room, match, ranking) returns early and leaves the existing labels
        /// untouched.
        /// </summary>
        public override void Prog_UpdateMyChampinShipInfo()
        {
            MatchRoom matchRoom = XDataMessage.m_GameClient.curMatchRoom;
            if (matchRoom == null)
            {
                return;
            }
            ChampMatchObj match_info = matchRoom.GetCurChampMatchObj();
            if (match_info == null)
            {
                return;
            }
            ChampMatch_Ranking ranking = match_info.champmatch_Ranking;
            if (ranking == null)
            {
                return;
            }
            _champininfoVriSuf.SetActive(true);
            _anchorrbVriSuf.Find("scenelevel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250086", match_info.match_name);
            _champininfoVriSuf.transform.Find("myscore").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250075", ranking.my_score.ToString()); ;
            _champininfoVriSuf.transform.Find("myrank").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250076", ranking.my_ranking.ToString(), ranking.live_count.ToString()); ;

            //底分
            _champininfoVriSuf.transform.Find("basescore").gameObject.SetActive(false);
            // Currency panels are hidden at their parent so both icon and count disappear in
            // tournament mode.
            _mypangxieVriSuf.transform.parent.gameObject.SetActive(false);
            _myGoldVriSuf.transform.parent.gameObject.SetActive(false);
        }

        /// <summary>
        /// The index is ignored: every chair gets the same cushion sprite, resized to its native
        /// pixel size.
        /// </summary>
        public override void Prog_UpdateZuodian(int index)
        {
            foreach (var item in _chairVriSuf)
            {
                item.GetComponent<UISprite>().spriteName = "坐垫-03";
                item.GetComponent<UISprite>().MakePixelPerfect();
            }
        }

        public override void Prog_SetUsername(RALREVANDeskInfo dinfo)
        {
            // Only seats 0 to 2 exist at a three-player table; any other seat number is dropped
            // instead of indexing out of range.
            if (dinfo.NsiteVriSuf < 0 || dinfo.NsiteVriSuf > 2)
            {
                return;
            }
            _usernameVriSuf[dinfo.NsiteVriSuf].GetComponent<UILabel>().text = dinfo.UsernameVriSuf;
            _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("uid").gameObject.SetActive(false);
        }
    }
}
