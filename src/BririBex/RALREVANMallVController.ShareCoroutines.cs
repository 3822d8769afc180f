using System;
using System.Collections;
using UnityEngine;

namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        // Handlers of the events whose add and remove are written out in RALREVANMallVController.Accessors.cs.
        private Action gnh;                       // beantocard
        private Action gni;                       // beantodiamond
        private SelectPXToDouEvent gnj;           // selectexpxtodou
        private SelectPXToDouEvent gnk;           // selectexpxtodiamond
        private SharePasteQQBtn gne;              // sharepastqqVriSuf
        private ShareSavePictureBtn gnf;          // sharesavepictureVriSuf
        private ShareSavePhotoBtn gng;            // sharesavephotoVriSuf

        /// <summary>
        /// The share picture as PNG bytes, taken once the frame that drew it has ended.
        /// </summary>
        private byte[] Prog_GetSharePng()
        {
            UITexture texture = SharePageToWeiChatPanelVriSuf.Find("TopBorder/iconbk/ShareTexture").GetComponent<UITexture>();
            Texture2D tex = texture.mainTexture as Texture2D;
            return tex != null ? tex.EncodeToPNG() : new byte[0];
        }

        //粘贴分享原文至QQ
        private IEnumerator Prog_SharePasteQQXieCheng()
        {
            yield return new WaitForEndOfFrame();
            if (gne != null)
                gne(Prog_GetSharePng());
        }

        //分享保存图片至手机相册
        private IEnumerator Prog_ShareSavePhotoXieCheng()
        {
            yield return new WaitForEndOfFrame();
            if (gng != null)
                gng(Prog_GetSharePng());
        }

        //分享保存图片
        private IEnumerator Prog_ShareSavePictureXieCheng()
        {
            yield return new WaitForEndOfFrame();
            if (gnf != null)
                gnf(Prog_GetSharePng());
        }
    }
}
