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
        private UIGrid gridVriSuf;
        private GameObject elementVriSuf;
        private Transform parentVriSuf;
        private List<GameObject> rowsVriSuf = new List<GameObject>();

        public UITableData(UIGrid grid, GameObject element, Transform parent)
        {
            gridVriSuf = grid;
            elementVriSuf = element;
            parentVriSuf = parent;
            if (elementVriSuf != null)
                elementVriSuf.SetActive(false);
        }

        public void BindData(List<DefaultResource[]> data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                if (i >= rowsVriSuf.Count)
                {
                    GameObject copy = NGUITools.AddChild(parentVriSuf.gameObject, elementVriSuf);
                    copy.name = elementVriSuf.name + i;
                    rowsVriSuf.Add(copy);
                }
                GameObject row = rowsVriSuf[i];
                row.SetActive(true);
                foreach (DefaultResource cell in data[i])
                {
                    if (cell != null)
                        cell.Prog_Bind(row.transform);
                }
            }
            for (int i = data.Count; i < rowsVriSuf.Count; i++)
                rowsVriSuf[i].SetActive(false);
            if (gridVriSuf != null)
                gridVriSuf.Reposition();
        }
    }
}
