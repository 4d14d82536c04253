namespace BradeLia.Droid.Modules.SplashScreen.IView
{
    /// <summary>
    /// Contract for the splash screen: the routes the start can take and the version check.
    /// </summary>
    public interface ISplashScreenView
    {
        string GetApplicationVersion();
        void NavigateToLoginPerson();
        void NavigateToOnBoarding();
        void NavigateToPublicHome();
        void NavigateToValidateSession();
        void ShowAppUpdateMessage();
        /// <summary>
        /// Called back once the remote configuration values are loaded.
        /// </summary>
        void ValidateAppVersion();
    }
}
