using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using TordaTia;
using BririBex;

namespace ZalvaFen
{
	/// <summary>
	/// Adds no members; all game behaviour comes from RALREVANTwoPeopleFriendsGameBase.
	/// </summary>
	public class RALREVANTwoPeopleFriendsGame : RALREVANTwoPeopleFriendsGameBase
	{
		public RALREVANTwoPeopleFriendsGame()
		{
		}
	}
}
