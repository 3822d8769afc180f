/*
 * Concrete downloader that gives callers the fetched data as Ogg Vorbis audio, text, an Animation
 * from the asset bundle, or pixels loaded into a texture. Each call goes to the base class's
 * _downloader.
 */
using UnityEngine;
using System;

namespace BririBex
{
    public class RALREVANDownloader : RALREVANAbstractDownloader
    {
        public RALREVANDownloader( RALREVANDownloadManager.Pipe pipe, string sName, string sUrl, int nVersion,
                               ThreadPriority priority, Action<string> UserPostProcess ) :
            base( pipe, sName, sUrl, nVersion, priority, UserPostProcess ) { }

        public AudioClip audioStream {
            // The second argument true asks for a streamed clip, which is the only difference from
            // audioClip.
            get { return _downloader.GetAudioClip( false, true, AudioType.OGGVORBIS ); }
        }

        public AudioClip audioClip {
            get { return _downloader.GetAudioClip( false, false, AudioType.OGGVORBIS ); }
        }

        public Animation GetAnimation( string name ) {
            if( ( _downloader.assetBundle.LoadAsset( name, typeof( Animation ) ) as Animation ) == null ) { }
            return ( _downloader.assetBundle.LoadAsset( name, typeof( Animation ) ) as Animation );
        }

        public string text {
            get { return _downloader.text; }
        }

        public void LoadImageIntoTexture( Texture2D texture ) {
            _downloader.LoadImageIntoTexture( texture );
        }
    }
}
