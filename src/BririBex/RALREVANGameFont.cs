using UnityEngine;
using System.Security.Cryptography; 

namespace BririBex
{
    public class RALREVANGameFont
    {
        static RALREVANGameFont _instanceVriSuf;
        public static RALREVANGameFont InstanceVriSuf
        {
            get
            {
                if (_instanceVriSuf == null)
                {
                    _instanceVriSuf = new RALREVANGameFont();
                }
                return _instanceVriSuf;
            }
        }

        Font _fontVriSuf;
        public Font fontVriSuf
        {
            get
            {
                if (_fontVriSuf == null)
                    Prog_Load();
                return _fontVriSuf;
            }
        }
        UIFont _titleFontVriSuf;
        public UIFont titleFontVriSuf
        {
            get
            {
                if (_titleFontVriSuf == null)
                    Prog_Load();
                return _titleFontVriSuf;
            }
        }

        public void Prog_Load()
        {
           
            if (this._fontVriSuf == null)
            {
                _fontVriSuf = Resources.Load<Font>("font/DROIDSANSFALLBACK");
                TextAsset font = Resources.Load<TextAsset>("font/Res_fontLibrar_y");
                Prog_DynamicFontProblemFix(_fontVriSuf, font);
            }
            if (this._titleFontVriSuf == null)
            {
                _titleFontVriSuf = Resources.Load<UIFont>("font/Res_TF_Fon_t");
            }
        }
     
        public void Prog_DynamicFontProblemFix(Font font, TextAsset txt)
        {
            font.RequestCharactersInTexture(txt.text);
        }
    }
}
