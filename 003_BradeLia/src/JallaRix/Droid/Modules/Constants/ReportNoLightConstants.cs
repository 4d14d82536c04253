/*
 * Fixed values for the no-light report: a "20:00" cut-off kept as text, response codes compared as
 * strings, and request parameters.
 */
namespace JallaRix.Droid.Modules.Constants
{
    public class ReportNoLightConstants
    {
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
            /// Its format differs from the "00-0n" case codes above, so it has to be matched as its
            /// own string.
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
            /// Declared static but neither readonly nor const, and arrays are mutable, so any
            /// caller can change these five entries for everyone.
            /// </summary>
            public static string[] SUB_REASON_ARRAY = { "1", "2", "3", "4", "5" };
        }
    }
}
