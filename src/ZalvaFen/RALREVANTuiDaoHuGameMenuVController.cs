/*
 * Game-menu view that plays per-seat event score popups and fills the friend-table header. The
 * constructor caches one win and one lose object for each of four seats under "Panel_piaofen" and
 * hides them all. PlayEventScore schedules DelayPlayEventScore to show the popups and then raises
 * refreshEventScore with the totals, which the mediator subscribes to. If every event score is
 * zero, it raises the totals at once. Hide also clears the popups. ShowFunnyButton runs from
 * Prog_InitView and hides the funny button while keeping the menu visible.
 */
using System;

using UnityEngine;

using ElteNo.CBase;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
    /// <summary>
    /// 游戏场景菜单
    /// </summary>
    public class RALREVANTuiDaoHuGameMenuVController : RALREVANGameMenuBaseVController
    {
        /// <summary>
        /// 点击界面空白处刷新事件得分
        /// </summary>
        public Action<int[]> refreshEventScore;
        /// <summary>
        /// 事件得分
        /// </summary>
        private Transform panel_paofen;
        /// <summary>
        /// 玩家本局获胜的事件
        /// </summary>
        private GameObject[] eventWins;
        /// <summary>
        /// 玩家本局失败的事件
        /// </summary>
        private GameObject[] eventLoses;

        public RALREVANTuiDaoHuGameMenuVController(Transform root)
            : base(root)
        {
            // The popup arrays are fixed at four seats. DelayPlayEventScore relies on this and
            // needs cdata to have at least four entries.
            eventWins = new GameObject[4];
            eventLoses = new GameObject[4];

            panel_paofen = _view.transform.Find("Panel_piaofen");
            for (int i = 0; i < eventWins.Length; i++)
            {
                eventWins[i] = panel_paofen.Find(i + "/win").gameObject;
                eventLoses[i] = panel_paofen.Find(i + "/lose").gameObject;
            }
            // The popups start hidden until a score event arrives.
            HideEventScore();
        }

        public override void Prog_InitView()
        {
            base.Prog_InitView();
            ShowFunnyButton();
        }

        #region 事件得分       
        /// <summary>
        /// 播放得分事件
        /// </summary>
        /// <param name="cdata">得分情况</param>
        /// <param name="sdata">总得分</param>
        public void PlayEventScore(int[] cdata, int[] sdata)
        {
            // flag becomes true when any entry is nonzero. For example, [5,-5,0,0] shows popups
            // after the 0.8 delay and raises the totals after 2, while [0,0,0,0] raises the totals
            // immediately with no popups.
            var flag = false;
            for (int i = 0; i < cdata.Length; i++)
            {
                if (cdata[i] != 0)
                {
                    flag = true;
                }
            }
            if (flag)
            {
                CoroutineManager.Instance.Play(0.8f, DelayPlayEventScore, cdata);
            }
            if (flag)
            {
                CoroutineManager.Instance.Play(2, RefreshEventScore, sdata);
            }
            else
            {
                RefreshEventScore(sdata);
            }
        }
        /// <summary>
        /// 刷新总分
        /// </summary>
        /// <param name="obj"></param>
        private void RefreshEventScore(System.Object obj)
        {
            var sdata = (int[])obj;
            // There are no subscribers until the mediator's InitExtend runs, hence the null check.
            if (refreshEventScore != null)
            {
                refreshEventScore(sdata);
            }
        }
        /// <summary>
        /// 延时播放，得到事件推送的消息，等原来的特效表情动画播放完在播放得分事件
        /// </summary>
        /// <param name="obj"></param>
        private void DelayPlayEventScore(System.Object obj)
        {
            var cdata = (int[])obj;
            // The panel is shown and all earlier popups are cleared first. An array shorter than
            // four then returns with nothing displayed.
            panel_paofen.gameObject.SetActive(true);
            HideEventScore();
            if (cdata.Length < 4)
            {
                return;
            }
            for (int i = 0; i < eventWins.Length; i++)
            {
                var score = Convert.ToInt32(cdata[i]);
                // A positive score shows the win popup with "+", and a negative one shows the lose
                // popup. A zero score leaves both hidden for that seat.
                if (score > 0)
                {
                    eventWins[i].SetActive(true);
                    eventWins[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(score);
                }
                if (score < 0)
                {
                    eventLoses[i].SetActive(true);
                    eventLoses[i].transform.Find("Label").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(score);
                }
            }
        }
        /// <summary>
        /// 隐藏所有的事件得分
        /// </summary>
        public void HideEventScore()
        {
            // Only eventWins entries are null-checked. eventLoses is filled in the same loop and
            // is assumed to match index for index.
            if (eventWins == null || eventWins.Length == 0)
                return;
            for (int i = 0; i < eventWins.Length; i++)
            {
                if (eventWins[i] != null)
                {
                    eventWins[i].SetActive(false);
                    eventLoses[i].SetActive(false);
                }
            }
        }
        #endregion

        #region 抉择
        /// <summary>
        /// 显示菜单，隐藏抉择按钮
        /// </summary>
        public override void ShowFunnyButton()
        {
            _panelMenu.gameObject.SetActive(true);
            _panelMenu.Find("Funny/btn_funny").gameObject.SetActive(false);
        }      
        #endregion    

        #region 好友房
        public override void SetFriendTableInfo()
        {
            var Model = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            //提示好友桌信息
            _fTableInfoTop.SetActive(true);
            // The header shows only the maximum game count in the single label. The current and
            // total labels are hidden, and the info and rules labels are hidden as well.
            var maxFen = TordaTia.RALREVANGamePController.GetCurDiFenByFriend();                   

            var costType = FriendTable.GetCurCostWay();            

            var curTableId = FriendTable.GetCurFriendTableId();
            var roomCost = FriendTable.GetCurRoomCost();

            var bHasDaoJu = FriendTable.CanUseDaoJu();

            var fjushu = _panelFriend.Find("topleft/bg_jushu");
            fjushu.gameObject.SetActive(true);
            fjushu.Find("Label_all").gameObject.SetActive(false);
            fjushu.Find("Label_cur").gameObject.SetActive(false);
            fjushu.Find("Label").gameObject.SetActive(true);
            fjushu.Find("Label").GetComponent<UILabel>().text = FriendTable.GetMaxGameCount().ToString();
            _fRoomNumber.text = curTableId;

            _fDiFen.text = maxFen.ToString();

            _fInfo.gameObject.SetActive(false);
            _fInfo.text = string.Empty;

            _fWanFa.gameObject.SetActive(false);
            var lbline = _fWanFa.transform.Find("lbline").GetComponent<UILabel>();
            UIEventListener.Get(_fWanFa.gameObject).onClick = ShowWanFaFanXing;  //设置玩法选项的点击处理函数

            // The underline is a run of spaces inside NGUI [u] markup. For a 3-character rules
            // text, len is 12 and 11 spaces are added; empty text gives "[u][/u]".
            var len = _fWanFa.text.Length * 4;
            var sb = "[u]";
            for (int i = 1; i < len; i++)
            {
                sb += " ";
            }
            lbline.text = sb + "[/u]";


            InitRuler();
        }


        public override void Hide()
        {
            // The event popups are cleared whenever the menu is hidden.
            base.Hide();
            HideEventScore();
        }
        #endregion
    }
}
