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
        private byte[] Prog_GetSharePng()
        {
            UITexture texture = SharePageToWeiChatPanel.Find("TopBorder/iconbk/ShareTexture").GetComponent<UITexture>();
            Texture2D tex = texture.mainTexture as Texture2D;
            return tex != null ? tex.EncodeToPNG() : new byte[0];
        }

        //粘贴分享原文至QQ
        private IEnumerator Prog_SharePasteQQXieCheng()
        {
            yield return new WaitForEndOfFrame();
            if (sharepastqqHandler != null)
                sharepastqqHandler(Prog_GetSharePng());
        }

        //分享保存图片至手机相册
        private IEnumerator Prog_ShareSavePhotoXieCheng()
        {
            yield return new WaitForEndOfFrame();
            if (sharesavephotoHandler != null)
                sharesavephotoHandler(Prog_GetSharePng());
        }

        //分享保存图片
        private IEnumerator Prog_ShareSavePictureXieCheng()
        {
            yield return new WaitForEndOfFrame();
            if (sharesavepictureHandler != null)
                sharesavepictureHandler(Prog_GetSharePng());
        }
    }
}
