using ElteNo.CBase;
using LitJson;
using System;
using System.Collections.Generic;

using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Holds head icon textures keyed by name id and reports when all of them have finished
    /// downloading.
    /// </summary>
    public class RALREVANHeadIconResManager
    {
        public Dictionary<string, RALREVANTextureResObject> _textureDicVriSuf;

        public event Action<bool> finishVriSuf;

        private static RALREVANHeadIconResManager _instanceVriSuf;

        private int _iCurrtindexVriSuf;

        private int _staticCountVriSuf;

        public RALREVANHeadIconResManager()
        {
            _textureDicVriSuf = new Dictionary<string, RALREVANTextureResObject>();
        }

        public static RALREVANHeadIconResManager InstanceVriSuf
        {
            get
            {
                if (_instanceVriSuf == null)
                {
                    _instanceVriSuf = new RALREVANHeadIconResManager();
                }
                return _instanceVriSuf;
            }
        }




        /// <summary>
        /// Starts a download for every icon and resets the finish counter. The download manager's
        /// block flag is on only while the requests are being queued.
        /// </summary>
        public void Prog_StartLoading(Action<bool> callBack)
        {
            this.finishVriSuf = callBack;
            this._iCurrtindexVriSuf = 0;
            if (this._textureDicVriSuf.Count == 0)
            {
                if (this.finishVriSuf != null)
                {
                    this.finishVriSuf.Invoke(true);
                }
                return;
            }
            RALREVANDownloadManager.instance.block = true;
            foreach (RALREVANTextureResObject textureObj in _textureDicVriSuf.Values)
            {
                textureObj.StartDownload(new Action<string>(this.Prog_TextureResLoadFinish));
            }
            RALREVANDownloadManager.instance.block = false;
        }

        private void Prog_TextureResLoadFinish(string name)
        {
            // The callback fires only when the count exactly equals the number of entries parsed
            // in Prog_Init; with no entries, Prog_StartLoading fires it at once.
            this._iCurrtindexVriSuf++;
            if (this._iCurrtindexVriSuf == this._staticCountVriSuf && this.finishVriSuf != null)
            {
                this.finishVriSuf.Invoke(true);
            }
        }


        /// <summary>
        /// Config lines are comma-separated: serverid, path, name id, size, index. A missing field
        /// or a non-numeric number throws.
        /// </summary>
        public List<RALREVANUpdateAsset> Prog_Init()
        {
            _textureDicVriSuf.Clear();
            _staticCountVriSuf = 0;
            List<RALREVANUpdateAsset> retList = new List<RALREVANUpdateAsset>();
            List<string> list = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.headiconlist);
            foreach (string str in list)
            {
                string[] messageStrArr = str.Split(',');
                int serverid = Convert.ToInt32(messageStrArr[0]);
                string Nameid = messageStrArr[2];
                _staticCountVriSuf++;
                string filePathStr = messageStrArr[1].Trim();
                int fileSize = Convert.ToInt32(messageStrArr[3]);
                int index = Convert.ToInt32(messageStrArr[4]);
                RALREVANTextureResObject textureObj = new RALREVANTextureResObject(serverid, Nameid, RALREVANEntry.getpath + filePathStr, fileSize);
                // A repeated name id makes Add throw.
                _textureDicVriSuf.Add(Nameid.ToString(), textureObj);
                if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + filePathStr, fileSize))
                {
                    // At most one update asset is returned: the first icon whose cached version
                    // needs updating.
                    if (retList.Count == 0)
                        retList.Add(new RALREVANUpdateAsset(0, RALREVANEntry.getpath + filePathStr, fileSize, Nameid, index));
                }
            }
            return retList;
        }

        /// <summary>
        /// Returns null for an unknown name.
        /// </summary>
        public Texture Prog_GetCurTextureByName(string name)
        {
            Texture retTexture = null;
            if (_textureDicVriSuf != null && _textureDicVriSuf.Count > 0 && _textureDicVriSuf.ContainsKey(name))
            {
                retTexture = _textureDicVriSuf[name]._textureVriSuf;
            }
            return retTexture;
        }



    }

}
