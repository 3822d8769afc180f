/*
 * Typed downloader that loads assets of type T from the downloaded asset bundle. An asset can be
 * found by the downloader's name, by its position among all T assets, or by an asset name given by
 * the caller.
 */
using UnityEngine;
using System;

namespace BririBex
{
    public class RALREVANDownloaderT<T> : RALREVANAbstractDownloader where T : UnityEngine.Object
    {
        public RALREVANDownloaderT( RALREVANDownloadManager.Pipe pipe, string sName, string sUrl, int nVersion,
                                ThreadPriority priority, Action<string> UserPostProcess,
                                bool disableCached = false, bool forceoverride = false ) : 
            base( pipe, sName, sUrl, nVersion, priority, UserPostProcess, disableCached, forceoverride ) { }

        /// <summary>
        /// Returns null when no bundle is loaded yet, or when the asset found is not a T.
        /// </summary>
        public virtual T Get() {
            if( _assetBundle == null ) {
                return null;
            }
            return ( _assetBundle.LoadAsset( _sName ) as T );
        }

        public virtual T Get( int nIndex ) {
            UnityEngine.Object[] ret = _assetBundle.LoadAllAssets( typeof( T ) );
            // Only the upper bound is checked: with 3 assets, index 3 returns null.
            if( ret != null && nIndex < ret.Length ) {
                return ( ret[nIndex] as T );
            }

            return null;
        }

        public virtual T Get( string name ) {
            return ( _assetBundle.LoadAsset( name ) as T );
        }

        public UnityEngine.Object[] content {
            get { return _assetBundle.LoadAllAssets( typeof( T ) ); }
        }
    }
}
