/*
 * Provides helpers for screen-capture blocking, avatar loading and a one-time location prompt. The
 * secure-flag pair calls Android through RALREVANJniMgr and uses canScreenShoot to skip redundant
 * calls. The head-image loaders show a default avatar for "-", rewrite avatar URLs to a requested
 * size, and fall back to the default when a download leaves no texture. GetLocation shows an
 * explanatory alert on first use, remembered in PlayerPrefs, before starting location.
 */
using UnityEngine;
using XLua;
using BririBex;

namespace TordaTia
{
	[Hotfix]
	public class RALREVANUtilityTools : PureSingleton<RALREVANUtilityTools>
	{
		public static string UmDevToken = string.Empty;
		/// <summary>
		/// Tracks whether the secure flag is off. It starts true, so the first ClearFlagSecure call
		/// is skipped.
		/// </summary>
		private bool canScreenShoot = true;

		private GameObject curLoadobj; // 当前正在下载图片的go
		public void SetFlagSecure()
		{
			if (!canScreenShoot) return;
			PureSingleton<RALREVANJniMgr>.Instance.CallAndroidMethod("SetFlagSecure");
			canScreenShoot = false;
		}

		public void ClearFlagSecure()
		{
			if (canScreenShoot) return;
			PureSingleton<RALREVANJniMgr>.Instance.CallAndroidMethod("ClearFlagSecure");
			canScreenShoot = true;
		}

		/// <summary>
		/// An empty or null img leaves the object unchanged. "-" uses the bundled default avatar,
		/// and any other value starts an asynchronous download.
		/// </summary>
		public void LoadHeadImg(string img, GameObject go, IMGSIZE wxImgSize = IMGSIZE.Small)
		{
			curLoadobj = go;
			if (!string.IsNullOrEmpty(img))
			{
				if (img == "-"){
					var texture = go.GetComponent<UITexture>();
					if( texture!= null) texture.mainTexture = Resources.Load<Texture>("defaultIcon/默认头像");
				}
				else
				{
					string url = img;
					var urlSize = (int)wxImgSize;
					// Replaces the last path segment with the numeric size. For example, a size of
					// 46 turns ".../abc/0" into ".../abc/46".
					if(url.Contains("thirdwx.qlogo")) //微信头像
					{
						url = img.Substring(0,img.LastIndexOf("/")) + "/" + urlSize;
					}
					RALREVANLoadWebTexture.Instance.LoadTexture2D(go, url, -1, null, OnLoadHeadFinish);
				}
				go.SetActive(true);
			}
		}

		/// <summary>
		/// Unlike LoadHeadImg, an empty img clears the texture and hides the object, so a reused
		/// slot shows no stale avatar.
		/// </summary>
		public void LoadClubRoomHeadImg(string img, GameObject go, IMGSIZE wxImgSize = IMGSIZE.Small) {
			curLoadobj = go;
			var texture = go.GetComponent<UITexture>();
			if (!string.IsNullOrEmpty(img)) {
				if (img == "-") {
					if (texture != null) {
						texture.mainTexture = Resources.Load<Texture>("defaultIcon/默认头像");
					}
				}
				else {
					string url = img;
					var urlSize = (int)wxImgSize;
					if (url.Contains("thirdwx.qlogo")) //微信头像
					{
						url = img.Substring(0, img.LastIndexOf("/")) + "/" + urlSize;
					}
					RALREVANLoadWebTexture.Instance.LoadTexture2D(go, url, -1, null, OnLoadHeadFinish);
				}
				go.SetActive(true);
			}
			else
            {
				if (texture != null)
				{
					texture.mainTexture =null;
				}

				go.SetActive(false);
			}
		}

		/// <summary>
		/// Runs after a download. If the download assigned no texture, the default avatar is used
		/// so the slot is never blank.
		/// </summary>
		private void OnLoadHeadFinish(GameObject go)
		{
			if(go != null)
			{
				var root = go.GetComponent<UITexture>();
				if(root != null && root.mainTexture == null) root.mainTexture = Resources.Load<Texture>("defaultIcon/默认头像");
			}
		}

		public void GetLocation()
		{
			string locResult = RALREVANTextManager.Instance.GetByID("260051");
			// A non-empty value other than "0" for text 260051 skips location entirely.
			if(!string.IsNullOrEmpty(locResult) && locResult != "0")
				return;
			
			int showMessageBox = PlayerPrefs.GetInt("deal lobby messageboxLocation", 0);
			// The stored flag makes the explanatory alert appear once per install. Later calls
			// start location directly.
			if(showMessageBox == 0)
			{
				RALREVANAlertCController.isLocation = true;
				PlayerPrefs.SetInt("deal lobby messageboxLocation", 1);
				PlayerPrefs.Save();
				BririBex.GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
					new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130100")
				                               ,RALREVANTextManager.Instance.GetByID("130099")
				                               ,RALREVANTextManager.Instance.GetByID("130101")
				                               , GetLocationAuth, false));
			}else{
				GetLocationAuth();
			}
		}

		void GetLocationAuth()
		{
			// Clears the flag set while the alert was showing, then starts location.
			RALREVANAlertCController.isLocation = false;
			Main.instance.StartLocation();
		}
	}
}
