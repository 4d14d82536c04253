// Stand-in for the device's shared storage: the public folders (Downloads, ...) are folders under
// this machine's temp directory, a FileOutputStream writes its file there, and the DownloadManager
// records each request it is given (DownloadManager.Enqueued) without fetching anything.
using System.Collections.Generic;
using System.IO;
using Android.Content;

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

namespace Android.App
{
    public enum DownloadVisibility { Visible = 0, VisibleNotifyCompleted = 1, Hidden = 2 }

    public class DownloadManager : Java.Lang.Object
    {
        /// <summary>The address and destination file of each request, in order.</summary>
        public static List<string> Enqueued { get; } = new List<string>();

        public static DownloadManager FromContext(Context context) => new DownloadManager();

        public long Enqueue(Request request)
        {
            Enqueued.Add(request.Uri + " -> " + request.Destination);
            return Enqueued.Count;
        }

        public class Request : Java.Lang.Object
        {
            public Request(Android.Net.Uri uri) => Uri = uri;

            internal Android.Net.Uri Uri { get; }
            internal string Destination { get; private set; }

            public Request SetNotificationVisibility(DownloadVisibility visibility) => this;
            public Request SetDestinationInExternalPublicDir(string dirType, string subPath) { Destination = dirType + "/" + subPath; return this; }
            public Request SetTitle(string title) => this;
            public Request SetDescription(string description) => this;
        }
    }
}
