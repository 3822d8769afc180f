using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// A cell whose UISprite shows the sprite named val, at its own size when isPixelPerfect.
    /// </summary>
    public class SpriteResource : DefaultResource
    {
        public string val = string.Empty;
        public bool isPixelPerfect;

        protected override void Fill(GameObject go)
        {
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite == null)
                return;
            sprite.spriteName = val;
            if (isPixelPerfect)
                sprite.MakePixelPerfect();
        }
    }
}
