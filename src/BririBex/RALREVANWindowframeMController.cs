/*
 * Builds and runs a custom game window frame on Windows. On the SHOW notification it loads _name,
 * instantiates the window prefab under Main, and wires the close, minimise, light, drag and four
 * resolution-list buttons. It then picks a starting size from PlayerPrefs and the monitor width.
 * Every resolution choice goes through SetSelect, which saves the index, resizes through
 * SetResolution and refreshes NGUI labels over two frames. The light methods find a separate
 * window by title or class name and send it "on" or "off". The shared flag field decides whether
 * resizing and dragging use native window calls or Screen.SetResolution.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using PureMVC.Interfaces;
using System.Collections.Generic;
using System.Collections;
using ElteNo.GameHall;
using System.IO;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// A PureMVC mediator registered under NAME. ShowUI must have run before any button, drag or
    /// light handler fires, because those handlers use objects that ShowUI looks up.
    /// </summary>
    public class RALREVANWindowframeMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Hides the base NAME; the constructor passes this value to the base mediator.
        /// </summary>
        public new const string NAME = "WindowframeMediator";
        public const string LOAD = "WindowframeMediatorload";
        public const string SHOW = "WindowframeMediatorshow";
        public const string CLOSE = "WindowframeMediatorclose";
        public const string DESTROY = "WindowframeMediatordestroy";
        public const string CLOSEONOFFLIGHT = "WindowframeMediatorclose on off light";
        public const string OFFLIGHT = "WindowframeMediatoroff light";

        //----变量----
        private Color grey = new Color32(159, 159, 159, 255);
        private Color white = Color.white;

        private int currentCount = 0;//程序开始界面分辨率已点击次数
        /// <summary>
        /// Index of the chosen list entry. ShowUI sets it from the saved value and list_click sets
        /// it, and list_hover keeps that entry's label white.
        /// </summary>
        private int currentIndex = 0;//界面分辨率保留

        private UISprite windowFrameSprite;

        private GameObject selectObj;//分辨率选中的背景框
        private GameObject[] btnObjs = new GameObject[4];//分辨率按钮
        private UILabel[] labels = new UILabel[4];//四个按钮label
        /// <summary>
        /// Children of the slide object. The select highlight is tweened to the local position of
        /// the entry with the same index.
        /// </summary>
        private Transform[] btnPositions = new Transform[4];//按钮转到的位置

        /// <summary>
        /// Fractions of the monitor width, in list order. For example, on a 1920-wide monitor index
        /// 1 gives 1920 × 0.5 = 960 pixels.
        /// </summary>
        private float[] percent = new float[] { 0.4f, 0.5f, 0.6f, 0.9f };//分辨率百分比

        private GameObject minObject;//用于显示最大化最小化按钮使用

        /// <summary>
        /// Screen cursor positions. DragPress sets lastPoint, and each Drag event moves the window
        /// by currPoint minus lastPoint.
        /// </summary>
        private System.Drawing.Point lastPoint;
        private System.Drawing.Point currPoint;

        /// <summary>
        /// PlayerPrefs key. Its value is written as "select-" plus the index, for example
        /// "select-2".
        /// </summary>
        private string defaultSelect = "defaultSelect";

        private Process process;//子进程

        /// <summary>
        /// Filled on the first Drag from GetForegroundWindow and kept afterwards, so later drags
        /// move that same window.
        /// </summary>
        private System.IntPtr selfIntPtr = System.IntPtr.Zero;
        private GameObject commonObj;
        private GameObject gamewordObj;

        /// <summary>
        /// Starts at -1, so the first SetSelect call always applies the resolution, whatever the
        /// index.
        /// </summary>
        private int preSelectIndex = -1;//上次选中的分辨率

        /// <summary>
        /// Win32 FindWindow. Drag uses it to look up the taskbar by the class name "Shell_TrayWnd".
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);//通过找到窗口名查出该窗口句柄


        /// <summary>
        /// Window title used to find the light window. Init reads it from the text manager.
        /// </summary>
        private string _name = string.Empty;
        //---Property---
        private Camera wCamera;
        public Camera WinCamera
        {
            get { return wCamera; }
        }
        //---Constructor---
        public RALREVANWindowframeMController() : base(NAME) { }

        //---Method---
        [XLua.Hotfix]
        public override void Init()
        {
            // Init runs again on every SHOW, so _name is looked up again each time.
            _name = RALREVANTextManager.Instance.GetByID("280040");
        }

        [XLua.Hotfix]
        public override void OnRemove()
        {
            base.OnRemove();
        }

        //----public----
        //列出Mediator感兴趣的通知
        [XLua.Hotfix]
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
                {
                    SHOW,
                    LOAD,
                    CLOSE,
                    DESTROY,

                    CLOSEONOFFLIGHT,
                    OFFLIGHT,
                };
        }

        //处理Mediator感兴趣的通知
        [XLua.Hotfix]
        public override void HandleNotification(INotification notification)
        {
            // LOAD, CLOSE and DESTROY are listed as interests but reach no case here, so they do
            // nothing.
            switch (notification.Name)
            {
                case SHOW:
                    //创建窗体
                    Init();
                    // Init runs before ShowUI so that _name is set before any light button can be
                    // pressed.
                    ShowUI();
                    break;
                case CLOSEONOFFLIGHT:
                    CloseOnOffLight();
                    break;
                case OFFLIGHT:
                    OffLight();
                    break;
            }
        }

        private void ShowUI()
        {
            // RefreshLabel searches these two roots. It would dereference null if it ran before
            // ShowUI.
            commonObj = GameObject.Find("common");
            gamewordObj = Main.instance.gameObject;

            var perfab = Resources.Load<GameObject>("windows/Windows");
            var item = GameObject.Instantiate(perfab);
            // Puts the frame under Main and places it at the parent's origin.
            item.transform.parent = Main.instance.gameObject.transform;            // set this GameObject as a child to it's parent GameObject
            item.transform.localPosition = Vector3.zero;        // set the pref to it's parent GameObject's position
            windowFrameSprite = item.transform.Find("LeftTop/Sprite").GetComponent<UISprite>();

            var closeObj = item.transform.Find("RightTop/Btn_close");
            UIEventListener.Get(closeObj.gameObject).onClick += BtnClose;

            var minObj = item.transform.Find("RightTop/Btn_min");
            minObject = minObj.gameObject;
            UIEventListener.Get(minObj.gameObject).onClick += BtnMin;

            var lightObj = item.transform.Find("RightTop/Btn_light");
            UIEventListener.Get(lightObj.gameObject).onClick += BtnLight;


            //拖拽窗体
            var dragObj = item.transform.Find("Drag");
            UIEventListener.Get(dragObj.gameObject).onDrag += Drag;
            UIEventListener.Get(dragObj.gameObject).onPress += DragPress;

            //下拉列表
            var listObj = item.transform.Find("RightTop/ScreenSize/List");
            var sliderObj = item.transform.Find("RightTop/ScreenSize/List/slide");
            selectObj = item.transform.Find("RightTop/ScreenSize/List/slide/select").gameObject;
            var btnObjs = new GameObject[4];
            // Expects List children named "0" to "3", each holding a Button, and slide children
            // with the same names. list_click and list_hover turn the parent name back into the
            // index.
            for (int i = 0; i < 4; i++)
            {
                var btn = listObj.Find(i + "/Button");//获得Button的Transform
                btnObjs[i] = btn.gameObject;
                labels[i] = btn.GetComponentInChildren<UILabel>();  //获得里面的Label
                labels[i].color = grey;
                var listener = UIEventListener.Get(btn.gameObject);
                // Assigned with = rather than +=, so any handler already on the listener is
                // replaced.
                listener.onClick = list_click;
                //绑定鼠标浮动事件
                listener.onHover = list_hover;
                var obj = sliderObj.Find(i.ToString());
                btnPositions[i] = obj;
            }

            //从缓存里读数据
            string v = PlayerPrefs.GetString(defaultSelect);
            //获取度默认分辨率
            for (int i = 0; i < percent.Length; i++)
            {
                // Turns off the collider of any entry whose width falls outside the allowed range,
                // so that entry cannot be clicked.
                btnObjs[i].GetComponent<Collider>().enabled = isResolutionAvailable(percent[i]);
            }
            var res = Screen.currentResolution;
            // Small monitors always get index 3 (0.9), even over a saved choice. For 1024 × 0.9 ≈
            // 922, that size is still applied even though it is below 960.
            if (res.width <= 1024)
            {
                SetSelect(3);
            }
            else if (v == string.Empty)
            {
                // With no saved choice, 0.5 is preferred. For example, 2560 × 0.5 = 1280 is in
                // range.
                if (isResolutionAvailable(percent[1]))
                {
                    SetSelect(1);
                }
                else
                {
                    // Falls back to the first index in range.
                    SetSelect(GetAvailableResolutionIndex());
                }
            }
            else
            {

                // The saved value is trusted as "prefix-index". A value with no '-' or a
                // non-number in it throws here, and an index outside 0 to 3 throws when
                // percent is indexed.
                var tmp = v.Split('-');
                currentIndex = Convert.ToInt32(tmp[1]);
                if (isResolutionAvailable(percent[currentIndex]))
                {
                    SetSelect(currentIndex);
                }
                else
                {
                    SetSelect(GetAvailableResolutionIndex());
                }
            }

            //启动SSWYWindowsOpeator脚本
            RALREVANWindowsOpeator.Create();
            // Exposed through WinCamera.
            wCamera = item.transform.Find("Camera").GetComponent<Camera>();
        }

        /// <summary>
        /// Scans the indexes in order and returns the first one in range. For 1920: 0.4 gives 768
        /// (too small), 0.5 gives 960 (in range), so it returns 1. If no index is in range it
        /// returns 1.
        /// </summary>
        private int GetAvailableResolutionIndex()
        {
            for (int i = 0; i < percent.Length; i++)
            {
                if (isResolutionAvailable(percent[i])) return i;
            }
            return 1;
        }

        /// <summary>
        /// 设置的分辨率是否满足要求
        /// </summary>
        /// <param name="percent"></param>
        /// <returns></returns>
        private bool isResolutionAvailable(float percent)
        {
            // A width is accepted when it lies between 960 and 1728 inclusive. For 3840: 0.4 gives
            // 1536 (accepted), 0.5 gives 1920 (rejected).
            var flag = true;
            var res = Screen.currentResolution;
            var newWidth = Convert.ToInt32(res.width * percent);
            if (newWidth < 960) flag = false;
            if (newWidth > 1728) flag = false;
            return flag;
        }

        /// <summary>
        /// 刷新动态解析UILabel类文本
        /// </summary>
        public void RefreshLabel()
        {
            // GetComponentsInChildren without arguments skips inactive objects. The single loop
            // runs to the longer array's length and marks each index that exists in each array, so
            // every label on both roots is marked once.
            var long0 = commonObj.GetComponentsInChildren<UILabel>();
            var long1 = gamewordObj.GetComponentsInChildren<UILabel>();
            var maxCount = long1.Length > long0.Length ? long1.Length : long0.Length;

            for (int i = 0; i < maxCount; i++)
            {
                if (i < long0.Length)
                {
                    long0[i].MarkAsChanged();
                }
                if (i < long1.Length)
                {
                    long1[i].MarkAsChanged();
                }
            }
        }

        /// <summary>
        /// 校验Process是否存在
        /// </summary>
        private void CheckProcessExist()
        {
            // This only restarts a helper that this object launched itself and that has since
            // exited. process is never assigned here, so the method returns at once.
            if (process == null) return;
            if (process.HasExited)//如果运行结束,重新打开一次
            {
                OpenProcess();
            }
        }

        /// <summary>
        /// 打开Process进程，也即dapai8.exe，该文件放在程序根目录下
        /// </summary>
        public void OpenProcess()
        {
            // The executable is looked up in the parent folder of Application.dataPath. If the
            // file does not exist, nothing is launched.
            var path = Application.dataPath;
            var pPath = path.Substring(0, path.LastIndexOf("/"));
            var finalPath = pPath + "/dapai8.exe";
            UnityEngine.Debug.Log("OpenProcessPath:" + finalPath);
            if (File.Exists(finalPath))
            {
                var sb = new StringBuilder();
                sb.Append(" open");
                // The argument string is " open " followed by the current foreground window
                // handle.
                sb.Append(" " + RALREVANWindowsOpeator.GetForegroundWindow()); //最后传入该变量作为参数
                XDataMessage.ShellExecuteX(0, finalPath, sb.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Steps run in order: the loading gate, the call count, the repeat check, then the
        /// highlight, the 0.2 second tween, saving, resizing and the label refresh. This method
        /// does not grey the other labels; list_click calls SetLabelsGrey before it.
        /// </summary>
        [XLua.Hotfix]
        private void SetSelect(int index)
        {
            // While the loading screen is active, only the first call is let through, because
            // currentCount is 0 only until a selection has run once. Later clicks during
            // loading are ignored.
            if (SSWYUILoading.Instance.isActive == true)
            {
                if (currentCount != 0) return;
            }
            currentCount++;
            // Choosing the same index again returns here, after currentCount has already grown.
            if (preSelectIndex == index) return;

            preSelectIndex = index;
            labels[index].color = white;
            TweenPosition.Begin(selectObj, 0.2f, btnPositions[index].localPosition, false);
            // Saved as "select-" plus the index, which ShowUI later splits on '-'.
            PlayerPrefs.SetString(defaultSelect, "select-" + index);
            PlayerPrefs.Save();
            SetResolution(percent[index]);
            Main.instance.StartCoroutine(DelayRefreshLabel());//协成必须在MonoBehavior里面执行，这里我们是Init脚本，所以在Main中协成执行
        }

        /// <summary>
        /// Refreshes the labels now, and once more after one frame, since yield return 0 waits a
        /// frame.
        /// </summary>
        private IEnumerator DelayRefreshLabel()
        {
            RefreshLabel();
            yield return 0;
            RefreshLabel();  //偶尔改变分辨率后第一次会偶尔出现中文渲染问题,只好再执行一次
        }

        /// <summary>
        /// //设置分辨率
        /// </summary>
        /// <param name="rate"></param>
        [XLua.Hotfix]
        private void SetResolution(float rate)
        {
            //取得设置分辨率
            var res = Screen.currentResolution;
            var newWidth = Convert.ToInt32(res.width * rate);
            var res2 = Screen.currentResolution;
            var newHeight = Convert.ToInt32(res2.height * rate);
            var width = newWidth;
            // Height follows from the width at 16:9. For example, 1920 × 0.5 = 960 wide gives 960
            // × 9 / 16 = 540 high.
            var height = (newWidth * 9) / 16;

            // With flag true the window is placed natively and centred. On a 1920×1080 monitor a
            // 960×540 window goes to x 480, y 270. Otherwise Unity resizes the window in windowed
            // mode.
            if (flag)
            {
                //居中显示
                var x = (Screen.currentResolution.width - width) / 2;
                var y = (Screen.currentResolution.height - height) / 2;
                RALREVANWindowsOpeator.SetWindowPos(RALREVANWindowsOpeator.GetForegroundWindow(), 0, x, y, width, height, 0x0040);
            }
            else
            {
                //更改分辨率
                Screen.SetResolution(width, height, false);
            } 
            SetCount++;
        }

        int SetCount;

        #region BUTTON事件
        /// <summary>
        /// 控制亮灯按钮开/关
        /// </summary>
        /// <param name="g"></param>
        [XLua.Hotfix]
        private void BtnLight(GameObject g)
        {
            var hWindow = 0;
            var mySelf = RALREVANWindowsOpeator.GetForegroundWindow();
            var str = "on";
            if (flag)
            {
                //亮灯
                hWindow = RALREVANWindowsOpeator.FindWindow(null, _name);
                // If no window matches the title, it tries the class name "TESTWIN".
                if (hWindow == 0)
                {
                    hWindow = RALREVANWindowsOpeator.FindWindow("TESTWIN", null);
                }
                minObject.SetActive(true);
                str = "off";
            }
            else
            {
                hWindow = RALREVANWindowsOpeator.FindWindow(null, _name);
                if (hWindow == 0)
                {
                    hWindow = RALREVANWindowsOpeator.FindWindow("TESTWIN", null);
                }
                //如果没能找到，则继续重连
                if (hWindow == 0)
                {
                    // The handle is still 0 after launching, so this click flips flag and returns
                    // without sending. The next click then takes the true branch and sends "off".
                    OpenProcess();
                }

                minObject.SetActive(false);
            }
            // flag flips before the handle check, so it changes even when no window was found.
            flag = !flag;
            if (hWindow == 0)
            {
                return;
            }
            //将字符串转换成字节数组
            var data = Encoding.Default.GetBytes(str);
            int len = data.Length;//注意此处扩大传递字符的长度，防止汉字长度不够
            var cp = new RALREVANWindowsOpeator.COPYDATASTRUCT();
            // dwData carries this program's own foreground handle to the receiving window.
            cp.dwData = mySelf;//非常关键的语句，将句柄重新返回给winform
            cp.lpData = str;
            cp.cbData = data.Length + 1;
            RALREVANWindowsOpeator.SendMessageToWinform(hWindow, cp);
        }

        [XLua.Hotfix]
        public void OffLight()
        {
            var mySelf = RALREVANWindowsOpeator.GetForegroundWindow();
            var hWindow = RALREVANWindowsOpeator.FindWindow(null, _name);
            if (hWindow == 0)
            {
                hWindow = RALREVANWindowsOpeator.FindWindow("TESTWIN", null);
            }
            if (hWindow == 0)
            {
                return;
            }
            string str = "off"; //关闭灯光
            minObject.SetActive(true);
            flag = false;
            var data = Encoding.Default.GetBytes(str);
            int len = data.Length;//注意此处扩大传递字符的长度，防止汉字长度不够
            var cp = new RALREVANWindowsOpeator.COPYDATASTRUCT();
            cp.dwData = mySelf;//非常关键的语句，将句柄重新返回给winform
            cp.lpData = str;
            cp.cbData = data.Length + 1;
            RALREVANWindowsOpeator.SendMessageToWinform(hWindow, cp);
        }

        [XLua.Hotfix]
        private void BtnClose(GameObject g)
        {
            // Closes the light window before exiting the app.
            callExitApp();
        }

        [XLua.Hotfix]
        private void callCancel()
        {
        }

        [XLua.Hotfix]
        private void callExitApp()
        {
            //关闭灯光
            CloseOnOffLight();
            XDataMessage.ExitApp();
        }



        //关闭灯光的命令
        [XLua.Hotfix]
        public void CloseOnOffLight()
        {
            // Uses the same title-then-"TESTWIN" lookup as the light methods. It does nothing when
            // neither lookup finds a window.
            var hWindow = RALREVANWindowsOpeator.FindWindow(null, _name);
            if (hWindow == 0)
            {
                hWindow = RALREVANWindowsOpeator.FindWindow("TESTWIN", null);
            }
            if (hWindow == 0)
            {
                return;
            }
            XDataMessage.CloseWindowFrm(hWindow);
        }

        [XLua.Hotfix]
        private void BtnMin(GameObject g)
        {
            // IsMinWindow is set before ShowWindow is called with command 6 on the foreground
            // window.
            Main.instance.IsMinWindow = true;
            RALREVANWindowsOpeator.ShowWindow(RALREVANWindowsOpeator.GetForegroundWindow(), 6);
        }
        #endregion

        #region DRAG范围
        /// <summary>
        /// Ignores delta and reads the operating system cursor instead. On every path the window is
        /// moved by the cursor change, and its size is set to Screen.width by Screen.height.
        /// </summary>
        [XLua.Hotfix]
        private void Drag(GameObject g, Vector2 delta)
        {
            if (selfIntPtr == System.IntPtr.Zero)
            {
                selfIntPtr = RALREVANWindowsOpeator.GetForegroundWindow();
            }
            System.Drawing.Point tmp = new System.Drawing.Point();
            RALREVANWindowsOpeator.GetCursorPos(out currPoint);
            tmp.X = currPoint.X - lastPoint.X;
            tmp.Y = currPoint.Y - lastPoint.Y;

            RALREVANWindowsOpeator.RECT oldRect = new RALREVANWindowsOpeator.RECT();
            RALREVANWindowsOpeator.GetWindowRect(selfIntPtr, ref oldRect);

            // Updating lastPoint here makes the next drag event measure from this one.
            lastPoint = currPoint;

            var taskbar = new RALREVANWindowsOpeator.RECT();
            // The taskbar rectangle is read and compared against the monitor size below.
            var taskbarHandle = FindWindow("Shell_TrayWnd", null);
            RALREVANWindowsOpeator.GetWindowRect(taskbarHandle, ref taskbar);

            var tmpRes = Screen.currentResolution;
            var Result = tmpRes.width;
            var tmpRes2 = Screen.currentResolution;
            var Height = tmpRes2.height;
            var xOffset = 0;
            var yOffset = 0;

            if (flag)
            {

                // When flag is true the taskbar edge is worked out from its rectangle: top,
                // bottom, left, then right. Each branch moves the window by the cursor change
                // only. Several of these branches can match, in which case SetWindowPos is
                // called more than once.
                if (taskbar.Top <= 0 && taskbar.Left <= 0 && taskbar.Right >= Result)
                {
                    yOffset = taskbar.Bottom - taskbar.Top;
                    RALREVANWindowsOpeator.SetWindowPos(selfIntPtr, 0, oldRect.Left + tmp.X, oldRect.Top + tmp.Y, Screen.width, Screen.height, 0x0040);
                }
                if (taskbar.Bottom >= Height && taskbar.Left <= 0 && taskbar.Right >= Result)
                {
                    RALREVANWindowsOpeator.SetWindowPos(selfIntPtr, 0, oldRect.Left + tmp.X, oldRect.Top + tmp.Y, Screen.width, Screen.height, 0x0040);
                }
                if (taskbar.Left <= 0 && taskbar.Bottom >= Height && taskbar.Top <= 0)
                {
                    xOffset = taskbar.Right - taskbar.Left;
                    RALREVANWindowsOpeator.SetWindowPos(selfIntPtr, 0, oldRect.Left + tmp.X, oldRect.Top + tmp.Y, Screen.width, Screen.height, 0x0040);
                }

                if (taskbar.Top <= 0 && taskbar.Bottom >= Height && taskbar.Right >= Result)
                {
                    xOffset = taskbar.Right - taskbar.Left;
                    RALREVANWindowsOpeator.SetWindowPos(selfIntPtr, 0, oldRect.Left + tmp.X, oldRect.Top + tmp.Y, Screen.width, Screen.height, 0x0040);
                }
            }
            else
            {
                // With flag false the window moves exactly once per event.
                RALREVANWindowsOpeator.SetWindowPos(selfIntPtr, 0, oldRect.Left + tmp.X, oldRect.Top + tmp.Y, Screen.width, Screen.height, 0x0040);
            }
        }

        /// <summary>
        /// ispressed is ignored, so the cursor position is recorded on both press and release.
        /// </summary>
        [XLua.Hotfix]
        private void DragPress(GameObject g, bool ispressed)
        {
            //记录鼠标点击位置
            System.Drawing.Point tmp = new System.Drawing.Point();
            RALREVANWindowsOpeator.GetCursorPos(out tmp);
            lastPoint = tmp;
        }
        #endregion

        #region 下拉选择列表
        /// <summary>
        /// 选择按钮的点击响应
        /// </summary>
        /// <param name="g"></param>
        [XLua.Hotfix]
        private void list_click(GameObject g)
        {
            // The parent object's name ("0" to "3") is the list index.
            var tmp = Convert.ToInt32(g.transform.parent.name);
            currentIndex = tmp;
            SetLabelsGrey();
            labels[tmp].color = white;
            SetSelect(tmp);
        }

        /// <summary>
        /// 游标滑动到列表变灰色
        /// </summary>
        /// <param name="g"></param>
        /// <param name="flag"></param>
        [XLua.Hotfix]
        private void list_hover(GameObject g, bool flag)
        {
            var tmp = Convert.ToInt32(g.transform.parent.name);
            var label = g.transform.Find("Label").GetComponent<UILabel>();
            if (tmp == currentIndex)
            {
                label.color = white;
            }
            else
            {
                if (flag)
                {
                    label.color = white;
                }
                else
                {
                    label.color = grey;
                }
            }
        }

        /// <summary>
        /// 设置所有label变灰色
        /// </summary>
        [XLua.Hotfix]
        private void SetLabelsGrey()
        {
            // Greys all four labels, including the selected one; list_click turns the clicked one
            // white again straight after.
            for (var i = 0; i < labels.Length; i++)
            {
                labels[i].color = grey;
            }
        }
        #endregion

        #region Hotfix_Method
        /// <summary>
        /// These wrappers give access to the base class versions of the overridden mediator
        /// methods.
        /// </summary>
        void BaseInit()
        {
            base.Init();
        }

        void BaseOnRemove()
        {
            base.OnRemove();
        }

        IList<string> BaseListNotificationInterests()
        {
            return base.ListNotificationInterests();
        }

        void BaseHandleNotification(INotification notification)
        {
            base.HandleNotification(notification);
        }

        /// <summary>
        /// Shared light and window-mode state. It is read by the resize, drag and light methods,
        /// and OffLight resets it to false.
        /// </summary>
        bool flag = false;
        #endregion
    }
}
