using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// A cell whose UITexture shows the picture at url: loaded from Resources when isLocalRead, else
    /// downloaded (version keys the cached copy).
    /// </summary>
    public class TextureResource : DefaultResource
    {
        public bool isLocalRead;
        public string url = string.Empty;
        public int version;

        protected override void Fill(GameObject go)
        {
            if (isLocalRead)
            {
                UITexture texture = go.GetComponent<UITexture>();
                if (texture != null)
                    texture.mainTexture = Resources.Load<Texture>(url);
            }
            else
            {
                RALREVANLoadWebTexture.Instance.LoadTexture2D(go, url, version);
            }
        }
    }
}
