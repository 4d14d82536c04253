namespace BradeLia.Droid.Modules.AdobeAnalytics
{
    /// <summary>
    /// Analytics service registered in the activity's container; tracking goes through AdobeHelper.
    /// </summary>
    public class AdobeAnalyticsService
    {
    }
}
