namespace BradeLia.Droid.Modules.PublicZone.UserManagement.SocialLogin.IView
{
    /// <summary>
    /// Contract for the social login screen (the provider's page in a WebView).
    /// </summary>
    public interface ISocialLoginView
    {
        void LoadinitialURL();
        void NavigateToHome();
        void NavigateToCompletion();
        void NavigateToCompletionConsent();
        void NavigateToMerge();
        void NavigateToSslAlert();
    }
}
