/*
 * Static file-system helpers for creating and deleting folders and files, checking that a file
 * exists, writing a byte array to a path, and hashing a file with MD5. Most methods report failure
 * by returning false or an empty string instead of throwing. DeleteFile and IsFileExist do not
 * catch exceptions.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using UnityEngine;

namespace BririBex
{
    //文件管理
    public class RALREVANFileHelper
    {
        public RALREVANFileHelper() {
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="path">文件路径</param>
        public static bool CreateFolder( string path ) {
            try {
                // An existing folder also counts as success and returns true.
                if( !Directory.Exists( path ) ) {
                    //创建该目录
                    Directory.CreateDirectory( path );
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="path">文件路径</param>
        public static bool CreateFile( string path ) {
            try {
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="path">文件路径</param>
        public static bool DeleteFolder( string path ) {
            try {
                // A missing folder returns false, unlike DeleteFile, which returns true for a
                // missing file.
                if( Directory.Exists( path ) ) {
                    Directory.Delete( path, true );
                }
                else {
                    return false;
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="path">文件路径</param>
        public static bool DeleteFile( string path ) {
            // Returns true whether or not the file existed, and exceptions from FileInfo or Delete
            // reach the caller.
            FileInfo mFileInfo = new FileInfo( path );
            if( mFileInfo.Exists ) {
                mFileInfo.Delete();
            }
            return true;
        }

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="path">文件目录</param>
        public static bool IsFileExist( string path ) {
            FileInfo mFileInfo = new FileInfo( path );
            if( mFileInfo.Exists ) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="url">文件路径</param>
        /// <param name="info">文件信息</param>
        public static bool CreateFile( string url, byte[] info ) {
            try {
                FileInfo mFileInfo = new FileInfo( url );
                // The parent folder is the text before the last '/', so "a/b/c.bin" creates "a/b".
                // A path without '/' makes Substring throw, and the method then returns false.
                CreateFolder( url.Substring( 0, url.LastIndexOf( "/" ) ) );
                // The old file is deleted first so the new file holds only the given bytes.
                if( mFileInfo.Exists ) {
                    mFileInfo.Delete();
                }
                Stream st = mFileInfo.Create();
                //写入文件
                st.Write( info, 0, info.Length );
                st.Close();
                st.Dispose();

                return true;
            } catch( Exception ) {
                return false;
            }
        }

        /// <summary>
        /// Get the MD5 Hash from file.
        /// </summary>
        /// <param name="filePath"> MD5 Hash</param>
        public static string GetMD5HashFromFile( string filePath ) {
            try {
                // FileMode.Open throws for a missing file, so the method returns an empty string.
                FileStream file = new FileStream( filePath, System.IO.FileMode.Open );
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash( file );
                file.Close();

                StringBuilder sb = new StringBuilder();
                for( int i = 0; i < retVal.Length; i++ ) {
                    // "x2" writes each byte as two lowercase hex digits, so the 16-byte MD5 hash
                    // becomes 32 characters.
                    sb.Append( retVal[i].ToString( "x2" ) );
                }
                return sb.ToString();
            } catch {
                return string.Empty;
            }
        }
    }
}
