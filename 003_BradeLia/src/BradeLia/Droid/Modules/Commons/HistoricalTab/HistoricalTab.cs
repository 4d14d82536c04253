namespace BradeLia.Droid.Modules.Commons.HistoricalTab
{
    /// <summary>
    /// CURRENT_YEAR is 0 and ONE_YEAR_AGO is 1. Only two years can be chosen.
    /// </summary>
    public enum HistoricalTab
    {
        CURRENT_YEAR,
        ONE_YEAR_AGO,
        /// <summary>
        /// The names the invoice and payment histories use for the same two tabs.
        /// </summary>
        TabYear = CURRENT_YEAR,
        TabLastYear = ONE_YEAR_AGO,
        THIS_YEAR_AGO = CURRENT_YEAR
    }
}
