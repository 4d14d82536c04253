using BradeLia.Droid.Modules.SplashScreen.IView;
using Data.services.Base;
using Firebase.RemoteConfig;

namespace BradeLia.Droid.Modules.Firebase.Update
{
    /// <summary>
    /// Loads the Remote Config values into FirebaseRemoteConfigValues and SSLRemoteConfigValues.
    /// </summary>
    public class RemoteConfigurationService
    {
        private static RemoteConfigurationService instance;

        public static RemoteConfigurationService GetInstance()
        {
            if (instance == null) instance = new RemoteConfigurationService();
            return instance;
        }

        /// <summary>
        /// Fetches and activates the values, then calls the view back. A failed fetch keeps the
        /// values already held and still calls back, so the start goes on.
        /// </summary>
        public static async void FetchFirebaseValues(ISplashScreenView view)
        {
            var remoteConfig = FirebaseRemoteConfig.Instance;
            if (await remoteConfig.FetchAndActivateAsync())
            {
                FirebaseRemoteConfigValues.versionApp = remoteConfig.GetString("versionApp");
                FirebaseRemoteConfigValues.urlApp = remoteConfig.GetString("urlApp");
                FirebaseRemoteConfigValues.isOnMaintenance = remoteConfig.GetBoolean("isOnMaintenance");
                SSLRemoteConfigValues.Instance.SSLValues = remoteConfig.GetString("SSLValues");
                SSLRemoteConfigValues.Instance.SSLExceptionMessage = remoteConfig.GetString("SSLExceptionMessage");
            }
            view.ValidateAppVersion();
        }
    }
}
