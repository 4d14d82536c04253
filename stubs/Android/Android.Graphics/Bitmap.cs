// Stand-in for Android.Graphics bitmaps: a picture file decoded to its size (PNG, GIF, JPEG headers),
// known by its file name; rotating and scaling give a picture of the new size, and no pixels are kept
// for them; a bitmap made in memory (CreateBitmap with a size) keeps its ARGB pixels.
using System;
using System.IO;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(string name, int width, int height)
        {
            Name = name;
            Width = width;
            Height = height;
        }

        private Bitmap(int width, int height) : this("bitmap", width, height) => pixels = new int[width * height];

        private readonly int[] pixels;

        internal string Name { get; }
        public int Width { get; }
        public int Height { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public void SetPixels(int[] colors, int offset, int stride, int x, int y, int width, int height)
        {
            for (int row = 0; row < height; row++)
                Array.Copy(colors, offset + row * stride, pixels, (y + row) * Width + x, width);
        }

        public int GetPixel(int x, int y) => pixels[y * Width + x];

        public class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();
        }

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) =>
            m != null && m.Degrees % 180 != 0 ? new Bitmap(source.Name, height, width) : new Bitmap(source.Name, width, height);

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(src.Name, dstWidth, dstHeight);

        public override string ToString() => Name + " " + Width + "x" + Height;
    }

    public static class BitmapFactory
    {
        /// <summary>The picture in the file, or null when it is no PNG, GIF or JPEG.</summary>
        public static Bitmap DecodeFile(string pathName)
        {
            if (!File.Exists(pathName)) return null;
            var b = File.ReadAllBytes(pathName);
            var name = System.IO.Path.GetFileName(pathName);
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
                return new Bitmap(name, b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
            if (b.Length > 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')
                return new Bitmap(name, b[6] | b[7] << 8, b[8] | b[9] << 8);
            // JPEG: the frame header (SOF0..SOF15 but DHT, JPG and DAC) holds height and width.
            for (int i = 2; b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && i + 8 < b.Length;)
            {
                if (b[i] != 0xFF) return null;
                int marker = b[i + 1], length = b[i + 2] << 8 | b[i + 3];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return new Bitmap(name, b[i + 7] << 8 | b[i + 8], b[i + 5] << 8 | b[i + 6]);
                i += 2 + length;
            }
            return null;
        }
    }

    public class Matrix : Java.Lang.Object
    {
        internal float Degrees { get; private set; }

        public bool PreRotate(float degrees)
        {
            Degrees += degrees;
            return true;
        }
    }
}
