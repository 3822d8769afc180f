/*
 * The view for the loading screen, with a progress bar and status labels. Prog_InitView finds the
 * "Label" container, every UILabel and the bar under "Sprite", resets the bar to 0, writes the
 * version text and subscribes UpdateProgress to Main.updateEvent. SetProgress writes a count text.
 * SetProgressValue sets the bar directly or lets UpdateProgress move it each frame with
 * SmoothDamp, and Nothing shows the plain loading text. Text updates skip labels whose name
 * contains "des", so the version label keeps its text.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BririBex
{
	/// <summary>
	/// uiloading操作相关的VC
	/// </summary>
    public class RALREVANLoadingVController : RALREVANViewBase
    {
		UIProgressBar _progress;//加载条
		List<UILabel> _list;//加载文本
        Transform _labelTrans;//文本界面位置

        public delegate void VoidDelegate();
        /// <summary>
        /// Raised by ShowUI each time an existing view is activated.
        /// </summary>
        public event VoidDelegate initFinish;

        /// <summary>
        /// 属性模式的值
        /// </summary>
        public float _curTarget = 0;//当前更新到什么
        float _smoothTime = 1;
        /// <summary>
        /// SmoothDamp updates _velocity through ref each frame; _smoothTime of 1 is roughly the
        /// time in seconds to reach the target.
        /// </summary>
        float _velocity = 0;
        bool _smooth = false;

        public RALREVANLoadingVController(string url,string name,int version) : base(url,name,version)
		{
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            Transform bg = _view.transform.Find("background");

            _nguiDownloader.Unload(false);

            //find _labelTrans and _list
            _labelTrans = _view.transform.FindChild("Label");
            _list = new List<UILabel>(_view.GetComponentsInChildren<UILabel>(true));

            //find progress
            _progress = _view.transform.Find("Sprite").GetComponent<UIProgressBar>();
            _progress.value = 0;
            // SetProgress(0, 0) writes "正在更新(0/0)" and unsubscribes; SetProgressValue(0) then sets
            // the bar to exactly 0. The label container is hidden again below.
            SetProgress(0, 0);
            SetProgressValue(0);

            _view.SetActive(true);//显示界面

            _labelTrans.gameObject.SetActive(false);

            Transform desVersion = _view.transform.Find("desversion");
            if (desVersion != null)
            {
                // The version label reads VERSION_ID followed by "_1".
                desVersion.GetComponent<UILabel>().text = RALREVANEntry.instance.VERSION_ID + "_" + 1;
            }

            //event
            Main.updateEvent -= UpdateProgress;
            Main.updateEvent += UpdateProgress;
        }

        /// <summary>
        /// Runs every frame only while subscribed to Main.updateEvent. SetProgress and a value of 0
        /// or 1 unsubscribe it, and Nothing, view init or a new smoothed target subscribe it again.
        /// </summary>
        void UpdateProgress()
        {
            if (_smooth)
            {
                // Moves the bar gradually toward _curTarget, e.g. from 0.2 toward 0.6. _smooth
                // stays true after the target is reached.
                _progress.value = Mathf.SmoothDamp(_progress.value, _curTarget, ref _velocity, _smoothTime);
            }
        }

        public void NothingStr(string str)
        {
			if (_labelTrans != null
                && _list != null)
            {
                _labelTrans.gameObject.SetActive(true);

                foreach (UILabel l in _list)
                {
					// Skips destroyed labels and any label whose name contains "des".
					if (l != null && !l.name.Contains("des"))
                    {
                        l.text = str;
                    }
                }
            }
        }

        public void Nothing()
        {
            NothingStr();

            if (_view != null && _progress != null)
            {
                // Resubscribes without touching _smooth, so damping resumes only if an earlier
                // smoothed target left _smooth true.
                Main.updateEvent -= UpdateProgress;
                Main.updateEvent += UpdateProgress;

                _progress.gameObject.SetActive(true);
                _progress.value = 0;                
            }
        }

        public void ShowUI()
        {
            if (_view != null)
            {
                _view.SetActive(true);
                if(initFinish !=null)
                {
                    initFinish();
                }
            }
        }

		public bool IsShow
		{
			get{
				return _view != null && _view.activeSelf;
			}
		}

        public void NothingStr()
        {
            string str = "正在载入";

            NothingStr(str);
        }

        public void SetProgress(int cur, int max)
        {
            if (_view != null)
            {
                // Resets the bar and stops per-frame updates; _smooth is left unchanged.
                _progress.value = 0;

                Main.updateEvent -= UpdateProgress;

                string str = "正在更新";

                _labelTrans.gameObject.SetActive(true);

                foreach (UILabel l in _list)
                {
                    if (!l.gameObject.name.Contains("des"))
                    {
                        // For example, cur 3 and max 10 give "正在更新(3/10)".
                        l.text = str + "(" + cur.ToString() + "/" + max.ToString() + ")";
                    }
                }
            }
        }

        /// <summary>
        /// 进度条数值
        /// </summary>
        public void SetProgressValue(float cur)
        {
            SetProgressValue(cur, true);
        }

        public void SetProgressValue(float cur, bool smooth)
        {
            if (_view != null)
            {
                // Setting _smooth to false makes a still-subscribed UpdateProgress leave the bar
                // alone.
                if (!smooth)
                {
                    _smooth = false;
                    _progress.value = cur;
                }
                else
                {
                    // An exact 0 or 1 jumps straight there and stops per-frame updates.
                    if (cur == 1 || cur == 0)
                    {
                        Main.updateEvent -= UpdateProgress;

                        _progress.value = cur;
                    }
                    else
                    {
                        // Only forward moves are animated. With the bar at 0.5, a value of 0.3 is
                        // ignored; with the bar at 0.2, a value of 0.6 becomes the damped target.
                        if (cur > _progress.value)
                        {
                            Main.updateEvent -= UpdateProgress;
                            Main.updateEvent += UpdateProgress;
                            _smooth = true;
                            _curTarget = cur;
                        }
                    }
                }
            }
        }
    }
}
