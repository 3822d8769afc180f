using UnityEngine;

namespace ZalvaFen
{
	/// <summary>
	/// Concrete view built by InitViewComponent; all behaviour comes from the base class.
	/// </summary>
	public class SSWYDeskPlayerInfoVController : RALREVANDeskPlayerInfoBaseVController
	{
		public SSWYDeskPlayerInfoVController(Transform root)
			: base(root)
		{
		}
	}
}
