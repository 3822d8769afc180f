using System.Collections.Generic;
using BririBex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The hall's own helpers written from their callers: the saved-address cipher and the table
    /// binder of the award, match and recall lists.
    /// </summary>
    public class OwnHallTests
    {
        [Fact]
        public void SavedServerAddressesAreCipheredAndComeBack()
        {
            string head = "http://127.0.0.1:8080/config";
            string saved = RALREVANDesEncrypt.Encrypt(head);
            Assert.NotEqual(head, saved);
            Assert.Equal(head, RALREVANDesEncrypt.Decrypt(saved));
        }

        [Fact]
        public void TableRowsAreFilledReusedAndHidden()
        {
            var table = new GameObject("table");
            UIGrid grid = table.AddComponent<UIGrid>();
            var element = new GameObject("element");
            element.transform.parent = table.transform;
            new GameObject("Label_name").transform.parent = element.transform;
            element.transform.Find("Label_name").gameObject.AddComponent<UILabel>();
            var data = new UITableData(grid, element, table.transform);

            data.BindData(new List<DefaultResource[]>
            {
                new DefaultResource[] { new LabelResource { uiName = "Label_name", val = "a", active = true }, null },
                new DefaultResource[] { new LabelResource { uiName = "Label_name", val = "b", active = true } },
            });
            data.BindData(new List<DefaultResource[]>
            {
                new DefaultResource[] { new LabelResource { uiName = "Label_name", val = "c", active = true } },
            });

            Assert.False(element.activeSelf);
            var rows = new List<Transform>();
            foreach (Transform t in table.transform)
                if (t != element.transform)
                    rows.Add(t);
            Assert.Equal(2, rows.Count);
            Assert.True(rows[0].gameObject.activeSelf);
            Assert.Equal("c", rows[0].Find("Label_name").GetComponent<UILabel>().text);
            Assert.False(rows[1].gameObject.activeSelf);
        }
    }
}
