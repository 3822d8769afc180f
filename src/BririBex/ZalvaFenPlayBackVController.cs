using UnityEngine;
using PureMVC.Patterns;
using ElteNo.CBase;

namespace BririBex
{
	public class ZalvaFenPlayBackVController:PureMVC.Patterns.Proxy
	{
		/// <summary>
		/// Registering two proxies under the same name replaces the first one.
		/// </summary>
		public new const string NAME = "MahjongPlayBackProxy";		// Name constant used to register this Proxy with the Facade.
		public ZalvaFenPlayBackVController()
			: base(NAME)
		{

		}
		
	}
}
