/*
 * Three coroutines share one pattern: each waits for the end of the frame, then encodes the share
 * texture to PNG and hands the bytes to its own handler when that handler is set.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        /// <summary>
        /// The share picture as PNG bytes, taken once the frame that drew it has ended.
        /// </summary>
        private byte[] GetSharePng()
        {
            // The texture must exist under this path inside SharePageToWeiChatPanel.
            UITexture texture = SharePageToWeiChatPanel.Find("TopBorder/iconbk/ShareTexture").GetComponent<UITexture>();
            Texture2D tex = texture.mainTexture as Texture2D;
            // A texture that is not a Texture2D yields an empty array rather than null, so
            // handlers always get an array.
            return tex != null ? tex.EncodeToPNG() : new byte[0];
        }

        //粘贴分享原文至QQ
        private IEnumerator SharePasteQQXieCheng()
        {
            yield return new WaitForEndOfFrame();
            // A null handler skips the encoding entirely, because GetSharePng only runs inside the
            // call.
            if (sharepastqqHandler != null)
                sharepastqqHandler(GetSharePng());
        }

        //分享保存图片至手机相册
        private IEnumerator ShareSavePhotoXieCheng()
        {
            yield return new WaitForEndOfFrame();
            if (sharesavephotoHandler != null)
                sharesavephotoHandler(GetSharePng());
        }

        //分享保存图片
        private IEnumerator ShareSavePictureXieCheng()
        {
            yield return new WaitForEndOfFrame();
            if (sharesavepictureHandler != null)
                sharesavepictureHandler(GetSharePng());
        }
    }
}
