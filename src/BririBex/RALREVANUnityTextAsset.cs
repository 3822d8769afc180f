/*
 * Wraps one downloaded text asset and turns its text into a list of lines. A constructor starts
 * the download on pipe P0, either plain or cached by version. Load then splits the asset's text on
 * '\n' and drops empty lines, keeping the first line, and GetContent returns that list. GetContent
 * is null until Load has run.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANUnityTextAsset
    {
        RALREVANDownloaderT<TextAsset> _textDownloader;
        private static bool _bIsZip = false;

        private List<String> _content;

        public RALREVANUnityTextAsset(string sId, string sPath)
        {
            _textDownloader = RALREVANDownloadManager.instance.NewDownload<TextAsset>(RALREVANDownloadManager.Pipe.P0, sId, sPath);
        }

        public RALREVANUnityTextAsset(string sId, string sPath, int nVersion)
        {
            _textDownloader = RALREVANDownloadManager.instance.DownLoadAndCache<TextAsset>(RALREVANDownloadManager.Pipe.P0, sId, sPath, nVersion);
        }

        public void Load()
        {
            if (_bIsZip)
                LoadZip();
            else
                LoadText();
        }

        #region PRIVATE

        private void LoadText()
        {
            _content = new List<string>(_textDownloader.Get().text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        private bool LoadZip()
        {
            return true;
        }
        #endregion

        public List<String> GetContent()
        {
            return _content;
        }

        /// <summary>
        /// The argument is ignored and true is always returned.
        /// </summary>
        public bool GetCheckSum(ulong uCheckSum)
        {
            return true;
        }
    }
}
