/*
 * Constants for the no-light report: a time limit, response codes, and fixed request values.
 */
using Common;

namespace BradeLia.Droid.Modules.Constants
{
    public class ReportNoLightConstants
    {
        /// <summary>
        /// Stored as zero-padded 24-hour text, so an ordinal string comparison orders times
        /// correctly. For example, "19:30" sorts before "20:00".
        /// </summary>
        public const string LIMIT_TIME = "20:00";

        public class ResponseCode
        {
            public const string CASE_SUCCESS = "00-01";
            public const string CASE_UPDATE = "00-02";
            public const string CASE_SUSPENSION = "00-03";
            public const string CASE_TECHNICAL_CUT = "00-04";
            public const string CASE_SCHEDULED_MAINTENANCE = "00-05";
            public const string CASE_NO_SERVICE = "00-07";

            /// <summary>
            /// Same "0" text as SummaryConstants.SUCCESS.
            /// </summary>
            public const string SEARCH_CASE_SUCCESS = "0";
        }

        public class Request
        {
            public const string REQUEST_REASON_CODE = "6";
            public const string REQUEST_STATUS = "ESTA001";
            public const string REQUEST_TOKEN = "1";
            public const string CHANNEL = "BRPP";

            /// <summary>
            /// Five sub-reason codes, "1" through "5". As a static array, its elements can be
            /// replaced at run time.
            /// </summary>
            public static string[] SUB_REASON_ARRAY = { "1", "2", "3", "4", "5" };
        }
    }
}
