/*
 * Shapes the request that posts self-reading task executions. The data nests four levels deep: the
 * body holds a list of task items, each item holds one user payload, and each payload holds a list
 * of metered values. Coordinates and readings are float here rather than string.
 */
using System.Collections.Generic;

namespace Data.models.Request.SelfReading.PostAlTask
{
    public class BodyPostAlTaskRequest
    {
        public string Authentication { get; set; }
        public string Country_Code { get; set; }
        public string supplyID { get; set; }
        public System.Collections.Generic.List<PostAlTaskDTOsItemBody> AlTaskExecDTO { get; set; }
    }

    public class PostAlTaskBodyDataPayload
    {
        /// <summary>
        /// A float keeps about seven significant digits, so a coordinate such as -34.6037222 may
        /// not round-trip exactly.
        /// </summary>
        public float latitude { get; set; }
        public float longitude { get; set; }
        public string meteringAdditionalInfo { get; set; }
        public string uploadDate { get; set; }
        public List<PostAlTaskDataPayloadDTOsItemBody> valueMetering { get; set; }
    }

    public class PostAlTaskDataPayloadDTOsItemBody
    {
        public string tag { get; set; }
        public string readingMode { get; set; }
        /// <summary>
        /// value, aiValue and aiAccuracy are non-nullable and default to 0, so an unset reading
        /// cannot be told apart from a real zero reading.
        /// </summary>
        public float value { get; set; }
        public float aiValue { get; set; }
        public float aiAccuracy { get; set; }
        public string aiOperationId { get; set; }
    }

    public class PostAlTaskDTOsItemBody
    {
        public string taskId { get; set; }
        public string alChannel { get; set; }
        public string userName { get; set; }
        public string flagUserConsent { get; set; }
        public PostAlTaskBodyDataPayload taskExecutionUserDataPayload { get; set; }
    }

    public class PostAlTaskRequest
    {
        public Header Header { get; set; }
        public BodyPostAlTaskRequest Body { get; set; }
    }
}
