// Stand-in for the Xamarin.Essentials file pickers and cache folder: the user names the files the next
// pick returns (the device's "file" command, or a test setting FilePicker.NextFiles); with none named
// the pick is cancelled. This device has no camera.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message) { }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }

    public abstract class FileBase
    {
        protected FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }
        public string FileName { get; set; }

        /// <summary>The MIME type, from the file's extension.</summary>
        public string ContentType => Path.GetExtension(FullPath).ToLowerInvariant() switch
        {
            ".pdf" => "application/pdf",
            ".png" => "image/png",
            ".jpg" or ".jpeg" => "image/jpeg",
            ".gif" => "image/gif",
            _ => "application/octet-stream"
        };

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath) { }
    }

    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public static class FilePicker
    {
        /// <summary>The files the user picks next; the pick takes them.</summary>
        public static List<string> NextFiles { get; } = new List<string>();

        public static Task<IEnumerable<FileResult>> PickMultipleAsync() => Task.FromResult(Take());

        internal static IEnumerable<FileResult> Take()
        {
            if (NextFiles.Count == 0) return null;
            var files = NextFiles.Select(path => new FileResult(Path.GetFullPath(path))).ToList();
            NextFiles.Clear();
            return files;
        }
    }

    public static class MediaPicker
    {
        /// <summary>The gallery: the file the user names.</summary>
        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Task.FromResult(FilePicker.Take()?.First());

        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) =>
            throw new FeatureNotSupportedException("This device has no camera.");
    }

    public static class FileSystem
    {
        /// <summary>The app's cache folder, in the machine's temporary folder.</summary>
        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bradelia-cache")).FullName;
    }
}
