/*
 * Drives the championship match screen from the client's current match room, filling child panels
 * for the wait countdown, stage banners, round alerts, match progress, awards, settlement and
 * sharing. Prog_InitView caches the panels and the game and player proxies, wires the buttons and
 * builds the award list. Later calls from the owner, such as ShowWait, ShowStageAlert, ShowALert,
 * ShowInfo and ShowSettlement, each look up the match object again by the game proxy's MatchID.
 * Timed work runs in three ways: Main.lateUpdateEvent drives the wait countdown, CoroutineManager
 * handles the delayed hides and the 5-second info refresh, and coroutines on Main.instance handle
 * the wait and share steps. Share clicks hide their button row and, two frames later, call the
 * owner's delegate that matches the button name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.GameHall;
using ElteNo.CBase;
namespace BririBex {
/// <summary>
/// View controller for the championship screen. Its child panels (wait, stage, alert, message,
/// settlement, share, wait table) are shown one at a time through ShowPanel. Actions such as
/// leaving, exiting and sharing are passed out through the public Action fields, which the owner
/// assigns.
/// </summary>
public class RALREVANChampionshipVController : RALREVANViewBase{
    /// <summary>
    /// Panel transforms are looked up once in Prog_InitView by child name. Unity's Find returns
    /// null for a missing child, so a renamed child fails later, when a method touches that panel.
    /// </summary>
    Transform _wait;                              
    Transform _stage;                             
    Transform _alert;                             
    Transform _message;                           
    Transform _settlement;                        
    Transform _share;
    Transform _waitTable;                         
    bool _isCounting = true;                             
    /// <summary>
    /// Every method reads the match through this proxy's MatchID. If the registered proxy has
    /// another type, the "as" cast leaves this null.
    /// </summary>
    TordaTia.RALREVANGamePController _proxy;             
    /// <summary>
    /// Called by BackLobby from the settlement back button. While it is null, that click does
    /// nothing.
    /// </summary>
    public Action back;                        
    /// <summary>
    /// Called by Exit from the message panel's exit button.
    /// </summary>
    public Action exit;                        
    /// <summary>
    /// This and the next three delegates are called by ShareAction, chosen by the clicked button's
    /// name, two frames after the click.
    /// </summary>
    public Action shareFriend;                 
    public Action shareCircle;                 
    public Action save;                        
    public Action shareQQ;                     
    /// <summary>
    /// Read for the player's nickname on the result cards and for the player's state in
    /// SetTableWait.
    /// </summary>
    RALREVANPlayerPController _pProxy;     
    /// <summary>
    /// QR texture built from a server config entry at init. When it is null, the share texture
    /// under Panel_camera is left as it is.
    /// </summary>
    Texture2D _code;                          
    public RALREVANChampionshipVController(SSWYUIAsset asset):base(asset){}
    /// <summary>
    /// Calls the base first, then caches panels and proxies, wires buttons, builds the award rows
    /// once and applies the QR texture.
    /// </summary>
    protected override void Prog_InitView() {
        base.Prog_InitView();
        _wait = _view.transform.Find("Panel_wait");
        _stage = _view.transform.Find("Panel_stage");
        _alert = _view.transform.Find("Panel_alert");
        _message = _view.transform.Find("Panel_message");
        _settlement = _view.transform.Find("Panel_settlement");
        _share = _view.transform.Find("Panel_share");
        _waitTable = _view.transform.Find("Panel_wait_table");
        _proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
        _pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
        // This local is named back, so in this method it hides the public Action field back. The
        // local save further down hides the field save in the same way.
        GameObject back = _settlement.Find("btn_back").gameObject;
        EffectButtonEvent.SetButtonCallBack(back, true, BackLobby, false );
        GameObject share = _settlement.Find("btn_share").gameObject;
        EffectButtonEvent.SetButtonCallBack(share, true, ShowShare, false);
        GameObject return_btn = _share.Find("Container_btn/btn_return").gameObject;
        UIEventListener.Get(return_btn).onClick += ExitShare;
        GameObject friends = _share.Find("Container_btn/btn_friend").gameObject;
        EffectButtonEvent.SetButtonCallBack(friends, true, ShareClick, false);
        // Despite its name, friend holds the circle button.
        GameObject friend = _share.Find("Container_btn/btn_circle").gameObject;
        EffectButtonEvent.SetButtonCallBack(friend, true, ShareClick, false);
        GameObject save = _share.Find("Container_btn/btn_save").gameObject;
        save.gameObject.SetActive(false);
        EffectButtonEvent.SetButtonCallBack(save, true, ShareClick, false);
        GameObject qq = _share.Find("Container_btn/btn_qq").gameObject;
        qq.gameObject.SetActive(false);
        EffectButtonEvent.SetButtonCallBack(qq, true, ShareClick, false);
        // After these lines the friend and circle buttons are hidden and the save and qq buttons
        // are shown. The earlier SetActive(false) calls on save and qq are undone here.
        friends.SetActive(false);
        friend.SetActive(false);
        save.SetActive(true);
        // The save button shows its alternate sprite and label (Sprite2, Label2) and hides the
        // default pair.
        save.transform.Find("Sprite2").gameObject.SetActive(true);
        save.transform.Find("Label2").gameObject.SetActive(true);
        save.transform.Find("Sprite").gameObject.SetActive(false);
        save.transform.Find("Label").gameObject.SetActive(false);
        qq.SetActive(true);
        GameObject btn = _message.Find("btn_exit").gameObject;
        EffectButtonEvent.SetButtonCallBack(btn, false, Exit, false);
        // The award grid is filled only when a match room and this match exist at init. Nothing in
        // this class rebuilds it later.
        MatchRoom mr = XDataMessage.m_GameClient.curMatchRoom;
        ChampMatchObj obj = mr == null ? null : mr.GetMatchObj(_proxy.MatchID);
        if (obj != null)
        {
            Transform grid = _message.Find("Panel_award/Panel/Grid");
            Transform item = _message.Find("Panel_award/item");
            Transform progress = _message.Find("Panel_award/Panel_progress");
            // The scroll area's progress bar is shown only when there are more than five award
            // rows, e.g. 6 rows show it and 5 hide it.
            progress.gameObject.SetActive(obj.awarditemList.Count > 5);
            for (int i = 0; i < obj.awarditemList.Count;i++)
            {
                // Each row is a copy of the item template added under the grid. It is activated
                // only after its labels are set.
                GameObject go = NGUITools.AddChild(grid.gameObject, item.gameObject);
                // The background sprite is enabled on rows 0, 2, 4 and so on, which gives
                // alternating striped rows.
                go.GetComponent<UISprite>().enabled = (i%2==0);
                UILabel label_rank = go.transform.Find("Label_rank").GetComponent<UILabel>();
                UILabel label_msg = go.transform.Find("Label_msg").GetComponent<UILabel>();
                // Type 0 shows the free-text description. Any other type shows the value plus a
                // unit, e.g. value 500 with type 1 gives "500 快乐豆".
                if(obj.awarditemList[i].aw_type==0)
                {
                    label_msg.text = obj.awarditemList[i].aw_desc;
                }
                else
                {
                    string msg = string.Empty;
                    // In the list, every non-zero aw_type other than 1 is labelled as type 2's
                    // unit. GetAward instead reads type 2's unit from a text entry.
                    msg = obj.awarditemList[i].aw_type == 1 ? " 快乐豆" : " 螃蟹";
                    label_msg.text = obj.awarditemList[i].aw_value+msg;
                }
                // This choice follows the row index, not mc_start. Rows 0 to 2 show the first,
                // second or third icon with an empty rank text. Later rows show a range, e.g.
                // mc_start 4 and mc_end 10 give "4~10名".
                if(i>2)
                    label_rank.text = obj.awarditemList[i].mc_start + "~" + obj.awarditemList[i].mc_end+"名";
                else
                {
                    go.transform.Find("first").gameObject.SetActive(i==0);
                    // "sceond" must match the child's name exactly, because Find compares names
                    // literally.
                    go.transform.Find("sceond").gameObject.SetActive(i == 1);
                    go.transform.Find("third").gameObject.SetActive(i == 2);
                    label_rank.text = string.Empty;
                }
                go.SetActive(true);
            }
        }
        // The handler is removed before it is added, so it stays registered once even if this
        // method runs again.
        UIToggle toggle_award = _message.Find("btn_toggle/toggle_award").GetComponent<UIToggle>();
        UIEventListener.Get(toggle_award.gameObject).onActivate -= OnTogleActive;
        UIEventListener.Get(toggle_award.gameObject).onActivate += OnTogleActive;
        // The QR image is encoded from the url field of SvrConfig entry 100100025.
        _code = Main.instance.Texture2dQrCode(RALREVANAssetsManager.Instance.SvrConfig[100100025].url);
        if(_code!=null)
        {
            UITexture code = _view.transform.Find("Panel_camera/Container/share").GetComponent<UITexture>();
            code.mainTexture = _code;
        }
    }
    /// <summary>
    /// Activates only the view root. The child panels keep whatever active state they had.
    /// </summary>
    public  void ShowUI()
    {
        _view.SetActive(true);
    }
    /// <summary>
    /// Forwards the settlement back button to the owner's back delegate.
    /// </summary>
    void BackLobby(GameObject go)
    {
        if(back != null)
            back();
    }
    /// <summary>
    /// Forwards the message panel's exit button to the owner's exit delegate.
    /// </summary>
    void Exit(GameObject go)
    {
        if(exit !=null)
        {
            exit();
        }
    }
    /// <summary>
    /// Swaps the settlement panel for the share panel and shows the button row again, since
    /// ShareClick may have hidden it. It also registers the return button with ExitShare on
    /// RALREVANInputMng.instance.
    /// </summary>
    void ShowShare(GameObject go)
    {
        _settlement.gameObject.SetActive(false);
        _share.gameObject.SetActive(true);
        _share.Find("Container_btn").gameObject.SetActive(true);
        GameObject go_return = _share.Find("Container_btn/btn_return").gameObject;
        RALREVANInputMng.instance.Add(go_return, ExitShare);
    }
    /// <summary>
    /// Does the reverse of ShowShare. The go argument is not read, which lets ShareFinish pass
    /// null.
    /// </summary>
    void ExitShare(GameObject go)
    {
        _settlement.gameObject.SetActive(true);
        _share.gameObject.SetActive(false);
    }
    /// <summary>
    /// All four share buttons come here. The coroutine runs on Main.instance, and the button's name
    /// picks the action.
    /// </summary>
    void ShareClick(GameObject go)
    {
        _share.Find("Container_btn").gameObject.SetActive(false);
        Main.instance.StartCoroutine(ShareAction(go.name));
    }
    /// <summary>
    /// Compares the button name with each of the four known names. A name matching none of them, or
    /// a null delegate, does nothing, and the row stays hidden until ShowShare or ShowSettlement
    /// shows it again.
    /// </summary>
    IEnumerator ShareAction(string name)
    {
        // Waits two frames after ShareClick hid the button row. The row is then off screen
        // before the save or share callback runs, which may capture the view.
        yield return null;
        yield return null;
        if(name.Equals("btn_save") && save!=null)
        {
            save();
        }
        if (name.Equals("btn_friend") && shareFriend != null)
        {
            shareFriend();
        }
        if (name.Equals("btn_circle") && shareCircle != null)
        {
            shareCircle();
        }
        if (name.Equals("btn_qq") && shareQQ != null)
        {
            shareQQ();
        }
    }
    /// <summary>
    /// Registered on Main.lateUpdateEvent and run every late update while the wait panel counts
    /// down. It unregisters itself when the view is gone, the room or match is missing, or the
    /// start time is no longer positive. The last three cases also hide the wait panel.
    /// </summary>
    void UpdateWaitTime()
    {
        if (_view == null)
        {
            Main.lateUpdateEvent -= UpdateWaitTime;
            return;
        }
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        if (room == null)
        {
            Main.lateUpdateEvent -= UpdateWaitTime;
            _wait.gameObject.SetActive(false);
            return;
        }
        ChampMatchObj obj = room.GetMatchObj(_proxy.MatchID);
        if(obj==null)
        {
            Main.lateUpdateEvent -= UpdateWaitTime;
            _wait.gameObject.SetActive(false);
            return;
        }
        UILabel label_time = _wait.Find("root/Label_time").GetComponent<UILabel>();
        // The value is treated as seconds. For example, 125 gives minute 2 and second 5, shown as
        // "2分5秒", and 45 gives "45秒".
        int time = obj.GetGamePartStartTime();
        if(time<=0)
        {
            Main.lateUpdateEvent -= UpdateWaitTime;
            _wait.gameObject.SetActive(false);
            return;
        }
        int minute = time / 60;
        int second = time % 60;
        string tmp = string.Empty;
        if (minute > 0)
        {
            tmp = minute.ToString() + "分" + second.ToString() + "秒";
        }
        else
        {
            tmp = second.ToString() + "秒";
        }
        // The label is the text for ID 250048, a full-width colon, then the formatted time.
        label_time.text = RALREVANTextManager.Instance.GetByID("250048") + "：" + tmp;
    }
    /// <summary>
    /// Replays the stage banner from its start: it deactivates the panel, resets the background
    /// alpha to 1, stops the animation, shows the panel and plays again. With a room present it
    /// fills the title and rule text and schedules the wait table at 2 s and the hide at 4 s.
    /// Without a room the banner shows its old text and no hide is scheduled.
    /// </summary>
    public void ShowStageAlert()
    {
        _stage.gameObject.SetActive(false);
        _stage.Find("root/background").GetComponent<UITexture>().alpha = 1.0f;
        _stage.Find("root").GetComponent<Animation>().Stop();
        ShowPanel(_stage);
        _stage.Find("root").GetComponent<Animation>().Play();
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        if (room != null)
        {
            // Unlike UpdateMatchInfo, this does not check match_obj for null before reading its
            // state.
            ChampMatchObj match_obj = room.GetMatchObj(_proxy.MatchID);
            ChampMatch_State state = match_obj.match_state;
            UserChMatch_State user_state = match_obj.user_mstate;
            UILabel title = _stage.Find("root/Sprite_title/Label_title").GetComponent<UILabel>();
            UILabel label_desc = _stage.Find("root/Sprite_title/Label_desc").GetComponent<UILabel>();
            label_desc.text = string.Empty;
            switch (state)
            {
                // A state other than these four leaves the title text from the previous showing.
                case ChampMatch_State.Wait_X:
                    title.text = RALREVANTextManager.Instance.GetByID("250049");
                    break;
                case ChampMatch_State.Wait_Y:
                    title.text = RALREVANTextManager.Instance.GetByID("250050");
                    break;
                case ChampMatch_State.Wait_Z:
                    title.text = RALREVANTextManager.Instance.GetByID("250051");
                    break;
                case ChampMatch_State.Wait_W:
                    title.text = RALREVANTextManager.Instance.GetByID("250052");
                    break;
            }
            // This maps the match state to a row of rule_set. It must agree with ShowALert,
            // which uses rule_set[0] for Wait_X through rule_set[3] for Wait_W. Unlike
            // UpdateMatchInfo, there is no range check here, so any other state indexes
            // outside those rows.
            int index = (int)state-3;
            // Rule type 0 fills text 250053 with row columns 7 and 6. Type 1 fills 250054 with the
            // current part round, column 2, the current round's game count and column 3. Any other
            // type leaves the description empty.
            if(match_obj.rule_set[index][0]==0) 
            {
                label_desc.text = RALREVANTextManager.Instance.GetByID("250053", match_obj.rule_set[index][7].ToString(), match_obj.rule_set[index][6].ToString());//剩余16人，前8名晋级
            }
            else if(match_obj.rule_set[index][0]==1)
            {
                int round1 = match_obj.rule_set[index][2];
                int round2 = match_obj.rule_set[index][3];
                label_desc.text = RALREVANTextManager.Instance.GetByID("250054", match_obj.champmatch_Ranking.cur_part_round.ToString(), round1.ToString(), match_obj.champmatch_Ranking.cur_round_gamecount.ToString(), round2.ToString());//第一轮已完成0/3局，需进行3局才晋级
            }
            // Both timers start together, so the wait table appears 2 s before the banner is
            // hidden.
            CoroutineManager.Instance.Play(2.0f, ShowWaitTable);
            CoroutineManager.Instance.Play(4.0f, HideStage);
        }
    }
    /// <summary>
    /// Shows the wait table only when a match room exists and there is no current game table.
    /// </summary>
    void ShowWaitTable()
    {
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        if(room==null)return;
        if (TableMessageEvent.m_gameTable == null)
            SetTableWait(true);
    }
    /// <summary>
    /// Activates the view and sets the wait table to flag. It then forces the table hidden while
    /// the match is in a state from Wait_X to Wait_W and the player is in the Game state. That test
    /// relies on the enum's declared order, and the room is not null-checked here.
    /// </summary>
    public void SetTableWait(bool flag)
    {
        _view.SetActive(true);
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        ChampMatchObj matchObj = room.GetMatchObj(_proxy.MatchID);
        _waitTable.gameObject.SetActive(flag);
        if (matchObj.match_state >= ChampMatch_State.Wait_X && matchObj.match_state <= ChampMatch_State.Wait_W && _pProxy.MyInfo.State == RALREVANPlayerState.Game)
        {
            _waitTable.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// A true flag starts ShowWaitPeople one frame later. A false flag hides the wait panel at once
    /// and stops the countdown.
    /// </summary>
    public void ShowWait(bool flag)
    {
        _view.SetActive(true);
        if (flag)
        {
            Main.instance.StartCoroutine(ShowWaitPeople());
        }
        else
        {
            _wait.gameObject.SetActive(false);
            Main.lateUpdateEvent -= UpdateWaitTime;
        }
    }
    IEnumerator ShowWaitPeople()
    {
        // This one-frame wait must stay outside the try, because C# does not allow yield return
        // inside a try block that has a catch clause.
        yield return 0;
        try
        {
            // If the panel is already visible, only the countdown is re-registered, so its
            // animation and label are not restarted.
            if (_wait.gameObject.activeInHierarchy)
            {
                // Remove then add, so a repeated show never registers UpdateWaitTime twice on
                // the late-update event.
                Main.lateUpdateEvent -= UpdateWaitTime;
                Main.lateUpdateEvent += UpdateWaitTime;
            }
            else
            {
                // First showing: the animation is stopped before the panel is activated, then
                // played, so it starts from the beginning.
                Animation ani = _wait.Find("root").GetComponent<Animation>();
                ani.Stop();
                _wait.gameObject.SetActive(true);
                ani.Play();
                UILabel label_time = _wait.Find("root/Label").GetComponent<UILabel>();
                MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
                ChampMatchObj matchObj = room.GetMatchObj(_proxy.MatchID);
                label_time.text = RALREVANTextManager.Instance.GetByID("250090", matchObj.match_name);//正在等待 冠军赛 其他玩家开始...
                Main.lateUpdateEvent -= UpdateWaitTime;
                Main.lateUpdateEvent += UpdateWaitTime;
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Public entry for the round alert. It clears both labels, then, for the four wait states,
    /// picks the stage name text and rule row 0 to 3 and passes them to the private ShowAlert.
    /// Other states only clear the labels.
    /// </summary>
    public void ShowALert()
    {
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        if(room!=null)
        {
            ChampMatchObj match_obj = room.GetMatchObj(_proxy.MatchID);
            UILabel label_desc = _alert.Find("root/Label").GetComponent<UILabel>();
            label_desc.text = string.Empty;
            UILabel label_rule_desc = _alert.Find("root/Label_desc").GetComponent<UILabel>();
            label_rule_desc.text = string.Empty;
            ChampMatch_State state = match_obj.match_state;
            string stageName = string.Empty;
            switch (state)
            {
                case ChampMatch_State.Wait_X:
                    stageName = RALREVANTextManager.Instance.GetByID("250055");
                    ShowAlert(match_obj.rule_set[0],stageName);
                    break;
                case ChampMatch_State.Wait_Y:
                    stageName = RALREVANTextManager.Instance.GetByID("250056");
                    ShowAlert(match_obj.rule_set[1],stageName);
                    break;
                case ChampMatch_State.Wait_Z:
                    stageName = RALREVANTextManager.Instance.GetByID("250057");
                    ShowAlert(match_obj.rule_set[2],stageName);
                    break;
                case ChampMatch_State.Wait_W:
                    stageName = RALREVANTextManager.Instance.GetByID("250058");
                    ShowAlert(match_obj.rule_set[3],stageName);
                    break;
            }
        }
    }
    /// <summary>
    /// Acts only for round-based rules (rule[0] == 1). When the current round's game count is not
    /// 1, it shows the alert with round progress and the rule's column 2 and 3 values, then hides
    /// it after 2.3 s. At game 1 of a part round after the first, it shows the stage banner
    /// instead. At game 1 of round 1 nothing is shown.
    /// </summary>
    void ShowAlert(int[] rule,string stageName)
    {
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        ChampMatchObj match_obj = room.GetMatchObj(_proxy.MatchID);
        UILabel label_desc = _alert.Find("root/Label").GetComponent<UILabel>();
        label_desc.text = string.Empty;
        UILabel label_rule_desc = _alert.Find("root/Label_desc").GetComponent<UILabel>();
        label_rule_desc.text = string.Empty;
        if (rule[0] == 1)
        {
           if(match_obj.champmatch_Ranking.cur_round_gamecount!=1)
           {
                label_desc.text = stageName + RALREVANTextManager.Instance.GetByID("250059", match_obj.champmatch_Ranking.cur_part_round.ToString(), match_obj.champmatch_Ranking.cur_round_gamecount.ToString());
                label_rule_desc.text = RALREVANTextManager.Instance.GetByID("250060", rule[2].ToString(), rule[3].ToString());
                ShowPanel(_alert);
                _alert.Find("root").GetComponent<Animation>().Play();
                CoroutineManager.Instance.Play(2.3f, HideAlert);
           }
            else if(match_obj.champmatch_Ranking.cur_part_round>1)
            {
                ShowStageAlert();
            }
        }
    }
    /// <summary>
    /// Scheduled 2.3 s after ShowAlert opens the alert panel.
    /// </summary>
    void HideAlert()
    {
        _alert.gameObject.SetActive(false);
    }
    /// <summary>
    /// A true flag shows the message panel on its progress toggle and refreshes the info now. A
    /// false flag only deactivates the message panel.
    /// </summary>
    public void ShowInfo(bool flag)
    {
        if (flag)
        {
            ShowPanel(_message);
            UIToggle toggle_progress = _message.Find("btn_toggle/toggle_progress").GetComponent<UIToggle>();
            toggle_progress.value = true;
            UpdateMatchInfo();
            // After the immediate refresh, the match info is refreshed every 5 seconds, tied to
            // the message panel object. ShowSettlement stops these updates through
            // StopUpdate.
            CoroutineManager.Instance.UpdateEvent(5.0f, UpdateMatchInfo, _message.gameObject);
        }
        else
        {
            _message.gameObject.SetActive(flag);
        }
    }
    /// <summary>
    /// Registered on the award toggle. When the toggle becomes checked while the award panel is
    /// active, the award list's scroll bar goes back to 0, its start.
    /// </summary>
    void OnTogleActive(GameObject go,bool ischeck)
    {
        if(ischeck && _message.Find("Panel_award").gameObject.activeSelf)
        {
            _message.Find("Panel_award/Panel_progress/progress").GetComponent<UIScrollBar>().value = 0.0f;
        }
    }
    /// <summary>
    /// Fills the progress tab from the current match. It returns early if the room, view or match
    /// is missing, and after the title if the state maps outside rule rows 0 to 3.
    /// </summary>
    void UpdateMatchInfo()
    {
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        ChampMatchObj matchObj = room == null ? null : room.GetMatchObj(_proxy.MatchID);
        if (room == null || _view == null || matchObj==null) return;
        // When the player is traced while the info panel is visible, the settlement is shown. The
        // remaining labels are still filled below on this call.
        if (matchObj.user_mstate == UserChMatch_State.Traced && _message.gameObject.activeInHierarchy)
        {
            ShowSettlement();
        }
        UILabel title = _message.Find("title/Label").GetComponent<UILabel>();
        title.text = matchObj.match_name;
        Transform content = _message.Find("Panel_progress/alert");
        UILabel label_title = content.Find("title").GetComponent<UILabel>();
        label_title.text = string.Empty;
        int index = (int)matchObj.match_state - 3;
        if (index > 3 || index < 0) return;
        // Rule type 0 titles the card with text 250061. For type 1 the title depends on the
        // player's state: 250062 while in game, 250063 when traced, otherwise empty.
        if (matchObj.rule_set[index][0] == 0)
        {
            label_title.text = RALREVANTextManager.Instance.GetByID("250061");
        }
        else if (matchObj.rule_set[index][0] == 1)
        {
            UserChMatch_State ustate1 = matchObj.user_mstate;
            if (ustate1 == UserChMatch_State.InGame)
            {
                label_title.text = RALREVANTextManager.Instance.GetByID("250062");
            }
            else if (ustate1 == UserChMatch_State.Traced)
            {
                label_title.text = RALREVANTextManager.Instance.GetByID("250063");
            }
        }
        UILabel label_rank = content.Find("Label_rank").GetComponent<UILabel>();
        UILabel label_descstart = content.Find("Label_descstart").GetComponent<UILabel>();
        UILabel label_ju = content.Find("Label_ju").GetComponent<UILabel>();
        UILabel label_lun = content.Find("Label_lun").GetComponent<UILabel>();
        if (matchObj.rule_set[index][0] == 0)
        {
            // Elimination rules show my_ranking out of live_count, e.g. "12/40".
            label_rank.text = matchObj.champmatch_Ranking.my_ranking.ToString() + "/" + matchObj.champmatch_Ranking.live_count.ToString();
            label_descstart.text = "剩余";//剩余 x人
            label_ju.text = string.Empty;
            label_lun.text = string.Empty;
        }
        else
        {
            // Round rules show the GetRank position out of the table size. For example,
            // table_ranking {3,0,5,2} gives "2/4", and rule column 2 of 3 makes the round label
            // "/3".
            int currank = GetRank(matchObj.champmatch_Ranking.table_ranking);
            label_rank.text = currank.ToString() + "/" + matchObj.champmatch_Ranking.table_ranking.Length.ToString();
            label_descstart.text = "轮，剩余";//第 x轮，剩余 y，局 x/x轮
            label_ju.text = matchObj.champmatch_Ranking.cur_part_round.ToString();
            label_lun.text = "/" + matchObj.rule_set[index][2].ToString();
        }
        UILabel label_score = content.Find("Label_score").GetComponent<UILabel>();
        label_score.text = matchObj.champmatch_Ranking.my_score.ToString();
        UILabel label_count = content.Find("Label_count").GetComponent<UILabel>();
        label_count.text = matchObj.champmatch_Ranking.left_tablecount.ToString();
        UILabel label_desc = _message.Find("Panel_progress/Label_desc").GetComponent<UILabel>();
        label_desc.text = RALREVANTextManager.Instance.GetByID("250074");
        // Step 1 shows the registered user count. Steps 2 to 4 show column 7 of rule rows 0, 1 and
        // 2, whatever the current state.
        UILabel label_num = _message.Find("Panel_progress/step1/Label_num").GetComponent<UILabel>();
        label_num.text = matchObj.bm_user_count.ToString()+"人";
        Transform step2 = _message.Find("Panel_progress/step2");
        UILabel label_num2 = step2.Find("Label_num").GetComponent<UILabel>();
        label_num2.text = matchObj.rule_set[0][7].ToString()+"人";
        Transform step3 = _message.Find("Panel_progress/step3");
        UILabel label_num3 = step3.Find("Label_num").GetComponent<UILabel>();
        label_num3.text = matchObj.rule_set[1][7].ToString()+"人";
        Transform step4 = _message.Find("Panel_progress/step4");
        UILabel label_num4 = step4.Find("Label_num").GetComponent<UILabel>();
        label_num4.text = matchObj.rule_set[2][7].ToString()+"人";
        Transform state1 = content.Find("state");
        Transform state2 = step2.Find("state");
        Transform state3 = step3.Find("state");
        UISprite sprite = _message.Find("Panel_progress/progress/Sprite").GetComponent<UISprite>();
        ChampMatch_State state = matchObj.match_state;
        // The progress bar width is 246 for Wait_X, 446 for Wait_Y, and 646 for Wait_Z and Wait_W.
        // Any other state keeps the previous layout and width.
        int base_width = 246;
        switch(state)
        {
            case ChampMatch_State.Wait_X:
                content.localPosition = new Vector3(state1.localPosition.x,content.localPosition.y,content.localPosition.z);
                step2.localPosition = new Vector3(state2.localPosition.x, step2.localPosition.y, step2.localPosition.z);
                step3.localPosition = new Vector3(state3.localPosition.x, step3.localPosition.y, step3.localPosition.z);
                // Step 2 is marked finished from Wait_Y on and step 3 from Wait_Z on. Step 4 stays
                // in its doing look in all four states.
                step2.Find("doing").gameObject.SetActive(true);
                step2.Find("finish").gameObject.SetActive(false);
                step3.Find("doing").gameObject.SetActive(true);
                step3.Find("finish").gameObject.SetActive(false);
                step4.Find("doing").gameObject.SetActive(true);
                step4.Find("finish").gameObject.SetActive(false);
                sprite.width = base_width;
                break;
            case ChampMatch_State.Wait_Y:
                content.localPosition = new Vector3(state1.localPosition.y, content.localPosition.y, content.localPosition.z);
                step2.localPosition = new Vector3(state2.localPosition.y, step2.localPosition.y, step2.localPosition.z);
                step3.localPosition = new Vector3(state3.localPosition.x, step3.localPosition.y, step3.localPosition.z);
                step2.Find("doing").gameObject.SetActive(false);
                step2.Find("finish").gameObject.SetActive(true);
                step3.Find("doing").gameObject.SetActive(true);
                step3.Find("finish").gameObject.SetActive(false);
                step4.Find("doing").gameObject.SetActive(true);
                step4.Find("finish").gameObject.SetActive(false);
                sprite.width = base_width+200;
                break;
            case ChampMatch_State.Wait_Z:
                content.localPosition = new Vector3(state1.localPosition.z, content.localPosition.y, content.localPosition.z);
                step2.localPosition = new Vector3(state2.localPosition.y, step2.localPosition.y, step2.localPosition.z);
                step3.localPosition = new Vector3(state3.localPosition.y, step3.localPosition.y, step3.localPosition.z);
                step2.Find("doing").gameObject.SetActive(false);
                step2.Find("finish").gameObject.SetActive(true);
                step3.Find("doing").gameObject.SetActive(false);
                step3.Find("finish").gameObject.SetActive(true);
                step4.Find("doing").gameObject.SetActive(true);
                step4.Find("finish").gameObject.SetActive(false);
                sprite.width = base_width+400;
                break;
            case ChampMatch_State.Wait_W:
                content.localPosition = new Vector3(state1.localPosition.z, content.localPosition.y, content.localPosition.z);
                step2.localPosition = new Vector3(state2.localPosition.y, step2.localPosition.y, step2.localPosition.z);
                step3.localPosition = new Vector3(state3.localPosition.y, step3.localPosition.y, step3.localPosition.z);
                step2.Find("doing").gameObject.SetActive(false);
                step2.Find("finish").gameObject.SetActive(true);
                step3.Find("doing").gameObject.SetActive(false);
                step3.Find("finish").gameObject.SetActive(true);
                step4.Find("doing").gameObject.SetActive(true);
                step4.Find("finish").gameObject.SetActive(false);
                sprite.width = base_width+400;
                break;
        }
    }
    /// <summary>
    /// Scans the whole table and returns the 1-based position of the last zero entry, or -1 if
    /// there is none. For example, {4,0,7,0} returns 4.
    /// </summary>
    int GetRank(int[] table)
    {
        int r = -1;
        for (int i = 0; i < table.Length; i++)
        {
            if (table[i] == 0)
            {
                r = i + 1;
            }
        }
        return r;
    }
    /// <summary>
    /// False before the panels are cached. Otherwise it uses activeSelf, so it stays true while the
    /// settlement panel is active even if the view root is hidden.
    /// </summary>
    public bool IsShowChampionShipSettlement
    {
        get {
            if (_settlement == null)
                return false;
            return _settlement.gameObject.activeSelf;
        }
    }
    /// <summary>
    /// Shows the final result from the live match data. It returns if the room or match is missing,
    /// otherwise it stops the CoroutineManager updates and the background sound. It then fills
    /// three identical result cards, in the settlement panel, the share container and the
    /// Panel_camera container, so a change to one card's layout must be made in all three.
    /// </summary>
    public void ShowSettlement()
    {
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        ChampMatchObj matchObj = room == null ? null : room.GetMatchObj(_proxy.MatchID);
        if (room == null || matchObj == null) return;
        CoroutineManager.Instance.StopUpdate();
        ZalvaFenSoundPlay.Instance.StopBackgroundSound();
        // ShowPanel toggles its target off and on. Skipping it when the panel is already visible
        // avoids that restart, while a visible share panel is hidden by the switch.
        if (!_settlement.gameObject.activeInHierarchy)
        {
            ShowPanel(_settlement);
        }
        Transform trans = _settlement;
        UILabel label_name = trans.Find("Label_name").GetComponent<UILabel>();
        label_name.text = RALREVANTextManager.Instance.GetByID("250065") + _pProxy.MyInfo.Nick + "：";
        UILabel label_desc = trans.Find("Label_desc").GetComponent<UILabel>(); 
        label_desc.text = RALREVANTextManager.Instance.GetByID("250064", RALREVANTextManager.Instance.GameTypeString, matchObj.match_name, matchObj.bm_user_count.ToString());//东莞减庄麻将 \n冠军赛（决赛） 共计199人比赛    
        UILabel label_rank = trans.Find("Label_rank").GetComponent<UILabel>();                                                                                                                                 //名次：暂无
        // Only the settlement card's rank label plays its animation. The two copies are set
        // without it.
        label_rank.GetComponent<Animation>().Play();
        label_rank.text = matchObj.champmatch_Ranking.my_ranking.ToString();
        UILabel label_award = trans.Find("Label_award").GetComponent<UILabel>();                                                                 //奖品：暂无
        label_award.text = GetAward(matchObj.champmatch_Ranking.my_ranking,matchObj);
        UILabel label_time = trans.Find("Label_time").GetComponent<UILabel>();
        // The time is the device's local time when this runs, e.g. "yyyy-MM-dd HH:mm" gives the
        // form 2-digit hour and minute after the date.
        label_time.text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        trans = _share.Find("Container");
        label_name = trans.Find("Label_name").GetComponent<UILabel>();
        label_name.text = RALREVANTextManager.Instance.GetByID("250065") + _pProxy.MyInfo.Nick + "：";
        label_desc = trans.Find("Label_desc").GetComponent<UILabel>();
        label_desc.text = RALREVANTextManager.Instance.GetByID("250064", RALREVANTextManager.Instance.GameTypeString, matchObj.match_name, matchObj.bm_user_count.ToString());//东莞减庄麻将 \n冠军赛（决赛） 共计199人比赛    
        label_rank = trans.Find("Label_rank").GetComponent<UILabel>();                                                                                                                                 //名次：暂无
        label_rank.text = matchObj.champmatch_Ranking.my_ranking.ToString();
        label_award = trans.Find("Label_award").GetComponent<UILabel>();                                                                 //奖品：暂无
        label_award.text = GetAward(matchObj.champmatch_Ranking.my_ranking, matchObj);
        label_time = trans.Find("Label_time").GetComponent<UILabel>();
        label_time.text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        // The third copy lives under Panel_camera, next to the camera returned by GetCamera and
        // the QR texture.
        trans = _view.transform.Find("Panel_camera/Container");
        label_name = trans.Find("Label_name").GetComponent<UILabel>();
        label_name.text = RALREVANTextManager.Instance.GetByID("250065") + _pProxy.MyInfo.Nick + "：";
        label_desc = trans.Find("Label_desc").GetComponent<UILabel>();
        label_desc.text = RALREVANTextManager.Instance.GetByID("250064", RALREVANTextManager.Instance.GameTypeString, matchObj.match_name, matchObj.bm_user_count.ToString());//东莞减庄麻将 \n冠军赛（决赛） 共计199人比赛    
        label_rank = trans.Find("Label_rank").GetComponent<UILabel>();                                                                                                                                 //名次：暂无
        label_rank.text = matchObj.champmatch_Ranking.my_ranking.ToString();
        label_award = trans.Find("Label_award").GetComponent<UILabel>();                                                                 //奖品：暂无
        label_award.text = GetAward(matchObj.champmatch_Ranking.my_ranking, matchObj);
        label_time = trans.Find("Label_time").GetComponent<UILabel>();
        label_time.text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        // Shows the share button row again, which ShareClick hides.
        _share.Find("Container_btn").gameObject.SetActive(true);
    }
    /// <summary>
    /// Same three cards, filled from a comma-separated message. Field 1 is the match name, 2 the
    /// user count, 3 the rank and 4 the time text, and field 0 is not read. Fewer than five fields
    /// throw, and a rank that is not an integer makes Convert.ToInt32 throw.
    /// </summary>
    public void ShowSettlement(string msg)
    {
        CoroutineManager.Instance.StopUpdate();
        ZalvaFenSoundPlay.Instance.StopBackgroundSound();
        if (!_settlement.gameObject.activeInHierarchy)
        {
            ShowPanel(_settlement);
        }
        // Example: "a,Final,199,3,12:30" shows match Final, 199 players, rank "3", the award for
        // rank 3 and time "12:30".
        string[] msgs = msg.Split(',');
        Transform trans = _settlement;
        UILabel label_name = trans.Find("Label_name").GetComponent<UILabel>();
        label_name.text = RALREVANTextManager.Instance.GetByID("250065") + _pProxy.MyInfo.Nick + "：";
        UILabel label_desc = trans.Find("Label_desc").GetComponent<UILabel>();
        label_desc.text = RALREVANTextManager.Instance.GetByID("250064", RALREVANTextManager.Instance.GameTypeString, msgs[1], msgs[2]);//东莞减庄麻将 \n冠军赛（决赛） 共计199人比赛    
        UILabel label_rank = trans.Find("Label_rank").GetComponent<UILabel>();                                                                                                                                 //名次：暂无
        label_rank.text = msgs[3];
        label_rank.GetComponent<Animation>().Play();
        UILabel label_award = trans.Find("Label_award").GetComponent<UILabel>();                                                                 //奖品：暂无
        MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
        // The award still comes from the live match, so with no room or match GetAward returns an
        // empty string and the award labels stay blank.
        ChampMatchObj matchObj = room == null ? null : room.GetMatchObj(_proxy.MatchID);
        label_award.text = GetAward(Convert.ToInt32(msgs[3]),matchObj);
        UILabel label_time = trans.Find("Label_time").GetComponent<UILabel>();
        label_time.text = msgs[4];
        trans = _share.Find("Container");
        label_name = trans.Find("Label_name").GetComponent<UILabel>();
        label_name.text = RALREVANTextManager.Instance.GetByID("250065") + _pProxy.MyInfo.Nick + "：";
        label_desc = trans.Find("Label_desc").GetComponent<UILabel>();
        label_desc.text = RALREVANTextManager.Instance.GetByID("250064", RALREVANTextManager.Instance.GameTypeString, msgs[1], msgs[2]);//东莞减庄麻将 \n冠军赛（决赛） 共计199人比赛    
        label_rank = trans.Find("Label_rank").GetComponent<UILabel>();                                                                                                                                 //名次：暂无
        label_rank.text = msgs[3];
        label_award = trans.Find("Label_award").GetComponent<UILabel>();                                                                 //奖品：暂无
        label_award.text = GetAward(Convert.ToInt32(msgs[3]), matchObj);
        label_time = trans.Find("Label_time").GetComponent<UILabel>();
        label_time.text = msgs[4];
        trans = _view.transform.Find("Panel_camera/Container");
        label_name = trans.Find("Label_name").GetComponent<UILabel>();
        label_name.text = RALREVANTextManager.Instance.GetByID("250065") + _pProxy.MyInfo.Nick + "：";
        label_desc = trans.Find("Label_desc").GetComponent<UILabel>();
        label_desc.text = RALREVANTextManager.Instance.GetByID("250064", RALREVANTextManager.Instance.GameTypeString, msgs[1], msgs[2]);//东莞减庄麻将 \n冠军赛（决赛） 共计199人比赛    
        label_rank = trans.Find("Label_rank").GetComponent<UILabel>();                                                                                                                                 //名次：暂无
        label_rank.text = msgs[3];
        label_award = trans.Find("Label_award").GetComponent<UILabel>();                                                                 //奖品：暂无
        label_award.text = GetAward(Convert.ToInt32(msgs[3]), matchObj);
        label_time = trans.Find("Label_time").GetComponent<UILabel>();
        label_time.text = msgs[4];
        _share.Find("Container_btn").gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns the award of the first item whose inclusive range mc_start to mc_end contains rank.
    /// The prefix is added only when the text is non-empty. For example, with items 1..1 type 1
    /// value 1000 and 2..3 type 0 "X", rank 2 gives "获得奖品：X" and rank 9 gives "".
    /// </summary>
    string GetAward(int rank,ChampMatchObj matchObj)
    {
        string ret = string.Empty;
        if (matchObj == null) return ret;
        foreach(Match_Award_Item item in matchObj.awarditemList)
        {
            if(rank>=item.mc_start && rank<=item.mc_end)
            {
                if(item.aw_type ==0)
                {
                    ret = item.aw_desc;
                }
                else if(item.aw_type ==1)
                {
                    // Type 2's unit comes from text 260009. Other types match the range but leave
                    // the text empty, which still stops the search.
                    ret = item.aw_value.ToString() + "快乐豆";
                }
                else if (item.aw_type == 2)
                {
                    ret = item.aw_value.ToString() + RALREVANTextManager.Instance.GetByID("260009");
                }
                break;
            }
        }
        if(!string.IsNullOrEmpty(ret))
        {
            ret = "获得奖品：" + ret;
        }
        return ret;
    }
    /// <summary>
    /// Activates the view, then walks its direct children and leaves only tShow active. That also
    /// hides Panel_camera and the wait table. Deactivating tShow first means it always goes from
    /// inactive to active, so its enable-time behaviour runs again even if it was already visible.
    /// </summary>
    void ShowPanel(Transform tShow)
    {
        _view.SetActive(true);
        tShow.gameObject.SetActive(false);
        foreach (Transform ta in _view.transform)
        {
            if (ta == tShow)
            {
                ta.gameObject.SetActive(true);
            }
            else
            {
                ta.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Adds nothing to the base teardown. Handlers on Main.lateUpdateEvent are not removed here.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
    }
    /// <summary>
    /// Deactivates every direct child of the view before the base hide, so the next ShowPanel or
    /// ShowUI starts from all panels hidden.
    /// </summary>
    public override void Hide()
    {
        if (_view != null)
        {
            foreach (Transform ta in _view.transform)
            {
                ta.gameObject.SetActive(false);
            }
        }
        base.Hide();
    }
    /// <summary>
    /// Scheduled 4 s after ShowStageAlert.
    /// </summary>
    void HideStage()
    {
        _stage.gameObject.SetActive(false);
    }
    /// <summary>
    /// Lets the owner return from the share panel to the settlement panel once sharing has
    /// finished.
    /// </summary>
    public void ShareFinish()
    {
        ExitShare(null);
    }
    /// <summary>
    /// Shows or hides the Panel_camera card. The next ShowPanel call hides it again.
    /// </summary>
    public void SetShareUI(bool flag)
    {
        GameObject obj = _view.transform.Find("Panel_camera").gameObject;
        obj.SetActive(flag);
    }
    /// <summary>
    /// Looks up the camera under Panel_camera on every call. Nothing is cached, so a missing child
    /// throws here.
    /// </summary>
    public UnityEngine.Camera GetCamera()
    {
        return _view.transform.Find("Panel_camera/Camera").GetComponent<UnityEngine.Camera>();
    }
}
}
