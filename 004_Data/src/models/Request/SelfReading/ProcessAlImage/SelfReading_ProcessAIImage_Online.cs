/*
 * Request to process one self-reading image, identified by supply, task and a single tag string,
 * sent as a Header plus a flat string body.
 */
namespace Data.models.Request.SelfReading.ProcessAlImage
{
    public class BodyProcessAlImageRequest
    {
        public string Authentication { get; set; }
        public string Country_Code { get; set; }
        public string supplyID { get; set; }
        public string tag { get; set; }
        public string taskId { get; set; }
    }

    public class ProcessAlImageRequest
    {
        public Header Header { get; set; }
        public BodyProcessAlImageRequest Body { get; set; }
    }
}
