/*
 * Turns one comma-separated record into seconds within a named clip of the given Animation. Fields
 * 2, 3 and 4 are indices scaled by the clip length divided by field 5, and DownLength measures
 * Down from Start.
 */
using System;
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.CBase;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
	public class RALREVANActionScript
	{
		private string _name;

		private float _start;

		private float _during;

		private string _id;

		private float _end;

		private float _down;

		public string Name
		{
			get
			{
				return this._name;
			}
		}

		public string ID
		{
			get
			{
				return this._id;
			}
		}

		public float Start
		{
			get
			{
				return this._start;
			}
		}

		public float End
		{
			get
			{
				return this._end;
			}
		}

		public float Down
		{
			get
			{
				return this._down;
			}
		}

		public float During
		{
			get
			{
				return this._during;
			}
		}

		public float DownLength
		{
			get
			{
				return this.Down - this.Start;
			}
		}

		public RALREVANActionScript(string msg, Animation ani)
		{
			this._name = string.Empty;
			this._id = string.Empty;
			string[] array = msg.Split(new char[]
			{
				','
			});
			this._id = array[0];
			this._name = array[1];
			int num = Convert.ToInt32(array[3]);
			int num2 = Convert.ToInt32(array[2]);
			float length = ani[this._name].length;
			int num3 = Convert.ToInt32(array[4]);
			int num4 = Convert.ToInt32(array[5]);
			// With a 2.0 s clip and the record "a,hit,10,30,20,40", one step is 0.05 s, giving
			// Start 0.5, End 1.5, Down 1.0 and During 1.0. A field 5 of 0 makes the step infinite,
			// so each value becomes infinite, or NaN where the index is 0.
			float num5 = length / num4;
			this._start = num5 * num2;
			this._end = num5 * num;
			this._down = num5 * num3;
			this._during = (num - num2) * num5;
		}
	}
}
