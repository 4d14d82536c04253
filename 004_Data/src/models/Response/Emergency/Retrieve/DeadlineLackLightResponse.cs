namespace Data.models.Response.Emergency.Retrieve
{
    public class DeadlineLackLightResponse
    {
        public DeadlineLackLightBody Body { get; set; }
    }

    /// <summary>
    /// "X" in Interruption or ScheduleShutdown marks an outage in the area: an interruption ends at
    /// DateETR TimeETR, a planned shutdown at EndDateDP EndTime.
    /// </summary>
    public class DeadlineLackLightBody
    {
        public string Interruption { get; set; }
        public string ScheduleShutdown { get; set; }
        public string DateETR { get; set; }
        public string TimeETR { get; set; }
        public string EndDateDP { get; set; }
        public string EndTime { get; set; }
    }
}
