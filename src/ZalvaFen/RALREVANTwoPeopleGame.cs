using PureMVC.Interfaces;
using LitJson;
using ElteNo.GameHall;
using TordaTia;
using ElteNo.CBase;
using UnityEngine;

namespace ZalvaFen
{
	/// <summary>
	/// Adds no members; all game behaviour comes from RALREVANTwoPeopleGameBase.
	/// </summary>
	public class RALREVANTwoPeopleGame : RALREVANTwoPeopleGameBase
	{
		public RALREVANTwoPeopleGame()
		{
		}
	}
}
