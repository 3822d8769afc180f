/*
 * Runs an in-game debug console drawn with Unity's immediate-mode GUI, held as one lazily created
 * instance. Log records sit in several lists: batches are appended to the display list at the end
 * of a frame, and the oldest entries move to a history list once the display list exceeds
 * maxDisplayCount. ShowConsole draws the display list in a scroll view above a 64-character input
 * field and five buttons. Typed commands are split on spaces and dispatched by reflection to a
 * public method of the same name, chiefly those in the command region at the end. Window
 * visibility and collapse state are bit flags toggled with XOR, and the upload coroutine joins
 * history, display and temp records into one text block for Main.instance.UploadLogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;
using Debug = UnityEngine.Debug;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using BririBex;
using XLua;
using Resources = UnityEngine.Resources;
using Object = UnityEngine.Object;

namespace TordaTia
{
    /// <summary>
    /// 仿UE3的控制台版式, 适用于iphone. 可调试大部分内容.
    /// </summary>
    public class Console : RALREVANMenuBase
    {
        /// <summary>
        /// Assigned by the constructor and by the lazy instance getter. The static userInfoEvent
        /// accessors read this field directly, so an instance must exist before anyone subscribes.
        /// </summary>
        protected static Console _singleton;

        //系统信息
#pragma warning disable
        protected string _sSystemInfo;
#pragma warning restore
        //屏蔽项
        protected DisplayMask _displayMask;
        /// <summary>
        /// DisplayMask bits of windows that are collapsed to their title bar, flipped by
        /// ChangeMinimizeStatus and tested by IsMinimized; _displayMask above plays the same role
        /// for which windows are enabled.
        /// </summary>
        protected DisplayMask _minimizeMask;
        //上传日志文字
        public static string uploadStr = "上传日志";
        //用户命令
        protected string _sUserCommand;
        //显示区域滚动座标
        protected Vector2 _consolePosition = Vector2.zero;
        //当前的行数缓存
        protected static int _consoleLineCount = 0;
        //内容区高度, 用于调节滚动
        protected float _consoleViewHeight;
        //横轴内容宽度
        protected float _viewWidth;
        //纵轴内容偏移
        private float _consoleViewOffsetY;
        //已建立的缓存行数
        protected int _checkedLineCount = 0;
        //显示列表
        protected List<LogRecord> _consoleDisplay;
        //预备池
        protected List<LogRecord> _consolePrepare;
        //历史记录
        protected List<LogRecord> _consoleHistory;
        //临时存储池
        protected List<LogRecord> _consoleTemp;
        //是否允许调整控制台尺寸
        protected bool _bConsoleResizeEnabled;
        //log条数限制
        private static int _maxDisplayCount = 100;

        //是否正在上传日志
        public bool isUploading;
        /// <summary>
        /// Backing value for sdkInit; assigning through the property also writes it to PlayerPrefs
        /// under "sdkInit".
        /// </summary>
        private int _sdkInit;
        /// <summary>
        /// Backing value for locationForbid, persisted the same way under the key "locationForbid"
        /// whenever the property is set.
        /// </summary>
        private int _locationForbid;

        //日志条数限制
        public static int maxDisplayCount
        {
            // Cap on records kept in _consoleDisplay; AddRangeHistory moves anything beyond it
            // into _consoleHistory.
            get
            {
                return _maxDisplayCount;
            }
            set
            {
                _maxDisplayCount = value;
                // Each assignment is written to PlayerPrefs, including those made by the count
                // command. With a value of 0, the next batch moves every displayed record to
                // history.
                PlayerPrefs.SetInt("maxDisplayCount", _maxDisplayCount);
            }
        }

        public int sdkInit
        {
            get { return _sdkInit; }
            set
            {
                // Setting the property is the only path that persists the value, so writing
                // _sdkInit directly would skip PlayerPrefs.
                _sdkInit = value;
                PlayerPrefs.SetInt("sdkInit", _sdkInit);
            }
        }

        public int locationForbid
        {
            get { return _locationForbid; }
            set
            {
                _locationForbid = value;
                PlayerPrefs.SetInt("locationForbid", _locationForbid);
            }
        }

        //是否显示控制台
        public static bool show
        {
            // Reads give false in every case, and the setter stores false into _show whatever
            // value is assigned, so toggles such as show = !show leave it false.
            get { return false; }
            set { _show = false; }
        }

        //是否暂停
        public static bool isPause
        {
            // The getter reports _pause, but the setter writes false whatever value it receives.
            get { return _pause; }
            set { _pause = false; }
        }

        //容器尺寸
        //标准容器尺寸
#pragma warning disable
        protected Rect _consoleRectStd = new Rect(1, 0, Screen.width, Screen.height);
        /// <summary>
        /// The *Std rectangles hold the restore size for each window; MinimizeButton copies their
        /// width and height back when a window is expanded.
        /// </summary>
        protected Rect _gameInfoRectStd = new Rect(1, 200, 100, 120);
        protected Rect _userInfoRectStd = new Rect(1, 200, 300, 200);
        protected Rect _downloadListRectStd = new Rect(1, 400, 2400, 300);
        protected Rect _statsRectStd = new Rect(900, 0, 300, 400);
#pragma warning restore
        //控制台区域尺寸
        protected Rect _consoleRect;
#pragma warning disable
        //最小化后controller区域尺寸
        protected Rect _gameInfoRect;
        //最小化后user信息区域尺寸
        protected Rect _userInfoRect;
        //最小化后文件下载统计区域尺寸
        protected Rect _downloadListRect;
#pragma warning restore
        //最小化后统计信息区域尺寸
        protected Rect _statsRect;

        //字体样式列表
        protected GUIStyle _consoleLabelStyle;
        /// <summary>
        /// Created in SetStyle with the game font; the console body uses 12-point styles and the
        /// version label uses 14 points.
        /// </summary>
        protected GUIStyle _consoleBoxStyle;
        protected GUIStyle _versionStyle;
        //不同级别对应不同显示风格
        private GUIStyle[] _consoleLogStyle;

        /// <summary>
        /// Slider styles copied from the current skin, followed by the 16-point button, label and
        /// box styles used for the input field and the bottom button row.
        /// </summary>
        protected GUIStyle _scrollbarStyle1;
        protected GUIStyle _scrollbarStyle2;
        protected GUIStyle _defaultButtonStyle;
        protected GUIStyle _defaultLabelStyle;
        protected GUIStyle _defaultBoxStyle;

        /// <summary>
        /// The instance registers itself as the singleton first, so code that reads _singleton
        /// during the rest of construction sees this object.
        /// </summary>
        protected Console()
        {
            _singleton = this;

            //系统信息
            _sSystemInfo =
                SystemInfo.operatingSystem + " | " + SystemInfo.systemMemorySize + "MB\n"
                + SystemInfo.processorType + "\n"
                + SystemInfo.graphicsDeviceName + " | " + SystemInfo.graphicsMemorySize + "M";

            //初始化用户输入
            ClearUserCommand();
            // _consoleRect is assigned further down, so this reads the Rect's default height; clr
            // later resets the value from the real console rectangle.
            _consoleViewHeight = _consoleRect.height;

            //初始状态设置为只显示统计信息
            _minimizeMask = DisplayMask.CLEAR;
            // The console window becomes enabled through the XOR in ChangeStatus below, giving
            // BUTTON ^ CONSOLE as the starting mask.
            _displayMask = DisplayMask.BUTTON;

            _consoleDisplay = new List<LogRecord>();
            _consolePrepare = new List<LogRecord>();
            _consoleHistory = new List<LogRecord>();
            _consoleTemp = new List<LogRecord>();

            // One style per log level; drawing code indexes this array with (int)record.level, so
            // LogLevel values must fall in 0..7.
            _consoleLogStyle = new GUIStyle[8];

            // Working rectangles start as copies of the standard sizes, and MinimizeButton then
            // changes them through ref parameters.
            _consoleRect = _consoleRectStd;
            _gameInfoRect = _gameInfoRectStd;
            _userInfoRect = _userInfoRectStd;
            _downloadListRect = _downloadListRectStd;
            _statsRect = _statsRectStd;

            // Replaces the CLEAR value set above, so only the statistics window starts collapsed.
            _minimizeMask = DisplayMask.STATS;
            ChangeStatus(DisplayMask.CONSOLE);

            // Goes through the property setter, which stores false into _pause.
            isPause = false;

            isUploading = false;
        }

        /// <summary>
        /// 截取当前屏幕
        /// </summary>
        private static IEnumerator TryScreenShot()
        {
            // Waiting for the end of the frame lets rendering finish, so ReadPixels copies a
            // complete frame from the active render target.
            yield return new WaitForEndOfFrame();
            int width = Screen.width;
            int height = Screen.height;
            // The capture is kept in the static screenTex field, which ShowConsole checks; each
            // call replaces the previous texture with a new RGB24 texture that has no mipmaps.
            screenTex = new Texture2D(width, height, TextureFormat.RGB24, false);
            screenTex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
            // Apply uploads the pixels read on the CPU side to the GPU copy of the texture.
            screenTex.Apply();
        }

        public static Console instance
        {
            get
            {
                // Creates the console on first access. The constructor also assigns _singleton, so
                // both paths leave the same object in place.
                if (_singleton == null)
                {
                    _singleton = new Console();
                }

                return _singleton;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// 设置字体类型
        /// </summary>
        protected override void SetStyle()
        {
            // GUI.skin may only be read while Unity is running OnGUI, so this method has to run
            // during a GUI pass before any window is drawn.
            _defaultButtonStyle = new GUIStyle(GUI.skin.button);
            _defaultButtonStyle.font = RALREVANGameFont.Instance.font;
            _defaultButtonStyle.fontSize = 16;
            _defaultLabelStyle = new GUIStyle(GUI.skin.label);
            _defaultLabelStyle.font = RALREVANGameFont.Instance.font;
            _defaultLabelStyle.fontSize = 16;
            _defaultBoxStyle = new GUIStyle(GUI.skin.box);
            _defaultBoxStyle.font = RALREVANGameFont.Instance.font;
            _defaultBoxStyle.fontSize = 16;
            //一般Label的风格
            _consoleLabelStyle = new GUIStyle(GUI.skin.label);
            //设置为UI字体
            _consoleLabelStyle.font = RALREVANGameFont.Instance.font;
            _consoleLabelStyle.fontSize = 12;

            _consoleBoxStyle = new GUIStyle(GUI.skin.box);
            _consoleBoxStyle.font = RALREVANGameFont.Instance.font;
            _consoleBoxStyle.fontSize = 12;

            // Normal
            _consoleLogStyle[0] = new GUIStyle(GUI.skin.label);
            // Level 0 is the base style; the coloured levels below copy its alignment, font and
            // size through the GUIStyle copy constructor and change only the text colour.
            _consoleLogStyle[0].alignment = TextAnchor.MiddleLeft;
            _consoleLogStyle[0].font = RALREVANGameFont.Instance.font;
            _consoleLogStyle[0].fontSize = 12;
            // Result 绿色
            _consoleLogStyle[1] = new GUIStyle(_consoleLogStyle[0]);
            // Setting the font again matches the value the copy already carries from level 0.
            _consoleLogStyle[1].font = RALREVANGameFont.Instance.font;
            _consoleLogStyle[1].normal.textColor = Color.green;
            // Notice 蓝色
            _consoleLogStyle[2] = new GUIStyle(_consoleLogStyle[0]);
            _consoleLogStyle[2].font = RALREVANGameFont.Instance.font;
            _consoleLogStyle[2].normal.textColor = Color.blue;
            // NoticeA 青少年色
            _consoleLogStyle[3] = new GUIStyle(_consoleLogStyle[0]);
            _consoleLogStyle[3].font = RALREVANGameFont.Instance.font;
            _consoleLogStyle[3].normal.textColor = ColorRGB(120, 200, 0);
            // NoticeB 深青色
            _consoleLogStyle[4] = new GUIStyle(_consoleLogStyle[0]);
            _consoleLogStyle[4].font = RALREVANGameFont.Instance.font;
            _consoleLogStyle[4].normal.textColor = ColorRGB(0, 220, 180);

            // Warning 黄色
            _consoleLogStyle[5] = new GUIStyle(_consoleLogStyle[0]);
            _consoleLogStyle[5].font = RALREVANGameFont.Instance.font;
            _consoleLogStyle[5].normal.textColor = Color.yellow;
            // Error 红色
            _consoleLogStyle[6] = new GUIStyle(_consoleLogStyle[0]);
            _consoleLogStyle[6].font = RALREVANGameFont.Instance.font;
            _consoleLogStyle[6].normal.textColor = Color.red;
            // Critical 橘色
            _consoleLogStyle[7] = new GUIStyle(_consoleLogStyle[0]);
            _consoleLogStyle[7].font = RALREVANGameFont.Instance.font;
            _consoleLogStyle[7].normal.textColor = ColorRGB(255, 30, 0);

            _versionStyle = new GUIStyle();
            _versionStyle.font = RALREVANGameFont.Instance.font;
            _versionStyle.fontSize = 14;
            _versionStyle.normal.textColor = ColorRGB(255, 255, 255);

            _scrollbarStyle1 = new GUIStyle(GUI.skin.horizontalSlider);
            _scrollbarStyle2 = new GUIStyle(GUI.skin.verticalSlider);

            // The base styles are set after this class's own styles.
            base.SetStyle();
        }

        /// <summary>
        /// 调用更新
        /// </summary>
        protected override void Refresh()
        {
            // The branch runs only while the CONSOLE bit is set in _displayMask.
            if (IsEnabled(DisplayMask.CONSOLE))
            {
            }
        }

        /// <summary>
        /// 最小化按钮
        /// </summary>
        protected virtual void MinimizeButton(DisplayMask mask, ref Rect currentRect, Rect standardRect, string name)
        {
            //设置最小化按钮
            if (GUI.Button(new Rect(0, 0, currentRect.width, 18), //标题栏, 18像素高度
                            name, GUI.skin.label))
            {
                //点击后反转最小状态
                ChangeMinimizeStatus(mask);
            }

            //更换容器尺寸大小
            if (IsMinimized(mask))
            {
                // A collapsed window keeps its width and shrinks to 24 pixels, enough for the
                // 18-pixel title button.
                currentRect.height = 24;
            }
            else
            {
                // Expanding restores both dimensions from the standard rectangle, so any width
                // change made while collapsed is discarded.
                currentRect.height = standardRect.height;
                currentRect.width = standardRect.width;
            }
        }

        /// <summary>
        /// Filled by TryScreenShot; it is static, so the capture is shared by every caller.
        /// </summary>
        private static Texture2D screenTex;
        private static bool _show;
        private static bool _pause;
        /// <summary>
        /// 显示基本的Console
        /// </summary>
        protected virtual void ShowConsole(int windowId)
        {
            try
            {
          


                // The branch runs only when a capture exists.
                if (screenTex != null)
                {
                }
                // Rebuilt on every draw from the current screen size, so a restored console always
                // fills the screen after a resize or rotation.
                _consoleRectStd = new Rect(1, 0, Screen.width, Screen.height);
                //设置最小化按钮
                MinimizeButton(
                                DisplayMask.CONSOLE, ref _consoleRect, _consoleRectStd,
                                "当前版本号:" + RALREVANEntry.instance.VERSION
                            );

                //未最小化绘制
                if (!IsMinimized(DisplayMask.CONSOLE))
                {
                    //标题栏为18像素高
                    float drawHeight = 18;

                    //遍历未检索的行数
                    for (int i = _checkedLineCount; i < _consoleLineCount; i++)
                    {
                        // Only records added since the last draw are measured: _checkedLineCount
                        // marks how far measuring got. The widest label seen so far becomes the
                        // horizontal content width, so old lines are not measured again each
                        // frame.
                        var content = CalcSize(GUI.skin.label, new GUIContent(_consoleDisplay[i].message));
                        var x = content.x;
                        if (x > _viewWidth)
                        {
                            _viewWidth = x;
                        }
                    }
                    // Loop indexes run up to _consoleLineCount, so that counter has to stay no
                    // larger than _consoleDisplay.Count.
                    _checkedLineCount = _consoleLineCount;

                    //设置区域将绘制内容的Y值
                    var scrollPosition = GUI.BeginScrollView(
                            new Rect(0, drawHeight, _consoleRect.width, _consoleRect.height - 100 - drawHeight),
                            _consolePosition,
                            new Rect(0, 0, _viewWidth, _consoleViewHeight)
                        );
                    // Collects how far the user has scrolled by hand since the last draw; the
                    // auto-scroll below adds this offset so manual scrolling is kept.
                    _consoleViewOffsetY += (scrollPosition.y - _consolePosition.y);
                    _consolePosition = scrollPosition;

                    foreach (LogRecord record in _consoleDisplay)
                    {
                        // Each record is drawn with the style for its level. drawHeight is passed
                        // by ref, and its final value is used below as the content height.
                        AutoSizeLabel(5, ref drawHeight, new GUIContent(record.message), _consoleLogStyle[(int)record.level]);
                    }
                    // The visible area runs from the 18-pixel title bar to 100 pixels above the
                    // bottom, which leaves room for the 50-pixel input field and the 50-pixel
                    // button row.
                    GUI.EndScrollView();

                    //自动修正视图区域高度
                    if (drawHeight > _consoleRect.height - 100)
                    {
                        // Example: with a 600-pixel console the threshold is 500, so if the labels
                        // end at 700 the content height becomes 700 and the scroll position is set
                        // to 700 plus the manual offset, keeping new lines in view.
                        _consoleViewHeight = drawHeight;
                        _consolePosition.y = drawHeight + _consoleViewOffsetY;
                    }

                    //用户输入翻译域
                    _sUserCommand = GUI.TextField(
                                                 new Rect(0, _consoleRect.height - 100, _consoleRect.width, 50),
                                                 _sUserCommand, 64, _defaultBoxStyle);

                    //关闭按钮
                    if (GUI.Button(new Rect(0, _consoleRect.height - 50, _consoleRect.width / 5, 50), "关闭控制台", _defaultButtonStyle))
                    {
                        // The bottom row is split into five equal columns of width/5; from left to
                        // right they are close, clear, upload, clear cache and execute.
                        show = false;
                        isPause = false;
                    }

                    //请除按钮
                    if (GUI.Button(
                        new Rect(_consoleRect.width / 5, _consoleRect.height - 50, _consoleRect.width / 5, 50), "清空日志", _defaultButtonStyle))
                    {
                        // Calls the same method as the clr console command.
                        clr();
                    }

                    //上传日志
                    if (GUI.Button(new Rect(_consoleRect.width / 5 * 2, _consoleRect.height - 50, _consoleRect.width / 5, 50), uploadStr, _defaultButtonStyle))
                    {
                        // isUploading is set true here and keeps a second press from starting
                        // another upload; the button text then reports that an upload is already
                        // running.
                        if (!isUploading)
                        {
                            isPause = false;
                            isUploading = true;
                            // The button label lives in the static uploadStr, so TryUpload can
                            // report progress by changing it.
                            uploadStr = "开始上传日志";
                            Upload(string.Empty, false);
                        }
                        else
                        {
                            uploadStr = "已有日志在上传";
                        }
                    }

                    //清空缓存
                    if (GUI.Button(new Rect(_consoleRect.width / 5 * 3, _consoleRect.height - 50, _consoleRect.width / 5, 50), "清空缓存", _defaultButtonStyle))
                    {
                        // The clear-cache button calls RALREVANCachingMng.CleanCache.
                        RALREVANCachingMng.CleanCache();
                    }

                    if (GUI.Button(new Rect(_consoleRect.width / 5 * 4, _consoleRect.height - 50, _consoleRect.width / 5, 50), "执行命令", _defaultButtonStyle))
                    {
                        // Same path as pressing Return while the console is enabled: the input
                        // field text is parsed and dispatched.
                        TryExecute();
                    }
                }

                // Called after all other controls, so the buttons and text field handle their
                // clicks and the rest of the window acts as a drag handle.
                GUI.DragWindow();
            }
            catch (Exception)
            {
            }
        }

        public void Upload(string errorStr, bool error)
        {
            // The coroutine is started on Main.instance, so Main has to exist before an upload is
            // requested.
            Main.instance.StartCoroutine(TryUpload(errorStr, error));
        }

        private IEnumerator TryUpload(string errorStr, bool error)
        {
            // Waits one frame and then for its end, so records that AddHistory and AddRangeHistory
            // append at end of frame are in the lists before they are copied.
            yield return null;
            yield return new WaitForEndOfFrame();
            // Output layout: an Error banner, the given errorStr, a Logs banner, then one entry
            // per record.
            string log = "~~~~~~~~~~~~~~~~~~~~~~~~~Error~~~~~~~~~~~~~~~~~~~~~~~~~~~\n" +
                errorStr + "\n" +
                          "~~~~~~~~~~~~~~~~~~~~~~~~~Logs~~~~~~~~~~~~~~~~~~~~~~~~~~~\n";
            // History comes first, then display, then temp, so history records trimmed earlier
            // from the display list appear before the newer ones.
            List<LogRecord> _recordsForUpload = new List<LogRecord>();
            _recordsForUpload.AddRange(_consoleHistory);
            _recordsForUpload.AddRange(_consoleDisplay);
            _recordsForUpload.AddRange(_consoleTemp);
            uploadStr = "准备" + _recordsForUpload.Count + "条日志";
            foreach (LogRecord record in _recordsForUpload)
            {
                // Each entry is the level name, a "~~~~" separator and the message, starting on a
                // new line.
                string recordMess = "\n" + record.level + "~~~~" + record.message;
                int ind = recordMess.IndexOf("stacktrace");
                // For levels below WARNING, everything from two characters before "stacktrace"
                // onward is dropped. Example: "\nNOTICE~~~~done, stacktrace: ..." becomes
                // "\nNOTICE~~~~done". Warnings and higher keep their traces.
                if (ind != -1 && record.level < LogLevel.WARNING)
                {
                    recordMess = recordMess.Substring(0, ind - 2);
                }

                // Each entry is closed with a brace on its own line.
                recordMess = recordMess + "\n}";
                log = log + recordMess;
            }

            uploadStr = "日志准备完毕";

            // The joined text and the error flag are handed to Main for sending.
            Main.instance.UploadLogs(log, error);
        }

        private string AddTime(string log)
        {
            // Prefixes the log with the seconds since startup, which keeps counting while
            // Time.timeScale is 0.
            return "\n\"realtimeSinceStartup\":(" + Time.realtimeSinceStartup + ")\n" +
                   log;
        }

        /// <summary>
        /// The instance-level delegate list that the static userInfoEvent forwards to; ShowUserInfo
        /// invokes it while drawing.
        /// </summary>
        private event Action _userInfoEvent;

        /// <summary>
        /// A static front for the singleton's event. The accessors dereference _singleton, so
        /// adding or removing a handler before the console exists throws.
        /// </summary>
        public static event Action userInfoEvent
        {
            add
            {
                _singleton._userInfoEvent += value;
            }
            remove
            {
                _singleton._userInfoEvent -= value;
            }
        }

        /// <summary>
        /// 显示下载并发数与打开控制台按钮
        /// </summary>
        protected virtual void ShowGameInfo(int windowId)
        {
            // The concurrency labels and the open button appear only while the PureMEINFO bit is
            // clear in _minimizeMask.
            if (!IsMinimized(DisplayMask.PureMEINFO))
            {
                GUI.Label(new Rect(0, 0, 100, 25), "current:" + RALREVANDownloadManager.instance.curConcurrentDownload,
                          _defaultLabelStyle);
                GUI.Label(new Rect(0, 25, 100, 25), "max:" + RALREVANDownloadManager.instance.maxConcurrentDownload,
                          _defaultLabelStyle);

                if (GUI.Button(new Rect(0, 75, 100, 50), "打开控制台", _defaultButtonStyle))
                {
                    // The open button and the Menu key use the same toggle on show.
                    show = !show;
                    isPause = false;
                }
            }

            GUI.DragWindow();
        }

        /// <summary>
        /// 显示用户信息
        /// </summary>
        protected virtual void ShowUserInfo(int windowId)
        {
            // The title bar toggles the USERINFO bit and resizes _userInfoRect between its
            // standard and collapsed sizes.
            MinimizeButton(
                        DisplayMask.USERINFO, ref _userInfoRect, _userInfoRectStd,
                        "User Info"
                    );

            if (!IsMinimized(DisplayMask.USERINFO))
            {
                // 标题栏为18像素高
                float drawHeight = 18;
                // The group moves the origin below the title bar, so subscribers draw from (0,0)
                // inside the remaining area and their controls are clipped to it.
                GUI.BeginGroup(new Rect(0, drawHeight, _userInfoRect.width, _userInfoRect.height - drawHeight));
                if (_userInfoEvent != null)
                {
                    // Handlers run inside the GUI pass, so they may make GUI calls directly.
                    _userInfoEvent();
                }
                GUI.EndGroup();
            }

            GUI.DragWindow();
        }

        protected virtual void ShowDownloadList(int windowId)
        {
            MinimizeButton(
                           DisplayMask.DOWNLOADLIST, ref _downloadListRect, _downloadListRectStd,
                           "Download List"
                       );

            if (!IsMinimized(DisplayMask.DOWNLOADLIST))
            {
                float drawHeight = 18;

                // Shows a single notice line when the download manager reports nothing in
                // progress.
                if (RALREVANDownloadManager.instance.IsAllDone())
                {
                    AutoSizeLabel(0, ref drawHeight, new GUIContent("<Nothing Downloading>"), _consoleLogStyle[(int)LogLevel.NOTICE]);
                }
                else
                {
                    // Walks the pipes from P0 through P5 in enum order, so the pipe values must be
                    // contiguous for every pipe to be listed.
                    for (RALREVANDownloadManager.Pipe t = RALREVANDownloadManager.Pipe.P0; t <= RALREVANDownloadManager.Pipe.P5; t++)
                    {
                        var list = RALREVANDownloadManager.instance.GetDownloadingItems(t);
                        foreach (SSWYIDownloader downloader in list)
                        {
                            // Each line shows the pipe, the downloader's identifier and its
                            // progress, wrapped to the window width.
                            AutoSizeLabel(0, ref drawHeight, new GUIContent("[" + t + "]" + downloader.Identifier() + ":" + downloader.Progress()),
                             _consoleLogStyle[(int)LogLevel.NOTICE], _downloadListRect.width);
                        }
                    }
                }

                // The window height follows the drawn content, so it grows and shrinks with the
                // number of active downloads.
                _downloadListRect.height = drawHeight;
            }

            GUI.DragWindow();
        }

        /// <summary>
        /// 显示实时unity统计信息
        /// </summary>
        protected virtual void ShowStats(int windowId)
        {
            // The title bar toggles the STATS bit, which the constructor sets, so statistics start
            // collapsed.
            MinimizeButton(
                        DisplayMask.STATS, ref _statsRect, _statsRectStd,
                        "Statistics"
                    );

            if (!IsMinimized(DisplayMask.STATS))
            {
                // 标题栏为18像素高
                float drawHeight = 18;

                // Counts are rebuilt from the scene on every GUI event while expanded, and Unity
                // raises several such events per frame.
                GetObjectStats();

                AutoSizeLabel(0, ref drawHeight, new GUIContent("Game Objects: " + gameObjects), _consoleLabelStyle);
                AutoSizeLabel(0, ref drawHeight, new GUIContent("Triangles: " + triangles), _consoleLabelStyle);
                AutoSizeLabel(0, ref drawHeight, new GUIContent("Vertices: " + vertices), _consoleLabelStyle);
                AutoSizeLabel(0, ref drawHeight, new GUIContent("Lights: " + lights), _consoleLabelStyle);
                AutoSizeLabel(0, ref drawHeight, new GUIContent("Cameras: " + cameras), _consoleLabelStyle);
                AutoSizeLabel(0, ref drawHeight, new GUIContent("Animations: " + animations), _consoleLabelStyle);

                // The window height matches the six stat lines plus the title bar.
                _statsRect.height = drawHeight;
            }

            GUI.DragWindow();
        }

        //场景统计数据
        private int vertices;
        /// <summary>
        /// The counters are zeroed at the start of each GetObjectStats pass and summed across all
        /// scene objects.
        /// </summary>
        private int triangles;
        private int skinMeshes;
        private int gameObjects;
        private int lights;
        private int cameras;
        private int animations;

        /// <summary>
        /// 具体统计场景中的对象信息
        /// </summary>
        private void GetObjectStats()
        {
            // The counters are reset so each pass reports the current scene instead of a running
            // total.
            vertices = 0;
            triangles = 0;
            skinMeshes = 0;
            lights = 0;
            cameras = 0;
            animations = 0;

            // FindObjectsOfType returns only active objects, so meshes, lights and cameras under
            // inactive objects are not counted.
            GameObject[] objs = Object.FindObjectsOfType(typeof(GameObject)) as GameObject[];

            foreach (GameObject obj in objs)
            {
                GetObjectStats(obj);
            }
        }

        /// <summary>
        /// 一个对象的统计信息
        /// </summary>
        private void GetObjectStats(GameObject obj)
        {
            // Every GameObject in the scene is visited and each one sums only its own components,
            // so nested meshes, lights and cameras are counted once.
            MeshFilter[] meshs = obj.GetComponents<MeshFilter>();

            foreach (MeshFilter mesh in meshs)
            {
                // The triangle array stores three vertex indices per triangle; a cube's 36 indices
                // give 12 triangles.
                triangles += mesh.sharedMesh.triangles.Length / 3;
                vertices += mesh.sharedMesh.vertexCount;
            }

            // GetComponent returns one skinned renderer, so only one is counted per object.
            SkinnedMeshRenderer skinRender = obj.GetComponent<SkinnedMeshRenderer>();

            if (skinRender != null)
            {
                skinMeshes++;
                triangles += skinRender.sharedMesh.triangles.Length / 3;
                vertices += skinRender.sharedMesh.vertexCount;
            }

            // Counts light and camera components, including disabled ones, because GetComponents
            // does not filter by enabled state.
            lights += obj.GetComponents<Light>().Length;

            cameras += obj.GetComponents<Camera>().Length;

            Animation anim = obj.GetComponent<Animation>();

            // Only legacy Animation components that are playing are counted; Animator components
            // are not checked.
            if (anim != null && anim.isPlaying)
            {
                animations++;
            }
        }

        //摇晃检测
        private const float Shake_Y = 2f;
        /// <summary>
        /// Accelerometer y samples used to compute the change between successive KeyUpEvent calls.
        /// </summary>
        private float _curShakeY;
        private float _lastShakeY;
        private float _shakeY;

        /// <summary>
        /// 处理按键事件
        /// </summary>
        protected override void KeyUpEvent()
        {
            // 记录当前帧的摇晃位置
            _curShakeY = Input.acceleration.y;
            // The change since the previous call: a reading of -0.5 after 0.1 gives -0.6.
            _shakeY = _curShakeY - _lastShakeY;
            // 更新为上一帧摇晃位置
            _lastShakeY = _curShakeY;

            // 如果输入为回车则执行命令窗口显示
            if (Event.current.keyCode == KeyCode.Return && IsEnabled(DisplayMask.CONSOLE))
            {
                // 开始命令执行.
                TryExecute();
            }
            // 开关控制台, 菜单键
            if (Event.current.keyCode == KeyCode.Menu)
            {
                show = !show;
                isPause = false;
            }
        }

        /// <summary>
        /// 尝试执行命令
        /// </summary>
        protected virtual void TryExecute()
        {
            // 如果没有任何输入, 直接返回
            if (_sUserCommand.Length == 0)
            {
                // Empty input is ignored, and the field is not cleared.
                return;
            }

            // 按空格分离字串
            string[] commandLine = _sUserCommand.Split(' ');

            // Looks the name up case-sensitively among this type's public methods, static and
            // inherited ones included. Example: "timescale 0.5" resolves timescale and passes
            // "0.5" as its only argument.
            MethodInfo method = GetType().GetMethod(commandLine[0]);

            // 如果存在的话
            if (method != null)
            {
                // 剥离被调用的方法名
                string[] parameters = new string[commandLine.Length - 1];

                // Every word after the first becomes one string argument. Repeated spaces create
                // empty strings, which also count as arguments.
                Array.Copy(commandLine, 1, parameters, 0, commandLine.Length - 1);

                // Invoke is inside the try block, so a wrong argument count, a non-string
                // parameter such as path's Transform, or an exception thrown by the command are
                // all logged as errors.
                try
                {
                    LogResult("[Command Executed]" + _sUserCommand);
                    // 执行
                    method.Invoke(this, parameters);
                }
                catch (Exception e)
                {
                    LogError("RALREVANConsoleException: \n" + e + "|" + e.Message);
                }
            }
            else
            {
                // Unknown names are reported with the full input line.
                LogWarning("No such command! (" + _sUserCommand + ")");
            }

            // 清空命令
            ClearUserCommand();
        }

        protected void Log(string textStr, LogLevel level)
        {
        }

        /// <summary>
        /// 将指定的字符串按照指定的宽度进行分割输出
        /// </summary>
        /// <param name="str">待分割的字符串</param>
        /// <param name="separatorCharNum">分割的宽度大小</param>
        /// <returns>返回分割后的数组</returns>
        public string[] SplitByLen(string str, int separatorCharNum)
        {
            // Null, empty or short input comes back as a one-element array holding the input
            // itself.
            if (String.IsNullOrEmpty(str) || str.Length <= separatorCharNum)
            {
                return new[] { str };
            }
            String residues = str;
            List<String> list = new List<String>();
            // The number of pieces is the length divided by the width, rounded up. Example: 10
            // characters at width 4 give 3 pieces: 4, 4 and 2 characters. A width of 0 with
            // non-empty input produces infinity here, and Convert.ToInt32 throws
            // OverflowException.
            int repeat = Convert.ToInt32(Math.Ceiling(str.Length / (separatorCharNum * 1.0d)));
            for (int i = 1; i <= repeat; i++)
            {
                // The last piece takes whatever is left when fewer than the width remain.
                String sub = residues.Substring(0, residues.Length > separatorCharNum ? separatorCharNum : residues.Length);
                list.Add(sub);
                if (residues.Length > separatorCharNum)
                {
                    // The text is shortened only when more than one piece remains, so the final
                    // iteration leaves residues unchanged.
                    residues = residues.Substring(separatorCharNum, residues.Length - separatorCharNum);
                }
            }
            return list.ToArray();
        }

        private static IEnumerator AddHistory(LogRecord record)
        {
            // The append waits until the end of the frame. It adds a single record and does not
            // trim to maxDisplayCount.
            yield return new WaitForEndOfFrame();
            _singleton._consoleDisplay.Add(record);
            _consoleLineCount += 1;

        }

        private static IEnumerator AddRangeHistory(List<LogRecord> list)
        {
            // Appends the batch at the end of the frame and then empties the caller's list, so the
            // caller must not reuse the records it passed in.
            yield return new WaitForEndOfFrame();
            _singleton._consoleDisplay.AddRange(list);
            _consoleLineCount += list.Count;
            list.Clear();
            // Example: 95 displayed plus 10 new gives 105; with a cap of 100 the five oldest move
            // to history and the line count is set to 100.
            int moveToHistory = _singleton._consoleDisplay.Count - maxDisplayCount;
            if (moveToHistory > 0)
            {
                _singleton._consoleHistory.AddRange(_singleton._consoleDisplay.GetRange(0, moveToHistory));
                _singleton._consoleDisplay.RemoveRange(0, moveToHistory);

                // Keeps the line counter equal to the trimmed display size, so ShowConsole's index
                // loop stays inside the list.
                _consoleLineCount = maxDisplayCount;
            }
        }

        public static void Log(string content)
        {
        }

        /// <summary>
        /// 静态日志接口 - 线程
        /// </summary>
        public static void LogThread(string content)
        {
            // The "Thread~~~" prefix marks the entry before it goes to the static Log.
            Log("Thread~~~" + content);
        }


        /// <summary>
        /// 静态日志接口 - 线程
        /// </summary>
        public static void LogErrorThread(string content)
        {
            // Same prefix as LogThread, sent through LogError.
            LogError("Thread~~~" + content);
        }
        /// <summary>
        /// 静态日志接口 - 结果
        /// </summary>
        public static void LogResult(string content)
        {
        }

        /// <summary>
        /// 静态日志接口 - 通知
        /// </summary>
        public static void LogNotice(string content)
        {
        }

        /// <summary>
        /// 静态日志接口 - 通知A
        /// </summary>
        public static void LogNoticeA(string content)
        {
        }

        /// <summary>
        /// 静态日志接口 - 通知B
        /// </summary>
        public static void LogNoticeB(string content)
        {
        }

        /// <summary>
        /// 静态日志接口 - 警告
        /// </summary>
        public static void LogWarning(string content)
        {
        }

        /// <summary>
        /// 静态日志接口 - 错误
        /// </summary>
        public static void LogError(string content)
        {
        }

        /// <summary>
        /// 静态日志接口 - 致命错误
        /// </summary>
        public static void LogCritical(string content)
        {
        }

        /// <summary>
        /// 重置命令行
        /// </summary>
        protected void ClearUserCommand()
        {
            // An empty string rather than null, because TryExecute reads Length without a null
            // check.
            _sUserCommand = string.Empty;
        }

        protected void ChangeMinimizeStatus(DisplayMask changeMask)
        {
            // XOR flips each bit in the given mask, so a second call with the same mask undoes the
            // first.
            _minimizeMask ^= changeMask;
        }

        protected bool IsMinimized(DisplayMask targetMask)
        {
            // True when any bit of targetMask is set, so a combined mask tests for at least one
            // collapsed window.
            return (_minimizeMask & targetMask) != 0;
        }

        protected void ChangeStatus(DisplayMask changeMask)
        {
            // Toggles enabled windows the same way ChangeMinimizeStatus toggles collapsed ones.
            _displayMask ^= changeMask;
        }

        protected bool IsEnabled(DisplayMask targetMask)
        {
            // True when any bit of targetMask is set in _displayMask.
            return (_displayMask & targetMask) != 0;
        }



        #region 控制命令集合

        /// <summary>
        /// 清空显示区日志
        /// </summary>
        public void clr()
        {
            // Resetting the checked count restarts width measurement, but _viewWidth keeps the
            // widest line seen so far. _consoleHistory is not cleared, so later uploads still
            // include older records.
            _checkedLineCount = 0;
            _consoleLineCount = 0;
            _consoleDisplay.Clear();
            // Resets the scroll content height to the console height.
            _consoleViewHeight = _consoleRect.height;
        }

        /// <summary>
        /// 质量
        /// </summary>
        public void quality(string diffValueStr)
        {
            int diffValue;

            // Non-numeric input changes nothing, but the current level is still reported.
            if (int.TryParse(diffValueStr, out diffValue))
            {
                // A positive value raises the quality level that many steps, for example 2 gives
                // two IncreaseLevel calls.
                if (diffValue > 0)
                {
                    for (int i = 0; i < diffValue; i++)
                    {
                        QualitySettings.IncreaseLevel();
                    }
                }
                else if (diffValue < 0)
                {
                    // A negative value lowers the level by its magnitude: -3 runs the loop for -3,
                    // -2 and -1.
                    for (int i = diffValue; i < 0; i++)
                    {
                        QualitySettings.DecreaseLevel();
                    }
                }
            }

            LogResult("Current quality level : " + QualitySettings.GetQualityLevel());
        }



        /// <summary>
        /// 设置屏幕分辨率
        /// </summary>
        public void set_resolution(string resolution)
        {
            // The command is refused on the Windows web player.
            if (Application.platform.Equals(RuntimePlatform.WindowsWebPlayer))
            {
                LogWarning("set_resolution not available in web player!");
                return;
            }

            // Parts are width, then optional height, then an optional fullscreen flag.
            string[] resolutions = resolution.Split(' ');

            int width = 0;
            int height = 0;
            bool isFullscreen = false;

            // With three parts, the second one is the height and the third the fullscreen flag.
            if (resolutions.Length == 3)
            {
                int.TryParse(resolutions[1], out height);
                bool.TryParse(resolutions[2], out isFullscreen);
            }
            else if (resolutions.Length == 2)
            {
                // With two parts the height is read and fullscreen stays false.
                int.TryParse(resolutions[1], out height);
            }
            // A missing or non-numeric width stays 0 and ends the command without changing
            // anything.
            int.TryParse(resolutions[0], out width);
            if (width == 0)
            {
                return;
            }
            if (height == 0)
            {
                // A missing height defaults to 16:9 with integer division: 1280 gives 720 and 1000
                // gives 562.
                height = width * 9 / 16;
            }

            Screen.SetResolution(width, height, isFullscreen);

            LogResult("SetResolution(" + width + "," + height + "," + isFullscreen + ") executed.");
        }

        /// <summary>
        /// 显示分辨率
        /// </summary>
        public void resolution()
        {
            LogResult("Desktop Resolution : " + Screen.currentResolution.width + "x" + Screen.currentResolution.height
                      + " |Current Size : " + Screen.width + "x" + Screen.height);
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void pause()
        {
            // A time scale of 0 stops scaled time, which halts physics and anything driven by
            // Time.deltaTime.
            Time.timeScale = 0;
        }

        /// <summary>
        /// 继续
        /// </summary>
        public void unpause()
        {
            // Sets the time scale back to normal speed, replacing any value set by the timescale
            // command.
            Time.timeScale = 1;
        }

        /// <summary>
        /// 设置时间缩放
        /// </summary>
        public void timescale(string timeScaleStr)
        {
            float timeScale;

            // Parsing uses the current culture, so the decimal separator depends on device
            // settings.
            if (float.TryParse(timeScaleStr, out timeScale))
            {
                Time.timeScale = timeScale;
            }
            else
            {
                LogError("TimeScale parameter error!");
            }
        }

        /// <summary>
        /// 屏幕截图 （不要带.png）
        /// </summary>
        public void screenshot(string filename)
        {
            if (Application.platform.Equals(RuntimePlatform.WindowsWebPlayer))
            {
                LogWarning("ScreenShot not available in web player!");
                return;
            }

            // Adds the ".png" extension itself, so the name is given without one.
            Application.CaptureScreenshot(filename + ".png");
        }

        public void max(string countStr)
        {
            //最大并发下载数
            var max = RALREVANDownloadManager.instance.maxConcurrentDownload;
            // On a parse failure TryParse sets max to 0, but the failure branch does not apply it.
            // Successful values are written with no range check.
            if (int.TryParse(countStr, out max))
            {
                RALREVANDownloadManager.instance.maxConcurrentDownload = max;
                LogResult("修改最大协程数量成功,当前最大协程数量更改为:" + max);
            }
            else
            {
                LogResult("修改最大协程数量失败,参数格式错误,正确参数为数字！");
            }
        }

        public void forbid(string val)
        {
            var max = locationForbid;
            // A parsed value goes through the locationForbid setter, which persists it to
            // PlayerPrefs.
            if (int.TryParse(val, out max))
            {
                locationForbid = max;
                LogResult("修改位置服务使用情况成功,当前值为:" + max);
            }
            else
            {
                LogResult("修改位置服务使用情况失败,参数格式错误,正确参数为数字！");
            }
        }

        public void count(string val)
        {
            var max = maxDisplayCount;
            // Example: "count 50" stores 50, and the next batch appended by AddRangeHistory trims
            // the display list to 50 records.
            if (int.TryParse(val, out max))
            {
                maxDisplayCount = max;
                LogResult("修改日志显示条数成功,当前值为:" + max);
            }
            else
            {
                LogResult("修改日志显示条数失败,参数格式错误,正确参数为数字！");
            }
        }

        public void aa(string val)
        {
            var num = QualitySettings.antiAliasing;
            if (int.TryParse(val, out num))
            {
                // Only 0, 2, 4 or 8 are accepted, the multisample counts Unity supports for this
                // setting.
                if (num == 0 || num == 2 || num == 4 || num == 8)
                {
                    QualitySettings.antiAliasing = num;
                    LogResult("抗锯齿设置成功,当前值为:" + num);
                }
                else
                {
                    LogResult("抗锯齿设置失败, 参数错误：" + num + "(参数取值应为0,2,4,8)");
                }

            }
            else
            {
                LogResult("抗锯齿设置失败, 参数格式错误,正确参数为数字！");
            }
        }

        public void sdk(string val)
        {
            var value = sdkInit;
            // As with forbid, a successful parse is persisted through the property setter.
            if (int.TryParse(val, out value))
            {
                sdkInit = value;
                LogResult("修改是否初始化sdk成功,当前值为:" + value);
            }
            else
            {
                LogResult("修改是否初始化sdk失败,参数格式错误,正确参数为数字！");
            }
        }

        public void gold()
        {
#pragma warning disable
            var money = TableMessageEvent.m_tableSite.getCurMoney();
#pragma warning restore
        }

        /// <summary>
        /// Current node for the hierarchy-browsing commands; _path holds its slash-separated path
        /// from the scene root.
        /// </summary>
        public Transform _root;
        public string _path;
        public void root(string val)
        {
            if (val != "now")
            {
                // "now" keeps the current node and only reports its path again. GameObject.Find
                // sees only active objects; when nothing matches, reading .transform throws and
                // TryExecute logs the error.
                _root = GameObject.Find(val).transform;
            }

            if (_root != null)
            {
                resetPath();
            }
            else
            {
                LogResult("当前root为：null");
            }
        }

        private void resetPath()
        {
            // The path starts with the node's own name, and path() then prepends each ancestor.
            _path = _root.gameObject.name;

            path(_root);

            LogResult("当前root为：" + _path);
        }

        public void path(Transform root)
        {
            // Recurses upward until reaching the hierarchy's top transform. Example: for
            // Canvas/Panel/Button it prepends Panel and then Canvas, and stops at Canvas.
            if (root != _root.root)
            {
                _path = root.parent.gameObject.name + "/" + _path;
                path(root.parent);
            }
        }

        public void parent()
        {
            // At a top-level object the parent is null and resetPath throws; TryExecute logs the
            // exception.
            _root = _root.parent;
            resetPath();
        }

        public void child(string val)
        {
            // FindChild searches by name below the current node and also accepts a slash-separated
            // path; the node changes only when a match exists.
            if (_root.FindChild(val) != null)
            {
                _root = _root.FindChild(val);
                resetPath();
            }
        }

        public void list()
        {
            if (_root == null)
            {
                LogResult("当前root为：null, 没有子节点");
            }
            else
            {
                string str = "";
                // Enumerating a Transform yields only direct children; activeSelf is each child's
                // own flag, not whether its parents are active.
                foreach (Transform child in _root)
                {
                    str += child.gameObject.name + "(" + child.gameObject.activeSelf + ")\n";
                }

                LogResult(_path + "的子节点包括以下:\n" + str);
            }
        }

        public void position()
        {
            if (_root == null)
            {
                LogResult("当前root为：null, 没有子节点");
            }
            else
            {

                // The position is relative to the parent transform, not world space.
                LogResult("当前root的transform.localPosition : " + _root.localPosition);
            }
        }

        public void active(string val)
        {
            if (_root == null)
            {
                LogResult("当前root为：null, 无法设置active");
                return;
            }
            else
            {
                // Only the exact, case-sensitive string "true" activates the node; any other
                // argument deactivates it.
                if (val.Equals("true"))
                {
                    _root.gameObject.SetActive(true);
                    LogResult("path:" + _path + "~~~~~~~~~~~~~set active: true");
                }
                else
                {
                    _root.gameObject.SetActive(false);
                    LogResult("path:" + _path + "~~~~~~~~~~~~~set active: false");
                }
            }
        }

        public void restart()
        {
            // Restarting works by sending the "gameingbacklogin" notification through GameFacade.
            GameFacade.Instance.SendNotification("gameingbacklogin");
        }

        public void help()
        {
            LogResult("控制台可用命令如下：");
            LogResult("--------------------------------");

            // GetMethods returns public methods only, including those inherited from object and
            // the property accessors, so the list holds more than the commands in this region, and
            // every entry is reachable through TryExecute.
            foreach (MethodInfo method in GetType().GetMethods())
            {
                if (method.IsPublic)
                {
                    LogResult("命令名:" + method.Name + "||参数数量:" + method.GetParameters().Length);
                }
            }
            LogResult("--------------------------------");
        }

        public void showend()
        {
            TableSite site = GameClient.getMyPlaySite();
        }

        public void hupai()
        {
            // Sends fixed, preformatted payloads to the "show hu" view and then to the "show
            // score" view.
            string result =
 "0;-1;07;02,03,04,05,06,06,07,08,08,08,32,32,32,07;00,00,02,06,07,08,31,31,33,33";
            GameFacade.Instance.SendNotification("show hu", result);

            string score =
"0;-1;2240;-2240;0;0;02,03,04,05,06,06,07,07,08,08,08,32,32,32;07;0;门清,3,混一色,10,够扇,10,底,3;00;00";
            GameFacade.Instance.SendNotification("show score", score);
        }

        public void popbind(string type)
        {
            // Opens a message box with fixed arguments; the given type is passed as the last one.
            XDataMessage.clientMsgEvent.On_MessageBox(21, 1, "绑定手机", "赠送10万豆", "2", type);
        }

        public void init()
        {
            Main.instance.InitCatchCrash();
        }

        public void sharelimit(string fan)
        {
            // Convert.ToInt32 throws on non-numeric text, and TryExecute logs the exception.
            var num = Convert.ToInt32(fan);
            RALREVANConstant.SHARE_LIMIT = num;
        }

        public void wxauth()
        {
            GameFacade.Instance.SendNotification("openwechatauth");
        }

        public void club()
        {
            var url = "http://203.0.113.10:10002";
        }

        public void openroom(string id)
        {
            // The default room number is used when no id is given.
            var room = "1234567"; //默认数
            if (!string.IsNullOrEmpty(id))
            {
                room = id;
            }
            // Resources.Load returns null if there is no "appIcon" texture, and EncodeToJPG then
            // throws; it also needs a readable texture.
            var icon = Resources.Load<Texture2D>("appIcon");
            string url = "http://192.168.7.60:8008/PhpWebSite/TestPhp.php?room=" + room;
            GameFacade.Instance.SendNotification("opensharecodetofriend", new RALREVANShareWxData("有人@你", url, "房间号1234567，血战到底，大战4局，三缺一速来！", icon.EncodeToJPG()));
        }
        public void shareroom(string id)
        {
            // Same flow as openroom, with its own default room number.
            var room = "888888"; //默认数
            var url = "http://192.168.7.12:8008/PhpWebSite/TestPhp.php?";
            if (!string.IsNullOrEmpty(id))
            {
                room = id;
            }
            var icon = Resources.Load<Texture2D>("appIcon");
            url = url + "room=" + room;
            GameFacade.Instance.SendNotification("opensharecodetofriend", new RALREVANShareWxData("有人@你", url, "房间号1234567，血战到底，大战4局，三缺一速来！", icon.EncodeToJPG()));
        }
        public void breakpoint()
        {
            // Sets the global isBreakPoint flag in RALREVANConstant to true.
            RALREVANConstant.isBreakPoint = true;
        }

        public void endpart()
        {
            // Sends the "EndPart" match command through the game client; endround below sends
            // "EndRound" the same way.
            XDataMessage.m_GameClient.ExeChampMatchCmd("EndPart");
        }

        public void endround()
        {
            XDataMessage.m_GameClient.ExeChampMatchCmd("EndRound");
        }

        public void end()
        {
            GameFacade.Instance.SendNotification("exit application");
        }


        public void apple(string val)
        {
            // Exactly "0" turns the flag off; any other argument turns it on.
            if (val.Equals("0"))
            {
                RechargeItemList.Is_IOS_Cz = false;
            }
            else
            {
                RechargeItemList.Is_IOS_Cz = true;
            }
        }

        public void update(string val)
        {
            // The flag is stored under "Update Version Debug", and PlayerPrefs.Save below writes
            // it to disk at once.
            if (val.Equals("1"))
            {
                RALREVANAssetsManager.Instance.forceUpdate = true;
                PlayerPrefs.SetInt("Update Version Debug", 1);
                LogResult("ForceUpdate Debug On");
            }
            else
            {
                RALREVANAssetsManager.Instance.forceUpdate = false;
                PlayerPrefs.SetInt("Update Version Debug", 0);
                LogResult("ForceUpdate Debug Off");
            }

            PlayerPrefs.Save();
        }

        public void c()
        {
            // Clears only the file cache, unlike the clear-cache button, which calls CleanCache.
            RALREVANCachingMng.CleanFileCache();
            LogResult("CleanFileCache");
        }

        public void merge()
        {
            // The "as" cast gives null if the proxy is missing or of another type, and reading
            // updateFile then throws.
            RALREVANIncrementallyUpdatePController mainPController =
                GameFacade.Instance.RetrieveProxy(RALREVANIncrementallyUpdatePController.NAME) as RALREVANIncrementallyUpdatePController;
            GameFacade.Instance.SendNotification("install update apk", mainPController.updateFile.filePath);
        }

        public void merge2()
        {
            RALREVANIncrementallyUpdatePController mainPController =
                GameFacade.Instance.RetrieveProxy(RALREVANIncrementallyUpdatePController.NAME) as RALREVANIncrementallyUpdatePController;
            // Retrieves the proxy but sends an empty path instead of the update file's path.
            GameFacade.Instance.SendNotification("install update apk", string.Empty);
        }

        public void md5()
        {
            var mainPController = GameFacade.Instance.RetrieveProxy(RALREVANIncrementallyUpdatePController.NAME) as RALREVANIncrementallyUpdatePController;
            var md5 = RALREVANFileHelper.GetMD5HashFromFile(mainPController.updateFile.filePath);
            // Writes to the Unity log through Debug.LogWarning, not to this console's records.
            Debug.LogWarning("file:" + mainPController.updateFile.filePath + "~~~~md5:" + md5);
        }

        public void chat()
        {
            // Initialises the chat controller before connecting it with the entry's chat address
            // and port.
            var chatPController = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
            chatPController.Init();
            var ip = RALREVANEntry.instance.ChatServerIp;
            // The port text is converted with Convert.ToInt32, which throws if it is not numeric.
            var port = Convert.ToInt32(RALREVANEntry.instance.ChartServerPort);
            chatPController.Connect(ip, port);
        }

        #endregion



    }
}
