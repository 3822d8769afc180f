/*
 * Championship variant of the desk view. It adds a press-and-hold tip on the player's own head
 * that shows bean and crab counts, and fills a ranking panel from the current match room's ranking
 * data. It draws every chair with one cushion sprite and hides the uid label under each name.
 * InitUI and UpdateMyChampinShipInfo fill the panel in the same way, but only the update checks
 * for a championship room and also hides the crab and gold displays.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using ElteNo.CBase;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DalroRia
{
    public class DalroRiaChampDeskVController : DalroRiaDeskVController
    {
        public DalroRiaChampDeskVController(SSWYUIAsset asset) : base(asset) { }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void InitUI()
        {
            base.InitUI();
            // Removing first keeps the handler attached once when InitUI runs again.
            UIEventListener.Get(_myHead).onPress -= OnPressMyHead;
            UIEventListener.Get(_myHead).onPress += OnPressMyHead;

            ElteNo.CBase.MatchRoom matchRoom = ElteNo.GameHall.XDataMessage.m_GameClient.curMatchRoom;
            if (matchRoom != null)
            {
                // As in UpdateMyChampinShipInfo, a missing match object or ranking leaves
                // the panel as it is.
                ChampMatchObj matchObj = matchRoom.GetCurChampMatchObj();
                if (matchObj == null || matchObj.champmatch_Ranking == null)
                {
                    return;
                }
                ChampMatch_Ranking chapminRanking = matchObj.champmatch_Ranking;

                _champininfo.SetActive(true);
                // Labels are built from text templates looked up by id, with the match name, the
                // score, and the ranking with the live count as arguments.
                _anchorrb.Find("scenelevel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250087", matchObj.match_name);
                _champininfo.transform.Find("myscore").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250078", chapminRanking.my_score.ToString());
                _champininfo.transform.Find("myrank").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250079", chapminRanking.my_ranking.ToString(), chapminRanking.live_count.ToString());
                // The base score line is hidden on the championship desk.
                _champininfo.transform.Find("basescore").gameObject.SetActive(false);
            }
        }

        /*按下我的头像 */
        private void OnPressMyHead(GameObject go, bool pressed)
        {
            // The tip is shown while pressed and hidden on release, and the counts are refreshed
            // on both events.
            _tipsMymoneyInfo.SetActive(pressed);
            _tipsMymoneyInfo.transform.Find("bean/beanCount").GetComponent<UILabel>().text = proxy.MyInfo.MyBean.ToString();
            _tipsMymoneyInfo.transform.Find("crab/crabCount").GetComponent<UILabel>().text = proxy.MyInfo.PangXie.ToString();
        }

        public override void UpdateMyChampinShipInfo()
        {
            GameRoom gameRoom = GameClient.GetCurGameRoom();
            // In any other room type, or when no room exists, the panel is left unchanged.
            if (gameRoom != null
                && gameRoom.room_Type == (byte)RoomType.ChampionRoom)
            {
                /*冠军赛数据*/
                ElteNo.CBase.MatchRoom matchRoom = ElteNo.GameHall.XDataMessage.m_GameClient.curMatchRoom;
                if (matchRoom == null)
                {
                    return;
                }
                ChampMatchObj matchObj = matchRoom.GetCurChampMatchObj();
                if (matchObj == null)
                {
                    return;
                }
                ChampMatch_Ranking chapminRanking = matchObj.champmatch_Ranking;
                if (chapminRanking == null)
                {
                    return;
                }
                _champininfo.SetActive(true);
                _anchorrb.Find("scenelevel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250087", matchObj.match_name);
                _champininfo.transform.Find("myscore").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250078", chapminRanking.my_score.ToString());
                _champininfo.transform.Find("myrank").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250079", chapminRanking.my_ranking.ToString(), chapminRanking.live_count.ToString());
                _champininfo.transform.Find("basescore").gameObject.SetActive(false);

                // Unlike InitUI, this also hides the parents of the crab and gold displays.
                _mypangxie.transform.parent.gameObject.SetActive(false);
                _myGold.transform.parent.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// index is ignored, and every chair gets the same sprite; MakePixelPerfect resizes each
        /// chair to the sprite's native size.
        /// </summary>
        public override void UpdateZuodian(int index)
        {
            foreach (Transform chair in _chair)
            {
                chair.GetComponent<UISprite>().spriteName = "坐垫-03";
                chair.GetComponent<UISprite>().MakePixelPerfect();
            }
        }
        public override void SetUsername(RALREVANDeskInfo dinfo)
        {
            // Only seats 0 to 2 are valid; for example, an Nsite of 3 or -1 returns without
            // touching any label.
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
            {
                return;
            }
            _username[dinfo.Nsite].GetComponent<UILabel>().text = dinfo.Username;
            // The uid child is hidden, so only the username shows.
            _username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
        }

    }
}
