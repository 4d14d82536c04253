/*
 * Lets the user pick files, pick a gallery photo or take a camera photo, then copies each chosen
 * file into the app cache and packs it into a FileUploadResult with per-file success or rejection
 * details. Every pick method resets the shared fileUploadResult field and then goes through
 * LoadFileAsync, which copies the file and hands the stream to SetFileUpload for validation and
 * encoding. SetFileUpload checks count, content type and running size against instance counters
 * that the pick methods never reset, so the limits apply across all calls on one instance. Images
 * that decode also get a scaled bitmap preview, rotated for a 90-degree EXIF tag.
 */
using Android.Graphics;
using Android.Media;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.Commons.FileUpload
{
    public class FileUploadService : IFileUploadService
    {
        /// <summary>
        /// Byte cap on the running total of accepted files, in decimal units: 8,000,000 bytes, not
        /// 8 MiB.
        /// </summary>
        private const long EIGHT_MB = 8000000;
        /// <summary>
        /// This byte total and the file count below track accepted files; they grow across calls
        /// and shrink only when a file is rejected.
        /// </summary>
        private long size = 0;
        private int filesSelectedCount=0;
        /// <summary>
        /// Result being built by the current pick call; SetFileUpload appends to it and returns
        /// this same object.
        /// </summary>
        FileUploadResult fileUploadResult;
        public async Task<FileUploadResult> PickMultipleFilesAsync(string fileTypes, int numberFiles)
        {
            fileUploadResult = new FileUploadResult();
            try
            {
                var result = await FilePicker.PickMultipleAsync();
                if (result == null)
                    return null;

                // Each file appends to the same shared result, so the value returned after the
                // loop holds an entry per file, and MessageInfo holds the latest rejection
                // message.
                foreach (var fileResult in result)
                {
                    fileUploadResult = await LoadFileAsync(fileResult, fileTypes, numberFiles);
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
                // Also catches the UnauthorizedAccessException that LoadFileAsync throws for a bad
                // file name, so callers get null for a null pick result and for a failure alike.
                Console.WriteLine("==> Description: " + ex.Message);
                return null;
            }
        }
        public async Task<FileUploadResult> PickImageAsync(string fileTypes, int numberFiles)
        {
            fileUploadResult = new FileUploadResult();
            try
            {
                var result = await MediaPicker.PickPhotoAsync(new MediaPickerOptions
                {
                    Title = "Image(s)",
                });
                if (result == null)
                    return null;
                return await LoadFileAsync(result, fileTypes, numberFiles);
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
                var result = await MediaPicker.CapturePhotoAsync();
                if (result == null)
                    return null;

                return await LoadFileAsync(result, fileTypes, fileLimit);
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

        private async Task<FileUploadResult> LoadFileAsync(FileResult file, string fileTypes, int numberFiles)
        {
            if (file == null)
                return null;

            string cacheDirectory = System.IO.Path.GetFullPath(FileSystem.CacheDirectory);
            // Only the final name segment is kept, and the full path is resolved so the check
            // below sees any ".." already collapsed; for example a name of ".." resolves to the
            // cache directory's parent, fails the prefix test and throws.
            string newFile = System.IO.Path.GetFullPath(
                System.IO.Path.Combine(cacheDirectory, System.IO.Path.GetFileName(file.FileName)));
            // Appending exactly one separator makes the prefix match only paths inside the
            // directory: with cache "/c", "/c/a.jpg" passes but "/cx/a.jpg" does not.
            string cacheDirectoryPrefix = cacheDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            if (!newFile.StartsWith(cacheDirectoryPrefix, StringComparison.Ordinal))
                throw new UnauthorizedAccessException("Nome de arquivo inválido");

            using (var stream = await file.OpenReadAsync())
            {
                // The copy is closed before SetFileUpload runs, because that method rereads the
                // cached file by path; the source stream stays open only for its Length.
                using (var newStream = File.Create(newFile))
                    await stream.CopyToAsync(newStream);

                return await SetFileUpload(stream,file,newFile, fileTypes,numberFiles);
            }
        }
        private async Task<FileUploadResult> SetFileUpload(Stream stream, FileResult file, string newFile, string fileTypes, int numberFiles)
        {
            try
            {
                FileUpload fileUpload = new FileUpload();
                // The file is counted first, and each of the three checks below undoes that on
                // rejection, so the counters reflect accepted files only.
                size = size + stream.Length;
                filesSelectedCount++;
                // Checks run in the order count, type, size; a rejected entry carries only
                // MessageErro, with IsSucess left false and no data.
                if(filesSelectedCount > numberFiles)
                {
                    filesSelectedCount--;
                    size = size - stream.Length;
                    fileUploadResult.MessageInfo = "Nem todos os arquivos foram carregados. Limite de arquivos excedido.";
                    fileUpload.MessageErro = "Limite de arquivos excedido";
                    fileUploadResult.FilesUpload.Add(fileUpload);
                    return fileUploadResult;
                }

                // Substring test on the allowed-types string, e.g. "image/jpeg" is accepted when
                // fileTypes is "image/jpeg,application/pdf".
                if (!fileTypes.Contains(file.ContentType))
                {
                    filesSelectedCount--;
                    size = size - stream.Length;
                    fileUploadResult.MessageInfo = "Nem todos os arquivos foram carregados. Arquivo(s) não permitido(s).";
                    fileUpload.MessageErro = "Arquivo não permitido";
                    fileUploadResult.FilesUpload.Add(fileUpload);
                    return fileUploadResult;
                }

                // Tested against the running total: with 5,000,000 bytes already accepted, a
                // 4,000,000-byte file makes 9,000,000, so it is rejected and size returns to
                // 5,000,000.
                if (size > EIGHT_MB)
                {
                    filesSelectedCount--;
                    size = size - stream.Length;
                    fileUploadResult.MessageInfo = "Nem todos os arquivos foram carregados. Limite de 8MB excedido.";
                    fileUpload.MessageErro = file.ContentType.Contains("image/")? "Imagem maior que 8MB": "Arquivo maior que 8MB";
                    fileUploadResult.FilesUpload.Add(fileUpload);
                    return fileUploadResult;
                }

                fileUploadResult.FileSucessCount += 1;
                // Adds this file's length.
                fileUploadResult.FilesSize += stream.Length;
                fileUpload.IsSucess = true;
                fileUpload.Size = stream.Length;
                fileUpload.ContentType = file.ContentType;
                fileUpload.FileName = file.FileName;
                // The whole cached copy is read back and Base64-encoded, so memory holds the bytes
                // and their larger text form at once.
                fileUpload.Base64File = Convert.ToBase64String(await File.ReadAllBytesAsync(newFile));

                // A PDF is returned with its Base64 but without a bitmap; anything else is tried
                // as an image.
                if ("application/pdf".Contains(file.ContentType))
                {
                    fileUploadResult.FilesUpload.Add(fileUpload);
                    return fileUploadResult;
                }

                var bitmap = BitmapFactory.DecodeFile(newFile);
                // A null decode means the file is not a readable image, so it is kept as a
                // successful file without a preview.
                if (bitmap == null)
                {
                    fileUploadResult.FilesUpload.Add(fileUpload);
                    return fileUploadResult;
                }

                OrientationAndScaledHandler(fileUpload,bitmap,newFile);

                fileUploadResult.FilesUpload.Add(fileUpload);
                return fileUploadResult;
            }catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the EXIF orientation from the cached file and handles only the 90-degree case;
        /// other orientations are left as stored. The preview is then 40% of each side, truncated:
        /// a 4000x3000 photo tagged Rotate90 becomes 3000x4000, then 1200x1600.
        /// </summary>
        private void OrientationAndScaledHandler(FileUpload fileUpload, Bitmap bm, string newFile)
        {
            var ei = new ExifInterface(newFile);
            var orientation = ei.GetAttribute(ExifInterface.TagOrientation);

            Android.Graphics.Matrix matrix = new Android.Graphics.Matrix();
            if (orientation == ((int)Android.Media.Orientation.Rotate90).ToString())
            {
                matrix.PreRotate(90);
                bm = Bitmap.CreateBitmap(bm, 0, 0, bm.Width, bm.Height, matrix, true);
                matrix.Dispose();
                matrix = null;
            }

            double widthDoble = bm.Width * 0.4;
            double heightDoble = bm.Height * 0.4;
            fileUpload.BitmapFile = Bitmap.CreateScaledBitmap(bm, (int)widthDoble, (int)heightDoble, true);
        }
    }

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
        public Bitmap BitmapFile { get; internal set; }
        public string MessageErro { get; internal set; }
        public string ContentType { get; internal set; }
        public string FileName { get; internal set; }
    }
}
