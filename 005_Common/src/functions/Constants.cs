namespace Common.functions
{
    public class Constants
    {
        /// <summary>
        /// Social login providers, as stored in DataManager.socialProvider.
        /// </summary>
        public class SocialLogin
        {
            public const string GOOGLE = "google";
            public const string FACEBOOK = "facebook";
            public const string APPLE = "apple";
        }
    }
}
