/*
 * Loads Unity asset bundles from memory after XOR-ing their bytes with a key that Init reads once,
 * as UTF-8 text from a resource, when the service is constructed. AB changes the caller's array in
 * place and covers only a prefix, while BA copies into a new array and repeats the key over every
 * byte.
 */
using System;
using UnityEngine;
using System.Text;

namespace BririBex
{
    public class AssetBundleService : IDisposable
    {
        public AssetBundleService()
        {
            Init();
        }

        public void Dispose()
        {
        }

        byte[] m_secretKx = null;
        void Init()
        {
            TextAsset secretInfo = Resources.Load("Assetbundle/Res_ke_y") as TextAsset;
            m_secretKx = System.Text.Encoding.UTF8.GetBytes(secretInfo.text); 
        }

        public AssetBundleCreateRequest AsyncLoadFromAssetBundleText(AssetBundle nextAb)
        {
            TextAsset abTextAsset = nextAb.mainAsset as TextAsset;
            return AssetBundle.LoadFromMemoryAsync(BA(abTextAsset.bytes));
        }

        public AssetBundleCreateRequest AsyncLoadFromFile(byte[] stream)
        {
            return AssetBundle.LoadFromMemoryAsync(AB(stream));
        }
        public byte[] AB(byte[] dt)
        {
            int num = m_secretKx.Length;
            // Only the shorter length is covered: with a 16-byte key, a 10-byte array has all 10
            // bytes XOR-ed, but a 100-byte array has only its first 16 changed.
            if (dt.Length < m_secretKx.Length)
                num = dt.Length;

            for (int i = 0; i < num; i++)
            {
                dt[i] ^= m_secretKx[i];
            }

            return dt;
        }

        /// <summary>
        /// 解密
        /// </summary>
        public byte[] BA(byte[] ct)
        {
            int num = 0;
            byte[] array = new byte[ct.Length];
            foreach (byte b in ct)
            {
                array[num] = b;
                // The key index wraps, so with a 16-byte key the byte at index 20 is XOR-ed with
                // key byte 4.
                array[num] ^= m_secretKx[num % m_secretKx.Length];
                num++;
            }
            return array;
        }
    }
}
