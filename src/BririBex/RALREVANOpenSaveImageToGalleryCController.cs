/*
 * Passes image bytes from the notification body to GotoSave, and captures the current screen as a
 * JPG first when no bytes, or an empty array, are given. The capture runs as a coroutine started
 * on Main.instance.
 */
using System;
using System.Collections;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace BririBex
{
		public class RALREVANOpenSaveImageToGalleryCController : SimpleCommand
		{
			public override void Execute(INotification notification)
			{
				byte[] array = notification.Body as byte[];
				if (array == null || array.Length == 0) {
					Main.instance.StartCoroutine (this.ScreenShortDate ());
				} else {
					this.GotoSave (array);
				}
			}

			private IEnumerator ScreenShortDate()
			{
				int screenWidth = Screen.width;
				int screenHeight = Screen.height;
				Texture2D tex = new Texture2D (screenWidth, screenHeight, TextureFormat.RGB24, false);
				// Pixels are read only after WaitForEndOfFrame, so rendering of the frame has
				// finished and the full screen is captured.
				yield return new WaitForEndOfFrame ();
				tex.ReadPixels (new Rect (0f, 0f, screenWidth, screenHeight), 0, 0);
				tex.Apply ();
				byte[] bytes = tex.EncodeToJPG ();
				// The texture is destroyed once its JPG bytes exist, so each capture does not
				// leave a screen-sized texture behind.
				UnityEngine.Object.Destroy (tex);
				this.GotoSave (bytes);
			}

			private void GotoSave(byte[] data)
			{
			}
		}
}
