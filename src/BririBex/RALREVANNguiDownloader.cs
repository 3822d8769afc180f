/*
 * Downloader for NGUI prefabs that takes the copy made by the base class, moves its whole
 * hierarchy to layer 5 and gives its labels and popup lists the game fonts from
 * RALREVANGameFont.Instance. Only the parameterless and bool Get overloads do this font and layer
 * work.
 */
using System;

using UnityEngine;


namespace BririBex
{
    public class RALREVANNguiDownloader : RALREVANGameObjectDownloader
    {

        public RALREVANNguiDownloader( RALREVANDownloadManager.Pipe pipe, string sName, string sUrl, int nVersion,
            ThreadPriority priority, Action<string> UserPostProcess ) :
            base( pipe, sName, sUrl, nVersion, priority, UserPostProcess ) { }

        private float _start;

        public override GameObject Get() {
            GameObject view = base.Get();
            ResetFont( view );
            return view;
        }

        public override GameObject Get( bool active ) {
            GameObject view = base.Get( active );
            ResetFont( view );
            return view;
        }

        /// <summary>
        /// For labels: one with no font gets the bitmap titleFont if its name ends in "_TF" or it
        /// is tagged "Font", and gets the default true-type font otherwise. A label whose true-type
        /// font is not the default and which has no bitmap font is switched to titleFont.
        /// </summary>
        private void ResetFont( GameObject view ) {
            view.layer = 5;
            SetLayer( view.transform );
            // Passing true includes inactive children, so hidden labels are set up as well.
            UILabel[] lsUILabel = view.GetComponentsInChildren<UILabel>( true );
            foreach( UILabel uilabel in lsUILabel ) {
                if( uilabel.trueTypeFont == null ) {
                    if( uilabel.bitmapFont == null ) {
                        if( uilabel.name.EndsWith( "_TF" ) || uilabel.tag.Equals( "Font" ) ) {
                            uilabel.bitmapFont = RALREVANGameFont.Instance.titleFont;
                        }
                        else {
                            uilabel.trueTypeFont = RALREVANGameFont.Instance.font;
                        }
                    }
                }
                else {
                    if( !uilabel.trueTypeFont.name.Equals( RALREVANGameFont.Instance.font.name )
                        && uilabel.bitmapFont == null ) {
                        uilabel.trueTypeFont = null;
                        uilabel.bitmapFont = RALREVANGameFont.Instance.titleFont;
                    }
                }
            }

            UIPopupList[] lsUIPopupList = view.GetComponentsInChildren<UIPopupList>( true );
            foreach( UIPopupList popup in lsUIPopupList ) {
                // A popup list gets the default font only when it has no font and is tagged
                // "Font".
                if( popup.trueTypeFont == null && popup.bitmapFont == null
                    && popup.tag.Equals( "Font" ) ) {
                    popup.trueTypeFont = RALREVANGameFont.Instance.font;
                }
            }
        }

        /// <summary>
        /// Recursion visits every descendant. The caller sets the root's own layer.
        /// </summary>
        private void SetLayer( Transform root ) {
            foreach( Transform ts in root ) {
                ts.gameObject.layer = 5;
                SetLayer( ts );
            }
        }
    }
}
