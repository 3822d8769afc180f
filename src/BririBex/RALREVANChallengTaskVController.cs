/*
 * Drives a challenge-task screen made of a begin panel where the player picks one of three award
 * tiers, a side task bar listing per-stage awards, a tip panel, and an over panel that shows
 * either failure or a success screen with a countdown. The constructor fetches the player and
 * challenge-task proxies, and Prog_InitView caches the child nodes and wires the buttons. The
 * Show, Set and Update methods then redraw those nodes from the challenge proxy's LpChallengReWu
 * record and its Selectitem_index. Start, Skip, Close, Back and each tier toggle are handed to the
 * public function delegate, with Start first checking money and tickets. ShowChallengOver routes
 * by rw_state to the fail or success path, and both end in CheckChalleng, which ends the current
 * game when one exists; the success countdown hooks RefreshTime onto Main.updateEvent and shares
 * totalTime with CancleRefreshTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// View controller for the challenge task; every node it touches is found once in Prog_InitView
    /// and cached in the fields below, and the challenge data is read live from
    /// cproxy.LpChallengReWu on each redraw.
    /// </summary>
    public class RALREVANChallengTaskVController : RALREVANViewBase
    {
        private Transform _tChallengBegin;
        private Transform _tChallengOver;
        private Transform _taskBar;
        private Transform _ChallengTip;
        private Transform _MyInfo;
        /// <summary>
        /// Source of the player's nickname, beans, crabs and diamond-box count shown in the
        /// resource bar and used for the tier cost colour.
        /// </summary>
        private RALREVANPlayerPController pProxy;
        /// <summary>
        /// Holds the current challenge record (LpChallengReWu), the chosen tier (Selectitem_index)
        /// and the ticket count (GetTitckA); most methods read these rather than keeping copies.
        /// </summary>
        private RALREVANChallengTaskPController cproxy;
        /// <summary>
        /// Shared receiver for Start, Skip, Close, Back and tier-toggle presses; it is invoked
        /// without a null check, so it must be assigned before any of those buttons can be pressed.
        /// </summary>
        public Action<GameObject> function;
        private GameObject btnchangetask;
        private GameObject btnSkip;
        private GameObject btnStart;
        private GameObject btn_back;
        private GameObject btnClose;
        private GameObject btnCloseTask;
        private GameObject _btnKnow;
        private GameRoom cur_gameroom;
        private Transform[] tasknomal;
        /// <summary>
        /// Grey twins of the three tier nodes; ShowChallengTaskBegin hides the grey twin of each
        /// tier it fills in.
        /// </summary>
        private Transform[] taskUnNomal;
        private Transform buttons;
        public Action noTicket;
        public Action noMoney;
        /// <summary>
        /// Hidden template row for the task bar; SetTaskBarActive clones it once per stage and
        /// activates each clone.
        /// </summary>
        private GameObject _taskItem;

        private UILabel Lefttime;
        /// <summary>
        /// Seconds left on the success countdown; it starts at 6 and is reset to 6 by
        /// CancleRefreshTime and CheckChalleng, so each success screen counts from the same value.
        /// </summary>
        private float totalTime;
        /// <summary>
        /// Whole-second part of totalTime for the current frame; persecone holds the last value
        /// written to the label, so the label is only rewritten when the second changes.
        /// </summary>
        private int currsecond;
        private int persecone;


        public RALREVANChallengTaskVController(SSWYUIAsset asset)
            : base(asset)
        {
            // Matches the value CancleRefreshTime restores, so the first success screen counts
            // down from the same start as later ones.
            totalTime = 6;
            pProxy=GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            cproxy=GameFacade.Instance.RetrieveProxy("ChallengTaskProxy") as RALREVANChallengTaskPController;

            // Fixed at three slots; the hide methods loop over exactly three, and
            // ShowChallengTaskBegin indexes these arrays by position in rw_award_type, so a record
            // with more than three award types would index past the end.
            tasknomal=new Transform[3];
            taskUnNomal=new Transform[3];
            }






	    /// <summary>
	    /// Caches every node the other methods use and sets their starting visibility; each Find
	    /// path must exist under _view or the following dereference throws, and the cached fields
	    /// stay null until this has run.
	    /// </summary>
	    protected override void Prog_InitView()
	    {
		    base.Prog_InitView();

		    // The four panels found here are siblings under the view root: the begin panel, the
		    // over panel, the task bar, and later the tip and resource bar.
		    _tChallengBegin = _view.transform.Find("Challengebegin");
		    _tChallengOver = _view.transform.Find("ChallengOver");
		    _taskBar = _view.transform.Find("taskbar");

		    //----获取界面任务
		    tasknomal[0] = _tChallengBegin.Find("TaskInfo/Task1");
		    tasknomal[1] = _tChallengBegin.Find("TaskInfo/Task2");
		    tasknomal[2] = _tChallengBegin.Find("TaskInfo/Task3");

		    taskUnNomal[0] = _tChallengBegin.Find("TaskInfo/Task1_grey");
		    taskUnNomal[1] = _tChallengBegin.Find("TaskInfo/Task2_grey");
		    taskUnNomal[2] = _tChallengBegin.Find("TaskInfo/Task3_grey");

		    buttons = _tChallengBegin.Find("buttons");
		    // Start, Skip and Close live under the begin panel's buttons node, while Back hangs
		    // off the view root, so hiding the begin panel does not hide Back.
		    btnStart = buttons.transform.Find("btnStart").gameObject;
		    btnSkip = buttons.transform.Find("btnSkip").gameObject;
		    btn_back = _view.transform.Find("btn_back").gameObject;

		    btnClose = buttons.transform.Find("btnClose").gameObject;

		    cur_gameroom = GameClient.GetCurGameRoom();

		    // Starting state: Start is visible, while Back and Close stay hidden until other code
		    // shows them.
		    btnStart.SetActive(true);
		    btn_back.SetActive(false);
		    btnClose.SetActive(false);

		    btnCloseTask = _taskBar.Find("anchor/MovingTaskGrid/Btn_close").gameObject;

		    btnCloseTask.SetActive(true);

		    _taskItem = _taskBar.Find("anchor/MovingTaskGrid/Task1").gameObject;
		    // The template row stays inactive so it never shows in the grid itself; clones made
		    // from it are activated one by one in SetTaskBarActive.
		    _taskItem.SetActive(false);


		    _ChallengTip = _view.transform.Find("ChallengTip");
		    _ChallengTip.gameObject.SetActive(false);

		    _btnKnow = _tChallengOver.Find("Success/Btn_close").gameObject;
		    // Label for the success countdown digits; RefreshTime writes to it every whole second.
		    Lefttime = _tChallengOver.Find("Success/Label_CD").GetComponent<UILabel>();
		    _btnKnow.SetActive(true);

		    _MyInfo = _view.transform.Find("ResBar");

		    //按钮事件添加
		    EffectButtonEvent.Get(btnClose).SetTarget(btnClose,btnClose);
		    // Each handler below receives the pressed GameObject, which is what lets the shared
		    // function delegate tell the buttons apart.
		    EffectButtonEvent.Get(btnClose).SetPlayTweenFinishCallBackWithObj(OnpressClose);
		    EffectButtonEvent.Get(btnClose).ToggleHuXiEffect(false);
		    EffectButtonEvent.Get(btnClose).IsPressTruePlaySound = false;

		    EffectButtonEvent.Get(btn_back).SetTarget(btn_back,btn_back);
		    EffectButtonEvent.Get(btn_back).SetPlayTweenFinishCallBackWithObj(OnpressBackLobby);
		    EffectButtonEvent.Get(btn_back).ToggleHuXiEffect(false);

		    EffectButtonEvent.Get(btnClose).ToggleHuXiEffect(false);
		    EffectButtonEvent.Get(btn_back).IsPressTruePlaySound = false;

		    EffectButtonEvent.Get(btnStart).SetTarget(btnStart,btnStart);
		    EffectButtonEvent.Get(btnStart).SetPlayTweenFinishCallBackWithObj(PressBtnStart);
		    EffectButtonEvent.Get(btnStart).IsPressTruePlaySound = false;

		    EffectButtonEvent.Get(btnSkip).SetTarget(btnSkip,btnSkip);
		    EffectButtonEvent.Get(btnSkip).SetPlayTweenFinishCallBackWithObj(PressBtnSkip);
		    EffectButtonEvent.Get(btnSkip).IsPressTruePlaySound = false;

		    EffectButtonEvent.Get(_btnKnow).SetTarget(_btnKnow,_btnKnow);
		    EffectButtonEvent.Get(_btnKnow).SetPlayTweenFinishCallBackWithObj(PressBtnKnow);
		    EffectButtonEvent.Get(_btnKnow).IsPressTruePlaySound = false;

		    // Removing the handler before adding it keeps it registered once even if Prog_InitView
		    // runs again on the same nodes.
		    UIEventListener.Get(_taskBar.transform.Find("btnpanel/anchor2/bg/Btn").gameObject).onPress -= OnpressOpenTaskbar;
		    UIEventListener.Get(_taskBar.transform.Find("btnpanel/anchor2/bg/Btn").gameObject).onPress += OnpressOpenTaskbar;
		    UIEventListener.Get(btnCloseTask.gameObject).onPress -= OnPresCloseTask;
		    UIEventListener.Get(btnCloseTask.gameObject).onPress += OnPresCloseTask;

		    //任务面板初始化
		    Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(),"challegeTask_challegeBegin_disappear", 0);
		    // Sampling each clip at time 0 sets the animated panels to the first frame of those
		    // clips before anything is played; the begin panel and the moving task grid each have
		    // two clips sampled in turn.
		    Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(),"challegeTask_challegeBegin",0);
		    Main.instance.AnimationSample(_tChallengOver.GetComponent<Animation>(),"challegeTask_challegeOver",0);
		    Main.instance.AnimationSample(_taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>(),"MovingTaskGrid_appear",0);
		    Main.instance.AnimationSample(_taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>(),"MovingTaskGrid_disappear",0);
		    // The tip panel is sampled with the over panel's clip name, and ShowChallengTips plays
		    // the same clip on it.
		    Main.instance.AnimationSample(_ChallengTip.GetComponent<Animation>(),"challegeTask_challegeOver",0);

		    totalTime = 6;

	    }

	    /// <summary>
	    /// Fills and shows the tier picker from lpRenwu, where tier i reads rw_award_type[i],
	    /// rw_award[i] and rw_cost[i]; a null record instead hides the panel and Back.
	    /// </summary>
	    public void ShowChallengTaskBegin(LpRenWu lpRenwu)
	    {
		    if(lpRenwu!=null)
		    {
			    // Rewinds both panels and hides the fail and success halves so a new challenge
			    // never opens on top of an old result.
			    Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(), "challegeTask_challegeBegin", 0);
			    Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(), "challegeTask_challegeBegin_disappear", 0);
			    Main.instance.AnimationSample(_tChallengOver.GetComponent<Animation>(),"challegeTask_challegeOver",0);
			    _tChallengOver.Find("Fail").gameObject.SetActive(false);
			    _tChallengOver.Find("Success").gameObject.SetActive(false);
			    _tChallengOver.gameObject.SetActive(false);
			    // Stops any success countdown still running and puts totalTime back to 6.
			    CancleRefreshTime();
			    _tChallengBegin.Find("Task/Task").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270030") + lpRenwu.rw_name;

			    int maxIndex = lpRenwu.rw_award[0].Length - 1;
			    for(int i=0;i<lpRenwu.rw_award_type.Length;i++)
			    {
				    // The sprite name is a type prefix plus the tier number i + 1, so tier index 1
				    // with type 2 gets the type-2 prefix followed by "2".
				    tasknomal[i].Find("Spr_item").GetComponent<UISprite>().spriteName = GetAwardSptrteName(i, lpRenwu.rw_award_type[i]);
				    tasknomal[i].Find("Lab_name").GetComponent<UILabel>().text = GetAwardTextname(lpRenwu.rw_award_type[i]);

				    // The multiplier comes from a text entry; Convert.ToInt32 throws if that text
				    // is not an integer string.
				    double diamondCount = System.Convert.ToInt32(RALREVANTextManager.Instance.GetByID("270028"));
				    tasknomal[i].Find("Toggle/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270031");
				    tasknomal[i].Find("Lab_cost").GetComponent<UILabel>().text = TarnsFormNum(lpRenwu.rw_cost[i]);
				    // Type 0 shows both the summed award and its value; for example a multiplier
				    // text of 10 and a tier row of 100, 200, 300 gives a sum of 600 and a value of
				    // 6000, which TarnsFormNum prints as "6000".
				    if(lpRenwu.rw_award_type[i] == 0)
				    {
					    tasknomal[i].Find("Lab_value").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270027", TarnsFormNum(diamondCount*GetMaxAward(i,lpRenwu.rw_award)));
					    tasknomal[i].Find("Lab_value").gameObject.SetActive(true);

					    tasknomal[i].Find("Lab_number").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100123",TarnsFormNum(GetMaxAward(i,lpRenwu.rw_award)).ToString());
				    }
				    else
				    {
					    // Other award types show only the summed count, and the value label is
					    // cleared and hidden.
					    tasknomal[i].Find("Lab_number").GetComponent<UILabel>().text = TarnsFormNum(GetMaxAward(i,lpRenwu.rw_award)).ToString();
					    tasknomal[i].Find("Lab_value").GetComponent<UILabel>().text = string.Empty;
					    tasknomal[i].Find("Lab_value").gameObject.SetActive(false);
				    }

				    int minNum = GameClient.GetRoomMinInput()+lpRenwu.rw_cost[i];
				    // Spendable money keeps the room minimum back, the same reserve PressBtnStart
				    // uses when it checks the cost.
				    int curMoney = pProxy.MyInfo.MyBean-GameClient.GetRoomMinInput();

				    // The cost is read from cproxy.LpChallengReWu rather than lpRenwu, so that
				    // record must be non-null here; a tier the player cannot afford is drawn in
				    // red and an affordable one in white.
				    if(curMoney<cproxy.LpChallengReWu.rw_cost[i])
				    {
					    tasknomal[i].Find("Lab_cost").GetComponent<UILabel>().color = new Color32(255,30,30,255);
				    }
				    else
				    {
					    tasknomal[i].Find("Lab_cost").GetComponent<UILabel>().color = new Color32(255, 255, 255, 255);
				    }

				    // Only tiers covered by the loop are switched to their normal node; slots past
				    // rw_award_type.Length keep whatever state they had.
				    taskUnNomal[i].gameObject.SetActive(false);

				    tasknomal[i].gameObject.SetActive(true);

				    // Unhooking before hooking keeps one OnClickToggle per toggle across repeated
				    // calls.
				    UIEventListener.Get(tasknomal[i].Find("Toggle").gameObject).onClick -= OnClickToggle;
				    UIEventListener.Get(tasknomal[i].Find("Toggle").gameObject).onClick += OnClickToggle;

				    // The first tier is selected by default, and UpdateCost(0) below keeps
				    // Selectitem_index in line with that default.
				    tasknomal[i].Find("Toggle").GetComponent<UIToggle>().value = (i==0);

			    }

			    UpdateCost(0);

			    //buttons
			    btnStart.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270034");
			    btnSkip.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("270035");

			    // Refreshes the resource bar so the totals beside the tier costs are current.
			    UpdateMyInfo();

			    _tChallengBegin.gameObject.SetActive(true);
			    // The panel is activated before Play so the clip runs on an active object.
			    _tChallengBegin.GetComponent<Animation>().Play("challegeTask_challegeBegin");

			    // Enables Start and resets button effects; Back is hidden again here.
			    SetStartBtn(true,true);
			    btn_back.SetActive(false);
		    }
		    else
		    {
			    // With no record, both begin clips are rewound and the panel is hidden without
			    // animation.
			    Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(),"challegeTask_challegeBegin",0.0F);
			    Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(),"challegeTask_challegeBegin_disappear",0.0F);
			    _tChallengBegin.gameObject.SetActive(false);
			    btn_back.SetActive(false);
		    }
	    }
	    /// <summary>
	    /// 更新我的信息
	    /// </summary>
	    public void UpdateMyInfo()
	    {
		    // Before the view exists the cached nodes are null, so this returns early instead of
		    // throwing.
		    if (_view == null)
		    {
			    return;
		    }
		    _MyInfo.transform.Find("bg/Lab_name").GetComponent<UILabel>().text = pProxy.MyInfo.Nick;
		    // Beans come from GameClient's current money here, while the other three totals come
		    // from pProxy.MyInfo.
		    _MyInfo.transform.Find("bg/Res_dou/Lab_dou").GetComponent<UILabel>().text = GameClient.GetMyCurMoney().ToString();
		    _MyInfo.transform.Find("bg/Res_crab/Lab_crab").GetComponent<UILabel>().text = pProxy.MyInfo.PangXie.ToString();
		    _MyInfo.transform.Find("bg/Res_diamondbox/Lab_diamondbox").GetComponent<UILabel>().text =
			    pProxy.MyInfo.MyDiamonDBox.ToString();
		    _MyInfo.gameObject.SetActive(true);
	    }
	    /// <summary>
	    /// Returns the sum of the row at index, not its largest entry; for example {100, 200, 300}
	    /// gives 600. A null row or an index outside array throws.
	    /// </summary>
	    private int GetMaxAward(int index,int[][] array)
	    {
		    int maxNum = 0;

		    for(int i=0;i<array[index].Length;i++)
		    {
			    maxNum += array[index][i];
		    }

		    return maxNum;
	    }
        /// <summary>
        /// 开始按钮被点击
        /// </summary>
        /// <param name="go">Go.</param>
        private void PressBtnStart(GameObject go)
        {
            // A missing record or a negative tier index means nothing has been chosen yet, so the
            // press is ignored.
            if (cproxy.LpChallengReWu == null|| cproxy.Selectitem_index<0)
            {
                return;
            }

            // The task grid is slid away before any outcome, including the money and ticket
            // failures below.
            CloseBar();

            int curTitckA = cproxy.GetTitckA;
            int curMoney = GameClient.GetMyCurMoney();

            // The room minimum is held back, so money 5000 with minimum 1000 leaves 4000, and a
            // tier costing 4500 triggers noMoney.
            int curMoneycheck = curMoney - GameClient.GetRoomMinInput();

            if ( curMoneycheck < cproxy.LpChallengReWu.rw_cost[cproxy.Selectitem_index] )
            {
                // noMoney and noTicket are invoked without a null check, so both must
                // be assigned before Start can be pressed.
                noMoney();
                return;
            }

            // Tickets are checked only after money, so a player lacking both gets the noMoney
            // path.
            if (curTitckA < cproxy.LpChallengReWu.req_lpticket[cproxy.Selectitem_index])
            {
                noTicket();
                return;
            }


            // Every button routes through function with its own GameObject, so the handler
            // tells the buttons apart by which object it receives.
            function(go);
        }
        /// <summary>
        /// 跳过按钮被点击
        /// </summary>
        /// <param name="go">Go.</param>
        private void PressBtnSkip(GameObject go)
        {
            // Skip is forwarded with no money or ticket check.
            function(go);
        }
        /// <summary>
        /// 更新当前任务选择项
        /// </summary>
        public void UpdateCost(int index)
        {
            // The index is stored even when the record is null; with a record present, index must
            // be a valid position in req_lpticket.
            cproxy.Selectitem_index = index;
            if (cproxy.LpChallengReWu != null)
            {
                // One label shows the tickets the chosen tier requires and the other the tickets
                // held, both read from cproxy.
                _tChallengBegin.Find("Info/Label1").GetComponent<UILabel>().text =
                    RALREVANTextManager.Instance.GetByID("270032",cproxy.LpChallengReWu.req_lpticket[index].ToString());

                _tChallengBegin.Find("Info/Label2").GetComponent<UILabel>().text =
                    RALREVANTextManager.Instance.GetByID("270033", cproxy.GetTitckA.ToString());
            }

        }

        private void OnClickToggle(GameObject go)
        {
            // No tier index is worked out here; the receiver gets the toggle's GameObject.
            function(go);
        }

        private void OnpressBackLobby(GameObject go)
        {
            function(go);
        }

        private void OnpressClose(GameObject go)
        {
            function(go);
        }


        /// <summary>
        /// Builds a tiered sprite name from a type prefix and index + 1; types other than 0, 1 and
        /// 2 give an empty string.
        /// </summary>
        private string GetAwardSptrteName(int index,int type)
        {
            string temp = string.Empty;
            switch (type)
            {
                case 0:
                    temp = "宝箱" + (index + 1);
                    break;
                case 1:
                    temp = "快乐豆" + (index + 1);
                    break;
                case 2:
                    temp = "螃蟹" + (index + 1);
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Maps award type 0, 1 or 2 to a localized name by text id; any other type gives an empty
        /// string.
        /// </summary>
        private string GetAwardTextname(int type)
        {
            string temp = string.Empty;
            switch (type)
            {
                case 0:
                    temp = RALREVANTextManager.Instance.GetByID("270029");
                    break;
                case 1:
                    temp = RALREVANTextManager.Instance.GetByID("100121");
                    break;
                case 2:
                    temp = RALREVANTextManager.Instance.GetByID("100122");
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Returns the task-bar sprite name for an award type; the result is assigned to a sprite,
        /// not a label, and unknown types give an empty string.
        /// </summary>
        private string GetChallengTaskBatTextname(int type)
        {
            string temp = string.Empty;
            switch (type)
            {
                case 0:
                    temp = "小宝箱";
                    break;
                case 1:
                    temp = "小快乐豆";
                    break;
                case 2:
                    temp = "小螃蟹";
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Shortens a number by the length of its default string form, which counts a minus sign or
        /// decimal digits too; under five characters it is returned as is, for example 9999 stays
        /// "9999".
        /// </summary>
        public string TarnsFormNum(double var)
        {
            string returnvar = var.ToString();
            int count = var.ToString().Length;

            if (count < 5)
            {
                return var.ToString();
            }
            else if (count >= 5 && count < 9)
            {

                // For five to eight characters the number is divided by 10000 and suffixed; an
                // exact multiple prints whole, so 120000 becomes "12" plus the suffix.
                if (var % 10000 == 0)
                {
                    var = var / 10000;
                    returnvar = var.ToString();
                }
                else
                {
                    var /= 10000;
                    // Otherwise two decimals are kept and trailing zeros cut, so 12345 gives
                    // "1.23" and 15000 gives "1.5", each followed by the suffix.
                    returnvar = var.ToString(".00").TrimEnd(new char[] { '0' });

                }
                return returnvar + RALREVANTextManager.Instance.GetByID("260003");
            }
            else
            {
                // Nine or more characters are divided by 10000 with no rounding and use a second
                // suffix, so 123456789 prints as 12345.6789 followed by that suffix.
                var = var / 10000;
                return var.ToString() + RALREVANTextManager.Instance.GetByID("260004");
            }
        }

        /// <summary>
        /// Rebuilds and shows the expanded stage list when asked to show and a record exists; in
        /// every other case the bar and grid are hidden.
        /// </summary>
        public void SetTaskBarActive(bool active)
        {
            if (active)
            {
                if (cproxy.LpChallengReWu != null)
                {
                    // Games left is total minus played; for example 5 and 3 give 2, shown with the
                    // plural text, while exactly 1 uses the other text id.
                    int temp = cproxy.LpChallengReWu.rw_gamecount - cproxy.LpChallengReWu.cur_gamecount;
                    if (temp == 1)
                    {
                        _taskBar.Find("anchor/MovingTaskGrid/bg/Lab_1").GetComponent<UILabel>().text =
                            RALREVANTextManager.Instance.GetByID("270040");
                    }
                    else
                    {
                        _taskBar.Find("anchor/MovingTaskGrid/bg/Lab_1").GetComponent<UILabel>().text =
                            RALREVANTextManager.Instance.GetByID("270039");
                    }

                    _taskBar.Find("anchor/MovingTaskGrid/bg/cur_need").GetComponent<UILabel>().text =
                        temp.ToString();
                    _taskBar.Find("anchor/MovingTaskGrid/bg/Lab_2").GetComponent<UILabel>().text =
                        RALREVANTextManager.Instance.GetByID("270042");

                    // The stage count comes from row 0, so the row of the selected tier must have
                    // at least that many entries.
                    int maxIndex = cproxy.LpChallengReWu.rw_award[0].Length - 1;
                    GameObject _items = _taskBar.Find("anchor/MovingTaskGrid/MovingPanel/Grid").gameObject;
                    // Old clones are destroyed first so repeated calls do not stack rows.
                    NGUITools.DestroyChildren(_items.transform);
                    // Rows are added from the last stage down to stage 0, and each clone is named
                    // by its stage index.
                    for (int i = maxIndex; i >= 0; i--)
                    {
                        GameObject _item = NGUITools.AddChild(_items, _taskItem);
                        _item.transform.Find("tasklable").GetComponent<UILabel>().text =
                            RALREVANTextManager.Instance.GetByID("270045", (i + 1).ToString());
                        _item.transform.Find("awardcount/Sprite").GetComponent<UISprite>().spriteName =
                            GetChallengTaskBatTextname(cproxy.LpChallengReWu.rw_award_type[
                                cproxy.LpChallengReWu.cur_item_selected]);
                        _item.transform.Find("awardcount/Sprite").GetComponent<UISprite>().MakePixelPerfect();
                        int temp2 = cproxy.LpChallengReWu.rw_award[cproxy.LpChallengReWu.cur_item_selected][i];
                        _item.transform.Find("awardcount/Label").GetComponent<UILabel>().text = "x" + TarnsFormNum(temp2);

                        // Stages below rw_curvalue are marked done and faded; for example
                        // rw_curvalue 2 marks stages 0 and 1 as done and stage 2 as current.
                        if (cproxy.LpChallengReWu.rw_curvalue > 0 && cproxy.LpChallengReWu.rw_curvalue > i)
                        {
                            _item.transform.Find("Spr_done").gameObject.SetActive(true);
                            _item.transform.Find("tasklable").GetComponent<UILabel>().alpha = 0.4f;
                        }
                        else
                        {
                            _item.transform.Find("Spr_done").gameObject.SetActive(false);
                            _item.transform.Find("tasklable").GetComponent<UILabel>().alpha = 1.0f;
                        }

                        // With nothing done yet, stage 0 is marked current; otherwise the stage
                        // whose index equals rw_curvalue is.
                        if (cproxy.LpChallengReWu.rw_curvalue == 0)
                        {
                            _item.transform.Find("Spr_current").gameObject.SetActive(i == 0);
                        }
                        else
                        {
                            _item.transform.Find("Spr_current").gameObject.SetActive(cproxy.LpChallengReWu.rw_curvalue == i);
                        }

                        _item.name = i.ToString();
                        _item.SetActive(true);

                    }
                    // Lays out the new rows once they have all been added.
                    _items.GetComponent<UIGrid>().Reposition();

                    _taskBar.Find("anchor/MovingTaskGrid").gameObject.SetActive(true);
                    _taskBar.gameObject.SetActive(true);
                }
                else
                {
                    _taskBar.gameObject.SetActive(false);
                    _taskBar.Find("anchor/MovingTaskGrid").gameObject.SetActive(false);
                }
            }
            else
            {
                _taskBar.gameObject.SetActive(false);
                _taskBar.Find("anchor/MovingTaskGrid").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows or hides the collapsed button form of the task bar; isNeedUpdate false leaves the
        /// games-left texts as they were and only toggles visibility.
        /// </summary>
        public void SetTaskBarButtonActive(bool active, bool isNeedUpdate = true)
        {
            if (active)
            {
                if (cproxy.LpChallengReWu != null)
                {
                    if (isNeedUpdate)
                    {
                        int temp = cproxy.LpChallengReWu.rw_gamecount - cproxy.LpChallengReWu.cur_gamecount;
                        if (temp == 1)
                        {
                            _taskBar.Find("btnpanel/anchor2/bg/Lab_1").GetComponent<UILabel>().text =
                                RALREVANTextManager.Instance.GetByID("270040");
                        }
                        else
                        {
                            _taskBar.Find("btnpanel/anchor2/bg/Lab_1").GetComponent<UILabel>().text =
                                RALREVANTextManager.Instance.GetByID("270039");
                        }

                        _taskBar.Find("btnpanel/anchor2/bg/cur_need").GetComponent<UILabel>().text = temp.ToString();
                        _taskBar.Find("btnpanel/anchor2/bg/Lab_2").GetComponent<UILabel>().text =
                            RALREVANTextManager.Instance.GetByID("270042");
                    }


                    // Children are activated before their parents; the bar only appears once the
                    // root _taskBar is active.
                    _taskBar.Find("btnpanel/anchor2/bg/Btn").gameObject.SetActive(true);
                    _taskBar.Find("btnpanel/anchor2").gameObject.SetActive(true);
                    _taskBar.gameObject.SetActive(true);
                }
                else
                {
                    _taskBar.Find("btnpanel/anchor2").gameObject.SetActive(false);
                    _taskBar.Find("btnpanel/anchor2/bg/Btn").gameObject.SetActive(false);
                    _taskBar.gameObject.SetActive(false);
                }
            }
            else
            {
                _taskBar.Find("btnpanel/anchor2").gameObject.SetActive(false);
                _taskBar.Find("btnpanel/anchor2/bg/Btn").gameObject.SetActive(false);
                _taskBar.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Passing false dims the button panel to 0.4 alpha, disables the button's collider so it
        /// cannot be pressed, and slides the grid closed.
        /// </summary>
        public void SetTaskBarEnable(bool flag)
        {
            if (!flag)
            {
                _taskBar.Find("btnpanel").GetComponent<UIPanel>().alpha = 0.4f;
                _taskBar.Find("btnpanel/anchor2/bg/Btn").GetComponent<Collider>().enabled = false;
                
                CloseBar();
               
            }
            else
            {
                _taskBar.Find("btnpanel").GetComponent<UIPanel>().alpha = 1.0f;
                _taskBar.Find("btnpanel/anchor2/bg/Btn").GetComponent<Collider>().enabled = true;
             
            }
            // Visibility is then set again from the record's rw_state without refreshing texts, so
            // a bar that was shown may disappear here.
            if (cproxy.LpChallengReWu != null)
            {
                SetTaskBarButtonActive(cproxy.LpChallengReWu.rw_state == 1, false);
            }


        }
        public void SetTaskPanelRenderQ(int depth)
        {
            if (_view == null)
            {
                return;
            }
            // Sets the task bar panel's starting render queue so it can be layered against other
            // panels.
            _taskBar.GetComponent<UIPanel>().startingRenderQueue = depth;
        }
        public void UpdateTaskBar()
        {
            if (cproxy.LpChallengReWu != null)
            {
                // The button and the list are shown only while rw_state is 1; states 2 and 3 lead
                // to the fail and success screens in CheckChallengIsEnd.
                SetTaskBarButtonActive(cproxy.LpChallengReWu.rw_state == 1);
                SetTaskBarActive(cproxy.LpChallengReWu.rw_state == 1);
            }
          
        }
        public void SetTaskBarPosition(float y)
        {
            if (_view == null)
            {
                return;
            }

            // Moves the expanded list's anchor vertically by a relative offset;
            // SetTaskBarButtonPosition does the same for the button anchor.
            _taskBar.transform.Find("anchor").GetComponent<UIAnchor>().relativeOffset.y = y;
        }

        public void SetTaskBarButtonPosition(float y)
        {
            if (_view == null)
            {
                return;
            }

            _taskBar.transform.Find("btnpanel/anchor2").GetComponent<UIAnchor>().relativeOffset.y = y;
        }

        public bool IsChallTaskBeginActive()
        {
            if (_view != null)
            {
                // Reports whether the begin panel itself is active, not whether it is visible
                // through its parents.
                return _tChallengBegin.gameObject.activeSelf;

            }
            return false;
        }

        /// <summary>
        /// Resets the over panel to hidden and rewound, then decides what follows: with no record
        /// it goes straight to CheckChalleng, otherwise it plays the award effect first when there
        /// is a stage award, or checks the end state directly.
        /// </summary>
        public void ShowChallengOver()
        {
            _tChallengOver.gameObject.SetActive(false);
            _tChallengOver.Find("Fail").gameObject.SetActive(false);
            _tChallengOver.Find("Success").gameObject.SetActive(false);

            Main.instance.AnimationSample(_tChallengOver.GetComponent<Animation>(),"challegeTask_challegeOver",0.0F);

            if (cproxy.LpChallengReWu != null)
            {
                if (cproxy.LpChallengReWu.GetPartEndAward() > 0)
                {
                    //原类型使用int存储，需转换
                    int tempType = cproxy.LpChallengReWu.rw_award_type[
                        cproxy.LpChallengReWu.cur_item_selected];

                    // Types outside 0 to 2 keep the diamond-box default.
                    AwardKinds tempKind = AwardKinds.dizmondBox;
                    switch (tempType)
                    {
                        case 0:
                            tempKind = AwardKinds.dizmondBox;
                            break;
                        case 1:
                            tempKind = AwardKinds.coin;
                            break;
                        case 2:
                            tempKind = AwardKinds.crab;
                            break;
                    }

                    // The effect shows the amount for the stage just reached, which is index
                    // rw_curvalue - 1. So whenever GetPartEndAward is positive, rw_curvalue must
                    // be at least 1. CheckChallengIsEnd is passed as the callback, so the end
                    // check runs after the effect.
                    GameFacade.Instance.SendNotification("AlertMediatorplaygetcrabeffect",
                        new RALREVANAward(
                            cproxy.LpChallengReWu.rw_award[
                                cproxy.LpChallengReWu.cur_item_selected][
                                    cproxy.LpChallengReWu.rw_curvalue - 1],
                            tempKind,
                        CheckChallengIsEnd,
                        false
                       )
                        );
                }
                else
                {
                    // With no stage award to show, the end check runs at once instead of as the
                    // effect's callback.
                    CheckChallengIsEnd();
                }
            }
            else
            {
                CheckChalleng();
            }
        }


        /// <summary>
        /// Needs a non-null record; it runs only from the record branch of ShowChallengOver or as
        /// the award effect's callback, and states other than 2 and 3 go straight back to the game.
        /// </summary>
        private void CheckChallengIsEnd()
        {
            if (cproxy.LpChallengReWu.rw_state == 2)
            {//失败

                PlayChallengFail();
            }
            else if (cproxy.LpChallengReWu.rw_state == 3)
            {
                PlayChallengTotal();
            }
            else
            {
                CheckChalleng();
            }
        }

        /// <summary>
        /// Fills the success half with games played, stages reached and the total award, then
        /// starts the auto-close countdown.
        /// </summary>
        private void PlayChallengTotal()
        {
            _tChallengOver.Find("Success/Task/Task").GetComponent<UILabel>().text =
                RALREVANTextManager.Instance.GetByID("270046", cproxy.LpChallengReWu.rw_gamecount.ToString(),
                    cproxy.LpChallengReWu.rw_curvalue.ToString());

            _tChallengOver.Find("Success/awardTable/Label").GetComponent<UILabel>().text =
                RALREVANTextManager.Instance.GetByID("270041");

            _tChallengOver.Find("Success/awardTable/Label_award").GetComponent<UILabel>().text =
                "x" + cproxy.LpChallengReWu.cur_award.ToString();

            // Index 0 is passed, so the sprite always carries tier number 1 whatever tier was
            // chosen.
            _tChallengOver.Find("Success/awardTable/Sprite_award").GetComponent<UISprite>().spriteName =
                GetAwardSptrteName(0, cproxy.LpChallengReWu.rw_award_type[cproxy.LpChallengReWu.cur_item_selected]);

            _tChallengOver.Find("Success/awardTable/Sprite_award").GetComponent<UISprite>().MakePixelPerfect();

            _tChallengOver.Find("Fail").gameObject.SetActive(false);
            // The table is laid out before the success half is activated.
            _tChallengOver.Find("Success/awardTable").GetComponent<UITable>().Reposition();
            _tChallengOver.Find("Success").gameObject.SetActive(true);

            _tChallengOver.gameObject.SetActive(true);

            // The effect and particle nodes are switched off here. SetRewardpartical would
            // pick one particle set by award kind.
            _tChallengOver.Find("Success/effect").gameObject.SetActive(false);
            _tChallengOver.Find("Success/Reward_partical").gameObject.SetActive(false);

            _tChallengOver.Find("Success/Btn_close").gameObject.SetActive(true);

            _tChallengOver.GetComponent<Animation>().Play("challegeTask_challegeOver");

            Lefttime.gameObject.SetActive(true);

            // Resetting the counters and writing totalTime makes the label read 6 before the first
            // tick.
            currsecond = 0;
            persecone = 0;
            Lefttime.text = totalTime.ToString();
            // Unhooking before hooking keeps RefreshTime subscribed at most once, so a second
            // success screen cannot make the countdown run twice as fast.
            CancleRefreshTime();
            Main.updateEvent += RefreshTime;
        }


        /// <summary>
        /// Runs each frame while subscribed. Subtracting deltaTime from 6 and truncating gives 5
        /// after the first frame, which rewrites the label; once totalTime falls below 1,
        /// currsecond becomes 0, so the screen closes itself after about five seconds.
        /// </summary>
        private void RefreshTime()
        {
            try
            {
                totalTime -= Time.deltaTime;
                currsecond = (int)totalTime;
                if (currsecond != persecone)
                {
                    persecone = currsecond;
                    if (_view != null)
                    {
                        Lefttime.text = currsecond <= 0 ? "0" : currsecond.ToString();
                    }
                }
                // The label stays visible while the whole-second count is zero or more.
                Lefttime.gameObject.SetActive(currsecond >= 0);
                if (currsecond <= 0)
                {
                    // Unsubscribing first stops the close from firing again on the next frame.
                    CancleRefreshTime();
                    if (_view != null)
                    {
                        SetChallloverbtnActive(false);
                        // PressBtnKnow ignores its argument, so null is passed here.
                        PressBtnKnow(null);
                    }
                }
            }
            catch
            {
            }


        }


        /// <summary>
        /// Removing a handler that is not subscribed leaves the event unchanged, so this is
        /// harmless to call at any time; it also restores the six-second start.
        /// </summary>
        private void CancleRefreshTime()
        {
            Main.updateEvent -= RefreshTime;
            totalTime = 6;
        }

        /// <summary>
        /// Shows the fail half and plays the over clip; ReSetLpResult runs at once, before the
        /// four-second coroutine hides the bar and returns to the game.
        /// </summary>
        private void PlayChallengFail()
        {
            _tChallengOver.Find("Fail/Task/Task").GetComponent<UILabel>().text =
                cproxy.LpChallengReWu.rw_name;

            _tChallengOver.Find("Fail").gameObject.SetActive(true);
            _tChallengOver.Find("Success").gameObject.SetActive(false);

            _tChallengOver.gameObject.SetActive(true);

            _tChallengOver.GetComponent<Animation>().Play("challegeTask_challegeOver");

            Main.instance.StartCoroutine(CloseChallengOver());
            cproxy.LpChallengReWu.ReSetLpResult();
        }

        /// <summary>
        /// Turns all three particle sets off, then turns on the one matching kinds; a kind not
        /// listed leaves all three off.
        /// </summary>
        private void SetRewardpartical(AwardKinds kinds)
        {
            _tChallengOver.Find("Success/Reward_partical/PX").gameObject.SetActive(false);

            _tChallengOver.Find("Success/Reward_partical/coin").gameObject.SetActive(false);

            _tChallengOver.Find("Success/Reward_partical/zuanshi").gameObject.SetActive(false);

            switch (kinds)
            {

                case AwardKinds.crab:
                    _tChallengOver.Find("Success/Reward_partical/PX").gameObject.SetActive(true);
                    break;
                case AwardKinds.coin:
                    _tChallengOver.Find("Success/Reward_partical/coin").gameObject.SetActive(true);
                    break;
                case AwardKinds.dizmondBox:
                    _tChallengOver.Find("Success/Reward_partical/zuanshi").gameObject.SetActive(true);
                    break;
            }


        }


        /// <summary>
        /// Waits four seconds after the fail screen appears, hides the task bar button, then hands
        /// back to the game.
        /// </summary>
        IEnumerator CloseChallengOver()
        {
            yield return new WaitForSeconds(4);

            SetTaskBarButtonActive(false, true);

            CheckChalleng();
        }


        /// <summary>
        /// Does nothing when the view is gone or no game is current; otherwise it hides the result
        /// panels, reopens the task grid, ends the current game, resets the countdown and sets a
        /// one-second table message delay. The GameProxy lookup must return a
        /// RALREVANGamePController, or csproxy is null and the next line throws.
        /// </summary>
        private void CheckChalleng()
        {
            if (_view != null)
            {

                var csproxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
                if (csproxy.CurGame != null)
                {
                    HideChallengTaskSucess();
                    // OpenBar applies its own guards, so the grid may stay as it was.
                    OpenBar();
                    csproxy.CurGame.End();
                    totalTime = 6;
                    TableMessageEvent.SetMessageDelayTime(1.0F);
                }
            }
        }

        /// <summary>
        /// Picks a sound id by the current game type and plays it once parsed to uint; types not
        /// listed set an empty id and play nothing.
        /// </summary>
        private void PlayChangeSound()
        {
            string soundID = string.Empty;

            switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
            {
                //百人
                case GameId_Type.BAIREN_ERQIANSI:
                    soundID = "022051500";
                    break;
                case GameId_Type.BAIREN_HONGLV:
                    soundID = "024061500";
                    break;
                //玩三张
                case GameId_Type.WSZ_E:
                    soundID = "023419000";
                    break;
                case GameId_Type.WSZ_H:
                    soundID = "025419000";
                    break;
                case GameId_Type.WSZ_NWG:
                    // Shares its sound id with the case above it.
                    soundID = "025419000";
                    break;
                default:
                    soundID = string.Empty;
                    break;
            }

		    if(!string.IsNullOrEmpty(soundID))
		    {
			    RALREVANAudioClipManager.Instance.PlaySoundStart( uint.Parse(soundID),  false);
		    }


        }

        /// <summary>
        /// Same pattern as PlayChangeSound with a second set of ids; the two mahjong types share
        /// one, and unlisted types play nothing.
        /// </summary>
        private void PlaySucessSound()
        {
            string soundID = string.Empty;

            switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
            {
                //麻将
                case GameId_Type.MAHJONG:
                case GameId_Type.MAHJONG_TD:
                    soundID = "021300560";
                    break;
                //百人
                case GameId_Type.BAIREN_ERQIANSI:
                    soundID = "022051600";
                    break;
                case GameId_Type.BAIREN_HONGLV:
                    soundID = "024061600";
                    break;
                //玩三张
                case GameId_Type.WSZ_E:
                    soundID = "023420000";
                    break;
                case GameId_Type.WSZ_H:
                    soundID = "025420000";
                    break;
            }
		
		    if(!string.IsNullOrEmpty(soundID))
		    {
			    RALREVANAudioClipManager.Instance.PlaySoundStart( uint.Parse(soundID),  false);
		    }
        }


        /// <summary>
        /// Puts the toggles back on tier 0, plays the disappear clip, and deactivates the panel
        /// once that clip's length has passed; the loop assumes the three tier slots made in the
        /// constructor.
        /// </summary>
        public void HideChallengTaskBegin()
        {
            for (int i = 0; i < 3; i++)
            {
                tasknomal[i].Find("Toggle").GetComponent<UIToggle>().value = (i == 0);
            }

            Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(),"challegeTask_challegeBegin", 0.0F);
            Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(),"challegeTask_challegeBegin_disappear", 0.0F);
            _tChallengBegin.GetComponent<Animation>().Play("challegeTask_challegeBegin_disappear");
            _tChallengOver.gameObject.SetActive(false);
            btn_back.gameObject.SetActive(false);

            // The wait comes from the clip's own length, so the panel stays active until the
            // disappear clip ends.
            var dut = _tChallengBegin.GetComponent<Animation>()["challegeTask_challegeBegin_disappear"].clip.length;
            Main.instance.StartCoroutine(WaitHideChallengOver(dut));
        }

        /// <summary>
        /// Runs on Main.instance; once the delay is over it hides the begin panel, the resource bar
        /// and Back.
        /// </summary>
        IEnumerator WaitHideChallengOver(float dut)
        {
            yield return new WaitForSeconds(dut);
            _tChallengBegin.gameObject.SetActive(false);
            _MyInfo.gameObject.SetActive(false);
            btn_back.gameObject.SetActive(false);
        }

        /// <summary>
        /// Same as HideChallengTaskBegin but without the disappear clip, so the panel vanishes
        /// at once.
        /// </summary>
        public void HideChallengTaskBeginImmediate()
        {
            for (int i = 0; i < 3; i++)
            {
                tasknomal[i].Find("Toggle").GetComponent<UIToggle>().value = (i == 0);
            }

            Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(),"challegeTask_challegeBegin", 0.0F);
            Main.instance.AnimationSample(_tChallengBegin.GetComponent<Animation>(),"challegeTask_challegeBegin_disappear", 0.0F);
            _tChallengBegin.gameObject.SetActive(false);
            _MyInfo.gameObject.SetActive(false);
            btn_back.gameObject.SetActive(false);
        }

        /// <summary>
        /// Hides and rewinds the over panel without touching the countdown, which PressBtnKnow and
        /// CancleRefreshTime manage.
        /// </summary>
        public void HideChallengTaskSucess()
        {
            _tChallengOver.Find("Fail").gameObject.SetActive(false);
            _tChallengOver.Find("Success").gameObject.SetActive(false);
            _tChallengOver.gameObject.SetActive(false);
            Main.instance.AnimationSample(_tChallengOver.GetComponent<Animation>(),"challegeTask_challegeOver", 0.0F);
        }

        /// <summary>
        /// Enables or disables Start, Skip, Close and Back together; disabled buttons use a tint
        /// with alpha 102, about 40% opacity.
        /// </summary>
        public void UpDateFlushBtnView(bool flag)
        {
            if (_view == null)
            {
                return;
            }

            SetStartBtn(flag, false);
            if (flag)
            {
                btnSkip.GetComponent<EffectButtonEvent>().isEnabled = true;
                btnClose.GetComponent<EffectButtonEvent>().isEnabled = true;
                btn_back.GetComponent<EffectButtonEvent>().isEnabled = true;
                ButtonEvent.ResetEffect();
                btn_back.GetComponent<EffectButtonEvent>().ToggleHuXiEffect(false);
                btnClose.GetComponent<EffectButtonEvent>().ToggleHuXiEffect(false);
            }
            else
            {
                btnSkip.GetComponent<EffectButtonEvent>().isEnabled = false;
                btnClose.GetComponent<EffectButtonEvent>().isEnabled = false;
                btn_back.GetComponent<EffectButtonEvent>().isEnabled = false;

                btnSkip.GetComponent<EffectButtonEvent>().DisableColor = new Color32(255, 255, 255, 102);
                btnClose.GetComponent<EffectButtonEvent>().DisableColor = new Color32(255, 255, 255, 102);
                btn_back.GetComponent<EffectButtonEvent>().DisableColor = new Color32(255, 255, 255, 102);
            }
        }

        /// <summary>
        /// With flag true, Start is enabled and, unless resetbtnEffect is false, button effects are
        /// reset with the Back and Close effect turned off again; with flag false, Start is
        /// disabled and tinted.
        /// </summary>
        private void SetStartBtn(bool flag, bool resetbtnEffect = true)
        {
            if (_view == null)
            {
                return;
            }
            if (flag)
            {
                btnStart.GetComponent<EffectButtonEvent>().isEnabled = true;
                if (resetbtnEffect)
                {
                    ButtonEvent.ResetEffect();
                    btn_back.GetComponent<EffectButtonEvent>().ToggleHuXiEffect(false);
                    btnClose.GetComponent<EffectButtonEvent>().ToggleHuXiEffect(false);
                }

            }
            else
            {
                btnStart.GetComponent<EffectButtonEvent>().isEnabled = false;
                btnStart.GetComponent<EffectButtonEvent>().DisableColor = new Color32(255, 255, 255, 102);
            }
        }

        /// <summary>
        /// Acts only on press-down: it rebuilds the stage list and then slides it in unless the
        /// appear clip is already running.
        /// </summary>
        private void OnpressOpenTaskbar(GameObject go, bool pressed)
        {
            if (pressed)
            {
                SetTaskBarActive(true);
                var t = _taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>().IsPlaying("MovingTaskGrid_appear");
                if (!t)
                {
                    OpenBar();
                }

            }
        }

        /// <summary>
        /// Acts only on press-down: it slides the list away and refreshes the collapsed button and
        /// its counts.
        /// </summary>
        private void OnPresCloseTask(GameObject go, bool pressed)
        {
            if (pressed)
            {
                CloseBar();
                SetTaskBarButtonActive(true,true);
            }
        }


        /// <summary>
        /// Starts the appear clip only when a record exists, neither grid clip is playing, and the
        /// grid's local x is 196 or more, the same x that CloseBar treats as nothing to do.
        /// </summary>
        public void OpenBar()
        {
            if (cproxy.LpChallengReWu == null)
            {
                return;
            }
            if (_taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>().IsPlaying("MovingTaskGrid_disappear"))
            {
                return;
            }
            if (_taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>().IsPlaying("MovingTaskGrid_appear"))
            {
                return;
            }
            if (_taskBar.Find("anchor/MovingTaskGrid").transform.localPosition.x < 196)
            {
                return;
            }

            Main.instance.AnimationSample(_taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>(),"MovingTaskGrid_appear",0F);
            _taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>().Play("MovingTaskGrid_appear");
        }

        /// <summary>
        /// Starts the disappear clip unless either clip is already playing or the grid's local x is
        /// exactly 196; it has no record check, so it can run before a challenge exists.
        /// </summary>
        public void CloseBar()
        {
            if (_taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>().IsPlaying("MovingTaskGrid_appear"))
            {
                return;
            }
            if (_taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>().IsPlaying("MovingTaskGrid_disappear"))
            {
                return;
            }
            if (_taskBar.Find("anchor/MovingTaskGrid").transform.localPosition.x == 196)
            {
                return;
            }
            Main.instance.AnimationSample(_taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>(),"MovingTaskGrid_disappear" ,0F);
            _taskBar.Find("anchor/MovingTaskGrid").GetComponent<Animation>().Play("MovingTaskGrid_disappear");
        }

        /// <summary>
        /// Builds a sum line from the selected tier's stage awards, for example 100, 200, 300 gives
        /// "100+200+300=" with a total of "600"; an empty row leaves the line empty and the total
        /// "0".
        /// </summary>
        public void ShowChallengTips()
        {
            if (cproxy.LpChallengReWu != null)
            {
                Main.instance.AnimationSample(_ChallengTip.GetComponent<Animation>(),"challegeTask_challegeOver", 0F);
                string temp = string.Empty;
                int temp2 = 0;
                for (int i = 0, max = cproxy.LpChallengReWu.rw_award[cproxy.LpChallengReWu.cur_item_selected].Length; i < max; i++)
                {
                    temp2 += cproxy.LpChallengReWu.rw_award[cproxy.LpChallengReWu.cur_item_selected][i];
                    temp += TarnsFormNum(cproxy.LpChallengReWu.rw_award[cproxy.LpChallengReWu.cur_item_selected][i]);
                    if (i < max - 1)
                    {
                        temp += "+";
                    }
                    else
                    {
                        temp += "=";
                    }
                }
                _ChallengTip.transform.Find("awardTable/Label_tip").GetComponent<UILabel>().text = temp;
                _ChallengTip.transform.Find("awardTable/Label_total").GetComponent<UILabel>().text = TarnsFormNum(temp2);
                // The sprite follows cur_award_type, not the selected tier's entry in
                // rw_award_type.
                _ChallengTip.transform.Find("awardTable/Sprite_award").GetComponent<UISprite>().spriteName =
                    GetTipsSpriteName(cproxy.LpChallengReWu.cur_award_type);
                _ChallengTip.transform.Find("awardTable/Sprite_award").GetComponent<UISprite>().MakePixelPerfect();

                _ChallengTip.GetComponent<Animation>().Play("challegeTask_challegeOver");
                _ChallengTip.gameObject.SetActive(true);
                // The table is flagged to re-lay itself out rather than repositioned at once.
                _ChallengTip.Find("awardTable").GetComponent<UITable>().repositionNow = true;
            }
        }

        public void CloseChallengTips()
        {
            if (_view != null)
            {
                _ChallengTip.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// This sprite set differs from GetAwardSptrteName: the names carry no tier number,
        /// except for type 1.
        /// </summary>
        private string GetTipsSpriteName(int type)
        {
            string temp = string.Empty;
            switch (type)
            {
                case 0:
                    temp = "宝箱";
                    break;
                case 1:
                    temp = "快乐豆2";
                    break;
                case 2:
                    temp = "螃蟹";
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Used both by the success close button and by the countdown reaching zero; it stops the
        /// countdown, hides the close and task bar buttons, returns to the game, then resets the
        /// record's result, so the record must be non-null.
        /// </summary>
        public void PressBtnKnow(GameObject go)
        {
            CancleRefreshTime();

            SetChallloverbtnActive(false);
            SetTaskBarButtonActive(false, true);

            CheckChalleng();

            cproxy.LpChallengReWu.ReSetLpResult();
        }

        private void SetChallloverbtnActive(bool active)
        {
            // Skips when the view is gone, since the over panel is null before Prog_InitView.
            if (_view != null)
            {
                _tChallengOver.Find("Success/Btn_close").gameObject.SetActive(active);
            }
        }
    }
}
