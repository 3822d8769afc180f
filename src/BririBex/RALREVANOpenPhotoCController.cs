using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace BririBex
{
	/// <summary>
	/// A PureMVC SimpleCommand that overrides Execute, the entry the facade calls.
	/// </summary>
	public class RALREVANOpenPhotoCController : SimpleCommand
	{
		public override void Execute (INotification notification)
		{
		}
	}
}
