/*
 * Keeps two settable text values in one shared object that callers reach through Instance.
 */
namespace Data.services.Base
{
    public class SSLRemoteConfigValues
    {
        static SSLRemoteConfigValues instance;

        public static SSLRemoteConfigValues Instance
        {
            get
            {
                // Created on the first read and returned unchanged afterwards, so both strings
                // stay null until something assigns them.
                if (instance == null)
                {
                    instance = new SSLRemoteConfigValues();
                }
                return instance;
            }
        }

        public string SSLExceptionMessage { get; set; }
        public string SSLValues { get; set; }
    }
}
