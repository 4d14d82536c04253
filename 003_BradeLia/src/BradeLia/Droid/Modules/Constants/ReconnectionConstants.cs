/*
 * Fixed request values and int response codes for reconnection. CHANNEL and RECONNECTION_STATE
 * share their text with ReportNoLightConstants.Request.
 */
namespace BradeLia.Droid.Modules.Constants
{
    public class ReconnectionConstants
    {
        public const string REQUEST_TYPE = "17";
        public const string CompanyCode = "9";
        public const int responseOk = 56;
        public const int responseActive = 66;
        public const int responseExisting = 15;
        public const int responseOther = -200;
        public const string CHANNEL = "BRPP";
        public const string CHANNEL_APP = "APP";
        public const string CHANNEL_IMOBI = "IMOBI";
        public const string RECONNECTION_STATE = "ESTA001";
    }
}
