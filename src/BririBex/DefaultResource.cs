using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// One cell of a UITableData row: the child named uiName in the row's copy of the element, and
    /// whether it is shown. The kinds below also fill the child in.
    /// </summary>
    public class DefaultResource
    {
        public string uiName = string.Empty;
        public bool active;

        /// <summary>
        /// Shows or hides the child and fills it (a hidden label keeps a row's id); a child the row does not have is
        /// skipped.
        /// </summary>
        public void Bind(Transform row)
        {
            Transform child = row.Find(uiName);
            if (child == null)
                return;
            child.gameObject.SetActive(active);
            Fill(child.gameObject);
        }

        protected virtual void Fill(GameObject go)
        {
        }
    }
}
