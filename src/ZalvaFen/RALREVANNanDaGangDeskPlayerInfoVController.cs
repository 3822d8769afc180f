/*
 * Player-info view for this variant, adding nothing to the base view.
 */
using UnityEngine;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
	public class RALREVANNanDaGangDeskPlayerInfoVController : RALREVANDeskPlayerInfoBaseVController
	{
		public RALREVANNanDaGangDeskPlayerInfoVController(Transform root)
			: base(root)
		{

		}
	}
}
