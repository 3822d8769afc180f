/*
 * Routes share and login requests to the WX, CN, MO and SG channels, and prompts the user when a
 * channel is not available. The DealSdkButtonClick overloads check the channel first. They then
 * either run the caller's action or show an alert through PopUnInstall. Image shares either take a
 * screenshot in the ScreenShortDate coroutine or use bytes the caller supplies, and each one ends
 * in InisShareFinish, which notifies the current game. The remaining methods start a download page
 * and set or clear RALREVANRoomPController.IschatAuth, or release the "ToOtherApp" UI lock.
 */
using UnityEngine;
using System;
using System.Collections;
using XLua;
using BririBex;
using TordaTia;

namespace BririBex
{
    /// <summary>
    /// The XLua Hotfix attribute lets these methods be patched from Lua at runtime. PureSingleton
    /// provides the single shared instance.
    /// </summary>
    [Hotfix]
	public class RALREVANSdkMgr:PureSingleton<RALREVANSdkMgr>
	{
		/// <summary>
		/// Each DealSdkButtonClick overload stores its handler here just before calling it, so the
		/// field holds the latest caller's action.
		/// </summary>
		private Action dealCallBack = null;
		private Action<Sdk,RALREVANShareWxData> callback = null;
        private Action<Sdk> onCall = null;
		private Action screenShort = null;

		/// <summary>
		/// All three install checks return false as written. DealSdkButtonClick therefore takes the
		/// alert branch for CN, MO and SG, and only WX can pass, through CanShareToWx.
		/// </summary>
		public bool IsInstallMOSdk()
		{
			return false;
		}

		public bool IsInstallCNSdk()
		{
			return false;
		}

		public void GetCNoAuth(string state)
		{
		}

		/// <summary>
		/// Completes the share at once by notifying the current game. The title, description and
		/// bytes are not read.
		/// </summary>
		public void CNSdkShareImage(String title, String description, byte[] arr)
		{
			InisShareFinish();
		}

		/// <summary>
		/// Needs Main.instance to be alive to host the coroutine. The screenshot comes back to the
		/// three-argument overload.
		/// </summary>
		public void CNSdkShareImage()
		{
			Main.instance.StartCoroutine(ScreenShortDate (Sdk.CN));
		}

		public void CNSdkShareInviteRoom(string roomid, int platform, string title, string description, string cnurl, string cnextra, byte[] icon)
		{
			// cnurl must contain '?', because otherwise IndexOf returns -1 and Substring throws.
			// For example, roomid "123" with platform 2 gives "room=CNSdk_2123", with no separator
			// between platform and room id.
			var rootUrl = cnurl.Substring (0, cnurl.IndexOf ("?"));
			var sendparam = "room=CNSdk_" + platform + roomid;
			var param = "?" + sendparam;
		}

		public void CNSdkShareInviteVedioCode(string code, string title, string description, string cnurl, string cnextra, byte[] icon)
		{
			// The same '?' precondition applies. Code "77" gives "room=CNSdk_VideoCode_77".
			var rootUrl = cnurl.Substring (0, cnurl.IndexOf ("?"));
			var sendparam = "room=" + "CNSdk_VideoCode_" + code;
			var param = "?" + sendparam;
		}

		public bool IsInstallSgChat()
		{
			return false;
		}

		public void GetMOAuth(string state)
		{
		}

		public void MOSdkShareImage(String title, String description, byte[] arr)
		{
			InisShareFinish();
		}

		public void MOSdkShareImage()
		{
			Main.instance.StartCoroutine(ScreenShortDate (Sdk.MO));
		}

		public void MOSdkShareInviteRoom(string roomid, int platform, string title, string description, string cnurl, string cnextra, byte[] icon)
		{
			// The URL has the same shape as the CN case with an MOSdk_ prefix. For example, cnurl
			// "a?b" with platform 1 and roomid "9" gives url "a?room=MOSdk_19".
			var sendparam = "room=MOSdk_" + platform + roomid;
			var param = "?room=MOSdk_" + platform + roomid;
			var rootUrl = cnurl.Substring (0, cnurl.IndexOf ("?"));
			string url = rootUrl + param;
		}

		public void MOSdkShareInviteVedioCode(string code, string title, string description, string cnurl, string cnextra, byte[] icon)
		{
			var sendparam = "room=MOSdk_VideoCode_" + code;
			var param = "?room=MOSdk_VideoCode_" + code;
			var rootUrl = cnurl.Substring (0, cnurl.IndexOf ("?"));
			string url = rootUrl + param;
		}

		public void GetSgSdkAuth(string state)
		{
		}

		public void SGSdkShareInviteLink(RALREVANShareWxData data)
		{
		}

		public void SGSdkSharePlayBackCodeLink(RALREVANShareWxData data)
		{
		}

		/// <summary>
		/// Without data or icon bytes, a screenshot is taken and shared. Otherwise the supplied
		/// data finishes the share directly.
		/// </summary>
		public void SGSdkShareImage(RALREVANShareWxData data)
		{
			if(data == null || data.Iconarr == null)
			{
				Main.instance.StartCoroutine(ScreenShortDate(Sdk.SG));
			}
			else
				SendImageWithData(data);
		}

		private void SendImageWithData(RALREVANShareWxData data)
		{
			InisShareFinish();
		}

		/// <summary>
		/// GameProxy must be registered with GameFacade. ShareFinish is only called when a game is
		/// in progress.
		/// </summary>
		private void InisShareFinish()
		{
			var gamePro = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
			if (gamePro.CurGame != null) gamePro.CurGame.ShareFinish();
		}

		/// <summary>
		/// Creates the texture before waiting but reads pixels only after the frame has rendered.
		/// It then encodes the image to JPEG and hands it to the channel's share method.
		/// </summary>
		private IEnumerator ScreenShortDate(Sdk sdk)
		{
			var width = Screen.width;
			var height = Screen.height;
			var t = new Texture2D(width, height,TextureFormat.RGB24,false);
			// ReadPixels copies the current frame buffer, and it is complete only at end of frame.
			// Reading earlier can capture a partly drawn screen.
			yield return new WaitForEndOfFrame();
			t.ReadPixels(new Rect(0, 0, width, height), 0, 0);
			t.Apply();	
			byte[] jpgBytes = t.EncodeToJPG();
			var arr = Main.instance.GetImage(jpgBytes, RALREVANConstant.baseThumbSize);
			// CN and MO receive this copy, which Main.GetImage resizes to baseSize.
			var arr1 = Main.instance.GetImage(jpgBytes, RALREVANConstant.baseSize);

			switch (sdk)
			{
			case Sdk.CN:
				CNSdkShareImage("打牌吧", string.Empty, arr1);
				break;
			case Sdk.MO:
				MOSdkShareImage("打牌吧", string.Empty, arr1);
				break;
			// SG gets the full-size JPEG bytes without resizing.
			case Sdk.SG:
				RALREVANShareWxData data = new RALREVANShareWxData();
				data.Iconarr = jpgBytes;
				SendImageWithData(data);
				break;
			default:
			break;
			}
			// The texture is created per call, and Destroy releases it so repeated shares do not
			// keep screen-sized textures alive.
			GameObject.Destroy(t);
		}

		public void GetWxAuth(string state)
		{
		}

		/// <summary>
		/// Returns true only when the channel passes its check and the action ran synchronously.
		/// Otherwise it shows the channel's alert and returns false.
		/// </summary>
		public bool DealSdkButtonClick(Sdk sdktype, Action call)
		{
			this.dealCallBack = call;
			switch(sdktype)
			{
			case Sdk.WX:
				if(CanShareToWx())
				{
					dealCallBack ();
					return true;
				}
				PopUnInstall(sdktype);
				return false;
			case Sdk.CN:
				if(IsInstallCNSdk())
				{
					dealCallBack();
					return true;
				}
				PopUnInstall(sdktype);
				return false;
			case Sdk.MO:
				if(IsInstallMOSdk())
				{
					dealCallBack();
					return true;
				}
				PopUnInstall(sdktype);
				return false;
			case Sdk.SG:
				if(IsInstallSgChat())
				{
					dealCallBack();
					return true;
				}
				PopUnInstall(sdktype);
				return false;
            // An unknown channel still calls PopUnInstall, which shows no alert for types outside
            // the four cases.
            default:
					PopUnInstall(sdktype);
					return false;
			}
		}

		/// <summary>
		/// The action receives the Sdk value, so one handler can branch on the channel.
		/// </summary>
		public bool DealSdkButtonClick(Sdk param, System.Action<Sdk> call, string noaurthTips = "")
        {
			onCall = call;
			switch(param)
			{
			case Sdk.WX:
				if(CanShareToWx())
				{
					onCall(param);
					return true;
				}
				PopUnInstall(param);
				return false;
			case Sdk.CN:
				if(IsInstallCNSdk())
				{
					onCall(param);
					return true;
				}
				PopUnInstall(param);
				return false;
			case Sdk.MO:
				if(IsInstallMOSdk())
				{
					onCall(param);
					return true;
				}
				PopUnInstall(param);
				return false;
			case Sdk.SG:
				if(IsInstallSgChat())
				{
					onCall(param);
					return true;
				}
				PopUnInstall(param);
				return false;

            // Unlike the other two overloads, an unlisted Sdk returns false here without calling
            // PopUnInstall.
            default:
                return false;
			}
        }

		public bool DealSdkButtonClick(Sdk param, RALREVANShareWxData data, System.Action<Sdk,RALREVANShareWxData> call)
        {
			// The data object is passed through unchanged to the handler.
			callback = call;
			switch(param)
			{
			case Sdk.WX:
				if(CanShareToWx())
				{
					callback(param,data);
					return true;
				}
				PopUnInstall(param);
				return false;
			case Sdk.CN:
				if(IsInstallCNSdk())
				{
					callback(param,data);
					return true;
				}
				PopUnInstall(param);
				return false;
			case Sdk.MO:
				if(IsInstallMOSdk())
				{
					callback(param,data);
					return true;
				}
				PopUnInstall(param);
				return false;
			case Sdk.SG:
				if(IsInstallSgChat())
				{
					callback(param,data);
					return true;
				}
				PopUnInstall(param);
				return false;
			default:
					PopUnInstall(param);
					return false;
			}
        }

		/// <summary>
		/// Picks a fallback text ID per channel when no tips are given. It then posts a public
		/// alert whose title, body and button come from per-channel text IDs.
		/// </summary>
		private void PopUnInstall(Sdk sdktype, string noauthtips = "")
		{
			var tips = noauthtips;
			if(string.IsNullOrEmpty(tips))
			{
				switch(sdktype)
				{
				case Sdk.WX:
					tips = RALREVANTextManager.Instance.GetByID("280052");
					break;
				case Sdk.CN:
					tips = RALREVANTextManager.Instance.GetByID("130256000");
					break;
				case Sdk.MO:
					tips = RALREVANTextManager.Instance.GetByID("13025600");
					break;
				case Sdk.SG:
					tips = RALREVANTextManager.Instance.GetByID("1302560");
					break;
				}
			}
			// Only WX, CN, MO and SG post a notification. Any other value leaves the method
			// silently.
			switch(sdktype)
			{
			case Sdk.WX:
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
					new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("310000")
				                               , RALREVANTextManager.Instance.GetByID("280058")
				                               , RALREVANTextManager.Instance.GetByID("310002")
				                               , true));
				break;
			case Sdk.CN:
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
					new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("310000")
					                               , RALREVANTextManager.Instance.GetByID("28005810")
					                               , RALREVANTextManager.Instance.GetByID("310002")
					                               , true));
				break;
			case Sdk.MO:
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
					new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("310000")
					                               , RALREVANTextManager.Instance.GetByID("2800581")
					                               , RALREVANTextManager.Instance.GetByID("310002")
					                               , true));
				break;
			case Sdk.SG:
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
					new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("310000")
					                               , RALREVANTextManager.Instance.GetByID("2800580")
					                               , RALREVANTextManager.Instance.GetByID("310002")
					                               , true));
				break;
			}
		}

		/// <summary>
		/// Clears the auth flag set by the download methods and lets the room proxy recheck lobby
		/// entry. RoomProxy must be registered.
		/// </summary>
		void ExitDownLoad()
		{
			RALREVANRoomPController.IschatAuth = false;
			var roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
			roomProxy.CheckCanEnterLobby();
		}

		void DownLoadCNSdk()
		{
			// The flag is set only when the page is actually opened, so ExitDownLoad can tell that
			// the user left for a download.
			if(!IsInstallCNSdk())
			{
				Application.OpenURL("http://www.meetqs.com");
				RALREVANRoomPController.IschatAuth = true;
			}
		}

		void DownLoadMOSdk()
		{
			if(!IsInstallMOSdk())
			{
				RALREVANRoomPController.IschatAuth = true;
				//跳转
				Application.OpenURL("http://www.mostonetech.com/download");
			}
		}

		void DownLoadSgChat()
		{
			if(!IsInstallSgChat())
			{
				RALREVANRoomPController.IschatAuth = true;
            	string url = "https://about.xianliao.updrips.com/html/xianliao_H5/details.html?language=zh_CN&id=_2002";
				Application.OpenURL(url);
			}
		}

		/// <summary>
		/// Both checks must pass. An installed app that cannot receive messages still counts as
		/// unavailable.
		/// </summary>
		public bool CanShareToWx()
		{
			bool result = false;
			result = Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat();
			return result;
		}

		public void OpenMiniProgram(string username, string path)
		{
		}

		public void CopyToClipBoard(string msg)
		{
		}

		/// <summary>
		/// 打开微信
		/// </summary>
		public void StartWeChat()
		{
		}

		public void StartSgChat()
		{
		}

		void StartCN()
		{
		}

		void Lock()
		{
			
		}

		/// <summary>
		/// The "ToOtherApp" key must match the key used when the mask and loading indicator were
		/// shown.
		/// </summary>
		public void UnLock()
		{
			SSWYUIMask.Instance.UnLock("ToOtherApp");
            SSWYUILoading.Instance.Hide("ToOtherApp");
		}
	}
}
