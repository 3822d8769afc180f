/*
 * Spins the object about z by rollNumber full turns plus arrivedAngle, eased by curve; Play resets
 * the time and sets the total, for example 6 × 360 + 180 = 2340 degrees. Update scales that total
 * by the curve value, capped at 1, and stops and calls Finish once the time reaches maxTime, the
 * last key's time rounded up in Start.
 */
using System;
using UnityEngine;

public class Wheel : MonoBehaviour
{
	public Action Finish;
	public AnimationCurve curve;
	public float arrivedAngle = 180f;
	public int rollNumber = 6;
	private float _currentTime;
	private bool isStart;
	private float _allAngle;
	private float maxTime;

	private void Start()
	{
		this.maxTime = Mathf.Ceil(this.curve[this.curve.length - 1].time);
	}

	public void Play()
	{
		this.isStart = true;
		this._currentTime = 0f;
		this._allAngle = (float)(360 * this.rollNumber) + this.arrivedAngle;
	}

	private void Update()
	{
		if (this.isStart)
		{
			this._currentTime += Time.deltaTime;
			float num = this.curve.Evaluate(this._currentTime);
			if (num > 1f)
			{
				num = 1f;
			}
			float z = -num * this._allAngle;
			if (this._currentTime >= this.maxTime)
			{
				this.isStart = false;
				if (this.Finish != null)
				{
					this.Finish();
				}
				return;
			}
			if (-this._currentTime >= this._allAngle)
			{
				this.isStart = false;
				if (this.Finish != null)
				{
					this.Finish();
				}
				return;
			}
			base.transform.eulerAngles = new Vector3(0f, 0f, z);
		}
	}
}
