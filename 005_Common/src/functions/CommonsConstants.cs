/*
 * Collects result codes and one fallback text; only NO_ERROR_GENERAL is a writable static rather
 * than a const, so no switch case can use it.
 */
namespace Common.functions
{
    public class CommonsConstants
    {
        public static int NO_ERROR_GENERAL = 0;
        public const int WITHOUT_CONNECTION = -1;
        public const int SYSTEM_ERROR = -999;
        public const int NOT_SUPPLY = -5;
        public const int NOT_FOUND_EMAIL = 600;
        public const int WITHOUT_DATA = 204;
        public const int NOT_FOUND = 400;
        public const int NOT_FOUND_COMPANY = -100;
        /// <summary>
        /// Equal to NOT_FOUND_EMAIL, just as WITHOUT_DATA_CONSUMPTION equals NOT_FOUND_COMPANY, so
        /// one switch can't list both names of a pair as cases.
        /// </summary>
        public const int WITHOUT_ACCOUNT = 600;
        public const int WITHOUT_DATA_CONSUMPTION = -100;
        public const string WITHOUT_INFORMATION = "Sin Información";

        public const int INVALID_OTP = 20002;
        public const int OTP_SERVER_FAIL = 40301;
        public const int EXPIRED_OTP = 20001;
    }
}
