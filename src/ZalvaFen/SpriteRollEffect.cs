using UnityEngine;

namespace ZalvaFen
{
	/// <summary>
	/// One reel of the award roll: its sprite runs through the reel's frames, a full turn every
	/// cycleTime seconds and sliding by offset while it turns, for rollTime seconds, then stops on
	/// the value.
	/// </summary>
	public class SpriteRollEffect : MonoBehaviour
	{
		public float rollTime;

		public float cycleTime = 1f;

		public float offset;

		private string[] _frames;

		private string _value;

		private bool _rolling;

		private float _elapsed;

		private UISprite _sprite;

		private Vector3 _home;

		/// <summary>
		/// Sets the reel's frames and the value it stops on; roll starts it at once.
		/// </summary>
		public void InitRoll(string[] frames, bool roll, string value)
		{
			this._frames = frames;
			this._value = value;
			this._sprite = GetComponent<UISprite>();
			this._home = transform.localPosition;
			this._elapsed = 0f;
			this._rolling = roll && frames != null && frames.Length > 0;
			if (!this._rolling)
			{
				Stop();
			}
		}

		private void Update()
		{
			if (!this._rolling)
			{
				return;
			}
			this._elapsed += Time.deltaTime;
			if (this._elapsed >= this.rollTime)
			{
				Stop();
				return;
			}
			float turn = this.cycleTime > 0f ? this._elapsed / this.cycleTime : 0f;
			float step = turn * this._frames.Length;
			int index = (int)step % this._frames.Length;
			this._sprite.spriteName = this._frames[index];
			transform.localPosition = this._home + new Vector3(0f, (step - (int)step) * this.offset, 0f);
		}

		private void Stop()
		{
			this._rolling = false;
			transform.localPosition = this._home;
			if (this._sprite != null && this._value != null)
			{
				this._sprite.spriteName = this._value;
			}
		}
	}
}
