// Stand-in for the Xamarin.Essentials pickers: no camera or gallery here, so taking or picking a
// picture (or files) opens a plain dialog where the user names the file: Edit takes its path (several
// paths apart by ";" for files), OK (Button1) gives it, Button2 cancels (null). The cache folder is
// one under this machine's temp folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;

namespace Xamarin.Essentials
{
    /// <summary>
    /// FileResult reads its bytes from disk and its content type from the extension alone; every
    /// picker goes through FileDialog.Ask, and single-picture calls keep only the first named file,
    /// or null when cancelled.
    /// </summary>
    public class FileResult
    {
        public FileResult(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }
        public string FileName => Path.GetFileName(FullPath);

        public string ContentType => Path.GetExtension(FullPath).ToLowerInvariant() switch
        {
            ".png" => "image/png", ".jpg" or ".jpeg" => "image/jpeg", ".gif" => "image/gif", ".pdf" => "application/pdf", _ => "application/octet-stream"
        };

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public static class MediaPicker
    {
        public static async Task<FileResult> CapturePhotoAsync() => (await FileDialog.Ask("Câmera"))?.FirstOrDefault();

        public static async Task<FileResult> PickPhotoAsync(MediaPickerOptions options) => (await FileDialog.Ask(options?.Title ?? "Galeria"))?.FirstOrDefault();
    }

    public static class FilePicker
    {
        public static async Task<IEnumerable<FileResult>> PickMultipleAsync() => await FileDialog.Ask("Arquivos");
    }

    public static class FileSystem
    {
        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bradelia-cache")).FullName;
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message) { }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }

    internal static class FileDialog
    {
        /// <summary>The files the user names (null when cancelled); a path that is no file is refused.</summary>
        public static Task<List<FileResult>> Ask(string title)
        {
            var answer = new TaskCompletionSource<List<FileResult>>();
            var context = Platform.CurrentActivity;
            var dialog = new Android.App.Dialog(context);
            var body = new LinearLayout(context);
            var path = new EditText(context) { Id = Android.Resource.Id.Edit, Hint = "caminho do arquivo" };
            var ok = new Button(context) { Id = Android.Resource.Id.Button1, Text = "OK" };
            var cancel = new Button(context) { Id = Android.Resource.Id.Button2, Text = "Cancelar" };
            ok.Click += (s, e) =>
            {
                var files = path.Text.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(Path.GetFullPath).ToList();
                // A blank entry or any missing file returns early and leaves the dialog open for
                // another try.
                if (files.Count == 0 || !files.All(File.Exists)) return;
                answer.TrySetResult(files.Select(f => new FileResult(f)).ToList());
                dialog.Dismiss();
            };
            cancel.Click += (s, e) => dialog.Cancel();
            // OK sets the result before dismissing, so this later TrySetResult(null) does nothing.
            dialog.DismissEvent += (s, e) => answer.TrySetResult(null);
            body.AddView(new TextView(context) { Id = Android.Resource.Id.Title, Text = title });
            body.AddView(path);
            body.AddView(ok);
            body.AddView(cancel);
            dialog.SetContentView(body);
            dialog.Show();
            Android.OS.Looper.MainLooper.WaitingForUser(true);
            answer.Task.ContinueWith(t => Android.OS.Looper.MainLooper.WaitingForUser(false), TaskContinuationOptions.ExecuteSynchronously);
            return answer.Task;
        }
    }
}
