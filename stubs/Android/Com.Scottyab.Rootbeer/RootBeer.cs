// Stand-in for the RootBeer root-detection binding: looks for the su binaries a rooted device has.
using System.IO;
using System.Linq;

namespace Com.Scottyab.Rootbeer
{
    public class RootBeer : Java.Lang.Object
    {
        private static readonly string[] SuPaths =
        {
            "/system/bin/su", "/system/xbin/su", "/sbin/su", "/system/su", "/system/bin/.ext/.su",
            "/system/usr/we-need-root/su-backup", "/system/xbin/mu", "/data/local/su", "/data/local/bin/su", "/data/local/xbin/su",
        };

        public RootBeer(Android.Content.Context context) { }

        public bool IsRooted => SuPaths.Any(File.Exists);
    }
}
