using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Main's share code: the QR code the settlement and agent views show, drawn into a texture.
    /// </summary>
    public class MainTests
    {
        [Fact]
        public void ShareQrCodeIsDrawnUprightIntoTheTexture()
        {
            // an inactive object: Main is not woken (its Awake checks the launcher's arguments)
            var go = new GameObject("main");
            go.SetActive(false);
            Main main = go.AddComponent<Main>();

            Assert.Null(main.Texture2dQrCode(string.Empty));
            Texture2D tex = main.Texture2dQrCode("http://127.0.0.1/share?room=1");
            Color[] px = tex.GetPixels();
            System.Func<int, int, bool> dark = (x, y) => px[y * tex.width + x].r < 0.5f;

            // the code's top row is the texture's highest row with a dark pixel (textures hold rows from the bottom up)
            int top = tex.height - 1;
            while (top > 0 && !RowHasDark(dark, tex.width, top)) top--;
            int left = 0, right = tex.width - 1;
            while (!dark(left, top)) left++;
            while (!dark(right, top)) right--;
            // the top-left finder: a dark run of 7 modules along the top row and down the left column
            int run = 0;
            while (dark(left + run, top)) run++;
            int down = 0;
            while (dark(left, top - down)) down++;
            Assert.Equal(run, down);
            Assert.Equal(0, run % 7);
            // the top-right finder ends the top row with the same run: the code is not upside down
            int back = 0;
            while (dark(right - back, top)) back++;
            Assert.Equal(run, back);
        }

        static bool RowHasDark(System.Func<int, int, bool> dark, int width, int y)
        {
            for (int x = 0; x < width; x++) if (dark(x, y)) return true;
            return false;
        }
    }
}
