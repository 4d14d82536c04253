namespace BradeLia.Droid.Modules.Constants
{
    /// <summary>
    /// One key name and three distinct report-type values; PUBLIC and PRIVATE repeat
    /// PaymentConstants' texts.
    /// </summary>
    public class ReporLackLightConstants
    {
        public const string KEY_REPORT = "REPORT_TYPE";
        public const string PUBLIC_REPORT = "PUBLIC";
        public const string PRIVATE_REPORT = "PRIVATE";
        public const string SUPPLY_REPORT = "SUPPLY";
    }
}
