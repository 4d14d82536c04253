/*
 * Upload request whose body carries the file as a string, together with its filename and a
 * temporary URI, inside a Header-plus-Body wrapper.
 */
namespace Data.models.Request.SelfReading.UploadImage
{
    public class BodyUploadImageRequest
    {
        public string cdnTempUri { get; set; }
        public string filename { get; set; }
        public string file { get; set; }
    }

    public class UploadImageRequest
    {
        public Header Header { get; set; }
        public BodyUploadImageRequest Body { get; set; }
    }
}
