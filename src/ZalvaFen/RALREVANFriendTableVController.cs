/*
 * Standard friend table view; it adds nothing to the base view's initialisation.
 */
using ElteNo.CBase;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANFriendTableVController : RALREVANFriendTableBaseVController
	{
		public RALREVANFriendTableVController(SSWYUIAsset asset) : base(asset)
		{
		}

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
		}
	}
}
