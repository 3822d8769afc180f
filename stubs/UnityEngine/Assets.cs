// Stands in for the Unity engine: assets (textures, materials, shaders, fonts, text assets, audio clips). The art is not
// shipped, so these are blank; a texture keeps its pixels in memory and a text asset its content.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        /// <summary>
        /// The format and mipmap arguments are ignored, and every texture keeps 8-bit RGBA pixels
        /// in memory.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Resize(width, height); }

        public bool Resize(int width, int height)
        {
            this.width = Math.Max(width, 0); this.height = Math.Max(height, 0);
            pixels = new Color32[this.width * this.height];
            return true;
        }

        public Color[] GetPixels() { return Array.ConvertAll(pixels, p => (Color)p); }
        public void SetPixels(Color[] colors) { for (int i = 0; i < pixels.Length && i < colors.Length; i++) pixels[i] = colors[i]; }
        public void SetPixels32(Color32[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
        /// <summary>
        /// Does nothing, unlike Unity, which uploads the pixels to the GPU. Pixels set here can be
        /// read back with GetPixels without calling it.
        /// </summary>
        public void Apply() { }

        // reads the screen: there is no renderer, so the region reads as black
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = destY; y < destY + (int)source.height && y < height; y++)
                for (int x = destX; x < destX + (int)source.width && x < width; x++) pixels[y * width + x] = new Color32(0, 0, 0, 255);
        }

        // takes the size from a PNG or JPEG header; the picture itself is not decoded (blank)
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                Resize(BigEndian(data, 16), BigEndian(data, 20));
                return true;
            }
            if (data[0] == 0xFF && data[1] == 0xD8)
            {
                for (int i = 2; i + 9 < data.Length;)
                {
                    if (data[i] != 0xFF) { i++; continue; }
                    byte marker = data[i + 1];
                    int len = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3) { Resize((data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]); return true; }
                    i += 2 + len;
                }
            }
            return false;
        }

        static int BigEndian(byte[] b, int at) { return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3]; }

        // the pixels as a PNG file (8-bit RGBA)
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++) { Color32 p = pixels[y * width + x]; raw.WriteByte(p.r); raw.WriteByte(p.g); raw.WriteByte(p.b); raw.WriteByte(p.a); }
            }
            byte[] data = raw.ToArray();
            MemoryStream z = new MemoryStream();
            z.WriteByte(0x78); z.WriteByte(0x9C);
            using (DeflateStream d = new DeflateStream(z, CompressionMode.Compress, true)) d.Write(data, 0, data.Length);
            uint a = 1, b = 0;
            foreach (byte v in data) { a = (a + v) % 65521; b = (b + a) % 65521; }
            WriteBE(z, (b << 16) | a);
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            MemoryStream header = new MemoryStream();
            WriteBE(header, (uint)width); WriteBE(header, (uint)height);
            header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // no JPEG encoder here: the picture is written as PNG, which every reader of these bytes also takes
        public byte[] EncodeToJPG() { return EncodeToPNG(); }

        static void WriteBE(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }

        static void Chunk(Stream s, string type, byte[] data)
        {
            WriteBE(s, (uint)data.Length);
            byte[] t = Encoding.ASCII.GetBytes(type);
            s.Write(t, 0, 4); s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte[] part in new[] { t, data })
                foreach (byte v in part)
                {
                    crc ^= v;
                    for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            WriteBE(s, ~crc);
        }

        // a blank picture standing in for art that is not shipped
        internal static Texture2D Blank(string name) { return new Texture2D(2, 2) { name = name }; }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// Depth is ignored, and active is only a stored reference. Nothing is ever drawn into it.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// This always returns a new Shader carrying the asked name. Unity returns null when no
        /// shader of that name exists, so a null check after Find never fires here.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public int renderQueue { get; set; }

        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public void SetColor(string name, Color value) { properties[name] = value; }
        public Color GetColor(string name) { object v; return properties.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white; }
        public void SetInt(string name, int value) { properties[name] = value; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount { get { return vertices.Length; } }
    }

    public sealed class Sprite : Object { }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public sealed class Font : Object
    {
        internal Font(string name) { this.name = name; }
        // glyphs are not rasterised headless
        public void RequestCharactersInTexture(string characters) { }
    }

    // a text or binary file that the project ships
    public class TextAsset : Object
    {
        readonly byte[] content;
        internal TextAsset(byte[] content) { this.content = content; }
        public string text { get { return Encoding.UTF8.GetString(content); } }
        public byte[] bytes { get { return content; } }
        public override string ToString() { return text; }
    }

    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }

    // a blank clip standing in for a sound that is not shipped: no samples, silence
    public sealed class AudioClip : Object
    {
        // interleaved samples; a blank clip (art not shipped) has none
        float[] data = new float[0];
        public int frequency { get; private set; } = 44100;
        public int samples { get { return data.Length / channels; } }
        public int channels { get; private set; } = 1;
        public float length { get { return samples / (float)frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        public bool GetData(float[] output, int offsetSamples)
        {
            Array.Clear(output, 0, output.Length);
            int from = offsetSamples * channels;
            if (from < data.Length) Array.Copy(data, from, output, 0, Math.Min(output.Length, data.Length - from));
            return true;
        }

        public bool SetData(float[] input, int offsetSamples)
        {
            int from = offsetSamples * channels;
            if (from < data.Length) Array.Copy(input, 0, data, from, Math.Min(input.Length, data.Length - from));
            return true;
        }

        internal static AudioClip Blank(string name) { return new AudioClip { name = name }; }
    }
}
