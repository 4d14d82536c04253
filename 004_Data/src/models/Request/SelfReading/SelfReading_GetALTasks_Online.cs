/*
 * Request for a supply's self-reading tasks. billingCycleOnly is a string, not a bool, so the
 * values it accepts are whatever the receiver parses.
 */
namespace Data.models.Request.SelfReading
{
    public class BodyGetALTaskRequest
    {
        public string Authentication { get; set; }
        public string Country_Code { get; set; }
        public string supplyID { get; set; }
        public string billingCycleOnly { get; set; }
    }

    public class GetALTasksRequest
    {
        public Header Header { get; set; }
        public BodyGetALTaskRequest Body { get; set; }
    }
}
