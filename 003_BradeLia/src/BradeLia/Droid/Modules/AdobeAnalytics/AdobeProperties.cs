/*
 * Collects the fixed strings used to build analytics payloads: event names, dictionary keys and
 * the values allowed for those keys, grouped into nested classes by the property they fill. Two
 * static helpers turn a production flag into either an environment identifier or an environment
 * label. AppLevels draws on ProcessEngagement and ProcessTypes. DictionaryProcess draws on
 * Properties for its keys and on ServerTypes, DigitalPropertyTypes, LanguageTypes, UserTypes,
 * ProcessEngagement and ProcessTypes for its values. Every member is a const string or a
 * side-effect-free static method, so there is no shared state and no call order to respect.
 */
namespace BradeLia.Droid.Modules.AdobeAnalytics
{
    public static class AdobeProperties
    {
        /// <summary>
        /// Private, so the two identifiers can only be read through getEnviromentID, which keeps
        /// callers limited to the two-way choice below.
        /// </summary>
        private class Enviroments
        {
            public const string ENVIRONMENT_ID_STAGING    = "<ADOBE_LAUNCH_ENVIRONMENT_ID_STAGING>";
            public const string ENVIRONMENT_ID_PRODUCTION = "<ADOBE_LAUNCH_ENVIRONMENT_ID_PRODUCTION>";
        }

        /// <summary>
        /// There are only two outcomes: true gives the production identifier and false gives the
        /// staging one.
        /// </summary>
        public static string getEnviromentID(bool isProduction)
        {
            if (isProduction) return Enviroments.ENVIRONMENT_ID_PRODUCTION;
            return Enviroments.ENVIRONMENT_ID_STAGING;
        }
        /// <summary>
        /// Event-name strings. Plain "-ok"/"-ko" names sit beside camelCase "OK"/"KO" variants, so
        /// a sender has to pick the spelling that matches the reporting it feeds.
        /// </summary>
        public class Events 
        {
            public const string LOGIN                       = "login";
            public const string LOGIN_COMPLETED             = "login-ok";
            public const string LOGIN_FAILED                = "login-ko";

            public const string PASSWORD_RECOVERY           = "password_recovery";
            public const string PASSWORD_RECOVERY_COMPLETE  = "password_recovery_complete";

            public const string USERNAME_RECOVERY           = "username_recovery";
            public const string USERNAME_RECOVERY_COMPLETE  = "username_recovery_complete";

            public const string REGISTRATION_CLICK          = "registration-click";
            public const string REGISTRATION_START          = "registration-start";
            public const string REGISTRATION_STEP2          = "registration-step2";
            public const string REGISTRATION_STEP3          = "registration-step3";
            public const string REGISTRATION_COMPLETED      = "registration-complete";
            public const string REGISTRATION_FAILED         = "registration-ko";

            public const string PAYMENT_START               = "payment-start";
            /// <summary>
            /// AppLevels matches the literal "clickPaymentButton" in its switch arms rather than
            /// this constant, so changing this text here alone makes those arms stop matching.
            /// </summary>
            public const string PAYMENT_CLICK               = "clickPaymentButton";
            public const string PAYMENT_COMPLETE            = "payment-ok";
            public const string PAYMENT_FAILED              = "payment-ko";

            public const string LOGIN_COMPLETED_V2         = "loginOK";
            public const string LOGIN_FAILED_V2            = "loginKO";

            /// <summary>
            /// Same as the payment click: AppLevels switches on the literals "downloadBillOK" and
            /// "downloadBillKO", so these texts must stay in step with those arms.
            /// </summary>
            public const string DOWLOADBILL_COMPLETE        = "downloadBillOK";
            public const string DOWLOADBILL_FAILED          = "downloadBillKO";

            /// <summary>
            /// Same text as ProcessEngagement.FROM_EBILLING_ONE. "home-banner" is also the event
            /// AppLevels.levelActionDictionary accepts under the FROM_PRIVATE_SUMMARY origin.
            /// </summary>
            public const string FROM_EBILLING_ONE = "home-banner";

            public const string FROM_EBILLING_TWO = "minhaenel-cadastrar";

            #region click-listener pre-login

            /// <summary>
            /// These keep the shape GetCopyPageName builds, "app:br" followed by each level and the
            /// step. For example, levels {"prelogin-home","registration","step"} with type "1" give
            /// "app:br:prelogin-home:registration:step1", the same text as REGISTER_STEP1.
            /// </summary>
            public const string REGISTER_STEP1 = "app:br:prelogin-home:registration:step1";
            public const string REGISTER_STEP2 = "app:br:prelogin-home:registration:step2";
            public const string REGISTER_STEP3 = "app:br:prelogin-home:registration:step3";
            public const string REGISTER_STEP4 = "app:br:prelogin-home:registration:step4";
            public const string REGISTER_STEP5 = "app:br:prelogin-home:registration:step5";
            public const string REGISTER_STEPOK = "app:br:prelogin-home:registration:stepOK";
            public const string REGISTER_STEPKO = "app:br:prelogin-home:registration:stepKO";
            /// <summary>
            /// The recovery names start with "app:rio", a prefix GetCopyPageName never produces
            /// because it always starts from "app:br".
            /// </summary>
            public const string PASSWORD_RECOVERY_SECTION_START = "app:rio:password recovery section:start";
            public const string PASSWORD_RECOVERY_SECTION_STEP2 = "app:rio:password recovery section:step2";
            public const string PASSWORD_RECOVERY_SECTION_STEPOK = "app:rio:password recovery section:stepOK";
            public const string USERNAME_RECOVERY_SECTION_START = "app:rio:username recovery section:start";
            public const string USERNAME_RECOVERY_SECTION_STEP2 = "app:rio:username recovery section:step2";
            public const string USERNAME_RECOVERY_SECTION_STEP3 = "app:rio:username recovery section:step3";
            public const string USERNAME_RECOVERY_SECTION_STEP4 = "app:rio:username recovery section:step4";
            public const string USERNAME_RECOVERY_SECTION_STEPOK = "app:rio:username recovery section:stepOK";

            #endregion
        }


        /// <summary>
        /// Values for the processEngagement key. dataDictionary writes whichever one it receives,
        /// or an empty string when given null or empty.
        /// </summary>
        public class ProcessEngagement
        {
            public const string FROM_PRIVATE_PAYMENT = "home-pagamento";
            public const string FROM_HISTORICAL_INVOICE = "home-segundavia";
            public const string FROM_EBILLING_ONE = "home-banner";
            public const string FROM_EBILLING_TWO = "minhaenel-cadastrar";
            public const string FROM_PAYMENT = "pagamento";
        }

        /// <summary>
        /// OK/KO outcome markers. These are separate from ProcessTypes, which is what
        /// dataDictionary writes under processType.
        /// </summary>
        public class ProcessType
        {
            public const string OK = "OK";
            public const string KO = "KO";
        }

        /// <summary>
        /// Keys of the payload dictionary. dataDictionary adds each key with Dictionary.Add, so one
        /// payload may hold each key only once, and a repeat throws inside its try block.
        /// </summary>
        public class Properties
        {
            #region General Propeties
            public const string PAGE_NAME                   = "page_name";
            public const string PAGE_SECTION                = "page_section";
            public const string USER_ID                     = "user_id";
            public const string APP_VERSION                 = "app_version";
            public const string COUNTRY_STATE               = "country_state";
            public const string USER_TYPE                   = "user_type";
            public const string LOGIN_TYPE                  = "login_type";
            public const string LAYOUT                      = "layout";
            public const string APP_ENVIROMENT              = "app_enviroment";
            public const string USER_LOGIN_STATUS           = "user_login_status";
            public const string PAGE_LANG                   = "page_lang";
            #endregion

            /// <summary>
            /// The camelCase keys from here on are the ones dataDictionary fills; the snake_case
            /// keys above are not written by it.
            /// </summary>
            public const string DIGITAL_PROPERTY            = "digitalProperty";
            public const string SERVER                      = "server";
            public const string PROCESS_NAME                = "processName";
            public const string PROCESS_TYPE                = "processType";
            /// <summary>
            /// LOGIN_TYPE_V2 and USER_TYPE_V2 are camelCase counterparts of LOGIN_TYPE and
            /// USER_TYPE; dataDictionary writes USER_TYPE_V2.
            /// </summary>
            public const string LOGIN_NATURE                = "loginNature";
            public const string LOGIN_TYPE_V2               = "loginType";
            public const string USER_TYPE_V2                = "userType";
            public const string USER_UNIQUE_ID              = "userUniqueID";
            public const string ERROR_CODE                  = "errorCode";
            public const string ERROR_MESSAGE               = "errorMessage";
            public const string LANGUAGE                    = "language";
            /// <summary>
            /// Same text as the keys createLeves builds with "level{n}". Because createLeves
            /// formats its keys itself, editing these constants does not change the keys it
            /// produces.
            /// </summary>
            public const string LEVEL1                      = "level1";
            public const string LEVEL2                      = "level2";
            public const string LEVEL3                      = "level3";
            public const string COPY_PAGE_NAME              = "copyPageName";
            public const string PROCESS_SUB_TYPE            = "processSubType";
            public const string PROCESS_VERSION             = "processVersion";
            public const string PROCESS_STEP_NAME           = "processStepName";
            public const string PROCESS_STEP_NUMBER         = "processStepNumber";
            public const string PROCESS_ENGAGEMENT          = "processEngagement";

            #region NEW RIO PRELOGIN

            /// <summary>
            /// dataDictionary writes USER_STATUS as the literal "logged" and USER_CRM as an empty
            /// string.
            /// </summary>
            public const string USER_CRM = "userCRM";
            public const string USER_STATUS = "userStatus";
            public const string REGISTRATION_TYPE = "registrationType";
            #endregion
        }

        public class CountriesTypes
        {
            public const string COLOMBIA    = "colombia";
            public const string PERU        = "peru";
            public const string CHILE       = "chile";
            public const string ZENDETOR       = "zendetor";
            public const string RIO = "rio de janeiro";
        }

        public class UserTypes
        {
            public const string BUSINESS    = "business";
            public const string PRIVATE     = "private";
        }

        public class LoginTypes
        {
            public const string EMAIL       = "email";
            public const string CELL        = "cell";
            public const string GOOGLE      = "google";
            public const string FACEBOOK    = "facebook";
            public const string APPLE       = "apple";
            public const string COMPANY = "company";
        }

        public class LayoutsTypes
        {
            public const string TABLET      = "tablet";
            public const string MOBILE      = "mobile";
        }

        /// <summary>
        /// Label counterpart of getEnviromentID: the same flag chooses a readable environment name
        /// instead of an identifier.
        /// </summary>
        public class EnviromentsTypes
        {
            public const string STAGING     = "staging";
            public const string PROD        = "prod";

            /// <summary>
            /// true gives "prod"; false gives "staging".
            /// </summary>
            public static string getEnviromentType(bool isProduction)
            {
                if (isProduction) return PROD;
                return STAGING;
            }
        }

        /// <summary>
        /// NOT_LOGGED has the same text as UserStatusTypes.NOT_LOGGED. For userStatus,
        /// dataDictionary writes the literal "logged", which is in neither class.
        /// </summary>
        public class LoggedStatusTypes
        {
            public const string LOGGED_IN   = "logged in";
            public const string NOT_LOGGED  = "not logged";
        }

        /// <summary>
        /// Holds the same two codes as LanguageTypes below; dataDictionary reads LanguageTypes.PT.
        /// </summary>
        public class LanguagesTypes
        {
            public const string LANG_ES     = "es";
            public const string LANG_PT     = "pt";
        }

        public class DigitalPropertyTypes
        {
            public const string APP         = "app";
        }

        /// <summary>
        /// dataDictionary always writes APP under the server key.
        /// </summary>
        public class ServerTypes
        {
            public const string APP         = "app";

            public const string APP_PRELOGIN_AREA = "app-prelogin area";

            public const string APP_PRELOGIN = "app pre-login";
        }

        /// <summary>
        /// dataDictionary does not read these. Instead it takes processName from a level entry, so
        /// with the default "level2" the arrays AppLevels.ebilling.ebillingUpdate and
        /// ebillingDeletion give exactly EbillingUpdate and EbillingDelete.
        /// </summary>
        public class ProcessNameTypes
        {
            public const string LOGIN       = "login";
            public const string EbillingUpdate = "ebilling update";
            public const string EbillingDelete = "ebilling deletion";
            public const string  REGISTRATION = "registration";
            public const string PASSWORD_RECOVERY = "password recovery";
            public const string USERNAME_RECOVERY = "username recovery";

        }

        /// <summary>
        /// dataDictionary writes one of these under processType, or an empty string when none is
        /// passed.
        /// </summary>
        public class ProcessTypes
        {
            public const string TRANSACTIONAL       = "transactional";
            public const string INFO          = "informative";
        }

        public class LoginNatureTypes
        {
            public const string STRONG              = "strong";
            public const string SILENT              = "silent";
        }

        public class LanguageTypes
        {
            public const string PT                  = "pt";
            public const string ES                  = "es";
        }

        /// <summary>
        /// The Level1, Level2 and Level3 values, joined with ":" after "app:br", give the
        /// registration copy page names, e.g. PRELOGIN_HOME, REGISTRATION and STEP2 give
        /// CopyPageNameTypes.PRELOGIN_HOME_REGISTRATION_STEP2.
        /// </summary>
        public class Level1Types
        {

            public const string PRELOGIN_HOME = "prelogin-home";
            public const string PASSWORD_RECOVERY_SECTION = "password recovery section";
            public const string USERNAME_RECOVERY_SECTION = "username recovery section";
        } 
        
        public class Level2Types
        {
            public const string REGISTRATION = "registration";
        } 
        
        public class Level3Types
        {
            /// <summary>
            /// Each equals "step" plus a step number, the same form GetTypeStep builds; type "OK"
            /// gives STEPOK.
            /// </summary>
            public const string STEP1 = "step1";
            public const string STEP2 = "step2";
            public const string STEP3 = "step3";
            public const string STEP4 = "step4";
            public const string STEP5 = "step5";
            public const string STEPOK = "stepOK";
            public const string STEPKO = "stepKO";
        }

        /// <summary>
        /// Full copy page name strings, laid out in the colon-separated form stored under the
        /// copyPageName key.
        /// </summary>
        public class CopyPageNameTypes
        {
            //CHAVE REGISTRATION
            public const string PRELOGIN_HOME_REGISTRATION_STEP1 = "app:br:prelogin-home:registration:step1";
            public const string PRELOGIN_HOME_REGISTRATION_STEP2 = "app:br:prelogin-home:registration:step2";
            public const string PRELOGIN_HOME_REGISTRATION_STEP3 = "app:br:prelogin-home:registration:step3";
            public const string PRELOGIN_HOME_REGISTRATION_STEP4 = "app:br:prelogin-home:registration:step4";
            public const string PRELOGIN_HOME_REGISTRATION_STEP5 = "app:br:prelogin-home:registration:step5";
            public const string PRELOGIN_HOME_REGISTRATION_STEPOK = "app:br:prelogin-home:registration:stepOK";
            public const string PRELOGIN_HOME_REGISTRATION_STEPKO = "app:br:prelogin-home:registration:stepKO";

            //CHAVE PASSWORD RECOVERY
            public const string PASSWORD_RECOVERY_SECTION_START = "app:rio:password recovery section:start";
            public const string PASSWORD_RECOVERY = "app:rio:password recovery";
            public const string PASSWORD_RECOVERY_SECTION_OK = "app:rio:password recovery section:stepOK";
            public const string PASSWORD_RECOVERY_SECTION_KO = "app:rio:password recovery section:stepKO";

            //CHAVE USERNAME RECOVERY
            public const string USERNAME_RECOVERY_SECTION_START = "app:rio:username recovery section:start";
            public const string USERNAME_RECOVERY_SECTION_STEP2 = "app:rio:username recovery section:step2";
            public const string USERNAME_RECOVERY_SECTION_STEP3 = "app:rio:username recovery section:step3";
            /// <summary>
            /// Ends in "step4 otp", so it is not equal to Events.USERNAME_RECOVERY_SECTION_STEP4
            /// and the two cannot be swapped.
            /// </summary>
            public const string USERNAME_RECOVERY_SECTION_STEP4 = "app:rio:username recovery section:step4 otp";
            public const string USERNAME_RECOVERY_SECTION_STEPOK = "app:rio:username recovery section:stepOK";
            public const string USERNAME_RECOVERY_SECTION_STEPKO = "app:rio:username recovery section:stepKO";
        }

        /// <summary>
        /// Values for processStepName. dataDictionary derives this value as "step" plus type, so
        /// type "3" gives STEP3; START has no numeric form.
        /// </summary>
        public class ProcessStepNameTypes
        {
            public const string STEP1 = "step1";
            public const string STEP2 = "step2";
            public const string STEP3 = "step3";
            public const string STEP4 = "step4";
            public const string STEP5 = "step5";
            public const string STEPOK = "stepOK";
            public const string STEPKO = "stepKO";
            public const string START = "start";
        }

        /// <summary>
        /// Kept as strings because they are passed as the type argument. For example, TWO gives
        /// processStepNumber "2" and processStepName "step2", and is appended to the last level
        /// entry.
        /// </summary>
        public class ProcessStepNumberTypes 
        {
            public const string ONE = "1";
            public const string TWO = "2";
            public const string THREE = "3";
            public const string FOUR = "4";
            public const string FIVE = "5";
            public const string OK = "OK";
            public const string KO = "KO";
        }

        /// <summary>
        /// Same text as LoggedStatusTypes.NOT_LOGGED.
        /// </summary>
        public class UserStatusTypes
        {
            public const string NOT_LOGGED = "not logged";
        }
    }
}
