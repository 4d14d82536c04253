namespace BradeLia.Droid.Modules.SSLExceptionManager.IView
{
    /// <summary>
    /// Contract for the certificate-error screen.
    /// </summary>
    public interface SSLExceptionManagerView
    {
        void NavigateToPublicHome();
        void NavigateToResume();
    }
}
