// Stand-in for UnityEngine.Texture, Texture2D and TextureFormat (Unity engine, not in the repository):
// textures hold a pixel array; EncodeToPNG writes a real PNG, EncodeToJPG writes the same PNG bytes
// (there is no JPEG encoder here); LoadImage reads the size from a PNG header.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        RGBA4444 = 13,
        BGRA32 = 14,
        ETC_RGB4 = 34,
        ETC2_RGBA8 = 47
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public class Texture : Object
    {
        internal int m_Width = 1;
        internal int m_Height = 1;

        public virtual int width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public virtual int height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }

        public Vector2 texelSize
        {
            get { return new Vector2(1f / Math.Max(1, m_Width), 1f / Math.Max(1, m_Height)); }
        }
    }

    public sealed class Texture2D : Texture
    {
        Color32[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_Width = Math.Max(1, width);
            m_Height = Math.Max(1, height);
            this.format = format;
            m_Pixels = new Color32[m_Width * m_Height];
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap)
        {
        }

        public TextureFormat format { get; private set; }
        /// <summary>
        /// The mipmap constructor argument is ignored, so the count is always 1, where Unity would
        /// report a full chain, for example 3 for a 4x4 texture made with mipmaps.
        /// </summary>
        public int mipmapCount { get { return 1; } }

        /// <summary>The file bytes the texture was loaded from (Resources / LoadImage), if any.</summary>
        public byte[] rawData { get; internal set; }

        public static Texture2D whiteTexture
        {
            get
            {
                // A new 4x4 texture is built on every read here, whereas Unity hands back one
                // shared built-in texture.
                Texture2D t = new Texture2D(4, 4);
                t.SetPixels32(Fill(16, new Color32(255, 255, 255, 255)));
                return t;
            }
        }

        public static Texture2D blackTexture
        {
            get
            {
                Texture2D t = new Texture2D(4, 4);
                t.SetPixels32(Fill(16, new Color32(0, 0, 0, 255)));
                return t;
            }
        }

        static Color32[] Fill(int n, Color32 c)
        {
            Color32[] a = new Color32[n];
            for (int i = 0; i < n; i++)
            {
                a[i] = c;
            }
            return a;
        }

        public Color GetPixel(int x, int y)
        {
            // Coordinates are always clamped, whatever wrapMode says, whereas Unity repeats them
            // under Repeat; x = -1 on a 4-wide texture reads column 0 here but column 3 in Unity.
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return m_Pixels[y * m_Width + x];
        }

        public Color GetPixelBilinear(float u, float v)
        {
            // There is no blending here, because u and v are scaled and truncated to the one
            // nearest-lower pixel; Unity mixes the four surrounding pixels, so u = 0.6 on a 4-wide
            // texture gives column 2 alone here.
            return GetPixel((int)(u * m_Width), (int)(v * m_Height));
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
            {
                m_Pixels[y * m_Width + x] = color;
            }
        }

        public Color[] GetPixels()
        {
            Color[] a = new Color[m_Pixels.Length];
            for (int i = 0; i < a.Length; i++)
            {
                a[i] = m_Pixels[i];
            }
            return a;
        }

        public void SetPixels(Color[] colors)
        {
            for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++)
            {
                m_Pixels[i] = colors[i];
            }
        }

        public Color32[] GetPixels32()
        {
            return (Color32[])m_Pixels.Clone();
        }

        public void SetPixels32(Color32[] colors)
        {
            for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++)
            {
                m_Pixels[i] = colors[i];
            }
        }

        // There is no frame buffer: the region read is black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    SetPixel(destX + x, destY + y, Color.black);
                }
            }
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            ReadPixels(source, destX, destY);
        }

        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps)
        {
        }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
        }

        public bool Resize(int width, int height)
        {
            m_Width = Math.Max(1, width);
            m_Height = Math.Max(1, height);
            m_Pixels = new Color32[m_Width * m_Height];
            return true;
        }

        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            this.format = format;
            return Resize(width, height);
        }

        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return false;
            }
            int w;
            int h;
            if (ImageSize.TryRead(data, out w, out h))
            {
                // Pixels are not decoded, so after Resize they are all zero (clear black), and
                // data of an unknown format still returns true with the old size kept; Unity fills
                // the pixels from the image and returns false on data it cannot read.
                Resize(w, h);
            }
            rawData = data;
            return true;
        }

        public byte[] EncodeToJPG()
        {
            return EncodeToPNG();
        }

        public byte[] EncodeToJPG(int quality)
        {
            return EncodeToPNG();
        }

        public byte[] EncodeToPNG()
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] ihdr = new byte[13];
            WriteInt(ihdr, 0, m_Width);
            WriteInt(ihdr, 4, m_Height);
            ihdr[8] = 8;
            ihdr[9] = 6;
            WriteChunk(ms, "IHDR", ihdr);
            MemoryStream raw = new MemoryStream();
            for (int y = m_Height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < m_Width; x++)
                {
                    Color32 c = m_Pixels[y * m_Width + x];
                    raw.WriteByte(c.r);
                    raw.WriteByte(c.g);
                    raw.WriteByte(c.b);
                    raw.WriteByte(c.a);
                }
            }
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Fastest, true))
            {
                raw.Position = 0;
                raw.CopyTo(zs);
            }
            WriteChunk(ms, "IDAT", z.ToArray());
            WriteChunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }

        static void WriteInt(byte[] b, int offset, int v)
        {
            b[offset] = (byte)(v >> 24);
            b[offset + 1] = (byte)(v >> 16);
            b[offset + 2] = (byte)(v >> 8);
            b[offset + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] len = new byte[4];
            WriteInt(len, 0, data.Length);
            s.Write(len, 0, 4);
            byte[] typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(typeBytes, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = Crc32(typeBytes, data);
            byte[] c = new byte[4];
            WriteInt(c, 0, (int)crc);
            s.Write(c, 0, 4);
        }

        static uint Crc32(byte[] a, byte[] b)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte[] arr in new byte[][] { a, b })
            {
                foreach (byte x in arr)
                {
                    crc ^= x;
                    for (int k = 0; k < 8; k++)
                    {
                        crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                    }
                }
            }
            return crc ^ 0xFFFFFFFF;
        }
    }

    // Reads the pixel size from PNG or JPEG file bytes.
    internal static class ImageSize
    {
        public static bool TryRead(byte[] d, out int width, out int height)
        {
            width = 1;
            height = 1;
            if (d == null)
            {
                return false;
            }
            if (d.Length >= 24 && d[0] == 137 && d[1] == 80 && d[2] == 78 && d[3] == 71)
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return width > 0 && height > 0;
            }
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF)
                    {
                        return false;
                    }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return width > 0 && height > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }
}
