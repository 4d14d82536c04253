/*
 * Gathers the argument keys, origin values and analytics property names used by the installation
 * search screens. Most constants are aliases of the navigation, supply-search and analytics
 * property constants. So a value written under one of these names is the same string another
 * screen reads under the original name. COMPLETION and COMPLETIONCONSENTS are the only literals
 * here.
 */
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.Constants;
using BradeLia.Droid.Modules.Constants;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation
{
    /// <summary>
    /// Argument keys and origins of the installation search screens; the same strings as the
    /// navigation and supply-search constants, so the other screens read what these write.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Each key is a const equal to its source constant, so it can also be used in switch cases
        /// and attribute arguments.
        /// </summary>
        public const string KEY_ORIGIN = NavigationConstants.KEY_ORIGIN;
        public const string KEY_USER = SearchSupplyConstants.SEARCH_SUPPLY_USER;
        public const string KEY_SURNAME = SearchSupplyConstants.SEARCH_SUPPLY_SURNAME;
        public const string KEY_EMAIL = SearchSupplyConstants.SEARCH_SUPPLY_EMAIL;
        public const string KEY_PHONE = SearchSupplyConstants.SEARCH_SUPPLY_PHONE;
        public const string KEY_TYPE = SearchSupplyConstants.DOCUMENT_SELECTOR_TYPE;
        public const string KEY_VALUE = SearchSupplyConstants.DOCUMENT_SELECTOR_VALUE;
        public const string KEY_VALID = SearchSupplyConstants.DOCUMENT_SELECTOR_ISVALID;
        public const string KEY_ITEM = SearchSupplyConstants.USER_DATA_ITEM;
        public const string KEY_SUPPLYNUM = SearchSupplyConstants.SUPPLYNUMBER_VALUE;
        public const string KEY_HAS_DATA = NavigationConstants.Register.KEY_HAS_DATA;
        public const string ADOBE_TRANSACTION = NavigationConstants.ADOBE_TRANSACTION;

        /// <summary>
        /// The first four origins equal the NavigationConstants.Origin entries. Comparing an origin
        /// argument against either set therefore gives the same result.
        /// </summary>
        public const string INFORMATIVE_NO_LIGHT = NavigationConstants.Origin.FROM_PUBLIC_REPORT_NO_LIGHT;
        public const string PAYMENT = NavigationConstants.Origin.FROM_PUBLIC_PAYMENT;
        public const string REGISTER = NavigationConstants.Origin.FROM_REGISTER;
        public const string SEARCH_SUPPLY = NavigationConstants.Origin.FROM_REGISTER_SEARCH_SUPPLY;
        /// <summary>
        /// COMPLETION equals ConstantsSettings.ORIGIN_COMPLETION only because both hold the same
        /// literal. Changing one without the other makes the two classes disagree.
        /// </summary>
        public const string COMPLETION = "COMPLETION";
        public const string COMPLETIONCONSENTS = "COMPLETIONCONSENTS";

        /// <summary>
        /// Keys of the analytics screen data.
        /// </summary>
        public class AdobeAnalyticsKeysValues
        {
            /// <summary>
            /// Aliases of the AdobeProperties.Properties names. Note that kKEYUSERTYPE maps to the
            /// USER_TYPE_V2 entry.
            /// </summary>
            public const string kDIGITAL_PROPERITY = AdobeProperties.Properties.DIGITAL_PROPERTY;
            public const string kSERVER = AdobeProperties.Properties.SERVER;
            public const string kLANGUAGE = AdobeProperties.Properties.LANGUAGE;
            public const string kLEVEL1 = AdobeProperties.Properties.LEVEL1;
            public const string kLEVEL2 = AdobeProperties.Properties.LEVEL2;
            public const string kLEVEL3 = AdobeProperties.Properties.LEVEL3;
            public const string kCOPYPAGENAME = AdobeProperties.Properties.COPY_PAGE_NAME;
            public const string kUSERIDSTATUS = AdobeProperties.Properties.USER_STATUS;
            public const string kPROCESSTYPE = AdobeProperties.Properties.PROCESS_TYPE;
            public const string kPROCESSNAME = AdobeProperties.Properties.PROCESS_NAME;
            public const string kKEYUSERTYPE = AdobeProperties.Properties.USER_TYPE_V2;
            public const string kKEYPROCESSSUBTYPE = AdobeProperties.Properties.PROCESS_SUB_TYPE;
            public const string kKEYPROCESSVERSION = AdobeProperties.Properties.PROCESS_VERSION;
            public const string kPROCESSSTEPNAME = AdobeProperties.Properties.PROCESS_STEP_NAME;
            public const string kPROCESSSTEPNUMBER = AdobeProperties.Properties.PROCESS_STEP_NUMBER;
            public const string kKEYPROCESSENGAGEMENT = AdobeProperties.Properties.PROCESS_ENGAGEMENT;
        }
    }
}
