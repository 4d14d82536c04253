/*
 * Security code step: toggles a snackbar, flags a wrong code or a service error, or moves to the
 * next step.
 */
namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.IView
{
    public interface IStep4_SearchSecurityCodeView
    {
        void ShowSnackbar(bool flag);
        void NavigateToNextStep();
        void ShowValidationCodeError();
        void ShowServiceError();
        void NavigateToSslAlert();
    }
}
