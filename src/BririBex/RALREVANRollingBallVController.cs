/*
 * Wraps the rolling-ball UI asset as a view. ShowUI activates its root object, and IsShow reports
 * that object's own active state, or false when there is no object.
 */
namespace BririBex
{
	using UnityEngine;

	public class RALREVANRollingBallVController: RALREVANViewBase
	{
		public RALREVANRollingBallVController(SSWYUIAsset asset) : base(asset)
		{

		}

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
		}

		protected override void LuaInit()
		{
			base.LuaInit();
		}

		public void ShowUI()
		{
			this._view.SetActive(true);
		}

		public bool IsShow()
		{
			if (this._view == null)
			{
				return false;
			}
			else
			{ 
				return this._view.activeSelf;
			}
		}
	}
}
