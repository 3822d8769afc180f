/*
 * Lazily creates one shared holder that loads the game's body font and title font from Resources
 * on first use. Reading either property calls Load while its field is still null. Load fills only
 * the fields that are missing, so later reads return the cached fonts without loading again.
 */
using UnityEngine;
using System.Security.Cryptography; 

namespace BririBex
{
    public class RALREVANGameFont
    {
        static RALREVANGameFont _instance;
        public static RALREVANGameFont Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANGameFont();
                }
                return _instance;
            }
        }

        Font _font;
        public Font font
        {
            get
            {
                if (_font == null)
                    Load();
                return _font;
            }
        }
        UIFont _titleFont;
        public UIFont titleFont
        {
            get
            {
                if (_titleFont == null)
                    Load();
                return _titleFont;
            }
        }

        public void Load()
        {
           
            if (this._font == null)
            {
                _font = Resources.Load<Font>("font/DROIDSANSFALLBACK");
                TextAsset font = Resources.Load<TextAsset>("font/Res_fontLibrar_y");
                // Puts every character listed in the text asset into the dynamic font's texture up
                // front, so those glyphs already exist before any label asks for them.
                DynamicFontProblemFix(_font, font);
            }
            if (this._titleFont == null)
            {
                // The title font is loaded separately, so a title font that failed to load is
                // tried again on each read even when the body font is already set.
                _titleFont = Resources.Load<UIFont>("font/Res_TF_Fon_t");
            }
        }
     
        public void DynamicFontProblemFix(Font font, TextAsset txt)
        {
            font.RequestCharactersInTexture(txt.text);
        }
    }
}
