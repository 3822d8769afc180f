/*
 * Builds and drives a scrollable task list in an NGUI panel. Prog_InitView looks up the panel's
 * child transforms and wires the close button, and CreatTaskList destroys any old rows and clones
 * a template row for each task. Each row keeps its task's ids in hidden labels. The click handlers
 * later read those labels back from the clicked button's parent and raise the public Action
 * callbacks, doing nothing when a callback is unset. Per-row countdown minutes are also kept in a
 * label, which DataTime, while attached to Main.updateEvent, decrements once every 60 seconds and
 * reformats with ConversionTime.
 */
#region Using Libraries

using ElteNo.CBase;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#endregion

namespace BririBex
{
    // PRQA S 3053 ++
    public class RALREVANTaskVController : RALREVANViewBase
    {
        #region Fields

        /// <summary>
        /// Set by ShowUI when it is called before the view exists, so that Prog_InitView can
        /// activate the view once it has been built.
        /// </summary>
        private bool _isShow;
        private Transform _panel;

        // ui回调
        public Action close;
        public Action<GameObject> close111;
        public Action<string> flicking;
        public Action<string> receive;
        public Action<string> sendtofliking;
        public Action<string> stroe;
        public Action<string, string, string> game;
        public Action<string> mallgoods;

        // UI预知找点引用
        private Transform UiSlider;
        /// <summary>
        /// Template row found at child "0" of TaskPanel; CreatTaskList clones it once per task.
        /// </summary>
        private Transform ItemPrefab;
        private Transform Nothing_BK;
        private Transform BK3;

        // 按鈕引用
        private Transform CloseBtn;

        private Transform Table;

        /// <summary>
        /// Rows made by the last CreatTaskList call; DestroyItemList and SendTimerChange both walk
        /// this list.
        /// </summary>
        private List<GameObject> ItemList = new List<GameObject>();

        /// <summary>
        /// Seconds accumulated by DataTime since the last one-minute tick.
        /// </summary>
        private float timer = 0f;    //计时器

        /// <summary>
        /// Placeholder icon given to every row before its web texture is requested.
        /// </summary>
        private Texture2D loading;   //加载图专用

        public event Function function;

        #endregion

        public RALREVANTaskVController(SSWYUIAsset asset) : base(asset)
        {
        }

        #region Protected Methods

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // All lookups below are relative to the view root, so the prefab must keep these
            // TaskPanel paths; Find returns null for a missing path and the later member access
            // would throw.
            _panel = _view.transform;
            Nothing_BK = _panel.Find("TaskPanel/Nothing_BK");
            BK3 = _panel.Find("TaskPanel/Nothing_BK");
            UiSlider = _panel.Find("TaskPanel/UiSlider");
            CloseBtn = _panel.Find("TaskPanel/CloseBtn");
            ItemPrefab = _panel.Find("TaskPanel/0");

            //设置按钮事件
            EffectButtonEvent.Get(CloseBtn.gameObject).SetTarget(CloseBtn.gameObject);
            // Close runs when the button's tween finishes, not at the moment of the press.
            EffectButtonEvent.Get(CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(Close);
            EffectButtonEvent.Get(CloseBtn.gameObject).IsPressTruePlaySound = false;

            Table = _panel.Find("TaskPanel/Panel/SelectTaskScroll/Table");
            loading = Resources.Load("load/loading") as Texture2D;
            // The same Close handler is also registered with RALREVANInputMng against the button
            // object.
            RALREVANInputMng.instance.Add(CloseBtn.gameObject, Close);

            // Honours a ShowUI request that arrived before the view existed.
            if (_isShow)
            {
                _view.SetActive(true);
            }

            SSWYUIMask.Instance.Lock("TaskMediator", 20);
        }

        public void ShowUI()
        {
            // With no view yet, only the flag is recorded and Prog_InitView does the activation
            // later.
            if (_view == null)
            {
                _isShow = true;
            }
            else
            {
                _view.SetActive(true);
            }
        }

        #endregion

        public void CreatTaskList(List<TaskItem> task_list)
        {
            // Old rows are destroyed first, so repeated calls replace the list rather than append
            // to it; an empty list then only shows the Nothing_BK placeholder.
            DestroyItemList();
            if (task_list.Count < 1)
            {
                Nothing_BK.gameObject.SetActive(true);
                return;
            }
            Nothing_BK.gameObject.SetActive(false);
            for (int i = 0; i < task_list.Count; i++)
            {
                //创建item
                GameObject go = GameObject.Instantiate(ItemPrefab.gameObject) as GameObject;
                // Parenting to Table and resetting position and scale lets UITable place the row;
                // the layout pass is requested once, after the loop.
                go.transform.parent = Table;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                // Single-digit indexes get a leading zero, so index 3 is named "03" and index 12
                // stays "12".
                if (i.ToString().Length == 1)
                {
                    go.name = "0" + i.ToString();
                }
                else
                {
                    go.name = i.ToString();
                }
                //设置item各项属性
                go.transform.Find("Icon").GetComponent<UITexture>().mainTexture = loading;
                // Type 0 rows build the icon URL from goods_id; all other types use task_icon_id
                // and the version, e.g. icon 5 with version 2 gives "/taskImg/5_2.png".
                if (task_list[i].task_type == 0)
                {
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(go.transform.Find("Icon").gameObject, RALREVANEntry.getIconPath + "/jpImg/" + task_list[i].goods_id + "/taskicon.png", task_list[i].task_icon_vesion, null, null);
                }
                else
                {
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(go.transform.Find("Icon").gameObject, RALREVANEntry.getIconPath + "/taskImg/" + task_list[i].task_icon_id + "_" + task_list[i].task_icon_vesion + ".png", task_list[i].task_icon_vesion, null, null);
                }
                go.transform.Find("taskid").GetComponent<UILabel>().text = task_list[i].task_id.ToString();
                go.transform.Find("TaskName").GetComponent<UILabel>().text = task_list[i].task_title;
                go.transform.Find("roomid").GetComponent<UILabel>().text = task_list[i].room_id.ToString();
                go.transform.Find("gameid").GetComponent<UILabel>().text = task_list[i].gameid;
                go.transform.Find("goodsid").GetComponent<UILabel>().text = task_list[i].goods_id.ToString();
                go.transform.Find("shopid").GetComponent<UILabel>().text = task_list[i].shop_id.ToString();
                // A "tickets" label of "3" is stored when the room has a match ticket, otherwise
                // "1"; JumpToGame reads this label back and passes it on.
                if (MyTableInfo.GetMatchTicket(task_list[i].gameid, task_list[i].room_id) > 0)
                {
                    go.transform.Find("tickets").GetComponent<UILabel>().text = "3";
                }
                else
                {
                    go.transform.Find("tickets").GetComponent<UILabel>().text = "1";
                }
                //设置状态对应的按钮状态
                GameObject btn1 = go.transform.Find("Submit").gameObject;
                GameObject btn2 = go.transform.Find("Quick").gameObject;
                // States 0 to 4 all defer to SetBtnState; any other state hides both buttons.
                switch (task_list[i].task_state)
                {
                    case 0:
                        SetBtnState(task_list[i].task_state, task_list[i].task_type, btn1, btn2);
                        break;
                    case 1:
                        SetBtnState(task_list[i].task_state, task_list[i].task_type, btn1, btn2);
                        break;
                    case 2:
                        SetBtnState(task_list[i].task_state, task_list[i].task_type, btn1, btn2);
                        break;
                    case 3:
                        SetBtnState(task_list[i].task_state, task_list[i].task_type, btn1, btn2);
                        break;
                    case 4:
                        SetBtnState(task_list[i].task_state, task_list[i].task_type, btn1, btn2);
                        break;
                    default:
                        btn1.SetActive(false);
                        btn2.SetActive(false);
                        break;
                }
                //设置按钮功能
                switch (task_list[i].task_type)
                {
                    // The type picks the handler pair: type 0 gets SendToFlicjing and
                    // JumpToFlicking, while types 1 to 4 all claim through ReceiveBtnEvent but
                    // jump to the mall, the store or a game; other types get no handlers.
                    case 0://有料
                        SetBtnFunctionality(task_list[i].task_state, btn1, btn2, SendToFlicjing, JumpToFlicking);
                        break;
                    case 1://道具
                        SetBtnFunctionality(task_list[i].task_state, btn1, btn2, ReceiveBtnEvent, JumpToMall);
                        break;
                    case 2://码子
                        SetBtnFunctionality(task_list[i].task_state, btn1, btn2, ReceiveBtnEvent, JumpToStore);
                        break;
                    case 3://局数
                        SetBtnFunctionality(task_list[i].task_state, btn1, btn2, ReceiveBtnEvent, JumpToGame);
                        break;
                    case 4://红包赛局数
                        SetBtnFunctionality(task_list[i].task_state, btn1, btn2, ReceiveBtnEvent, JumpToGame);
                        break;
                    default:
                        break;
                }
                //进度
                SetProgressBar(go.transform.Find("ProgressBar").GetComponent<UIProgressBar>(), task_list[i].cur_value, task_list[i].max_value);
                go.transform.Find("Progress_text").Find("molecular").GetComponent<UILabel>().text = task_list[i].cur_value.ToString();
                go.transform.Find("Progress_text").Find("denominator").GetComponent<UILabel>().text = task_list[i].max_value.ToString();
                //计时器相关
                go.transform.Find("Submit/timer/timer").GetComponent<UILabel>().text = task_list[i].ex_time.ToString();
                // Expired rows show Overdue and hide both buttons, overriding whatever SetBtnState
                // chose above.
                if (task_list[i].ex_time <= 0)
                {
                    go.transform.Find("timer").gameObject.SetActive(false);
                    go.transform.Find("Overdue").gameObject.SetActive(true);
                    go.transform.Find("Submit").gameObject.SetActive(false);
                    go.transform.Find("Quick").gameObject.SetActive(false);
                }
                else
                {
                    go.transform.Find("timer").gameObject.SetActive(true);
                    go.transform.Find("timer/text").GetComponent<UILabel>().text = ConversionTime(task_list[i].ex_time.ToString());
                    go.transform.Find("Overdue").gameObject.SetActive(false);
                }
                //添加进Table
                ItemList.Add(go);
            }
            // repositionNow makes UITable lay out the newly added children.
            Table.GetComponent<UITable>().repositionNow = true;
            //SliderSetVal就不需要取消UI update来报无效引用异常了
            Main.instance.StartCoroutine(SliderSetVal());
        }

        //进度条赋值
        IEnumerator SliderSetVal()
        {
            // The loop body runs once: it waits 0.03 seconds, resets the slider to 0 if the view
            // still exists, then breaks. The coroutine runs on Main.instance rather than on this
            // controller.
            float _speed = 0.03f;
            while(true == true)
            {
                yield return new WaitForSeconds(_speed);
                if (_view != null)
                {
                    // PRQA S 3270 ++
                    UiSlider.GetComponent<UISlider>().value = 0;
                    // PRQA S 3270 --
                }
                break;
            }
        }

        private void DestroyItemList()
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                // Unity defers Object.Destroy to the end of the frame, so old rows can still sit
                // under Table while new ones are added in the same frame.
                UnityEngine.Object.Destroy(ItemList[i]);
            }
            ItemList.Clear();
        }

        private void SetProgressBar(UIProgressBar pbar, float molecular, float denominator)
        {
            // Fill is the current/target fraction in float division, e.g. 3 of 5 gives 0.6.
            pbar.value = molecular / denominator;
        }

        //奖励按钮事件
        private void GetTheRewardsEvent(GameObject go)
        {
        }

        //时间格式转换
        private string ConversionTime(string str)
        {
            // The input is a count of minutes, split into days, hours and leftover minutes; 1500
            // gives day 1, hour 1, min 0, which prints "1天1小时".
            int i = int.Parse(str);
            int day = i / (24 * 60);
            int hour = (i - day * 24 * 60) / 60;
            int min = i - day * 24 * 60 - hour * 60;
            str = string.Empty;
            // At most two units are shown. With both days and hours set, minutes are dropped, so
            // 1501 also prints "1天1小时", and 1441 skips the zero hour and prints "1天1分钟".
            if (day != 0 && hour != 0)
            {
                str = day + "天" + hour + "小时";
            }
            else if (day != 0 && min != 0)
            {
                str = day + "天" + min + "分钟";
            }
            else if (hour != 0 && min != 0)
            {
                str = hour + "小时" + min + "分钟";
            }
            else if (day != 0)
            {
                str = day + "天";
            }
            else if (hour != 0)
            {
                str = hour + "小时";
            }
            else if (min != 0)
            {
                str = min + "分钟";
            }
            return str;
        }

        //计时器
        private void DataTime()
        {
            // Frame time adds up until a full minute has passed; the counter then resets to 0
            // rather than carrying over the excess.
            timer += UnityEngine.Time.deltaTime;
            if (timer >= 60)
            {
                SendTimerChange();
                timer = 0;
            }
        }

        //计时器改变数据
        private void SendTimerChange()
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                GameObject go = ItemList[i].gameObject;
                // Each row's minute count is read back from its label, decremented by one, written
                // back and reformatted.
                int num = int.Parse(go.transform.Find("Submit/timer/timer").GetComponent<UILabel>().text);
                num -= 1;
                go.transform.Find("Submit/timer/timer").GetComponent<UILabel>().text = num.ToString();
                go.transform.Find("timer/text").GetComponent<UILabel>().text = ConversionTime(num.ToString());
            }
        }

        public void RemoveUpdateEvent()
        {
            // Unsubscribes DataTime from the per-frame update event; callers should invoke
            // this when the view goes away so the countdown stops touching destroyed items.
            Main.updateEvent -= DataTime;
        }

        //关闭按钮事件
        private void Close(GameObject go)
        {
            if (close!=null)
            {
                close();
            }
        }

        //按钮状态
        private void SetBtnState(int state, int tasktype, GameObject Submitbtn, GameObject Quickbtn)
        {
            // States above 2 count as claimable: Submit is shown with "兑换" for type 0 and "领奖"
            // otherwise. Below that, types above 0 show Quick as "做任务" and type 0 shows neither
            // button.
            if (state > 2) //可以领取
            {
                if (tasktype == 0)
                {
                    Submitbtn.transform.Find("text").GetComponent<UILabel>().text = "兑换";
                }
                else
                {
                    Submitbtn.transform.Find("text").GetComponent<UILabel>().text = "领奖";
                }
                Submitbtn.SetActive(true);
                Quickbtn.SetActive(false);
            }
            else
            {
                if (tasktype > 0)
                {
                    Submitbtn.SetActive(false);
                    Quickbtn.SetActive(true);
                    Quickbtn.transform.Find("text").GetComponent<UILabel>().text = "做任务";
                }
                else
                {
                    Submitbtn.SetActive(false);
                    Quickbtn.SetActive(false);
                }
            }
        }

        //按钮功能
        private void SetBtnFunctionality(int state, GameObject go1, GameObject go2, UIEventListener.VoidDelegate fun1, UIEventListener.VoidDelegate fun2)
        {
            // Uses the same state cut-off as SetBtnState, so the handler is attached to
            // whichever button that method made visible. Handlers are added with +=, so this must
            // run once per freshly made row.
            if (state > 2)
            {
                // Handlers are added with +=, so this must run only once per newly made row. The
                // state cut-off matches SetBtnState, which attaches the handler to the button that
                // method made visible.
                UIEventListener.Get(go1).onClick += fun1;
            }
            else
            {
                UIEventListener.Get(go2).onClick += fun2;
            }
        }

        //领取按钮功能
        private void ReceiveBtnEvent(GameObject go)   //PRQA S 3219
        {
            // The clicked button's parent is the row, whose hidden taskid label identifies the
            // task.
            string num = go.transform.parent.Find("taskid").GetComponent<UILabel>().text;
            if (receive!= null){
                receive(num);
            }
        }

        //有料按钮功能
        private void SendToFlicjing(GameObject go) //PRQA S 3219
        {
            string shopid, goodsid;
            shopid = go.transform.parent.Find("shopid").GetComponent<UILabel>().text;
            goodsid = go.transform.parent.Find("goodsid").GetComponent<UILabel>().text;
            if (sendtofliking!=null) {
                // Sent as shopid_goodsid, e.g. shop 7 and goods 12 give "7_12".
                sendtofliking(shopid + "_" + goodsid);
            }
        }

        //商城道具跳转
        public void JumpToXX(GameObject go)    //PRQA S 3219
        {

        }
        public void JumpToMall(GameObject go)    //PRQA S 3219
        {
            // Passes the name of the object that raised the click.
            string goods = go.name;
            if (mallgoods!=null)
            {
                mallgoods(goods);
            }
        }
        //码子商店跳转
        public void JumpToStore(GameObject go) //PRQA S 3219
        {
            // The store callback receives an empty string here.
            string goods = string.Empty;
            if (stroe!=null)
            {
                stroe(goods);
            }
        }
        //有料跳转
        public void JumpToFlicking(GameObject go) //PRQA S 3219
        {
            string goods = string.Empty;
            goods = go.name;
            if (flicking!=null)
                flicking(goods);
        }
        //局数跳转
        public void JumpToGame(GameObject go)      //PRQA S 3219
        {
            string gameid = null, roomid = null, tickets = null;
            // All three values come back as the label strings that CreatTaskList wrote, with
            // tickets being "3" or "1".
            gameid = go.transform.parent.Find("gameid").GetComponent<UILabel>().text;
            roomid = go.transform.parent.Find("roomid").GetComponent<UILabel>().text;
            tickets = go.transform.parent.Find("tickets").GetComponent<UILabel>().text;
            if (game!=null)
            {
                game(gameid, roomid, tickets);
            }
        }

        /// <summary>
        /// Delegate type of the public function event, taking the GameObject involved.
        /// </summary>
        public delegate void Function(GameObject go);
    }
}
// PRQA S 3053 --
