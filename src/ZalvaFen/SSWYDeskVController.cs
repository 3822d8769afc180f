/*
 * Concrete desk view built from an SSWYUIAsset; the base class supplies all behaviour.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
	public class SSWYDeskVController : RALREVANDeskBaseVController
	{
		public SSWYDeskVController(SSWYUIAsset asset)
			: base(asset)
		{
		}
	}
}
