/*
 * String keys and values used when a process ends. ORIGIN and STATUS name entries, the four
 * message keys name texts, and KEY_FINISH_CASE names a case. The nested classes list the values
 * for origin, status and finish case.
 */
namespace BradeLia.Droid.Modules.Constants
{
    public class FinishProcessConstants
    {
        /// <summary>
        /// Same text as NavigationConstants.KEY_ORIGIN and PaymentConstants.KEY_ORIGIN, so the
        /// three act as one key in any string comparison.
        /// </summary>
        public const string ORIGIN = "ORIGIN";
        public const string STATUS = "STATUS";

        public const string TITLE_MESSAGE = "TITLE_MESSAGE";
        public const string PRIMARY_MESSAGE = "PRIMARY_MESSAGE";
        public const string SECONDARY_MESSAGE = "SECONDARY_MESSAGE";
        public const string THIRD_MESSAGE = "THIRD_MESSAGE";

        public const string KEY_FINISH_CASE = "FINISH_CASE";

        /// <summary>
        /// Six of these values have the same text as entries in SuppliesConstants.SupplyListMode.
        /// DEBT_DIVISION_NO_DEBTS, METER_READING and VALIDATION appear only here.
        /// </summary>
        public class OriginListMode
        {
            public const string FROM_MYENEL = "MY_EVVANIX";
            public const string FROM_MYENEL_PROTOCOL = "MY_EVVANIX_PROTOCOL";
            public const string FROM_REPORT_LACK_LIGHT = "REPORT_LACK_LIGHT";
            public const string FROM_PAYMENT = "PAYMENT";
            public const string FROM_DEBT_DIVISION = "DEBT_DIVISION";
            public const string FROM_DEBT_DIVISION_NO_DEBTS = "DEBT_DIVISION_NO_DEBTS";
            public const string FROM_METER_READING = "METER_READING";
            public const string FROM_RECONNECTION = "RECONNECTION";
            public const string FROM_VALIDATION = "VALIDATION";

        }

        public class StatusListMode
        {
            public const string SUCCESS_STATUS = "SUCCESS_STATUS";
            public const string ERROR_STATUS = "ERROR_STATUS";
            public const string INFO_STATUS = "INFO_STATUS";
            /// <summary>
            /// A prefix test on "INFO_STATUS" would also match this value, so compare whole
            /// strings.
            /// </summary>
            public const string INFO_STATUS_METER_READING = "INFO_STATUS_METER_READING";
        }

        public class FinishCaseListMode
        {
            public const string DEFAULT = "DEFAULT";
            public const string REPORT_LACK_LIGHT_SUSPENSION = "REPORT_LACK_LIGHT_SUSPENSION";

        }
    }
}
