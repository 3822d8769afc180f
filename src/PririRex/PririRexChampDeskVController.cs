/*
 * Drives the three-seat desk view for a championship match: it fills the player's own name, the
 * match name, score and rank from the current match room, and keeps seat name labels and chair
 * sprites in step. Prog_InitView wires the head-press tip and does a first fill.
 * UpdateMyChampinShipInfo repeats that fill later and also hides the _mypangxie and _myGold
 * containers. Both read the match through XDataMessage.m_GameClient.curMatchRoom, so nothing
 * changes until the room, its match object and its ranking exist.
 */
using TordaTia;
using DalroRia;
using BririBex;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;

namespace PririRex
{
    public class PririRexChampDeskVController : PririRexDeskBaseVController
    {
        public PririRexChampDeskVController(SSWYUIAsset asset) : base(asset) { }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Removing the handler before adding it keeps repeated init calls from stacking
            // duplicate press callbacks on the head.
            UIEventListener.Get(_myHead).onPress -= OnPressMyHead;
            UIEventListener.Get(_myHead).onPress += OnPressMyHead;

            MatchRoom matchRoom = XDataMessage.m_GameClient.curMatchRoom;
            // As in the update method below, a missing match object or ranking leaves the panel as
            // it is.
            ChampMatchObj match_info = matchRoom != null ? matchRoom.GetCurChampMatchObj() : null;
            if (match_info != null && match_info.champmatch_Ranking != null)
            {
                ChampMatch_Ranking ranking = match_info.champmatch_Ranking;
                _champininfo.SetActive(true);
                _anchorrb.Find("scenelevel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250086", match_info.match_name);
                _champininfo.transform.Find("myscore").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250075", ranking.my_score.ToString()); ;
                _champininfo.transform.Find("myrank").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250076", ranking.my_ranking.ToString(), ranking.live_count.ToString()); ;

                //底分
                _champininfo.transform.Find("basescore").gameObject.SetActive(false);
            }

            // Seat 0 is the player's own slot; SetUsername fills the other seats, and the uid
            // child is hidden in both places.
            _username[0].GetComponent<UILabel>().text = proxy.MyInfo.Nick;
            _username[0].transform.Find("uid").gameObject.SetActive(false);

            // threePeople becomes the base parent and is shown, fixing this desk to the three-seat
            // layout.
            baseParent = threePeople;
            baseParent.gameObject.SetActive(true);
        }

        //鼠标按下自己头像
        void OnPressMyHead(GameObject go, bool pressed)
        {
            // The tip follows the press state, shown on press and hidden on release, and both
            // counts are re-read from MyInfo on every press event so they match the current
            // values.
            _tipsMymoneyInfo.SetActive(pressed);
            int num = proxy.MyInfo.MyBean;
            _tipsMymoneyInfo.transform.Find("bean/beanCount").GetComponent<UILabel>().text = num.ToString();
            int num1 = proxy.MyInfo.PangXie;
            _tipsMymoneyInfo.transform.Find("crab/crabCount").GetComponent<UILabel>().text = num1.ToString();
        }


        public override void UpdateMyChampinShipInfo()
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
            _champininfo.SetActive(true);
            _anchorrb.Find("scenelevel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250086", match_info.match_name);
            _champininfo.transform.Find("myscore").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250075", ranking.my_score.ToString()); ;
            _champininfo.transform.Find("myrank").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250076", ranking.my_ranking.ToString(), ranking.live_count.ToString()); ;

            //底分
            _champininfo.transform.Find("basescore").gameObject.SetActive(false);
            // Unlike the init path, this update also hides the _mypangxie and _myGold containers
            // once a ranking is present.
            _mypangxie.transform.parent.gameObject.SetActive(false);
            _myGold.transform.parent.gameObject.SetActive(false);
        }

        public override void UpdateZuodian(int index)
        {
            // index is not used: every chair gets the same cushion sprite, and MakePixelPerfect
            // resizes each one to that sprite's native size.
            foreach (var item in _chair)
            {
                item.GetComponent<UISprite>().spriteName = "坐垫-03";
                item.GetComponent<UISprite>().MakePixelPerfect();
            }
        }

        public override void SetUsername(RALREVANDeskInfo dinfo)
        {
            // Only seats 0 to 2 exist in this three-person layout; any other Nsite returns early
            // instead of indexing past _username.
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            _username[dinfo.Nsite].GetComponent<UILabel>().text = dinfo.Username;
            _username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
        }
    }
}
