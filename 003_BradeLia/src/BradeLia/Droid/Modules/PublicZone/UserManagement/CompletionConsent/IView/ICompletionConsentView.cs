/*
 * Consent step that ends at home, at merge, or at the SSL alert.
 */
namespace BradeLia.Droid.Modules.PublicZone.UserManagement.CompletionConsent.IView
{
    public interface ICompletionConsentView
    {
        void NavigateToHome();
        void NavigateToMerge();
        void NavigateToSslAlert();
    }
}
