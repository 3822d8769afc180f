/*
 * Proxy registered as AwardProxy whose only state is a public list of AwardItem entries.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace BririBex
{
	public class RALREVANAwardPController : Proxy
	{
		public new const string NAME = "AwardProxy";


		public List<AwardItem> awardList;
		public RALREVANAwardPController() : base(NAME)
		{

		}
	}

}
