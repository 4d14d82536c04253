namespace BradeLia.Droid.Modules.Commons.HistoricalTab
{
    /// <summary>
    /// CURRENT_YEAR is 0 and ONE_YEAR_AGO is 1. Only two years can be chosen.
    /// </summary>
    public enum HistoricalTab
    {
        CURRENT_YEAR,
        ONE_YEAR_AGO
    }
}
