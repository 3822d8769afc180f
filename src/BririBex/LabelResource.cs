using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// A cell whose UILabel shows val.
    /// </summary>
    public class LabelResource : DefaultResource
    {
        public string val = string.Empty;

        protected override void Fill(GameObject go)
        {
            UILabel label = go.GetComponent<UILabel>();
            if (label != null)
                label.text = val;
        }
    }
}
