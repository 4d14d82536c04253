// Stand-in for Android's DownloadManager: an enqueued download is fetched at once and its file written
// under the app's files folder (Download/<name>); every download is recorded and logged. The public
// folder names are in Android.OS.Environment (Storage.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Android.Content;

namespace Android.App
{
    public enum DownloadVisibility { Visible = 0, VisibleNotifyCompleted = 1, Hidden = 2, VisibleNotifyOnlyCompletion = 3 }

    public class DownloadManager : Java.Lang.Object
    {
        public const string ActionViewDownloads = "android.intent.action.VIEW_DOWNLOADS";

        private static readonly HttpClient client = new HttpClient();

        /// <summary>The files downloaded, by full path.</summary>
        public static List<string> Downloads { get; } = new List<string>();

        /// <summary>The app's files folder on this device.</summary>
        public static string FilesFolder => Path.Combine(Path.GetTempPath(), "bradelia-device", ActivityThread.PackageName ?? "app", "files");

        public static DownloadManager FromContext(Context context) => new DownloadManager();

        /// <summary>Fetches the address and writes the file; a failed fetch writes nothing.</summary>
        public long Enqueue(Request request)
        {
            var path = Path.Combine(FilesFolder, request.Folder ?? "", request.Name ?? Path.GetFileName(request.Uri.ToString()));
            try
            {
                var bytes = client.GetByteArrayAsync(request.Uri.ToString()).GetAwaiter().GetResult();
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, bytes);
                Downloads.Add(path);
                Console.Error.WriteLine("I/DownloadManager: " + request.Uri + " -> " + path);
            }
            catch (HttpRequestException e)
            {
                Console.Error.WriteLine("W/DownloadManager: " + request.Uri + " failed: " + e.Message);
            }
            return Downloads.Count;
        }

        public class Request : Java.Lang.Object
        {
            public Request(Android.Net.Uri uri) => Uri = uri;

            internal Android.Net.Uri Uri { get; }
            internal string Folder { get; private set; }
            internal string Name { get; private set; }

            public Request SetNotificationVisibility(DownloadVisibility visibility) => this;
            public Request SetMimeType(string mimeType) => this;
            public Request SetTitle(string title) => this;
            public Request SetDescription(string description) => this;

            public Request SetDestinationInExternalPublicDir(string dirType, string subPath)
            {
                Folder = dirType;
                Name = subPath;
                return this;
            }
        }
    }
}
