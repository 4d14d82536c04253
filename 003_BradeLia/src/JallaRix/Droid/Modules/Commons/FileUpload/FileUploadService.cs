/*
 * Lets the user pick several files, pick one image or take a photo, and turns each result into a
 * FileUpload entry in a FileUploadResult. Every pick path goes through LoadFileAsync, which copies
 * the file into the app cache directory. It then calls SetFileUpload, which checks the file
 * against the file-count limit, the allowed types and the 8 MB total. Accepted files are stored as
 * Base64, and decodable images also get a rotated, scaled preview bitmap. The running size and
 * count fields persist on the instance across all calls.
 */
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.Provider;
using AndroidX.AppCompat.App;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace JallaRix.Droid.Modules.Commons.FileUpload
{
    public class FileUploadService : IFileUploadService
    {
        /// <summary>
        /// 8,000,000 bytes (decimal megabytes), compared against the running total of accepted
        /// files, not against one file's size.
        /// </summary>
        private const long EIGHT_MB = (8 * 1000) * 1000;
        /// <summary>
        /// Running totals shared by every pick call on this instance; no method in this class
        /// resets them, so both limits apply to everything accepted since the service was created.
        /// </summary>
        private long size;
        private int filesSelectedCount;

        /// <summary>
        /// The result being filled for the current pick call: each pick method replaces it, and
        /// SetFileUpload appends to it and returns this same object.
        /// </summary>
        private FileUploadResult fileUploadResult;
        /// <summary>
        /// numberFiles caps accepted files and is checked against the cumulative count, not just
        /// this batch.
        /// </summary>
        public async Task<FileUploadResult> PickMultipleFilesAsync(string fileTypes, int numberFiles)
        {
            fileUploadResult = new FileUploadResult();
            try
            {
                var files = await FilePicker.PickMultipleAsync();
                if (files == null)
                {
                    // A null file list gives a null result, as does every caught exception below,
                    // so callers cannot tell cancelling from failing.
                    return null;
                }
                foreach (var file in files)
                {
                    // LoadFileAsync hands back the shared fileUploadResult, so this reassignment
                    // keeps one object and every file's entry, accepted or rejected, accumulates
                    // in it.
                    fileUploadResult = await LoadFileAsync(file, fileTypes, numberFiles);
                }

                return fileUploadResult;
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                Console.WriteLine("==> Description: " + fnsEx.Message);
                return null;
            }
            catch (PermissionException pEx)
            {
                Console.WriteLine("==> Description: " + pEx.Message);
                return null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("==> Description: " + ex.Message);
                return null;
            }
        }

        public async Task<FileUploadResult> PickImageAsync(string fileTypes, int numberFiles)
        {
            fileUploadResult = new FileUploadResult();
            try
            {
                var file = await MediaPicker.PickPhotoAsync(new MediaPickerOptions { Title = "Image(s)" });
                if (file == null)
                {
                    return null;
                }

                // The result was replaced at the start of this call, so it holds only this file's
                // entry.
                return await LoadFileAsync(file, fileTypes, numberFiles);
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                Console.WriteLine("==> Description: " + fnsEx.Message);
                return null;
            }
            catch (PermissionException pEx)
            {
                Console.WriteLine("==> Description: " + pEx.Message);
                return null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("==> Description: " + ex.Message);
                return null;
            }
        }

        public async Task<FileUploadResult> TakePhotoAsync(string fileTypes, int fileLimit)
        {
            fileUploadResult = new FileUploadResult();
            try
            {
                var file = await MediaPicker.CapturePhotoAsync();
                if (file == null)
                {
                    return null;
                }

                return await LoadFileAsync(file, fileTypes, fileLimit);
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                Console.WriteLine("==> Description: " + fnsEx.Message);
                return null;
            }
            catch (PermissionException pEx)
            {
                Console.WriteLine("==> Description: " + pEx.Message);
                return null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("==> Description: " + ex.Message);
                return null;
            }
        }

        private async Task<FileUploadResult> LoadFileAsync(FileResult file,
            string fileTypes,
            int numberFiles)
        {

            if (file == null)
            {
                return null;
            }

            // The copy is written to the cache directory under the picked file's own name;
            // File.Create overwrites any earlier file with that name.
            var newFile = System.IO.Path.Combine(FileSystem.CacheDirectory, file.FileName);
            using (var stream = await file.OpenReadAsync())
            {
                // The inner using closes the copy before SetFileUpload reads it back from disk, so
                // the Base64 read and the bitmap decode see the complete file.
                using (var newStream = File.Create(newFile))
                    await stream.CopyToAsync(newStream);

                // Only the source stream's Length is used after this; the contents are read again
                // from the cached copy.
                return await SetFileUpload(stream, file, newFile, fileTypes, numberFiles);
            }
        }

        private async Task<FileUploadResult> SetFileUpload(System.IO.Stream stream, FileResult file,
            string newFile,
            string fileTypes,
            int numberFiles)
        {

            var fileToUpload = new FileUpload();

            // Counted before the checks so the limit tests include this file. Each rejection below
            // takes this file's size and count back out.
            size += stream.Length;
            filesSelectedCount += 1;

            // Example: with numberFiles 3 and three files already accepted, a fourth raises the
            // count to 4 and is rejected.
            if (filesSelectedCount > numberFiles)
            {
                filesSelectedCount = filesSelectedCount - 1;
                size -= stream.Length;
                // MessageInfo holds one message for the whole result, so a later rejection
                // overwrites an earlier one; the added entry has only MessageErro set and IsSucess
                // false.
                fileUploadResult.MessageInfo = "Nem todos os arquivos foram carregados. Limite de arquivos excedido.";
                fileToUpload.MessageErro = "Limite de arquivos excedido";
                fileUploadResult.FilesUpload.Add(fileToUpload);
                return fileUploadResult;
            }

            // This is a plain substring test: a fileTypes value of "image/png,image/jpeg" accepts
            // "image/png".
            if (!fileTypes.Contains(file.ContentType))
            {
                filesSelectedCount = filesSelectedCount - 1;
                size -= stream.Length;
                fileUploadResult.MessageInfo = "Nem todos os arquivos foram carregados. Arquivo(s) não permitido(s).";
                fileToUpload.MessageErro = "Arquivo não permitido";
                fileUploadResult.FilesUpload.Add(fileToUpload);
                return fileUploadResult;
            }

            // The test is cumulative: two 5,000,000-byte files total 10,000,000, which is over
            // EIGHT_MB, so the second is rejected and size falls back to 5,000,000.
            if (size > EIGHT_MB)
            {
                filesSelectedCount = filesSelectedCount - 1;
                size -= stream.Length;
                fileUploadResult.MessageInfo = "Nem todos os arquivos foram carregados. Limite de 8MB excedido.";
                fileToUpload.MessageErro = file.ContentType.Contains("image/") ? "Imagem maior que 8MB" : "Arquivo maior que 8MB";
                fileUploadResult.FilesUpload.Add(fileToUpload);
                return fileUploadResult;
            }

            // Only accepted files reach this point, so FileSucessCount and FilesSize count
            // accepted files alone.
            fileUploadResult.FileSucessCount += 1;
            fileUploadResult.FilesSize += stream.Length;

            fileToUpload.IsSucess = true;
            fileToUpload.Size = stream.Length;
            fileToUpload.ContentType = file.ContentType;
            fileToUpload.FileName = file.FileName;

            fileToUpload.Base64File = System.Convert.ToBase64String(await File.ReadAllBytesAsync(newFile));

            // The containment runs the other way round: the constant contains the content type, so
            // "application/pdf" skips decoding. Any other type is decoded, and the decode gives
            // null when the file is not a readable image.
            var bm = "application/pdf".Contains(file.ContentType) ? null : BitmapFactory.DecodeFile(newFile);

            // Files without a bitmap are still added as successes, with BitmapFile left unset.
            if (bm == null)
            {
                fileUploadResult.FilesUpload.Add(fileToUpload);
                return fileUploadResult;
            }

            OrientationAndScaledHandler(fileToUpload, bm, newFile);

            fileUploadResult.FilesUpload.Add(fileToUpload);
            return fileUploadResult;
        }

        /// <summary>
        /// Only the EXIF Rotate90 value is acted on; any other orientation leaves the pixels as
        /// stored.
        /// </summary>
        private void OrientationAndScaledHandler(FileUpload fileUpload, Bitmap bm, string newFile)
        {
            var exif = new ExifInterface(newFile);
            String orientString = exif.GetAttribute(ExifInterface.TagOrientation);

            Matrix matrix = new Matrix();

            if (orientString == ((int)Android.Media.Orientation.Rotate90).ToString())
            {
                matrix.PreRotate(90);
                // Drawing through the rotation matrix yields a new bitmap with width and height
                // swapped, e.g. 4000x3000 becomes 3000x4000.
                bm = Bitmap.CreateBitmap(bm, 0, 0, bm.Width, bm.Height, matrix, true);
                matrix.Dispose();
                matrix = null;
            }

            // Scales to 40% and truncates: 3000x4000 becomes 1200x1600, and a width of 1001 gives
            // 400.
            double width = bm.Width * 0.4;
            double heigth = bm.Height * 0.4;

            fileUpload.BitmapFile = Bitmap.CreateScaledBitmap(bm, (int)width, (int)heigth, true);
        }
    }

    /// <summary>
    /// FilesUpload holds accepted and rejected entries alike, so check IsSucess on each.
    /// </summary>
    public class FileUploadResult
    {
        public long FilesSize { get; internal set; }
        public string MessageInfo { get; internal set; }
        public int FileSucessCount { get; internal set; }
        public List<FileUpload> FilesUpload { get; set; } = new List<FileUpload>();
    }

    public class FileUpload
    {
        public bool IsSucess { get; internal set; }
        public long Size { get; internal set; }
        public string Base64File { get; internal set; }
        /// <summary>
        /// Set only for decoded non-PDF images, as a 40% preview; Base64File carries the full
        /// original bytes.
        /// </summary>
        public Bitmap BitmapFile { get; internal set; }
        public string MessageErro { get; internal set; }
        public string ContentType { get; internal set; }
        public string FileName { get; internal set; }
    }
}
