/*
 * Shows a seat-specific marker on the last played card and exposes a lazily created instance
 * through Instance. LastTipEffect hides the previous marker, finds the "tip" child of the given
 * card, and enables only the child of tip whose name equals the seat's integer value.
 */
using System;
using UnityEngine;
using BririBex;

namespace ZalvaFen
{
	public class RALREVANLastCardEffectManager
	{
		private Transform _tip;

		private Transform _last;

		private static RALREVANLastCardEffectManager _instance;

		public static RALREVANLastCardEffectManager Instance
		{
			get
			{
				if (RALREVANLastCardEffectManager._instance == null)
				{
					RALREVANLastCardEffectManager._instance = new RALREVANLastCardEffectManager();
				}
				return RALREVANLastCardEffectManager._instance;
			}
		}

		public RALREVANLastCardEffectManager()
		{
		}

		public void Init()
		{
			// Drops the reference without deactivating the marker, so the next LastTipEffect
			// leaves that object as it is.
			this._tip = null;
		}

		public void LastTipEffect(RALREVANPlayerSite site, Transform t)
		{
			if (this._tip != null)
			{
				this._tip.gameObject.SetActive(false);
			}
			// If the card has no "tip" child, _tip becomes null and _last keeps the previous card.
			this._tip = t.Find("tip");
			if (this._tip != null)
			{
				this._last = t;
				string val = ((int)site).ToString();
				foreach (Transform transform in this._tip)
				{
					if (transform.name.Equals(val))
					{
						transform.gameObject.SetActive(true);
					}
					else
					{
						transform.gameObject.SetActive(false);
					}
				}
				this._tip.gameObject.SetActive(true);
			}
		}

		public void HideEffect()
		{
			if (this._tip != null)
			{
				this._tip.gameObject.SetActive(false);
			}
		}

		private void UpdateEffectPosition()
		{
			if (this._tip != null && this._tip.gameObject.activeInHierarchy)
			{
				this._tip.position = this._last.position;
				this._tip.rotation = this._last.rotation;
			}
		}
	}
}
