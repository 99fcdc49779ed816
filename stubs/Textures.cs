// Stand-in for the Unity engine's Texture2D and Sprite, its PNG files read and written by BigGustave (not the engine; a plain version that lets the game's code run).
using System;
using BigGustave;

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
            PngBuilder builder = PngBuilder.Create(_width, _height, true);
            for (int row = 0; row < _height; row++)
            {
                for (int column = 0; column < _width; column++)
                {
                    Color c = _pixels[row * _width + column];
                    builder.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), column, _height - 1 - row);
                }
            }
            return builder.Save();
        }

        protected override void Release()
        {
            _pixels = null;
        }

        /// <summary>The picture in a PNG file.</summary>
        internal static Texture2D FromPNG(byte[] data)
        {
            Png png = Png.Open(data);
            Texture2D texture = new Texture2D(png.Width, png.Height);
            for (int row = 0; row < png.Height; row++)
            {
                for (int column = 0; column < png.Width; column++)
                {
                    Pixel p = png.GetPixel(column, png.Height - 1 - row);
                    texture._pixels[row * png.Width + column] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
                }
            }
            return texture;
        }

        private static byte ToByte(float value)
        {
            return (byte)Math.Round(Math.Clamp(value, 0f, 1f) * 255f);
        }
    }

    /// <summary>A region of a texture used as an image.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; set; }

        /// <summary>The region within <see cref="texture"/>, in pixels.</summary>
        public Rect textureRect { get; set; }
    }
}
