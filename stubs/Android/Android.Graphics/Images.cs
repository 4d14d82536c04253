// Stand-in for Android's image decoding (BitmapFactory, Bitmap scaling and rotation with a Matrix) and
// Android.Media's ExifInterface: an image file gives a bitmap of its size (PNG, GIF and JPEG headers are
// read; the pixels are not decoded, as nothing is drawn), and the EXIF orientation tag of a JPEG is read.
using System;
using System.IO;

namespace Android.Graphics
{
    public static class BitmapFactory
    {
        /// <summary>A bitmap of the image's size, or null when the file is no image it knows.</summary>
        public static Bitmap DecodeFile(string pathName)
        {
            var size = ImageSize(File.ReadAllBytes(pathName));
            return size == null ? null : Bitmap.CreateBitmap(size.Value.width, size.Value.height, Bitmap.Config.Argb8888);
        }

        private static (int width, int height)? ImageSize(byte[] b)
        {
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
                return (b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
            if (b.Length > 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')
                return (b[6] | b[7] << 8, b[8] | b[9] << 8);
            // JPEG: the frame header (SOF0..SOF15 but DHT, JPG and DAC) holds the size.
            for (int i = 2; b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && i + 9 < b.Length && b[i] == 0xFF; i += 2 + (b[i + 2] << 8 | b[i + 3]))
                if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xCF && b[i + 1] != 0xC4 && b[i + 1] != 0xC8 && b[i + 1] != 0xCC)
                    return (b[i + 7] << 8 | b[i + 8], b[i + 5] << 8 | b[i + 6]);
            return null;
        }
    }

    /// <summary>A transformation; only rotations by quarter turns are kept.</summary>
    public class Matrix : Java.Lang.Object
    {
        internal float Degrees { get; private set; }

        public bool PreRotate(float degrees)
        {
            Degrees = (Degrees + degrees) % 360;
            return true;
        }
    }

    public static class BitmapTransforms
    {
        extension(Bitmap)
        {
            /// <summary>The bitmap at another size (nearest pixel).</summary>
            public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
            {
                var pixels = new int[dstWidth * dstHeight];
                for (int y = 0; y < dstHeight; y++)
                    for (int x = 0; x < dstWidth; x++)
                        pixels[y * dstWidth + x] = src.GetPixel(x * src.Width / dstWidth, y * src.Height / dstHeight);
                var bitmap = Bitmap.CreateBitmap(dstWidth, dstHeight, Bitmap.Config.Argb8888);
                bitmap.SetPixels(pixels, 0, dstWidth, 0, 0, dstWidth, dstHeight);
                return bitmap;
            }

            /// <summary>A part of the bitmap turned by the matrix's quarter turns.</summary>
            public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
            {
                int turns = (int)Math.Round((m?.Degrees ?? 0) / 90) & 3;
                int w = turns % 2 == 0 ? width : height, h = turns % 2 == 0 ? height : width;
                var pixels = new int[w * h];
                for (int row = 0; row < height; row++)
                    for (int col = 0; col < width; col++)
                    {
                        var (tx, ty) = turns switch { 1 => (height - 1 - row, col), 2 => (width - 1 - col, height - 1 - row), 3 => (row, width - 1 - col), _ => (col, row) };
                        pixels[ty * w + tx] = source.GetPixel(x + col, y + row);
                    }
                var bitmap = Bitmap.CreateBitmap(w, h, Bitmap.Config.Argb8888);
                bitmap.SetPixels(pixels, 0, w, 0, 0, w, h);
                return bitmap;
            }
        }
    }
}

namespace Android.Media
{
    public enum Orientation { Normal = 1, Rotate180 = 3, Rotate90 = 6, Rotate270 = 8 }

    /// <summary>The EXIF tags of a JPEG file; only the orientation is read.</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        private readonly string orientation;

        public ExifInterface(string filename) => orientation = ReadOrientation(File.ReadAllBytes(filename));

        /// <summary>The tag's value as text, null when the file has not got it.</summary>
        public string GetAttribute(string tag) => tag == TagOrientation ? orientation : null;

        private static string ReadOrientation(byte[] b)
        {
            for (int i = 2; b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && i + 4 < b.Length && b[i] == 0xFF; i += 2 + (b[i + 2] << 8 | b[i + 3]))
            {
                if (b[i + 1] != 0xE1 || i + 10 >= b.Length || b[i + 4] != 'E' || b[i + 5] != 'x' || b[i + 6] != 'i' || b[i + 7] != 'f') continue;
                int tiff = i + 10;
                bool little = b[tiff] == 'I';
                int U16(int at) => little ? b[at] | b[at + 1] << 8 : b[at] << 8 | b[at + 1];
                int ifd = tiff + (little ? b[tiff + 4] | b[tiff + 5] << 8 | b[tiff + 6] << 16 | b[tiff + 7] << 24 : b[tiff + 4] << 24 | b[tiff + 5] << 16 | b[tiff + 6] << 8 | b[tiff + 7]);
                for (int n = 0, count = U16(ifd); n < count && ifd + 14 + n * 12 <= b.Length; n++)
                    if (U16(ifd + 2 + n * 12) == 0x0112)
                        return U16(ifd + 2 + n * 12 + 8).ToString();
            }
            return null;
        }
    }
}
