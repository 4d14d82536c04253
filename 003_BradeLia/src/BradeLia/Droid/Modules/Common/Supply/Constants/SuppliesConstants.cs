/*
 * String constants for supply screens. The two top-level constants are key names. SupplyListMode
 * lists the mode values. Several mode values have the same text as values in
 * FinishProcessConstants.OriginListMode and NavigationConstants.Origin, such as "PAYMENT",
 * "RECONNECTION" and "MY_EVVANIX". Because these are plain strings, any code that compares them
 * treats equal texts from different classes as the same value.
 */
using BradeLia.Droid.Modules.Core;

namespace BradeLia.Droid.Modules.Common.Supply.Constants
{
    public  class  SuppliesConstants
    {
        public const string SUPPLY_KEY_MODE = "MODE";
        /// <summary>
        /// Same text as NavigationConstants.KEY_SUPPLY_NUMBER, so either constant names the same
        /// entry.
        /// </summary>
        public const string SUPPLY_KEY_NUMBER = "SUPPLY_NUMBER";


        public class SupplyListMode
        {
            public const string SELECT_SUPPLY = "SUPPLY";
            public const string FROM_MYENEL = "MY_EVVANIX";
            public const string FROM_MYENEL_PROTOCOL = "MY_EVVANIX_PROTOCOL";
            public const string FROM_REPORT_LACK_LIGHT = "REPORT_LACK_LIGHT";
            public const string FROM_PUBLIC_REPORT_LACK_LIGHT = "PUBLIC_REPORT_LACK_LIGHT";
            public const string FROM_PAYMENT = "PAYMENT";
            public const string FROM_PUBLIC_PAYMENT= "PUBLIC_PAYMENT";
            public const string FROM_RECONNECTION = "RECONNECTION";
            public const string FROM_DEBT_DIVISION = "DEBT_DIVISION";
            public const string FROM_REGISTER = "REGISTER";
            public const string FROM_COMPLETION = "COMPLETION";
            public const string FROM_COMPLETION_CONSENTS = "COMPLETIONCONSENTS";
            public const string FROM_MY_DATA = "MY_DATA";
            public const string FROM_CONSENT_TERMS = "CONSENT_TERMS";

        }
    }
}
