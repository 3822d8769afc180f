using UnityEngine;
using System.Collections.Generic;
namespace BririBex
{
    /// <summary>
    /// Singleton screen mask; each key records the depth it asked for, and the mask stays visible
    /// while any key remains.
    /// </summary>
    public class SSWYUIMask
    {
        static SSWYUIMask _instanceVriSuf;
        GameObject _maskVriSuf;
        UIPanel _panelVriSuf;
        UITexture _textureVriSuf;
        Dictionary<string, int> _maskDictVriSuf;
        float _delayVriSuf;

        public SSWYUIMask()
        {
            _maskDictVriSuf = new Dictionary<string, int>();
        }

        public static SSWYUIMask InstanceVriSuf
        {
            get
            {
                if (_instanceVriSuf == null)
                {
                    _instanceVriSuf = new SSWYUIMask();
                }
                return _instanceVriSuf;
            }
        }

        /// <summary>
        /// The mask texture keeps white RGB; only the alpha changes.
        /// </summary>
        public void Prog_SetMaskAlpha(byte alpha = 200)
        {
            _textureVriSuf.color = new Color32(255, 255, 255, alpha);
        }

		/// <summary>
		/// Show the specified key.
		/// </summary>
		/// <param name="key">Key.</param>
        public void Prog_Lock(string key)
		{
			Prog_Lock (key, 5);
		}

        public void Prog_Lock(string key, int index)
        {
            // A repeated key keeps its first depth, though the panel depth may still rise below.
            if (!_maskDictVriSuf.ContainsKey (key)) {
				_maskDictVriSuf.Add (key, index);
			}
			// The panel depth only rises, except when this is the sole key, which sets it
			// outright.
			if (_panelVriSuf.depth < index || _maskDictVriSuf.Count == 1) {
				_panelVriSuf.depth = index;
			}
			_maskVriSuf.SetActive (true);
        }

		public void Prog_UnLock(string key)
		{
			if (_maskDictVriSuf.ContainsKey (key)) {
				_maskDictVriSuf.Remove (key);
			} else {
				// Unknown keys are ignored so the mask state is untouched.
				return;
			}

			if (_maskDictVriSuf.Count == 0) {
				_maskVriSuf.SetActive (false);
			} else {
                // After a removal the panel falls back to the highest depth still held; starting
                // at zero means negative depths end up at zero.
                int max = 0;
				foreach (var item in _maskDictVriSuf.Values) {
					if (item > max) {
						max = item;
					}
                }
			    if (_panelVriSuf.depth != max) {
					    _panelVriSuf.depth = max;
				    }
            }
		}

		public void Prog_ForceUnLock()
		{
			// Keys are copied first because removing from the dictionary while enumerating it
			// throws.
			List<string> remlist = new List<string> ();
			foreach (var item in _maskDictVriSuf) 
			{
				remlist.Add (item.Key);
			}
			for (int i = 0; i < remlist.Count; i++) 
			{
				string key = remlist [i];
				// Keys containing this text survive a forced unlock and set the panel depth, so
				// the mask can stay up for them.
				if (key.Contains ("AlertMediatorSHOW_MESSAGE")) {
					_panelVriSuf.depth = _maskDictVriSuf [key];
				} else {
					_maskDictVriSuf.Remove (key);
				}
			}

		    if (_maskDictVriSuf.Count == 0)
		    {
		        _maskVriSuf.SetActive(false);
		    }
        }

        public void Prog_Load()
        {
            if (_maskVriSuf == null)
            {
                // Must run before any lock call; the mask starts hidden and fully opaque.
                _maskVriSuf = GameObject.Instantiate(Resources.Load<GameObject>("mask/Res_mas_k"));
                _maskVriSuf.transform.parent = Main.instance.common.transform; 
                _panelVriSuf = _maskVriSuf.GetComponent<UIPanel>();
                _textureVriSuf = _maskVriSuf.transform.Find("Texture").GetComponent<UITexture>();
                _maskVriSuf.SetActive(false);
                Prog_SetMaskAlpha(255);
            }
        }

		public bool IsExitsKey(string key)
		{
			if (_maskDictVriSuf.ContainsKey (key)) {
				return true;
			}
			return false;
		}

        void Prog_UpdateMask ()
        {

        }

        public void Prog_ShowLocks()
        {
        }
    }
}
