/*
 * Holds string constants for supply screens: two key names and, under SupplyListMode, the mode
 * values a list screen can be given. Every member is const, so its value is compiled into each
 * caller.
 */
namespace JallaRix.Droid.Modules.Common.Supply.Constants
{
    public class SuppliesConstants
    {
        public const string SUPPLY_KEY_MODE = "MODE";
        public const string SUPPLY_KEY_NUMBER = "SUPPLY_NUMBER";

        /// <summary>
        /// Several values here have the same text as Origin values in NavigationConstants, such as
        /// PUBLIC_PAYMENT, RECONNECTION and REGISTER, so a bare string can't tell which set it came
        /// from.
        /// </summary>
        public class SupplyListMode
        {
            public const string SELECT_SUPPLY = "SUPPLY";
            public const string FROM_MYENEL = "MY_EVVANIX";
            public const string FROM_MYENEL_PROTOCOL = "MY_EVVANIX_PROTOCOL";
            public const string FROM_REPORT_LACK_LIGHT = "REPORT_LACK_LIGHT";
            public const string FROM_PUBLIC_REPORT_LACK_LIGHT = "PUBLIC_REPORT_LACK_LIGHT";
            public const string FROM_PAYMENT = "PAYMENT";
            public const string FROM_PUBLIC_PAYMENT = "PUBLIC_PAYMENT";
            public const string FROM_RECONNECTION = "RECONNECTION";
            public const string FROM_DEBT_DIVISION = "DEBT_DIVISION";
            public const string FROM_REGISTER = "REGISTER";
            public const string FROM_COMPLETION = "COMPLETION";
            public const string FROM_COMPLETION_CONSENTS = "COMPLETIONCONSENTS";
        }
    }
}
