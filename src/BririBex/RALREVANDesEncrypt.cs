/*
 * Encrypts and decrypts text with DES using a key and IV built once from two ASCII strings.
 * Encrypt writes the UTF-8 bytes through an encrypting CryptoStream and Base64-encodes the result,
 * and Decrypt undoes each step in reverse order.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BririBex
{
    /// <summary>
    /// DES for the saved server addresses and the downloaded config lists: Encrypt gives Base64 of
    /// the UTF-8 text's cipher, Decrypt turns that back into the text.
    /// </summary>
    public static class RALREVANDesEncrypt
    {
        /// <summary>
        /// ASCII gives one byte per character, so each 8-character string yields the 8 bytes that
        /// DES needs for a key or an IV.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("RALREVAN");
        private static readonly byte[] Iv = Encoding.ASCII.GetBytes("BririBex");

        public static string Encrypt(string text)
        {
            using (var des = new DESCryptoServiceProvider())
            using (var ms = new MemoryStream())
            {
                // This inner using must close before ms.ToArray: disposing the CryptoStream
                // flushes the last padded block, and without it the output would be cut short.
                using (var cs = new CryptoStream(ms, des.CreateEncryptor(Key, Iv), CryptoStreamMode.Write))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    cs.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string Decrypt(string text)
        {
            using (var des = new DESCryptoServiceProvider())
            using (var ms = new MemoryStream())
            {
                // Same order for decryption: padding is checked and removed when the stream
                // closes, so damaged input or input under another key throws at that point.
                using (var cs = new CryptoStream(ms, des.CreateDecryptor(Key, Iv), CryptoStreamMode.Write))
                {
                    // Trim drops surrounding whitespace, such as a trailing newline, before Base64
                    // decoding.
                    byte[] bytes = Convert.FromBase64String(text.Trim());
                    cs.Write(bytes, 0, bytes.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
