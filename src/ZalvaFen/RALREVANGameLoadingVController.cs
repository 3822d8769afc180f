/*
 * Runs the loading door effect in two timed phases on Main.instance. Timeline: at t=0 the
 * Animation starts. At t=0.66 s the Animator takes over and playFinish fires. At about t=0.743 s
 * the Animator object is hidden, and at about t=1.243 s effectFinish fires. The view root starts
 * inactive; ShowUI and Hide toggle it.
 */
using System;
using System.Collections;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANGameLoadingVController
	{
        /// <summary>
        /// These are public delegate fields, not events, so assigning one with = replaces all of
        /// its subscribers.
        /// </summary>
        public Action playFinish;
        public Action effectFinish;

        private GameObject _view;

		private Animation first;
		private Animator second;
		/// <summary>
		/// Set by Play when no view exists yet, and consumed by Prog_InitView.
		/// </summary>
		private bool needPlay;

        public RALREVANGameLoadingVController(Transform root)
		{
			// The view starts inactive; ShowUI activates it.
			this._view = root.Find("gameloading").gameObject;
            _view.SetActive(false);
		}

		public void Prog_InitView()
		{
			this.first = this._view.transform.Find("men/men_effect").GetComponent<Animation>();
			this.first.enabled = false;
			this.second = this._view.transform.Find("men/men_effect_1").GetComponent<Animator>();
			this.second.enabled = false;
			// Plays now if Play was called before the view was ready.
			if (this.needPlay)
			{
				this.needPlay = false;
				this.Play();
			}
		}

		public void ShowUI()
		{
			if (this._view != null)
			{
				this._view.SetActive(true);
			}
		}

		public void Play()
		{
			if (this._view == null)
			{
				this.needPlay = true;
				return;
			}
			// Main.instance hosts the coroutine because this class is not a MonoBehaviour.
			this.first.gameObject.SetActive(true);
			Main.instance.StartCoroutine(this.WaitFor());
		}

		private IEnumerator WaitFor()
		{
			this.first.gameObject.SetActive(true);
			this.first.enabled = true;
			this.first.Play();
			yield return new WaitForSeconds(0.66f);
			// If the view or animation has been destroyed during the wait (Unity objects compare
			// equal to null once destroyed), playFinish still fires so the desk is shown.
			if (this._view == null || this.first == null)
			{
                if (playFinish!=null)
                {
                    playFinish();
                }
			}
			else
			{
				this.first.enabled = false;
				this.second.gameObject.SetActive(true);
				this.second.enabled = true;
				this.second.Play(0);
				this.first.gameObject.SetActive(false);
                if (playFinish != null)
                {
                    playFinish();
                }
                // This wait of 0.083 s is the only time the second phase stays visible.
                yield return new WaitForSeconds(0.083f);
				if (this._view == null || this.second == null)
				{
					// Leaving here skips effectFinish.
					yield break;
				}
				this.second.enabled = false;
				this.second.gameObject.SetActive(false);
				yield return new WaitForSeconds(0.5f);
                if (effectFinish != null)
                {
                    effectFinish();
                }
			}
		}

		public void Hide()
		{
			if (this._view != null)
			{
				this._view.SetActive(false);
			}
		}
	}
}
