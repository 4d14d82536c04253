// Stand-in for the device's shared storage: the public folders (Downloads, ...) are folders under
// this machine's temp directory and a FileOutputStream writes its file there.
using System.IO;

namespace Android.OS
{
    public static class Environment
    {
        public const string DirectoryDownloads = "Download";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var path = Path.Combine(Path.GetTempPath(), "bradelia-storage", type);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}

namespace Java.IO
{
    public class FileOutputStream : Java.Lang.Object
    {
        private readonly FileStream stream;

        public FileOutputStream(File file) => stream = new FileStream(file.AbsolutePath, FileMode.Create);

        public void Write(byte[] buffer) => stream.Write(buffer, 0, buffer.Length);

        public void Close() => stream.Dispose();
    }
}
