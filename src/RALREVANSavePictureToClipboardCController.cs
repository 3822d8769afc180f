/*
 * Copies an image to the clipboard through PureSavePicture, reports success or failure to the
 * caller's delegate, and then sends the alert auto-tween notification either way. When the
 * PictureInfo carries bytes they are copied directly. When bts is null, a coroutine on Main
 * captures the screen at end of frame, crops it to the UI camera's area and copies the resulting
 * PNG.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using TordaTia;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using UnityEngine;


    public class RALREVANSavePictureToClipboardCController : SimpleCommand
    {
        /// <summary>
        /// Kept as a field because the capture coroutine runs after Execute returns and needs the
        /// delegate then.
        /// </summary>
        PictureInfo.SavePictureDelegate callBack;
        public RALREVANSavePictureToClipboardCController()
        {

        }

        public override void Execute(INotification notification)
        {
            PictureInfo sp = notification.Body as PictureInfo;
            callBack = sp.callBack;
            if (sp.bts == null)
            {
                Main.instance.StartCoroutine(CaptureScreen());
            }
            else
            {
                PureSavePicture p = new PureSavePicture();
                try
                {
                    // Any exception from the copy is caught and reported to the delegate as false
                    // rather than thrown out of Execute.
                    p.SaveToClipboard(sp.bts);
                    if (sp.callBack != null)
                        sp.callBack(true);
                }
                catch
                {
                    if (sp.callBack != null)
                        sp.callBack(false);
                }
                this.SendNotification("AlertMediatorset auto tween alert state",true);
            }

        }

        IEnumerator CaptureScreen()
        {
            Camera cam = BririBex.RALREVANGameCamera.Instance.UICamera.GetComponent<Camera>();
            PureSavePicture p = new PureSavePicture();
            int width = Screen.width;
            int height = Screen.height;
            Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);

            // ReadPixels reads the current render target, so waiting for end of frame makes it
            // grab the fully rendered frame.
            yield return new WaitForEndOfFrame();

            try
            {
                tex.ReadPixels(new UnityEngine.Rect(0, 0, width, height), 0, 0);
                tex.Apply();

                byte[] bts = tex.EncodeToPNG();
                UnityEngine.Object.Destroy(tex);

                Bitmap mg = p.BytesToBitmap(bts);

                int camW = cam.pixelWidth;
                int camH = cam.pixelHeight;
                // Example: a 1920x1080 screen with a 1440x810 camera gives camX2 240, so the crop
                // starts at (243, 30) and is 1434x807. The 3-pixel shadow is trimmed from left,
                // right and one vertical edge, and camX2 also sets the vertical offset.
                int camX2 = (Screen.width - camW) / 2;
                int shadowW = 3;
                int cropX = camX2 + shadowW;
                int cropY = Screen.height - camH - camX2;
                int cropW = camW - shadowW * 2;
                int cropH = camH - shadowW;

                Bitmap cut = p.Cut(mg, cropX, cropY, cropW, cropH);
                MemoryStream ms = new MemoryStream();
                cut.Save(ms, ImageFormat.Png);
                p.SaveToClipboard(ms.GetBuffer());
                if (callBack != null)
                    callBack(true);
            }
            catch
            {
                if (callBack != null)
                    callBack(false);
            }
            this.SendNotification("AlertMediatorset auto tween alert state", true);


        }
    }
