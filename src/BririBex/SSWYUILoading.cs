/*
 * Drives a shared loading overlay that stays up while any caller-supplied key is outstanding. Load
 * must run once first: it instantiates the overlay prefab under the common UI root and caches the
 * panel, texture, click and label children that the other members use. Show adds a key, sets the
 * panel depth, shows the texture, stops input and starts the timeout check. Hide removes a key,
 * and once none remain, Reset hides everything, blanks the label and restarts input. The same
 * overlay also hosts a click marker, a web texture progress label refreshed on each update event,
 * and a dragged object parented to its Drag child.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class SSWYUILoading
    {
        static SSWYUILoading _instance;
        GameObject loading, tex;
        List<string> _loadingList;
        UILabel label;
        GameObject click;
        GameObject _curGo;
        UIPanel _panel;

        SSWYUILoading()
        {
            _loadingList = new List<string>();
        }

        Vector3 _vec;

        public static SSWYUILoading Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SSWYUILoading();
                }
                return _instance;
            }
        }

        /// <summary>
        /// True while at least one Show key has not been hidden; HaveLoading gives the same answer.
        /// </summary>
        public bool IsLock
        {
            get
            {
                if (_loadingList != null)
                {
                    if (_loadingList.Count == 0)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Loading界面是否显示
        /// </summary>
        /// <value><c>true</c> if is active; otherwise, <c>false</c>.</value>
        public bool isActive
        {
            get 
            { 
                // Tests the root object but reads the texture child; both are only assigned
                // together in Load, so the root check guards against calls before loading.
                if (loading != null)
                {
                    return tex.activeSelf;
                }
                return false;
            }
        }

        /// <summary>
        /// Loadings the state.
        /// </summary>
        /// <param name="flag">If set to <c>true</c> flag.</param>
        public void SetActive(bool flag)
        {
            // Before Load this does nothing, so input is neither stopped nor restarted.
            if (loading != null)
            {
                tex.SetActive(flag);
                if (flag)
                {
                    // Input is stopped and started under this class's name, so this overlay's lock
                    // is tracked under its own name.
                    RALREVANInputMng.instance.Stop(GetType().Name);
                }
                else
                {
                    RALREVANInputMng.instance.Start(GetType().Name);
                }
            }
        }

		/// <summary>
		/// Show the specified luncher.
		/// </summary>
		/// <param name="key">Key.</param>
		public void Show(string key)
		{
			Show(key, 100);
		}

		/// <summary>
		/// Show the specified Key.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="depth">Depth.</param>
		public void Show(string key, int depth)
		{
			// A key shown twice is stored once, so a single Hide for that key clears it.
			if (!_loadingList.Contains(key))
				_loadingList.Add(key);
			// The latest call's depth wins, even while other keys are still shown.
			_panel.depth = depth;
			SetActive (true);
		    Main.instance.StartTimeOutCheck();
		}

		public void Hide(string key)
		{
			if (_loadingList.Contains (key)) {
				_loadingList.Remove (key);
			}
            
			if(_loadingList.Count == 0 )
		        Reset ();
            // The timeout check is stopped on every Hide, even when other keys keep the overlay
            // up.
            Main.instance.StopTimeOutCheck();
		}

		public bool Have(string key) {
			return _loadingList.Contains (key);
		}
            
        public bool HaveLoading
        {
            get
            {
                if (_loadingList.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public void Load()
        {
            if (loading == null)
            {
                // The overlay is instantiated only once, and later calls return at once. Texture,
                // click and label start hidden, so nothing shows until Show or the label methods
                // are called.
                loading = GameObject.Instantiate(Resources.Load<GameObject>("loading/Res_loadin_g"));
                loading.transform.parent = Main.instance.common.transform;
                Main.instance.ResetUIRoot(loading);
                loading.SetActive(true);
                _panel = loading.GetComponent<UIPanel>();

                click = loading.transform.FindChild("Click").gameObject;
	            click.SetActive (false);

                tex = loading.transform.FindChild("Texture").gameObject;
                tex.SetActive(false);

                label = loading.transform.Find("Label").GetComponent<UILabel>();
                label.gameObject.SetActive(false);
            }
        }

        public void SetClickEffect(bool state)
        {
	            click.SetActive (state);
        }

        public void ClickEffect (float x, float y)
        {
            click.SetActive (false);
            // Toggling the marker off and on around the move re-enables it at its new position on
            // every click.
            click.transform.localPosition = new Vector3 (x, y, 0);
	        click.SetActive (true);
        }

        /// <summary>
        /// Force Hidden 
        /// </summary>
        public void ForceHide()
        {
	        // Clears every outstanding key at once, unlike Hide which removes only one.
	        Reset ();
        }

        /// <summary>
        /// Show lable.
        /// </summary>
        /// <param name="msg">Message.</param>
        public void ShowLodingLable(string msg)
        {
            label.gameObject.SetActive(true);
            label.text = msg;
        }

        void Reset()
        {
            // The text is emptied but the label stays active; the progress handler that
            // ShowLoadWebTextureProgress may have attached is removed next.
            ShowLodingLable(string.Empty);

            Main.updateEvent -= Main_updateEvent;
            SetActive(false);
            _loadingList.Clear();

            Main.instance.SetTimeOutCheckState(false);
            Main.instance.StopTimeOutCheck();
        }

        public void ShowLoadWebTextureProgress()
        {
            Main.instance.SetTimeOutCheckState(true);
            label.gameObject.SetActive(true);
            // Removing before adding keeps exactly one subscription, so repeated calls do not
            // update the label several times per event.
            Main.updateEvent -= Main_updateEvent;
            Main.updateEvent += Main_updateEvent;
        }

        void Main_updateEvent ()
        {
            // Progress is shown as a number followed by a percent sign; for example, 42 gives
            // "42%".
            label.text = RALREVANLoadWebTexture.Instance.Progress + "%";
        }

        public void Drag(GameObject go, Vector3 vec)
        {
            _curGo = go;

            // The object keeps its offset vec inside the Drag container; RefreshDrag moves the
            // container rather than the object.
            _curGo.transform.parent = loading.transform.FindChild("Drag");
            _curGo.transform.localEulerAngles = Vector3.zero;
            _curGo.transform.localScale = Vector3.one;
            _curGo.transform.localPosition = vec;
            _vec = vec;
        }

        public void RefreshDrag(float x, float y)
        {
            if (_curGo == null)
            {
                return;
            }

            // Only x and y follow the pointer, and the container keeps its z. The child is reset
            // to the stored offset, so with vec (10,0,0), x=100 and y=50, it ends up at (110,50)
            // relative to the container's parent.
            _curGo.transform.parent.localPosition = new Vector3(x, y, _curGo.transform.parent.localPosition.z);
            _curGo.transform.localPosition = _vec;
        }

        public void DragOut()
        {
            if (_curGo != null)
            {
                // The object is destroyed immediately, so _curGo can be nulled at once and
                // RefreshDrag then returns early.
                GameObject.DestroyImmediate(_curGo);
                _curGo = null;
            }
        }
    }
}
