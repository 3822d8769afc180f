using UnityEngine;

namespace TordaTia
{
    /// <summary>
    /// Base of the immediate-mode debug menus: their styles, the per-frame refresh, the key
    /// handling, and the helpers that lay labels out one under another.
    /// </summary>
    public class RALREVANMenuBase
    {
        /// <summary>
        /// Font size of a style that sets none.
        /// </summary>
        private const int DEFAULTFONTSIZE = 12;

        protected virtual void SetStyle()
        {
        }

        protected virtual void Refresh()
        {
        }

        protected virtual void KeyUpEvent()
        {
        }

        /// <summary>
        /// A colour from 0 to 255 channels.
        /// </summary>
        protected Color ColorRGB(int r, int g, int b)
        {
            return new Color(r / 255f, g / 255f, b / 255f);
        }

        /// <summary>
        /// Size of a text in a style: a line per text line, each character about six tenths of
        /// the font size wide and a line 1.2 font sizes high.
        /// </summary>
        protected Vector2 CalcSize(GUIStyle style, GUIContent content)
        {
            int size = style != null && style.fontSize > 0 ? style.fontSize : DEFAULTFONTSIZE;
            string text = content != null && content.text != null ? content.text : string.Empty;
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                if (line.Length > longest)
                {
                    longest = line.Length;
                }
            }
            return new Vector2(longest * size * 0.6f, lines.Length * size * 1.2f);
        }

        /// <summary>
        /// Draws a label at x under the ones before it and moves drawHeight below it.
        /// </summary>
        protected void AutoSizeLabel(float x, ref float drawHeight, GUIContent content, GUIStyle style, float width = 0f)
        {
            Vector2 size = CalcSize(style, content);
            float w = width > 0f ? width : size.x;
            GUI.Label(new Rect(x, drawHeight, w, size.y), content.text, style);
            drawHeight += size.y;
        }
    }
}
