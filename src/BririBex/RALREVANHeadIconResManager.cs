/*
 * Builds a table of downloadable textures from the head-icon config list, downloads them, and
 * reports once they have all finished. Init must run first. It refills the table, counts its
 * entries and returns assets for which RALREVANCachingMng.nUpdateVersion reports true.
 * StartLoading then starts every download with TextureResLoadFinish as the completion handler,
 * which counts completions against Init's count and fires the stored callback on the last one.
 * GetCurTextureByName reads a texture back by its name id.
 */
using ElteNo.CBase;
using LitJson;
using System;
using System.Collections.Generic;

using UnityEngine;

namespace BririBex
{
    public class RALREVANHeadIconResManager
    {
        /// <summary>
        /// Keyed by the third comma field of each config line; a second line with the same key
        /// makes Dictionary.Add throw in Init.
        /// </summary>
        public Dictionary<string, RALREVANTextureResObject> _textureDic;

        /// <summary>
        /// Set by plain assignment in StartLoading, so each call replaces any earlier handler
        /// rather than adding one.
        /// </summary>
        public event Action<bool> finish;

        private static RALREVANHeadIconResManager _instance;

        private int _iCurrtindex;

        private int _staticCount;

        public RALREVANHeadIconResManager()
        {
            _textureDic = new Dictionary<string, RALREVANTextureResObject>();
        }

        public static RALREVANHeadIconResManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANHeadIconResManager();
                }
                return _instance;
            }
        }




        /// <summary>
        /// Calling this before Init, or after an Init that found no lines, reports success at once
        /// without downloading anything.
        /// </summary>
        public void StartLoading(Action<bool> callBack)
        {
            this.finish = callBack;
            this._iCurrtindex = 0;
            if (this._textureDic.Count == 0)
            {
                if (this.finish != null)
                {
                    this.finish.Invoke(true);
                }
                return;
            }
            RALREVANDownloadManager.instance.block = true;
            foreach (RALREVANTextureResObject textureObj in _textureDic.Values)
            {
                textureObj.StartDownload(new Action<string>(this.TextureResLoadFinish));
            }
            RALREVANDownloadManager.instance.block = false;
        }

        private void TextureResLoadFinish(string name)
        {
            // The callback fires only when the count exactly equals the number of entries parsed
            // in Init; with no entries, StartLoading fires it at once.
            this._iCurrtindex++;
            if (this._iCurrtindex == this._staticCount && this.finish != null)
            {
                this.finish.Invoke(true);
            }
        }


        public List<RALREVANUpdateAsset> Init()
        {
            _textureDic.Clear();
            _staticCount = 0;
            List<RALREVANUpdateAsset> retList = new List<RALREVANUpdateAsset>();
            List<string> list = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.headiconlist);
            foreach (string str in list)
            {
                string[] messageStrArr = str.Split(',');
                // Line layout: field 0 server id, 1 relative path, 2 name id and table key, 3 file
                // size, 4 index; a line with fewer than five fields, or a non-numeric field 0, 3
                // or 4, throws.
                int serverid = Convert.ToInt32(messageStrArr[0]);
                string Nameid = messageStrArr[2];
                _staticCount++;
                string filePathStr = messageStrArr[1].Trim();
                int fileSize = Convert.ToInt32(messageStrArr[3]);
                int index = Convert.ToInt32(messageStrArr[4]);
                RALREVANTextureResObject textureObj = new RALREVANTextureResObject(serverid, Nameid, RALREVANEntry.getpath + filePathStr, fileSize);
                _textureDic.Add(Nameid.ToString(), textureObj);
                // Only the first entry that passes this check is returned, so the list holds zero
                // or one asset even when several files pass.
                if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + filePathStr, fileSize))
                {
                    if (retList.Count == 0)
                        retList.Add(new RALREVANUpdateAsset(0, RALREVANEntry.getpath + filePathStr, fileSize, Nameid, index));
                }
            }
            return retList;
        }

        public Texture GetCurTextureByName(string name)
        {
            Texture retTexture = null;
            if (_textureDic != null && _textureDic.Count > 0 && _textureDic.ContainsKey(name))
            {
                retTexture = _textureDic[name]._texture;
            }
            return retTexture;
        }



    }

}
