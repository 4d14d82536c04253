/*
 * Builds the request for a self-reading task image. The body names the supply and the task and
 * lists tags, with each tag wrapped in its own object.
 */
using System.Collections.Generic;

namespace Data.models.Request.SelfReading.GetUriTaskImage
{
    public class BodyGetUriTaskImageRequest
    {
        public string Authentication { get; set; }
        public string Country_Code { get; set; }
        public string supplyID { get; set; }
        public string taskId { get; set; }
        public List<UriTaskIDTOsItemBody> tags { get; set; }
    }

    public class GetUriTaskImageRequest
    {
        public Header Header { get; set; }
        public BodyGetUriTaskImageRequest Body { get; set; }
    }

    public class UriTaskIDTOsItemBody
    {
        /// <summary>
        /// This sits inside the body's tags list, so the JSON takes the form "tags": [{"tags":
        /// "x"}].
        /// </summary>
        public string tags { get; set; }
    }
}
