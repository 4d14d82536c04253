/*
 * Declares what the login logic needs from its screen: the entered e-mail, country and password,
 * and whether the entry is a phone. It also covers error display on a given TextInputLayout,
 * control of the submit button and loading dialog, and localized error and button texts returned
 * as strings. There is one navigation method for each login outcome.
 */
using Google.Android.Material.TextField;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.LoginUser.IView
{
    /// <summary>
    /// Contract for the person login screen.
    /// </summary>
    public interface ILoginUserView
    {
        string GetEmail();
        string GetCountry();
        string GetPassword();
        bool GetIsPhone();
        void ShowEmailError(string error, TextInputLayout textInputLayout);
        void HideEmailError(TextInputLayout textInputLayout);
        void EnableSubmitButton();
        void DisableSubmitButton();
        void ShowLoadingDialog();
        void HideLoadingDialog();
        void ShowLoginErrorDialog(string errorMessage, string primaryButtonText);
        void InvalidDataError();
        string ErrorSystemError();
        string ErrorInternetConection();
        string AgreeTextButton();
        void NavigateToHome();
        void NavigateToCompletion();
        void NavigateToCompletionConsent();
        void NavigateToCompletionConsentWithPreregister();
        void NavigateToMerge();
        void NavigateToReverseMerge();
        void NavigateToPasswordRecovery();
        void NavigateToUserRecovery();
        void NavigateToSslAlert();
    }
}
