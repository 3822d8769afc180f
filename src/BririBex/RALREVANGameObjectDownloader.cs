/*
 * Downloader for GameObject prefabs that hands out instantiated copies instead of the bundle's
 * assets. The parameterless and bool overloads also pass each copy to Main.instance.ResetShader,
 * and the index and name overloads do not.
 */
using UnityEngine;
using System;

namespace BririBex
{
    public class RALREVANGameObjectDownloader : RALREVANDownloaderT<GameObject>
    {
        public RALREVANGameObjectDownloader( RALREVANDownloadManager.Pipe pipe, string sName, string sUrl, int nVersion,
                                         ThreadPriority priority, Action<string> UserPostProcess ) :
            base( pipe, sName, sUrl, nVersion, priority, UserPostProcess ) { }

        public override GameObject Get() {
            GameObject go = GameObject.Instantiate( base.Get() );
            ResetShader( go );
            return go;
        }

        //把指针设置False
        public virtual GameObject Get( bool active ) {
            GameObject go = GameObject.Instantiate( base.Get() );
            ResetShader( go );
            // The copy is deactivated only after its shader reset, so a caller gets an inactive,
            // already prepared object.
            if( !active ) {
                go.SetActive( false );
            }
            return go;
        }

        public override GameObject Get( int nIndex ) {
            UnityEngine.Object go = base.Get( nIndex );
            // An index past the end returns null, because there is nothing to copy.
            if( go != null ) {
                return GameObject.Instantiate( go ) as GameObject;
            }
            return go as GameObject;
        }

        public override GameObject Get( string name ) {
            return GameObject.Instantiate( base.Get( name ) );
        }

        protected override void PostProcess() {
            base.PostProcess();
        }

        void ResetShader( GameObject go ) {
            Main.instance.ResetShader( go );
        }
    }
}
