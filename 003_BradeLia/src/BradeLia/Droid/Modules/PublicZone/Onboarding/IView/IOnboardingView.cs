/*
 * Onboarding view: sets the shown page by position, then goes on to the public home.
 */
using Data.services.Result;

namespace BradeLia.Droid.Modules.PublicZone.Onboarding.IView
{
    public interface IOnboardingView
    {
        void NavigateToPublicHome();
        void SetPage(int pagePosition);
        void NavigateToSslAlert();
    }
}
