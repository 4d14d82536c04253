/*
 * Three string codes. SUCCESS holds "0", as does ReportNoLightConstants' SEARCH_CASE_SUCCESS.
 */
namespace BradeLia.Droid.Modules.Constants
{
    public class SummaryConstants
    {
        public const string SUCCESS = "0";

        public const string ERR041 = "ERR041";
        public const string VAL169 = "VAL169";
    }
}
