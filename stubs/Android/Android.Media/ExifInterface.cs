// Stand-in for Android.Media's ExifInterface: the orientation tag read from a JPEG's EXIF block.
using System.IO;

namespace Android.Media
{
    public enum Orientation { Undefined = 0, Normal = 1, Rotate180 = 3, Rotate90 = 6, Rotate270 = 8 }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        private readonly string orientation;

        public ExifInterface(string filename)
        {
            var b = File.ReadAllBytes(filename);
            // APP1 "Exif\0\0", then a TIFF header ("II" little or "MM" big endian) and IFD0's entries.
            for (int i = 2; b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && i + 4 < b.Length && b[i] == 0xFF;)
            {
                int length = b[i + 2] << 8 | b[i + 3];
                if (b[i + 1] == 0xE1 && i + 10 < b.Length && b[i + 4] == 'E' && b[i + 5] == 'x' && b[i + 6] == 'i' && b[i + 7] == 'f')
                {
                    int t = i + 10;
                    bool little = b[t] == 'I';
                    int U16(int p) => little ? b[p] | b[p + 1] << 8 : b[p] << 8 | b[p + 1];
                    int ifd = t + (little ? b[t + 4] | b[t + 5] << 8 | b[t + 6] << 16 | b[t + 7] << 24 : b[t + 4] << 24 | b[t + 5] << 16 | b[t + 6] << 8 | b[t + 7]);
                    for (int e = 0, n = U16(ifd); e < n && ifd + 2 + e * 12 + 10 < b.Length; e++)
                        if (U16(ifd + 2 + e * 12) == 0x0112) orientation = U16(ifd + 2 + e * 12 + 8).ToString();
                    return;
                }
                i += 2 + length;
            }
        }

        /// <summary>
        /// Only the orientation tag is read, and only from a JPEG, so any other tag gives null in
        /// this stub, whereas Android's ExifInterface returns the stored value of each tag it
        /// knows.
        /// </summary>
        public string GetAttribute(string tag) => tag == TagOrientation ? orientation : null;
    }
}
