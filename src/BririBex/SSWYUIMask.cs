/*
 * Manages one shared mask object whose panel depth follows the highest depth among the keys
 * currently locking it. Load must run first; it instantiates the mask prefab, fully opaque, under
 * the common UI root. Lock and UnLock then add and remove keys, and the mask shows while any
 * remain. ForceUnLock drops every key except alert message ones.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BririBex
{
    public class SSWYUIMask
    {
        static SSWYUIMask _instance;
        GameObject _mask;
        UIPanel _panel;
        UITexture _texture;
        Dictionary<string, int> _maskDict;
        float _delay;

        public SSWYUIMask()
        {
            _maskDict = new Dictionary<string, int>();
        }

        public static SSWYUIMask Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SSWYUIMask();
                }
                return _instance;
            }
        }

        public void SetMaskAlpha(byte alpha = 200)
        {
            _texture.color = new Color32(255, 255, 255, alpha);
        }

		/// <summary>
		/// Show the specified key.
		/// </summary>
		/// <param name="key">Key.</param>
        public void Lock(string key)
		{
			Lock (key, 5);
		}

        public void Lock(string key, int index)
        {
            // A repeated key keeps its first depth, though the depth check below still runs with
            // the new index.
            if (!_maskDict.ContainsKey (key)) {
				_maskDict.Add (key, index);
			}
			// For example, with depth 10 left over, Lock("a",5) sets 5 because it is the only key;
			// Lock("b",3) then keeps 5; UnLock("a") drops the depth to 3.
			if (_panel.depth < index || _maskDict.Count == 1) {
				_panel.depth = index;
			}
			_mask.SetActive (true);
        }

		public void UnLock(string key)
		{
			if (_maskDict.ContainsKey (key)) {
				_maskDict.Remove (key);
			} else {
				return;
			}

			if (_maskDict.Count == 0) {
				_mask.SetActive (false);
			} else {
                // Because max starts from 0, remaining depths at or below zero set the panel to 0.
                int max = 0;
				foreach (var item in _maskDict.Values) {
					if (item > max) {
						max = item;
					}
                }
			    if (_panel.depth != max) {
					    _panel.depth = max;
				    }
            }
		}

		public void ForceUnLock()
		{
			// Keys are copied first because removing from the dictionary while enumerating it
			// would throw.
			List<string> remlist = new List<string> ();
			foreach (var item in _maskDict) 
			{
				remlist.Add (item.Key);
			}
			for (int i = 0; i < remlist.Count; i++) 
			{
				string key = remlist [i];
				// Alert message keys survive and the panel takes their depth; with several, the
				// last one in the copied order wins.
				if (key.Contains ("AlertMediatorSHOW_MESSAGE")) {
					_panel.depth = _maskDict [key];
				} else {
					_maskDict.Remove (key);
				}
			}

		    if (_maskDict.Count == 0)
		    {
		        _mask.SetActive(false);
		    }
        }

        public void Load()
        {
            if (_mask == null)
            {
                _mask = GameObject.Instantiate(Resources.Load<GameObject>("mask/Res_mas_k"));
                _mask.transform.parent = Main.instance.common.transform; 
                _panel = _mask.GetComponent<UIPanel>();
                _texture = _mask.transform.Find("Texture").GetComponent<UITexture>();
                _mask.SetActive(false);
                SetMaskAlpha(255);
            }
        }

		public bool IsExitsKey(string key)
		{
			if (_maskDict.ContainsKey (key)) {
				return true;
			}
			return false;
		}

        void UpdateMask ()
        {

        }

        public void ShowLocks()
        {
        }
    }
}
