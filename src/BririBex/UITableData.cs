using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Fills a grid with rows: each row is a copy of the element under parent, its cells bound from
    /// one DefaultResource[] (null cells are skipped). Rows left over from an earlier bind are
    /// reused, and the ones not needed are hidden.
    /// </summary>
    public class UITableData
    {
        private UIGrid grid;
        private GameObject element;
        private Transform parent;
        private List<GameObject> rows = new List<GameObject>();

        public UITableData(UIGrid grid, GameObject element, Transform parent)
        {
            this.grid = grid;
            this.element = element;
            this.parent = parent;
            if (this.element != null)
                this.element.SetActive(false);
        }

        public void BindData(List<DefaultResource[]> data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                if (i >= rows.Count)
                {
                    GameObject copy = NGUITools.AddChild(parent.gameObject, element);
                    copy.name = element.name + i;
                    rows.Add(copy);
                }
                GameObject row = rows[i];
                row.SetActive(true);
                foreach (DefaultResource cell in data[i])
                {
                    if (cell != null)
                        cell.Bind(row.transform);
                }
            }
            for (int i = data.Count; i < rows.Count; i++)
                rows[i].SetActive(false);
            if (grid != null)
                grid.Reposition();
        }
    }
}
