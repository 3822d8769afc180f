/*
 * Covers three separate hall helpers: a string cipher that must round-trip, a table binder that
 * fills rows beside a template child and reuses them across binds, and voice samples converted
 * between floats and 16-bit shorts with gain and clipping.
 */
using System.Collections.Generic;
using BririBex;
using Chat.Voice;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The hall's own helpers written from their callers: the saved-address cipher, the table
    /// binder of the award, match and recall lists, and the voice chat's sample conversion.
    /// </summary>
    public class OwnHallTests
    {
        [Fact]
        public void SavedServerAddressesAreCipheredAndComeBack()
        {
            string head = "http://127.0.0.1:8080/config";
            // The saved form must differ from the input, and decrypting it must give back the
            // input exactly.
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

            // The first row holds a null entry, which the binding must get past.
            data.BindData(new List<DefaultResource[]>
            {
                new DefaultResource[] { new LabelResource { uiName = "Label_name", val = "a", active = true }, null },
                new DefaultResource[] { new LabelResource { uiName = "Label_name", val = "b", active = true } },
            });
            // Binding one row after two reuses the first row for "c" and hides the second instead
            // of removing it, while the template stays inactive.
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

        [Fact]
        public void VoiceSamplesTakeTheGainAndAreClipped()
        {
            // Each sample is doubled and scaled: 0.5 gives 16383, −1 gives −32767, and 1.6 and −3
            // are clipped to 32767 and −32767.
            short[] shorts = AudioClipConverter.FloatsToShorts(new[] { 0.25f, -0.5f, 0.8f, -1.5f }, 2f);
            Assert.Equal(new short[] { 16383, -32767, 32767, -32767 }, shorts);

            AudioClip clip = AudioClipConverter.ShortsToAudioClip(new short[] { 16384, -16384, 0, 32767 }, 1, 8000, false, 1f);
            Assert.Equal(4, clip.samples);
            var back = new float[4];
            clip.GetData(back, 0);
            // Reading back gives about 0.5, −0.5 and 1 to three decimals, so 16384 and 32767 map
            // to half scale and full scale.
            Assert.Equal(0.5f, back[0], 3);
            Assert.Equal(-0.5f, back[1], 3);
            Assert.Equal(1f, back[3], 3);
        }
    }
}
