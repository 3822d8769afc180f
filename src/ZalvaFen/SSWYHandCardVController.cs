using UnityEngine;
using UnityEngine.UI;
using BririBex;
using ElteNo.GameHall.GameClient;
using ElteNo.Common.UIEffect;

namespace ZalvaFen
{
	/// <summary>
	/// Concrete hand-card view. All behaviour comes from SSWYHandCardBaseVController over the given
	/// root.
	/// </summary>
	public class SSWYHandCardVController:SSWYHandCardBaseVController
	{
		public SSWYHandCardVController (Transform root):base(root){
			
		}
	}
}
