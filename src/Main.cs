/*
 * Bootstraps and drives the client as a single MonoBehaviour whose instance is exposed through a
 * static accessor. Awake quits unless the launch arguments are right and no other instance runs.
 * Start then boots the PureMVC GameFacade. Every frame, Update, LateUpdate and OnGUI fan out to
 * static event subscribers, and all of them except the download event and message pump are gated
 * by the stop-update flag. The pause and focus handlers mute audio, freeze time and time the stay
 * in background, then choose between re-login, reconnect or game recovery. Most public methods are
 * native or SDK callbacks that release UI locks by key and forward results as notifications,
 * alongside logging, upload, QR and image helpers.
 */
using XLua;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using PureMVC.Patterns;
using TordaTia;
using BririBex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using UnityEngine;
using Object = System.Object;
using Thread = System.Threading.Thread;
using Console = TordaTia.Console;

public class Main : MonoBehaviour
{
    /// <summary>
    /// When true, Update returns right after the download event and LateUpdate returns at once;
    /// OnApplicationPause sets it to the pause flag through StopUpdate.
    /// </summary>
    protected bool _bStopUpdate;
    /// <summary>
    /// Assigned only after Awake's launch checks pass, so it stays null when Awake quits early.
    /// </summary>
    static Main _singleton;

    /// <summary>
    /// Order numbers that may be credited; GetUrlSchemesResult ignores a GetWxInfo_ order whose
    /// number is not listed here.
    /// </summary>
    public static List<string> curOrderList = new List<string>();
    /// <summary>
    /// Order numbers already credited; an order number is added before crediting, so the same
    /// scheme arriving twice credits it once.
    /// </summary>
    static List<string> preOrder = new List<string>();

    bool _isLoadingGameResouse = false;
    int _cur_interface;

    /// <summary>
    /// 是否加载游戏资源中
    /// </summary>
    public bool IsLoadIngGameResouse
    {
        set { _isLoadingGameResouse = value; }
        get { return _isLoadingGameResouse; }
    }

    /// <summary>
    /// 当前UI界面枚举
    /// </summary>
    public int CurUiInterFace
    {
        get { return _cur_interface; }
    }

    public static Main instance
    {
        get { return _singleton; }
    }

    public bool GetStopUpdateValue { get { return _bStopUpdate; } }

    public bool IsMinWindow
    {
        get { return isMinWindow; }
        set { isMinWindow = value; }
    }

    public bool IsWindowFocus
    {
        get { return isWindowFocus; }
        set { isWindowFocus = value; }
    }


    float screenRotationTime = 0.0f;            // 转屏用的

    float f_UpdateInterval = 0.5F;              // 刷新间隔

    float f_LastInterval;                       // 最后一次刷新间隔

    int i_Frames = 0;                           // fps 

    /// <summary>
    /// Last time the app went to the background, first set in Awake; OnApplicationPause and
    /// CheckIntervalTime measure elapsed seconds from it.
    /// </summary>
    DateTime preTime;                           //最后一次进入后台的时间

    DateTime preFalseTime;

    const string StartUpKey = "startup";
    /// <summary>
    /// Set when a re-login is due before ClientMessageEvent.InitComplete; Update sends the re-login
    /// notification once init completes, then clears it.
    /// </summary>
    bool isDelayStartUp;
    public GameObject common;
    public UICamera uiCamera;
    public Transform scene;
    public bool isServerOn;
    public GameObject deaufltAlert;
    /// <summary>
    /// Time.time of the last touch or SetKeepScreen call; LateUpdate compares it with a 180 second
    /// idle window.
    /// </summary>
    float currentOpeatorTime;
    /// <summary>
    /// True while the idle window is being watched; cleared when the window expires or when
    /// ForceKeepScreen is set to true.
    /// </summary>
    bool isCheckKeepScreen;
    const int CHECKTIME = 180;
    /// <summary>
    /// While true, LateUpdate returns before the idle check, so the keep-screen state is never
    /// cleared by timeout.
    /// </summary>
    bool forceKeepScreen;
    /// <summary>
    /// While true, StartTimeOutCheck does nothing.
    /// </summary>
    bool isStopCheck;
    bool isMinWindow;
    bool isWindowFocus;
    /// <summary>
    /// Index 0 is the normal cursor and index 1 is shown while the left mouse button is held; both
    /// are loaded in Awake.
    /// </summary>
    Texture2D[] cursorTextures = new Texture2D[2];
    /// <summary>
    /// Marks a quit requested from Awake, so OnApplicationQuit skips the offline notification.
    /// </summary>
    bool isAwakeExitGame;
    public bool isApplicationPause;
    /// <summary>
    /// Seconds spent away, as computed by ExecDateDiff from preTime.
    /// </summary>
    float timeInterval;
    uint _maxMemory;
    int i;
    /// <summary>
    /// Set on pause and cleared on the first resume after it, so resume-only work runs once per
    /// pause.
    /// </summary>
    bool isPause;
    /// <summary>
    /// Zero until the first resume, which delays the clipboard read by 0.5 s; later resumes send
    /// the notification at once.
    /// </summary>
    int getclipboardIndex;
    string lastversionId = "0.0.0";

    // Use this for initialization
    /// <summary>
    /// 检查重复打开游戏
    /// </summary>
    void Awake()
    {
        // Needs at least three arguments with the third equal to "open"; args[0] is the
        // executable, so a bare launch quits while "exe x open" continues.
        string[] args = Environment.GetCommandLineArgs();//获取启动参数
        if (args.Length < 3)
        {
            isAwakeExitGame = true;
            // Application.Quit does not end this method, so the explicit return stops the rest of
            // Awake from running.
            Application.Quit();

            RALREVANWindowsOpeator.OpenProcess();
            return;
        }
        else
        {
            if (args[2] != "open")
            {
                isAwakeExitGame = true;
                Application.Quit();

                RALREVANWindowsOpeator.OpenProcess();
                return;
            }
        }

        // A second running instance makes this one quit the same way as bad arguments do.
        Process checkProc = RALREVANProcessCheck.GetExistProcess();
        if (checkProc != null)
        {
            isAwakeExitGame = true;
            Application.Quit();

            RALREVANWindowsOpeator.OpenProcess();
            return;
        }

        string path = Application.dataPath;
        string execpath = string.Empty;
        execpath = path.Substring(0, path.LastIndexOf("/")) + "/dapai8.exe";

        // The singleton is set only on the success path, after every quit branch has returned.
        _singleton = this;
        preTime = DateTime.Now;

        cursorTextures[0] = Resources.Load<Texture2D>("windows/mouse1");
        cursorTextures[1] = Resources.Load<Texture2D>("windows/mouse2");

        // Starts with the normal cursor; Update swaps it every frame according to the mouse
        // button.
        Cursor.SetCursor(cursorTextures[0], Vector2.zero, CursorMode.Auto);
    }

    protected void OnApplicationQuit()
    {
        // The offline notification below is sent only when Awake did not itself request the quit.
        GameFacade.Instance.End();

        UnityEngine.Debug.Log("==============================================exit");

        //发送离线
        if (!isAwakeExitGame)
        {
            GameFacade.Instance.SendNotification("WindowframeMediatorclose on off light");
        }
        // The typed user name is removed on exit, so it does not carry over to the next launch.
        if (PlayerPrefs.HasKey("input_user_name"))
        {
            PlayerPrefs.DeleteKey("input_user_name");
            PlayerPrefs.Save();
        }
    }

    // Use this for initialization
    void Start()
    {
        // The as-cast gives null if the proxy is not registered, which would throw here;
        // GetUrlSchemesResult later turns this queueing flag off again.
        RALREVANAlertPController ap = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
        ap.bCanPushToMessageQuene = true;

        this.gameObject.AddComponent<CountlyManager>();

        // The window frame show notification is sent only after the facade has started up.
        GameFacade.Instance.Startup();
        GameFacade.Instance.SendNotification("WindowframeMediatorshow");

        // fps
        f_LastInterval = Time.realtimeSinceStartup;
        i_Frames = 0;

        _bStopUpdate = false;

        // A default alert is built only when none was assigned; it is parented here at zero offset
        // and unit scale and kept hidden.
        if (deaufltAlert == null)
        {
            deaufltAlert = Instantiate(Resources.Load("alettdeaulft/Res_defaultAler_t") as GameObject);
            deaufltAlert.transform.parent = this.gameObject.transform;
            deaufltAlert.transform.localPosition = Vector3.zero;
            deaufltAlert.transform.localScale = Vector3.one;
            deaufltAlert.SetActive(false);
        }

        // Starts the keep-screen idle window that LateUpdate watches.
        SetKeepScreen();
    }

    public void InitUmengPush()
    {

    }

    /// <summary>
    /// 延时返回 大厅
    /// </summary>
    public void StartDelayBackLobby()
    {
        // The same key must be used to hide the loading view and unlock the mask, which
        // DelayBackLobby and StopDelayBackLobby both do.
        SSWYUILoading.Instance.Show("ExitGameDelayCmd", 99);
        SSWYUIMask.Instance.Lock("ExitGameDelayCmd", 100);
        // Started by name so that StopDelayBackLobby can cancel it with StopCoroutine using the
        // same string.
        StartCoroutine("DelayBackLobby");

    }

    public void StopDelayBackLobby()
    {
        SSWYUILoading.Instance.Hide("ExitGameDelayCmd");
        SSWYUIMask.Instance.UnLock("ExitGameDelayCmd");
        StopCoroutine("DelayBackLobby");
    }
    /// <summary>
    /// After 2 seconds it releases the loading view and mask, and asks to return to the lobby only
    /// while a scene is set.
    /// </summary>
    IEnumerator DelayBackLobby()
    {
        yield return new WaitForSeconds(2f);
        SSWYUILoading.Instance.Hide("ExitGameDelayCmd");
        SSWYUIMask.Instance.UnLock("ExitGameDelayCmd");
        if (Main.instance.scene != null)
        {
            GameFacade.Instance.SendNotification("back lobby");
        }
    }

    /// <summary>
    /// On gaining focus it clears the minimized flag and restores both volumes from prefs,
    /// defaulting to 1; on losing focus it mutes only if the window is already marked minimized.
    /// </summary>
    public void SetGameSoundState(bool flag)
    {
        if (flag)
        {
            isMinWindow = false;
            RALREVANAudioClipManager.Instance.SetBKSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatorbg", 1));
            RALREVANAudioClipManager.Instance.SetSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatoreffect", 1));
        }
        else
        {
            if (isMinWindow)
            {
                RALREVANAudioClipManager.Instance.SetBKSoundVal(0);
                RALREVANAudioClipManager.Instance.SetSoundVal(0);
            }
        }
    }

    public void StartAudio()
    {
        RALREVANAudioClipManager.Instance.SetBKSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatorbg", 1));
        RALREVANAudioClipManager.Instance.SetSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatoreffect", 1));
    }

    public void StopAudio()
    {
        RALREVANAudioClipManager.Instance.SetBKSoundVal(0);
        RALREVANAudioClipManager.Instance.SetSoundVal(0);
    }

    /// <summary>
    /// Lets callers without their own MonoBehaviour wait on a coroutine or a yield instruction
    /// before the callback runs.
    /// </summary>
    public void YieldAndCallback(object to_yield, Action callback)
    {
        StartCoroutine(CoBody(to_yield, callback));
    }

    IEnumerator CoBody(object to_yield, Action callback)
    {
        // An IEnumerator runs as a nested coroutine, so the callback waits for it to finish; any
        // other object, such as WaitForSeconds or null, is yielded directly.
        if (to_yield is IEnumerator)
            yield return StartCoroutine((IEnumerator)to_yield);
        else // just yield return it ...
            yield return to_yield;
        callback();
    }
    #region 访问定位
    void ShowLocation()
    {
        string[] position = MyTableInfo.user_position;
    }

    #endregion
    #region android拍摄回传图片路径
    public void getPhotoPathFormAndroid(string str)
    {
        GameFacade.Instance.SendNotification("QAMediatorUPLOADTEXRURE", "file://" + Application.persistentDataPath + "/" + str);
    }
    #endregion

    public void TtTt() 
    {
        // 这个函数只为热补丁添加逻辑的时候提供测试
    }
    /// <summary>
    /// onPressDown is raised from LateUpdate with the screen position of every touch that has not
    /// ended or been cancelled.
    /// </summary>
    public event AnyKey onPressDown;
    public event AnyKey onPressUp;
    /// <summary>
    /// Raised from Update with a null EventArgs, unless updates are stopped.
    /// </summary>
    public event Main.TickHandler Tick;
    static event System.Action _updateEvent;
    /// <summary>
    /// These static events keep their subscribers referenced until they are removed, so subscribers
    /// should unsubscribe when they are destroyed.
    /// </summary>
    public static event Action updateEvent
    {
        add { _updateEvent += value; }
        remove { _updateEvent -= value; }
    }
    static event System.Action _updateEvent_GUIDE;
    public float TimeInterval
    {
        get { return timeInterval; }
        set { timeInterval = value; }
    }
    /// <summary>
    /// Setting it to true also stops the idle watch; setting it to false does not restart that
    /// watch, which only the next touch or SetKeepScreen does.
    /// </summary>
    public bool ForceKeepScreen
    {
        get { return forceKeepScreen; }
        set
        {
            if (value) isCheckKeepScreen = false;
            forceKeepScreen = value;
        }
    }
    public static event Action updateEvent_GUIDE
    {
        add { _updateEvent_GUIDE += value; }
        remove { _updateEvent_GUIDE -= value; }
    }
    /// <summary>
    /// Invoked in Update before the stop check, so download updates keep running while other
    /// updates are stopped.
    /// </summary>
    static event System.Action _updateDownloadEvent;
    public static event Action updateDownloadEvent
    {
        add { _updateDownloadEvent += value; }
        remove { _updateDownloadEvent -= value; }
    }

    /// フレームレート単位の更新
    /// 
    void Update()
    {
        // The cursor is set on every frame, so cursor changes made elsewhere last only until the
        // next Update.
        if (Input.GetMouseButton(0))
        {
            Cursor.SetCursor(cursorTextures[1], Vector2.zero, CursorMode.Auto);
        }
        else
        {
            Cursor.SetCursor(cursorTextures[0], Vector2.zero, CursorMode.Auto);
        }

        // The message pump runs before the stop check, so messages are still processed while
        // updates are stopped.
        XDataMessage.UpdateMessage();

        ++i_Frames;

        // The frame counter is reset every 0.5 s of real time, measured with realtimeSinceStartup
        // so it is unaffected by timeScale.
        if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
        {
            i_Frames = 0;
            f_LastInterval = Time.realtimeSinceStartup;
        }

        if (_updateDownloadEvent != null)
        {
            _updateDownloadEvent();
        }

        // Everything below this point is skipped while updates are stopped, including the deferred
        // re-login.
        if (_bStopUpdate)
        {
            return;
        }

        if (Tick != null)
        {
            Tick(this, null);
        }

        if (_updateEvent != null)
        {
            _updateEvent();
        }
        // Completes a re-login that OnApplicationPause deferred because the client message layer
        // was not yet initialized.
        if (isDelayStartUp && ClientMessageEvent.InitComplete)
        {
            isDelayStartUp = false;
            GameFacade.Instance.SendNotification("gameingbacklogin");
        }
    }



    static event System.Action _lateUpdateEvent;
    public static event Action lateUpdateEvent
    {
        add { _lateUpdateEvent += value; }
        remove { _lateUpdateEvent -= value; }
    }
    static event System.Action _lateUpdateEvent_GUIDE;
    public static event Action lateUpdateEvent_GUIDE
    {
        add { _lateUpdateEvent_GUIDE += value; }
        remove { _lateUpdateEvent_GUIDE -= value; }
    }
    void LateUpdate()
    {
        if (_bStopUpdate)
        {
            return;
        }

        // A throwing subscriber is logged as a warning, so the touch handling below still runs;
        // any handlers after it in the invocation list are skipped for this frame.
        try
        {
            if (_lateUpdateEvent != null)
            {
                _lateUpdateEvent();
            }
        }
        catch (Exception e)
        {
            RALREVANError.instance.Warning(e.ToString());
        }

        // A touch after more than 180 idle seconds re-keeps the screen; every touch then restarts
        // the idle window from the current time.
        if (Input.touchCount > 0)
        {
            if (Time.time - currentOpeatorTime > Convert.ToSingle(180))
            {
                KeepScreen();
            }
            isCheckKeepScreen = true;
            currentOpeatorTime = Time.time;

            // onPressDown fires for every held touch on every frame, not only once when the touch
            // begins.
            foreach (Touch t in Input.touches)
            {
                if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                {
                    if (onPressDown != null)
                    {
                        onPressDown(t.position);
                    }
                }
            }
        }
        if (forceKeepScreen) return;

        // When 180 seconds pass with no touch, the keep-screen state is cleared and watching stops
        // until the next touch or SetKeepScreen.
        if (isCheckKeepScreen)
        {
            if (Time.time - currentOpeatorTime > Convert.ToSingle(180))
            {
                ClearKeepScreen();
                isCheckKeepScreen = false;
            }
        }
    }

    static event System.Action _preGUIEvent;
    static event System.Action _guiEvent;
    static event System.Action _postGUIEvent;
    static event System.Action _keyUpEvent;
    static event System.Action _keyDownEvent;

    public static event Action preGUIEvent
    {
        add { _preGUIEvent += value; }
        remove { _preGUIEvent -= value; }
    }
    public static event Action guiEvent
    {
        add { _guiEvent += value; }
        remove { _guiEvent -= value; }
    }
    public static event Action postGUIEvent
    {
        add { _postGUIEvent += value; }
        remove { _postGUIEvent -= value; }
    }
    public static event Action keyUpEvent
    {
        add { _keyUpEvent += value; }
        remove { _keyUpEvent -= value; }
    }
    public static event Action keyDownEvent
    {
        add { _keyDownEvent += value; }
        remove { _keyDownEvent -= value; }
    }

    /// <summary>
    ///  延时下注结果返回
    /// </summary>
    /// <param name="msg"></param>
    void OnDealDelayCzOrder(char re, String msg)
    {
    }

    /// <summary>
    ///  截屏协程用于等待截屏 
    /// </summary>
    /// <returns></returns>
    IEnumerator ScreenShortDate()
    {
        // The screen size is captured before yielding, so the texture and the read rectangle use
        // the same size.
        int width = Screen.width;
        int height = Screen.height;
        Texture2D sourceTexture = new Texture2D(width, height, TextureFormat.RGB24, false);
        // ReadPixels has to wait until rendering of the frame is complete, hence the end-of-frame
        // wait.
        yield return new WaitForEndOfFrame();
        sourceTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        sourceTexture.Apply();

        byte[] data = sourceTexture.EncodeToJPG();

        byte[] smallData = GetImage(data, RALREVANConstant.baseThumbSize);
        byte[] baseData = GetImage(data, RALREVANConstant.baseSize);

        // Only the larger, base-size version is passed to the share call.
        PureSingleton<RALREVANSdkMgr>.Instance.MOSdkShareImage("打牌吧", "瞅你咋地！", baseData);
        Destroy(sourceTexture);
    }

    void ShareImage()
    {
        string authCode = "<AUTH_CODE>";
        string url = "https://api.open.mostonetech.com/oauth2/access_token?appKey=<APP_KEY>&appSecret=<APP_SECRET>&code=" + authCode;

        // The HTTP proxy performs the GET request and passes the response text to CallBackToken.
        RALREVANHttpPacket packet = new RALREVANHttpPacket(url, CallBackToken);
        RALREVANHttpPController hp = GameFacade.Instance.RetrieveProxy(RALREVANHttpPController.NAME) as RALREVANHttpPController;
        hp.GetCall(packet);
    }
    void CallBackToken(string msg)
    {
        string s = msg;
    }

    // 热补丁代码（主要描述ngui代码的热补丁）
    private void Hotfix()
    {
        // 创建luaenv
        LuaEnv luaenv = new LuaEnv();


        // ngui的代码
        luaenv.DoString (@"
            local util = require 'xlua.util'
            xlua.private_accessible(CS.BririBex.RALREVANFriendClubVController)
            util.hotfix_ex(CS.BririBex.RALREVANFriendClubVController, 'SetSingleClub', function(self,fobj,go)
		        self:SetSingleClub(fobj,go)
		        local onlineTip
		        if fobj.cur_ucount>5 then --临时人数
			        onlineTip='热闹'
		        else
			        onlineTip=fobj.cur_ucount..'人在线'
		        end
		        print('在线人数：'..onlineTip)
		        go.transform:Find('Toggle/Background/Online'):GetComponent('UILabel').text=onlineTip
		        go.transform:Find('Toggle/Checkmark/Online'):GetComponent('UILabel').text=onlineTip
                       end)

            xlua.private_accessible(CS.BririBex.RALREVANFriendClubVController)
            xlua.hotfix(CS.BririBex.RALREVANFriendClubVController, 'ShowClubRoom', function(self)
                local frdobj =CS.ElteNo.CBase.FrdClub.GetClubObj(self.frdClubProxy.currentClubID)
                if frdobj == nil then
		            print('ShowClubRoom FrdClubObj==========================null')
		            self:ClearRoomGrid();
		            return
	            end
	            self:Init()
	            self:UpdateAgentWechat()
	            local count=0
	            function GetDataList()
		            local dataList = CS.System.Collections.Generic.List(CS.ElteNo.CBase.FrdClubRoom)
		            local lst = dataList()
		            local list=frdobj:GetRoomList()
		            if list ~= nil and list.Count > 0 then
			            print('Count :' .. list.Count)
			            for i = 0, list.Count - 1 do
				            local room=list[i]
				            if room.gamestate<1 then
					            lst:Add(list[i])
				            else
					            if count<3 then  --暂时限制 已开房间 超过3 个就不显示了
						            lst:Add(list[i])
					            end
					            count=count+1
				            end
			            end
		            end
		            return lst
	            end
	            local roomlist=GetDataList()
	            if roomlist~=nil and roomlist.Count>0 then
	                print('ShowClubRoom数据数量：'..roomlist.Count ..',UI 数量：' .. self.roomGrid.childCount)
	                if self.roomGrid.childCount == 0 then
		                for  i = 0, roomlist.Count-1 do
			                self: SetroomInfo(roomlist[i], false, -1)
		                end
	                elseif self.roomGrid.childCount > 0 and self.roomGrid.childCount <= roomlist.Count then
		                local index=0
		                for i=0,self.roomGrid.childCount-1 do
			                self:SetroomInfo(roomlist[i], true, i)
			                index=i
		                end
		                for i=index+1,roomlist.Count-1 do
			                self:SetroomInfo(roomlist[i], false, i)
		                end
	                elseif self.roomGrid.childCount > roomlist.Count then
	                    local index=0
		                local totalUiCount = self.roomGrid.childCount
		                print('totalUiCount:'..totalUiCount)
		                for i=0,roomlist.Count-1 do
			                self:SetroomInfo(roomlist[i], true, i)
			                index=i
		                end
		                for i=totalUiCount -1,index+1,-1 do
			                self.roomGrid:GetChild(i).gameObject:SetActive(false)
		                end
	                end
                else
                        self:ClearRoomGrid();
                end
	              self.roomGrid:GetComponent('UIGrid').repositionNow = true
	            --  self:FlushOnlineBtn() -- 不用了  不显示在线人数了
            end)
            ");
    }
    /// <summary>
    /// Unity can call OnGUI several times a frame, once per GUI event, so the pre, main and post
    /// events run in that order on every call.
    /// </summary>
    private void OnGUI()
    {
        if (_preGUIEvent != null) _preGUIEvent();
        if (_guiEvent != null) _guiEvent();
        if (_postGUIEvent != null) _postGUIEvent();

        // Key events are dispatched here only for KeyDown and KeyUp event types; all other event
        // types are ignored.
        switch (Event.current.type)
        {
            case EventType.KeyDown:
                if (_keyDownEvent != null)
                {
                    _keyDownEvent();
                }
                break;
            case EventType.KeyUp:
                if (_keyUpEvent != null)
                {
                    _keyUpEvent();
                }
                break;
        }
    }


    /// <summary>
    /// 刷方运行状态
    /// </summary>
    /// <param name="val"></param>
    public void StopUpdate(bool val)
    {
        // OnApplicationPause calls this with the pause flag, so per-frame events stop in the
        // background and resume on return.
        _bStopUpdate = val;
    }

    public void SetTimeOutCheckState(bool flag)
    {
        isStopCheck = flag;
        // Turning the check off also stops a running timer, unless the loading view is locked.
        if (isStopCheck) StopTimeOutCheck();
    }

    //检测mask lock and loading lock 是否超时未解锁
    public void StartTimeOutCheck()
    {
        if (isStopCheck) return;

        // Stopping the named coroutine first keeps a single timer running and restarts the 30
        // second countdown.
        StopCoroutine("StartTimer");
        StartCoroutine("StartTimer");
    }
    public void StopTimeOutCheck()
    {
        // The timer is kept while the loading view is locked, so a stuck lock is still released
        // when the timeout fires.
        if (SSWYUILoading.Instance.IsLock) return;

        StopCoroutine("StartTimer");
    }
    public void ForceStopTimeOutCheck()
    {
        // Stops the timer even while the loading view is locked.
        StopCoroutine("StartTimer");
    }

    IEnumerator StartTimer()
    {
        // After 30 seconds TimeOutUnLock decides what to release.
        yield return new WaitForSeconds(30);
        TimeOutUnLock();
    }

    /// <summary>
    /// 标识当前界面状态
    /// </summary>
    public void SetCurUiInterFace(int cur_interface)
    {
        _cur_interface = cur_interface;
        // Keeps GameClient's copy of the current interface in step with the local field.
        GameClient.SetCurUiInterFace(cur_interface);
    }

    void TimeOutUnLock()
    {
        // While any download is running, the 30 second timer is rearmed instead of unlocking.
        if (RALREVANDownloadManager.instance.curConcurrentDownload == 0)
        {
            // Inside a game scene a timeout triggers re-login; outside one, the loading view and
            // mask are force-released unless an alert box is showing.
            if (scene != null)
            {
                GameFacade.Instance.SendNotification("gameingbacklogin");
            }
            else
            {
                // The mediator is null when it is not registered, and then the UI is
                // force-released as well.
                RALREVANAlertMController ap = GameFacade.Instance.RetrieveMediator("AlertMediator") as RALREVANAlertMController;
                if (ap == null)
                {
                    SSWYUILoading.Instance.ForceHide();
                    SSWYUIMask.Instance.ForceUnLock();
                }
                else
                {
                    if (!ap.HasAlertBox())
                    {
                        SSWYUILoading.Instance.ForceHide();
                        SSWYUIMask.Instance.ForceUnLock();
                    }
                }
            }

        }
        else
        {
            StartCoroutine("StartTimer");
        }
    }

    public void StartWechatAuthTimer()
    {
        // Restarts the 3 second wait, so repeated calls push the lobby check back.
        StopCoroutine("WaitWechatAuth");
        StartCoroutine("WaitWechatAuth");
    }
    public void StopWechatAuthTimer()
    {
        StopCoroutine("WaitWechatAuth");
    }
    /// <summary>
    /// 等待获取微信用户data
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitWechatAuth()
    {
        yield return new WaitForSeconds(3f);
        // After the wait the room proxy checks whether the lobby can be entered; the as-cast would
        // throw here if the proxy is missing.
        RALREVANRoomPController roomPrxcy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
        roomPrxcy.CheckCanEnterLobby();
    }

    void OnApplicationFocus(bool val)
    {
        IsWindowFocus = val;

        // Audio follows focus: focus restores volumes, and losing focus mutes only a minimized
        // window.
        SetGameSoundState(val);

        if (GameFacade.Instance.HasMediator("LoginMediator"))
        {
            GameFacade.Instance.SendNotification("LoginMediatorpause hide userlist");
        }

        // The game proxy is assumed to be registered; only the current game, when one exists, is
        // told about the focus change.
        RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
        if (game.CurGame != null)
        {
            game.CurGame.Focus(val);
        }
    }

    static string currentTime = string.Empty;
    static string _lastMessage = string.Empty;
    static string _lastStacktrace = string.Empty;
    static string HOST = "http://203.0.113.10:10180/CatchCrash/Logs";
    /// <summary>
    /// Called with true on entering the background and false on returning; a resume with no
    /// recorded pause returns early and skips all reconnect checks.
    /// </summary>
    void OnApplicationPause(bool val)
    {
        isApplicationPause = val;


        // Per-frame events are stopped while in the background and restarted on return.
        instance.StopUpdate(val);

        // Exceptions from the SDK unlock or the background report are swallowed, so the rest of
        // the pause handling always runs.
        try
        {
            if (val)
            {
                PureSingleton<RALREVANSdkMgr>.Instance.UnLock();
            }

            // The background state is not reported during the first 10 seconds after startup.
            if (Time.realtimeSinceStartup > 10f)
            {
                GameClient.SetToBackGround(val);
            }
        }
        catch { }

        if (val)
        {
            //游戏暂停
            Time.timeScale = 0;
            // Records when the app left, for the elapsed-time checks on return.
            preTime = DateTime.Now;
            ClearKeepScreen();
            isPause = true;

            if (GameFacade.Instance.HasMediator("LoginMediator"))
            {
                GameFacade.Instance.SendNotification("LoginMediatorpause hide userlist");
            }
        }
        else
        {
            IsLandScape();

            GameFacade.Instance.SendNotification("stop playback auto play");
            TableMessageEvent.pre_userinfo_msg = null;
            SetKeepScreen();

            // timeScale is restored before the early return, so time resumes even without a
            // recorded pause.
            Time.timeScale = 1.0f;

            // Everything after this point runs only on the first resume that follows a pause.
            if (!isPause) return;
            isPause = false;

            RALREVANIncrementallyUpdatePController iup = GameFacade.Instance.RetrieveProxy(RALREVANIncrementallyUpdatePController.NAME) as RALREVANIncrementallyUpdatePController;
            // An install in progress is re-sent if it is this app's own package; otherwise the
            // installing flag is cleared.
            if (iup.installing)
            {
                if (iup.IsInstalMine)
                {
                    GameFacade.Instance.SendNotification("install update apk", iup.curInstallPath);
                }
                else
                {
                    iup.installing = false;
                }
            }

            RALREVANChatPController chatp = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
            chatp.ClearChatData();
        }

        //断线重连
        timeInterval = this.ExecDateDiff(preTime, System.DateTime.Now);
        // On pause preTime was just set, so the interval is about zero; on resume, for example 40
        // minutes away gives 2400 s / 60 = 40 > 30, which forces re-login.
        if (timeInterval / 60 > 30) //超过30分钟需要重新登陆
        {
            // If the client messages are not initialized yet, the re-login is deferred to Update
            // through isDelayStartUp.
            if (ClientMessageEvent.InitComplete)
            {
                GameFacade.Instance.SendNotification("gameingbacklogin");
            }
            else
            {
                isDelayStartUp = true;
            }
            return;
        }

        GameRoom curTable = GameClient.GetCurGameRoom();
        // Recovery is checked only on resume, inside a room, with the scene loaded and
        // initialized, and not while a share is in progress.
        if (curTable != null && scene != null && TableMessageEvent.InitSceneComplete && !val)
        {
            RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            if (!game.IsShareProc)
            {
                CheckIntervalTime();
            }
        }
        if (scene == null)
        {
            RALREVANRoomPController roomPrxcy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            // Back in a friend table view, the list and club are refreshed, and the room rule view
            // is closed after more than 3 seconds away.
            if (!val && roomPrxcy != null && roomPrxcy.isFriendTableView)
            {
                GameFacade.Instance.SendNotification("FriendLobbyMediatorrefresh friend table list");
                GameFacade.Instance.SendNotification("openfriendclub", -1);

                //临时方案 关闭创建规则界面！
                if (timeInterval > 3)
                {
                    GameFacade.Instance.SendNotification("FriendClubMediatorcloseroomrule");
                }
            }
        }

        if (!val)
        {
            // Only the first resume uses the 0.5 s delayed read; later resumes ask for the
            // clipboard at once.
            if (getclipboardIndex == 0)
            {
                StartCoroutine(WaitForGetClipBoard());
                getclipboardIndex++;
            }
            else
            {
                GameFacade.Instance.SendNotification("start get system clipboard");
            }
        }

        if (!val)
        {
            if (curTable != null && FriendTable.GetGameCount() == 0 && !GameClient.IsOnPlaying()
                  && scene == null && curTable.room_Type == (int)room_type.Friend)
            {
            }
        }
    }

    IEnumerator WaitForGetClipBoard()
    {
        yield return new WaitForSeconds(0.5f);
        GameFacade.Instance.SendNotification("start get system clipboard");
    }

    /// <summary>
    /// Returns the absolute difference in seconds, because Duration drops the sign; for example
    /// 10:00:00 and 10:02:30 give 150 in either order.
    /// </summary>
    public float ExecDateDiff(DateTime dateBegin, DateTime dateEnd)
    {
        TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
        TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        return Convert.ToSingle(ts.TotalSeconds);
    }

    void CheckIntervalTime()
    {
        timeInterval = this.ExecDateDiff(preTime, System.DateTime.Now);
        // Under 3 seconds away, only the play time is updated; longer gaps recover the game or
        // reconnect.
        if (timeInterval < 3)
        {
            GameFacade.Instance.SendNotification("update play time", timeInterval);
        }
        else
        {
            // With the connection alive, the table message layer is asked to recover the game, if
            // that layer exists.
            if (GameClient.IsConnectionOk())
            {
                if (XDataMessage.tblMessageEvent != null)
                    XDataMessage.tblMessageEvent.CheckRecoveryGame();
            }
            else
            {
                // With the connection lost, it reconnects unless GameClient reports bank table
                // state, in which case the current game handles the exception; the current game is
                // assumed non-null there.
                if (!GameClient.IsBankTableState())
                {
                    ReConnection();
                }
                else
                {
                    RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
                    game.CurGame.BackGameException();
                }
            }
        }
    }

    void ReConnection()
    {
        // Without a user name there is nothing to reconnect, so it returns.
        if (TableMessageEvent.g_client.GetMyUserName() == null)
        {
            return;
        }
        if (scene != null)
        {
            // When the friend table already has a final score, the current game is ended instead
            // of reconnecting.
            FriendEndScore endScore = FriendTable.GetFriendEndScore();
            if (endScore != null)
            {
                RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
                if (game.CurGame != null)
                {
                    game.CurGame.End();
                }
                return;
            }
            // Both message layers are reset before the close handler runs with code 1.
            ClientMessageEvent.InitMessage();
            TableMessageEvent.InitMessage();
            ClientMessageEvent cl = XDataMessage.GetClientMessageEvent();
            cl.On_ConnectClose(1);
        }
    }

    public void GetScanerMessage(String message)
    {
        // Restarts the lock timeout, then releases the mask and loading view that share the
        // scanner key.
        Main.instance.StartTimeOutCheck();
        SSWYUIMask.Instance.UnLock("open android scaner");
        SSWYUILoading.Instance.Hide("open android scaner");

        RALREVANInputMng.instance.Start("open android scaner");
    }

    public void GetUpmoPayResult(String result)
    {
        SSWYUIMask.Instance.UnLock("StoreProxyUpmpPaysdk");
        SSWYUILoading.Instance.Hide("StoreProxyUpmpPaysdk");
        // "-" means the payment did not succeed; any other result is handed to the store proxy.
        if (result != "-")
        {
            //充值成功
            RALREVANStorePController storep = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            storep.SuportToAddForUpmpPay(result);
        }
    }

    static public void PrintNGUIdebug(string info)
    {
    }

    public void PrintNGUIdebugForAndroid(string info)
    {
    }

    public void PrintDebugMsgLog(string info)
    {
    }

    /// <summary>
    /// Keeps the screen on and starts a fresh 180 second idle window from now.
    /// </summary>
    public void SetKeepScreen()
    {
        KeepScreen();
        isCheckKeepScreen = true;
        currentOpeatorTime = Time.time;
    }

    public void KeepScreen()
    {
    }
    public void ClearKeepScreen()
    {
    }

    //获取当前手机电量
    public float GetCurrentBattery()
    {
        return 0f;
    }

    static public void printInAndroid(string info)
    {
    }

    /// <summary>
    /// 判断横竖屏并改变方向
    /// </summary>
    static public void IsLandScape()
    {
        bool isLandScape = false;
    }


    public void WxShareResult(string msg)
    {
        SSWYUIMask.Instance.UnLock("wechat share");
        SSWYUILoading.Instance.Hide("wechat share");

        if (string.IsNullOrEmpty(msg)) return;

        GameFacade.Instance.SendNotification("open wechat share result", msg);
    }

    public void MiniProgramResult(string msg)
    {
    }


    public void WechatLoginResult(string msg)
    {
        if (string.IsNullOrEmpty(msg)) return;

        GameFacade.Instance.SendNotification("wechatlogin", msg);
    }

    public void GetDeviceBattery(string value)
    {
        // float.Parse throws on text that is not a number; only null or empty text is filtered out
        // before it.
        if (string.IsNullOrEmpty(value)) return;

        float bc = float.Parse(value);
        GameFacade.Instance.SendNotification("getandroidbattery", bc);
    }

    //判断是否是正确的微信版本
    public bool IsSuportSendToWechat()
    {
        return false;
    }

    /// <summary>
    /// 开始定位
    /// </summary>
    public void StartLocation()
    {
    }

    /// <summary>
    /// 请求定位权限
    /// </summary>
    public void ReStartLocation()
    {
    }

    //判断是否安装微信
    public bool IsInstallWechat()
    {
        return false;
    }

    //判断微信支付 是否支持 
    public bool IsSuportWxPay()
    {
        return false;
    }

    //判断当前手机 是否支持QQ 登录
    public bool IsSuportQQlogin()
    {
        return false;
    }

    public bool IsConnectWifi()
    {
        return true;
    }

    public float GetSdCard1AvailableSize()
    {
        return 0f;
    }

    public float GetSdCard2AvailableSize()
    {
        return 0f;
    }

    /// <summary>
    /// 录音请求权限
    /// </summary>
    /// <returns></returns>
    public bool HasVoicePermission()
    {
        bool hex = false;
        return true;
    }


    /// <summary>
    /// 判断是否有录音设备
    /// </summary>
    /// <returns></returns>
    public bool HasVoiceDevice()
    {
        // True when at least one microphone device is reported.
        if (Microphone.devices.Length > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Poses the object at the given time without playing it: the clip is enabled, sampled once,
    /// then disabled; an unknown clip name throws and is swallowed.
    /// </summary>
    public void AnimationSample(Animation am, string name, float currenttime = 0)
    {
        try
        {
            am[name].time = currenttime;
            am[name].enabled = true;
            am.Sample();
            am[name].enabled = false;
        }
        catch
        {
        }
    }


    public void StartLogService()
    {
    }

    public void SaveImageResult(string result)
    {
        RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
        if (game.CurGame != null)
        {
            game.CurGame.ShareFinish();
        }
        // Any result that contains "true" counts as a successful save; both outcomes show a tween
        // alert for 3 seconds.
        if (result.Contains("true"))
        {
            //保存成功
            GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("240101"), 3f, MsgType.Nomal));
        }
        else
        {
            //保存失败
            GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("240105"), 3f, MsgType.Nomal));
        }
    }

    public void SetSceenLandscape()
    {
    }

    //自动横屏
    IEnumerator SetAutoRotation()
    {
        // The short wait lets the orientation change apply after the current frame; both landscape
        // directions are enabled and the portrait flags are left unchanged.
        yield return new WaitForSeconds(0.02f);
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
    }
    /// <summary>
    /// 定位得到结果
    /// </summary>
    /// <param name="locationinfo">定位数据的json</param>
    public void GetBdLocation(string locationinfo)
    {
        if (!string.IsNullOrEmpty(locationinfo))
        {
            // A first fix goes to the address proxy and to GPSManager with true, then the GPS info
            // is sent; ReGetBdLocation passes false and sends nothing.
            RALREVANAddressPController bp = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            bp.GetGpsLocation(locationinfo);
            GPSManager.Instance.GetGpsLocation(locationinfo, true);
            GPSManager.Instance.Check_send_info();
        }
    }
    public void ReGetBdLocation(string locationinfo)
    {
        if (!string.IsNullOrEmpty(locationinfo))
        {
            GPSManager.Instance.GetGpsLocation(locationinfo, false);
        }
    }

    public void SendClipboardInfo(string msg)
    {
        // Empty clipboard text is ignored.
        if (string.IsNullOrEmpty(msg)) return;

        GameFacade.Instance.SendNotification("check system clipboard", msg);
    }

    public void GetWinowFocus(String flag)
    {

    }

    public void UnityMethodEnable(String msg)
    {

    }

    public void GetUrlSchemesResult(string param)
    {
        // Turns off alert queueing that Start had enabled, before the scheme is dispatched.
        RALREVANAlertPController ap = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
        ap.bCanPushToMessageQuene = false;
        string key = param;
        // Only the part before the first '&' is matched; for example "PlayBackCode_123&x" becomes
        // "PlayBackCode_123", which plays back code "123".
        if (key.Contains("&"))
        {
            string[] str = param.Split('&');
            key = str[0];
        }
        if (key.Contains("PlayBackCode_"))
        {
            string[] code = key.Split('_');

            RALREVANRoomPController.fromWhichChatplatform = 0;
            GameFacade.Instance.SendNotification("fast start playback", code[1]);
        }
        else if (key.Contains("GetWxInfo_"))
        {
            string[] code = key.Split('_');
            // The expected form is "GetWxInfo_<order>_<data>" with data longer than 1 character,
            // an order number in curOrderList that is not yet in preOrder; anything else releases
            // the store locks.
            if (code.Length >= 3)
            {
                string ordernumber = code[1];
                string orderstr = code[2];
                if (orderstr != null && orderstr.Length > 1 && curOrderList.Contains(ordernumber) && !preOrder.Contains(ordernumber))
                {
                    // The order is recorded before crediting, so a repeated scheme cannot credit
                    // it twice.
                    preOrder.Add(ordernumber);
                    OnAppleQeCzFinnsh(orderstr);
                }
                else
                {
                    SSWYUIMask.Instance.UnLock("StoreProxy");
                    SSWYUILoading.Instance.Hide("StoreProxy");
                    GameFacade.Instance.SendNotification("AlertMediatorexitalertpublic");
                }
            }
        }
        else if (key.Contains("UrlLogin_"))
        {
            // Offset 9 is the length of "UrlLogin_", so the prefix is assumed to start the key; a
            // first argument containing "code=" is ignored.
            string[] cmdArgs = key.Substring(9).Split('_');
            if (cmdArgs != null)
            {
                if (cmdArgs[0].Contains("code="))
                {
                    return;
                }
                GameFacade.Instance.SendNotification("startbyotherappcmd", cmdArgs);
            }
        }
        else if (key.Contains("CNSdk_"))
        {
            // Platform codes: 3 here, 2 for MOSdk_, 1 for SGChat_ and 0 otherwise; offset 16 is 6
            // for "CNSdk_" plus 10 for "VideoCode_", so "CNSdk_VideoCode_abc" plays "abc".
            RALREVANRoomPController.fromWhichChatplatform = 3;
            if (key.Substring(6).Contains("VideoCode_"))
            {
                string info = key.Substring(16);
                GameFacade.Instance.SendNotification("fast start playback", info);
            }
            else
            {
                string info = key.Substring(6);
                GameFacade.Instance.SendNotification("fastjoinfriendtable", info);
            }
        }
        else if (key.Contains("MOSdk_"))
        {
            RALREVANRoomPController.fromWhichChatplatform = 2;
            if (key.Substring(6).Contains("VideoCode_"))
            {
                string info = key.Substring(16);
                GameFacade.Instance.SendNotification("fast start playback", info);
            }
            else
            {
                string info = key.Substring(6);
                GameFacade.Instance.SendNotification("fastjoinfriendtable", info);
            }
        }
        else if (key.Contains("SGChat_"))
        {
            // Offsets grow by one for this longer prefix: 7 for "SGChat_" and 17 with
            // "VideoCode_".
            RALREVANRoomPController.fromWhichChatplatform = 1;
            if (key.Substring(7).Contains("VideoCode_"))
            {
                string info = key.Substring(17);
                GameFacade.Instance.SendNotification("fast start playback", info);
            }
            else
            {
                string info = key.Substring(7);
                GameFacade.Instance.SendNotification("fastjoinfriendtable", info);
            }
        }
        else
        {
            RALREVANRoomPController.fromWhichChatplatform = 0;
            // The literal text "null" in the full parameter is ignored; any other key is treated
            // as a friend table to join.
            if (param.Equals("null")) return;

            GameFacade.Instance.SendNotification("fastjoinfriendtable", key);
        }
    }

    public void StartByOtherApp(String msg)
    {
        if (string.IsNullOrEmpty(msg)) return;

        // Every '_' separated part becomes one argument, so "a_b" gives two arguments.
        string[] cmdArgs = msg.Split('_');
        GameFacade.Instance.SendNotification("startbyotherappcmd", cmdArgs);
    }

    private Color32[] Encode(string textForEncoding, int width, int height)
    {
        // Encodes a QR code with the highest error correction level, zero margin and UTF-8 text,
        // returning width times height pixels.
        var writer = new ZXing.BarcodeWriter
        {
            Format = ZXing.BarcodeFormat.QR_CODE,
            Options = new ZXing.QrCode.QrCodeEncodingOptions
            {
                CharacterSet = "UTF-8",
                Height = height,
                Width = width,
                Margin = 0,
                ErrorCorrection = ZXing.QrCode.Internal.ErrorCorrectionLevel.H
            }
        };

        return writer.Write(textForEncoding);
    }

    public Texture2D Texture2dQrCode(string content)
    {
        // The texture is always 256 by 256, and null is returned for empty content.
        var encoded = new Texture2D(256, 256);
        if (!string.IsNullOrEmpty(content))
        {
            var color32 = Encode(content, encoded.width, encoded.height);
            encoded.SetPixels32(color32);
            encoded.Apply();
        }
        else
        {
            return null;
        }

        return encoded;
    }

    public void DealUILabelClamp(UILabel uilable, string content, int indentLen = 2)
    {
        uilable.text = content;
        // The text is read back from the label, so Wrap measures what the label actually holds.
        string tstr = uilable.text;
        string resultstr = string.Empty;

        // Wrap returns false when the text exceeds the label height; the fitting part is then
        // shortened by indentLen and "..." is added, so "abcdefgh" with 2 becomes "abcdef...".
        bool fits = uilable.Wrap(tstr, out resultstr, uilable.height);
        if (!fits)
        {
            if (indentLen < resultstr.Length)
            {
                resultstr = resultstr.Substring(0, resultstr.Length - indentLen);
            }
            else
            {
                resultstr = resultstr.Substring(0, resultstr.Length - 2);
            }

            resultstr += "...";
        }
        uilable.text = resultstr;
    }

    //图片压缩
    public byte[] GetImage(byte[] arr, int thumbSize)
    {
        Texture2D sourceTexture = new Texture2D(100, 100);
        // LoadImage replaces the placeholder size with the size of the decoded image.
        sourceTexture.LoadImage(arr);
        float ratio = sourceTexture.width / (float)sourceTexture.height;
        Texture2D thumbTexture = Instantiate(sourceTexture);
        // The width becomes thumbSize and the height keeps the aspect; for example 1920x1080 with
        // 640 gives 640x360.
        RALREVANTextureScale.Bilinear(thumbTexture, thumbSize, (int)(thumbSize / ratio));
        byte[] result = thumbTexture.EncodeToJPG();
        Destroy(sourceTexture);
        return result;
    }

    public bool IsPwdContainsPunctuation(string str)
    {
        // True if the text contains a space, comma, semicolon or double quote in half-width form,
        // or a full-width comma, semicolon or curly quote; null or empty gives false.
        if (!string.IsNullOrEmpty(str))
        {
            //半角字符
            if (str.Contains(" ") || str.Contains(",") || str.Contains(";") || str.Contains("\"")
                //全角字符
                || str.Contains("，") || str.Contains("；") || str.Contains("“") || str.Contains("”"))
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public void OpenWebPage(string title, string url, string btn)
    {
        string openText = string.Empty;
        // The time parameter is joined with '&' when the URL already has a query and with '?'
        // otherwise; hh is the 12-hour clock.
        if (url.Contains("?"))
        {
            openText = url + "&time=" + DateTime.Now.ToString("yyyyMMddhhmmss");
        }
        else
        {
            openText = url + "?time=" + DateTime.Now.ToString("yyyyMMddhhmmss");
        }
        XDataMessage.OpenPageUrl(openText, title, 1054, 768);
    }

    public void OpenWebPageShare(string title, string url, string btn, string sharetitle, string sharecontent, string shareurl, byte[] shareIconByte)
    {
        string openText = string.Empty;
        if (url.Contains("?"))
        {
            openText = url + "&time=" + DateTime.Now.ToString("yyyyMMddhhmmss");
        }
        else
        {
            openText = url + "?time=" + DateTime.Now.ToString("yyyyMMddhhmmss");
        }
    }

    public void WebPageCallBack(string msg)
    {
        if (msg != null)
        {
            // Only the first two ':' separated parts are used; for a share close, the second part
            // is handled as a URL scheme result.
            string[] callback = msg.Split(':');
            if (callback[0] == "RefreshUserInfo")
            {
                RALREVANStorePController sp = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
                sp.flushPlayerDou();
            }
            else if (callback[0] == "CloseWebWindow_WeiXinShare")
            {
                GetUrlSchemesResult(callback[1]);
            }
        }
    }

    public void OpenPageUrl(String url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            // The window frame is notified before the system browser opens the URL.
            GameFacade.Instance.SendNotification("WindowframeMediatoroff light");
            Application.OpenURL(url);
        }
    }

    public void OnStartInstallApk(String path)
    {
        GameFacade.Instance.SendNotification("install update apk", path);
    }

    public void OnMOSdkShareResult(string msg)
    {
        // Each SDK result first releases the SDK lock, then forwards or finishes sharing.
        PureSingleton<RALREVANSdkMgr>.Instance.UnLock();
        RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
        if (game.CurGame != null)
        {
            game.CurGame.ShareFinish();
        }
    }

    public void OnMOAuthResult(string msg)
    {
        PureSingleton<RALREVANSdkMgr>.Instance.UnLock();
        GameFacade.Instance.SendNotification("mosdkauth", msg);
    }

    public void OnCNAuthResult(string msg)
    {
        PureSingleton<RALREVANSdkMgr>.Instance.UnLock();
        GameFacade.Instance.SendNotification("cnsdkauth", msg);
    }

    public void OnCNSdkShareResult(string msg)
    {
        PureSingleton<RALREVANSdkMgr>.Instance.UnLock();
        RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
        if (game.CurGame != null)
        {
            game.CurGame.ShareFinish();
        }
    }

    public void SgChatAuthResult(string msg)
    {
        PureSingleton<RALREVANSdkMgr>.Instance.UnLock();
        if (string.IsNullOrEmpty(msg)) return;
        GameFacade.Instance.SendNotification("sgchatlogincmd", msg);
    }

    public void SgShareResult(string msg)
    {
        PureSingleton<RALREVANSdkMgr>.Instance.UnLock();
        if (string.IsNullOrEmpty(msg)) return;
        GameFacade.Instance.SendNotification("sgshareresultcmd", msg);
    }

    //友盟
    public void OnGetUmDevToken(string token)
    {
        RALREVANUtilityTools.UmDevToken = token;
        MyTableInfo.SetUMengUserKey(token);
    }

    public static string getcurrentTime() {
        DateTime now = DateTime.Now;
        // Produces year-month-day-hour-minute-second in a 24-hour clock, each part padded to two
        // digits, so 9:05:03 ends in "-09-05-03".
        return now.Year + "-" + now.Month.ToString().PadLeft(2, '0') + "-" + now.Day.ToString().PadLeft(2, '0')
            + "-" + now.Hour.ToString().PadLeft(2, '0') + "-" + now.Minute.ToString().PadLeft(2, '0') + "-" + now.Second.ToString().PadLeft(2, '0');
    }

    //捕捉错误日志
    public void InitCatchCrash()
    {
        UnityEngine.Debug.Log("InitCatchCrash 1");
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        UnityEngine.Debug.Log("InitCatchCrash 2");
        // Removing before adding keeps a single subscription, even if this is called more than
        // once.
        Application.logMessageReceived -= OnLog;
        Application.logMessageReceived += OnLog;
    }

    public void OnLog(string message, string stacktrace, LogType type)
    {
        // Known noisy messages are dropped; the warning logged here repeats the same text, so when
        // it re-enters OnLog it is filtered again instead of looping.
        if (message.Contains("GUI Error") || message.Contains("EGL_BAD_ALLOC") || message.Contains("Stale touch detected"))
        {
            if (type == LogType.Error)
            {
                UnityEngine.Debug.LogWarning("OnLog return message :" + message);
            }
            return;
        }
        currentTime = getcurrentTime().ToString();
        //收集所有的错误及异常信息
        if (type == LogType.Exception || type == LogType.Error)
        {
            // Newlines are stripped so each entry stays a single quoted field.
            string errorLog = "\"message\":\"" + message.Replace("\n", string.Empty) + "\",\n" + "\"stacktrace\":\"" + stacktrace.Replace("\n", string.Empty) + "\",\n" + "\"time\":\"" + currentTime + "\"\n}";

            if (_lastMessage.Equals(message) && _lastStacktrace.Equals(stacktrace))
            {
                return;
            }
            // Entries longer than 30000 characters are not printed; only a short notice is logged.
            if (errorLog.Length > 30000)
            {
                Console.LogError("错误日志过长无法显示在控制台，日志内容准备上传");
                return;
            }
            Console.LogError(errorLog);
        }
        else
        {
            //收集所有非错误和非异常信息
            string otherLog = "\"message\":\"" + message.Replace("\n", string.Empty) + "\",\n" + "\"stacktrace\":\"" + stacktrace.Replace("\n", string.Empty) + "\"";
            if (otherLog.Length > 30000)
            {
                Console.LogNotice("该条日志过长无法显示在控制台");
                return;
            }
            if (type == LogType.Warning)
            {
                Console.LogWarning(otherLog);
                return;
            }

            Console.Log(otherLog);


        }
    }

    public void UploadLogs(string logs, bool error)
    {
        Console.Log("正在上传日志中........");
        // A header with time, device, id and version is placed before the supplied logs.
        string bugMsg = "~~~~~~~~~~~~~~~~~~~~~~~~~Info~~~~~~~~~~~~~~~~~~~~~~~~~~~\n{\n\"time\":\"" + currentTime + "\"\n"
                              + "\"device\":\"" + SystemInfo.deviceName + "\"" + SystemInfo.deviceType + "\"" + SystemInfo.deviceModel + "\"\n"
                              + "\"uniqueidentifier\":" + RALREVANEntry.DeviceID + "\n"
                              + "\"version\":" + RALREVANEntry.instance.VERSION + "\n}" + "\n"
                              + logs + "\n" + "}";
        StartCoroutine(uploadBug(bugMsg, error));
    }

    IEnumerator uploadBug(string bugMsg, bool error)
    {
        // Waits one second and then the end of the frame before building the form.
        yield return new WaitForSeconds(1f);
        yield return new WaitForEndOfFrame();
        TordaTia.Console.uploadStr = "开始准备上传包";
        WWWForm form = new WWWForm();
        currentTime = getcurrentTime().ToString();
        byte[] data = System.Text.Encoding.UTF8.GetBytes(bugMsg);
        if (error)
        {
            // Error uploads are named "<time>.txt" and other uploads "logs<time>.txt".
            form.AddBinaryData("bug", data, currentTime + ".txt", "txt");
        }
        else
        {
            form.AddBinaryData("bug", data, "logs" + currentTime + ".txt", "txt");
        }
        w = new WWW(HOST, form);

        TordaTia.Console.uploadStr = "开始上传";
        // The request is held in the public field w until it finishes and is then cleared.
        yield return w;
        if (error)
        {
            if (w.error != null)
            {
                Console.LogError(" upload bug error::" + w.error);
                Console.LogError("日志上传失败！！！！！！");
                TordaTia.Console.uploadStr = "日志上传失败";
            }
            else
            {
                Console.LogError(" upload bug finish::" + w.text);
                Console.LogError("日志上传成功！！！！！！");
                TordaTia.Console.uploadStr = "日志上传成功";
            }

            Console.LogError("如果你是测试人员，请把截图和错误日志作为附件一起提交bug；如果你是其他人员，请把手机交给测试或者程序！！如果你是程序，请查找错误原因；");
            Console.LogError("注意，游戏已经处于异常状态，如果你关闭日志继续进行游戏，之后你的任何操作都不能保证正确性！！！！");
        }
        else
        {
            if (w.error != null)
            {
                Console.Log(" upload bug error::" + w.error);
                Console.Log("日志上传失败！！！！！！");
                TordaTia.Console.uploadStr = "日志上传失败";
            }
            else
            {
                Console.Log(" upload bug finish::" + w.text);
                Console.Log("日志上传成功！！！！！！");
                TordaTia.Console.uploadStr = "日志上传成功";
            }
            // The console's uploading flag is cleared only for non-error uploads.
            TordaTia.Console.instance.isUploading = false;
        }
        w = null;
    }

    public WWW w;
    public void OnGetVersionName(string version)
    {
        UnityEngine.Debug.Log("OnGetVersionName : " + version);
        RALREVANEntry.instance.VERSION_ID = version;
        // On first run the stored id is empty, so any reported version clears the file cache and
        // is saved.
        string lastversionId = PlayerPrefs.GetString("LastVersionid", string.Empty);
        if (lastversionId != RALREVANEntry.instance.VERSION_ID)
        {
            UnityEngine.Debug.Log("OnGetVersionName1 : " + version);
            RALREVANCachingMng.CleanFileCache();
            PlayerPrefs.SetString("LastVersionid", RALREVANEntry.instance.VERSION_ID);
            PlayerPrefs.Save();
        }
    }

    public void OnNSLog(String log)
    {
    }

    public void OnInAppPhurchaseFinish(string msg)
    {
        GameFacade.Instance.SendNotification("in app phurchase", msg);
    }

    public void OnBaBaFinish(string msg)
    {
        SupportClient.on_cz_ok(msg);
        RALREVANStorePController sp = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
        // The first character of the message is dropped before the store update, so "Xabc" becomes
        // "abc".
        sp.UpdatePlayerInforCzSucess(msg.Substring(1));
    }

    public void OnAppleQeCzFinnsh(string msg)
    {
        SupportClient.on_cz_ok(msg);
        RALREVANStorePController sp = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
        sp.UpdatePlayerInforCzSucess(msg.Substring(1));
    }


    //判断uiroot是界面是否变黑
    public void ResetUIRoot(GameObject g)
    {
        int width = UnityEngine.Screen.width;
        int height = UnityEngine.Screen.height;
        // Aspect below 1.43 uses height 768, otherwise 640; for example 1024x768 (1.33) gives 768
        // and 1920x1080 (1.78) gives 640.
        float screenradio = width * 1f / height;
        UIRoot uiroot = g.GetComponent<UIRoot>();
        if (uiroot != null)
        {
            uiroot.scalingStyle = UIRoot.Scaling.Constrained;
            if (screenradio < 1.43f)
            {
                uiroot.manualHeight = 768;
            }
            else
            {
                uiroot.manualHeight = 640;
            }

            uiroot.manualWidth = 1136;
            uiroot.fitWidth = false;
            uiroot.fitHeight = true;
        }
    }

    public void ResetShader(GameObject go)
    {
        // Includes inactive children; each listed shader is replaced by the one Shader.Find
        // returns for the same name, and reading material makes a per-renderer copy.
        Renderer[] render = go.GetComponentsInChildren<Renderer>(true);
        foreach (var shader in render)
        {
            if (shader.material.shader.name == "Custom/Mobile/Particle/Additive" ||
                shader.material.shader.name == "Custom/Exist/MatCap_TextureMult" ||
                shader.material.shader.name == "Custom/Mobile/Particle/Alpha Mask" ||
                shader.material.shader.name == "Custom/Mobile/Particle/Alpha Blended" ||
                shader.material.shader.name == "Custom/Particle/AdditiveUVSequence"
                || shader.material.shader.name == "Custom/Two Texture Mix With Color"
                )
            {
                shader.material.shader = Shader.Find(shader.material.shader.name);
            }
        }
    }

    /// <summary>
    /// Signature of the onPressDown and onPressUp events, which carry a screen position.
    /// </summary>
    public delegate void AnyKey(Vector3 position);
    public delegate void TickHandler(object sender, EventArgs e);
}
