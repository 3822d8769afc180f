using UnityEngine;
using BririBex;


namespace ZalvaFen
{
	/// <summary>
	/// Concrete game-menu view for this game. All behaviour comes from RALREVANGameMenuBaseVController,
	/// built over the given root transform.
	/// </summary>
	public class SSWYGameMenuVController: RALREVANGameMenuBaseVController
	{
		public SSWYGameMenuVController (Transform root):base(root){
			
		}	

	}

}
