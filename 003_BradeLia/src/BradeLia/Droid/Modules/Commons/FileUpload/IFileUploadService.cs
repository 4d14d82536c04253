/*
 * Picks files or images, or takes a photo, asynchronously into a FileUploadResult; fileTypes is a
 * semicolon-separated MIME list, and numberFiles defaults to 2 for multi-pick, else 1.
 */
using System.Threading.Tasks;

namespace BradeLia.Droid.Modules.Commons.FileUpload
{
    public interface IFileUploadService
    {
        Task<FileUploadResult> PickMultipleFilesAsync(
            string fileTypes = "application/pdf;image/gif;image/png;image/jpeg", int numberFiles = 2);

        Task<FileUploadResult> PickImageAsync(string fileTypes = "image/gif;image/png;image/jpeg", int numberFiles = 1);
        Task<FileUploadResult> TakePhotoAsync(string fileTypes = "image/gif;image/png;image/jpeg", int numberFiles = 1);
    }
}
