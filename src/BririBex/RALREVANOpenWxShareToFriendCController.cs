/*
 * Starts a share from image bytes in the notification body or, when there are none, from a screen
 * capture. A coroutine on Main.instance takes the capture at the end of the frame and encodes it
 * as JPG. Supplied bytes go to GotoShare only when Main.instance reports share support. GotoShare
 * locks the UI and shows loading under the "wechat share" key, which
 * RALREVANSgShareResultCController releases, and builds thumbnail and base-size images.
 */
using System;
using System.Collections;

using UnityEngine;

using ElteNo.GameHall;

namespace BririBex
{
    public class RALREVANOpenWxShareToFriendCController : PureMVC.Patterns.SimpleCommand
    {

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            byte[] data = notification.Body as byte[];
            if (data == null || data.Length == 0)
            {
                Main.instance.StartCoroutine(this.ScreenShortDate());
            }
            else
            {
                if (Main.instance.IsSuportSendToWechat())
                {
                    this.GotoShare(data);
                }
            }
        }
        IEnumerator ScreenShortDate()
        {
            this.SendNotification("AlertMediatorhideautotweenalert");
            int width = Screen.width;
            int height = Screen.height;
            Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
            // Waiting for the end of the frame lets rendering finish before ReadPixels copies the
            // screen.
            yield return new WaitForEndOfFrame();
            tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
            tex.Apply();
            byte[] data = tex.EncodeToJPG();
            this.GotoShare(data);
            // The texture is destroyed after GotoShare returns; the encoded bytes no longer depend
            // on it.
            UnityEngine.Object.Destroy(tex);
            this.SendNotification("MallMediatorDestroy");
        }
        /// <summary>
        /// Exceptions from the image resizing are not caught here and propagate to the caller.
        /// </summary>
        private void GotoShare(byte[] data)
        {
            SSWYUIMask.Instance.Lock("wechat share", 100);//弹出微信界面时锁住
            SSWYUILoading.Instance.Show("wechat share", 101);//弹出微信界面时显示进度条
            byte[] thumData = Main.instance.GetImage(data, RALREVANConstant.baseThumbSize);
            byte[] midData = Main.instance.GetImage(data, RALREVANConstant.baseSize);
        }
    }
}
