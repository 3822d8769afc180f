// Stand-in for ZXing.Net's Unity binding: the barcode writer whose output is the pixels of a Unity texture, and the
// renderer that draws the encoded matrix into them. The encoding itself is ZXing.Net's.
using UnityEngine;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing
{
    /// <summary>Writes a barcode as Color32 pixels, for Texture2D.SetPixels32.</summary>
    public class BarcodeWriter : BarcodeWriter<Color32[]>
    {
        public BarcodeWriter()
        {
            Renderer = new Unity.Color32Renderer();
        }
    }
}

namespace ZXing.Unity
{
    /// <summary>Draws the matrix black on white, rows from the bottom up as a texture holds them.</summary>
    public class Color32Renderer : IBarcodeRenderer<Color32[]>
    {
        static readonly Color32 Foreground = new Color32(0, 0, 0, 255);
        static readonly Color32 Background = new Color32(255, 255, 255, 255);

        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content)
        {
            return Render(matrix, format, content, null);
        }

        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            int width = matrix.Width, height = matrix.Height;
            Color32[] pixels = new Color32[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    pixels[(height - 1 - y) * width + x] = matrix[x, y] ? Foreground : Background;
            return pixels;
        }
    }
}
