using ElteNo.CBase;
using UnityEngine;
using TordaTia;
using ElteNo.GameHall;

namespace ZalvaFen
{
	/// <summary>
	/// Adds no members; behaviour comes from RALREVANZlsGameBase.
	/// </summary>
	public class SSWYZLSGame : RALREVANZlsGameBase
	{
		public SSWYZLSGame()
		{
		}
	}
}
