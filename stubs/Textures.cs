// Stand-in for the Unity engine's Texture2D and Sprite, with a small PNG writer (not the engine; a plain version that lets the game's code run).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>A picture of RGBA pixels; row 0 is the bottom row.</summary>
    public class Texture2D : Object
    {
        private readonly int _width;
        private readonly int _height;
        private Color[] _pixels;

        public Texture2D(int width, int height)
        {
            _width = width;
            _height = height;
            _pixels = new Color[width * height];
        }

        public int width => _width;

        public int height => _height;

        /// <summary>The pixels of the block at (<paramref name="x"/>, <paramref name="y"/>), row by row from its bottom row.</summary>
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > _width || y + blockHeight > _height)
            {
                throw new ArgumentException("Texture rectangle is out of bounds.");
            }
            Color[] block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(_pixels, (y + row) * _width + x, block, row * blockWidth, blockWidth);
            }
            return block;
        }

        /// <summary>Replaces every pixel; <paramref name="colors"/> must hold width * height of them.</summary>
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != _pixels.Length)
            {
                throw new ArgumentException("Array size must be width * height.");
            }
            _pixels = (Color[])colors.Clone();
        }

        /// <summary>The texture as a PNG file (8-bit RGBA).</summary>
        public byte[] EncodeToPNG()
        {
            return Png.Encode(_width, _height, _pixels);
        }
    }

    /// <summary>A region of a texture used as an image.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; set; }

        /// <summary>The region within <see cref="texture"/>, in pixels.</summary>
        public Rect textureRect { get; set; }
    }

    internal static class Png
    {
        private static readonly uint[] _crcTable = MakeCrcTable();

        /// <summary>Writes bottom-up RGBA pixels as a top-down PNG with no filtering.</summary>
        internal static byte[] Encode(int width, int height, Color[] pixels)
        {
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 6;

            MemoryStream raw = new MemoryStream();
            for (int row = height - 1; row >= 0; row--)
            {
                raw.WriteByte(0);
                for (int column = 0; column < width; column++)
                {
                    Color c = pixels[row * width + column];
                    raw.WriteByte(ToByte(c.r));
                    raw.WriteByte(ToByte(c.g));
                    raw.WriteByte(ToByte(c.b));
                    raw.WriteByte(ToByte(c.a));
                }
            }
            MemoryStream compressed = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
            {
                raw.Position = 0;
                raw.CopyTo(zlib);
            }

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", compressed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static byte ToByte(float value)
        {
            return (byte)Math.Round(Math.Clamp(value, 0f, 1f) * 255f);
        }

        private static void WriteChunk(Stream output, string type, byte[] data)
        {
            byte[] chunk = new byte[data.Length + 12];
            WriteBigEndian(chunk, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++)
            {
                chunk[4 + i] = (byte)type[i];
            }
            Array.Copy(data, 0, chunk, 8, data.Length);
            WriteBigEndian(chunk, 8 + data.Length, Crc(chunk, 4, data.Length + 4));
            output.Write(chunk, 0, chunk.Length);
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint Crc(byte[] buffer, int offset, int count)
        {
            uint crc = 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++)
            {
                crc = _crcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }

        private static uint[] MakeCrcTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
