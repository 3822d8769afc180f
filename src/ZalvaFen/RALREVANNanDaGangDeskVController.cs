/*
 * Desk view for this variant. It only forwards the UI asset.
 */
using UnityEngine;
using BririBex;

namespace ZalvaFen
{
	public class RALREVANNanDaGangDeskVController : RALREVANDeskBaseVController
	{
		public RALREVANNanDaGangDeskVController(SSWYUIAsset asset)
		: base(asset) 
		{
			
		}
	}
}
