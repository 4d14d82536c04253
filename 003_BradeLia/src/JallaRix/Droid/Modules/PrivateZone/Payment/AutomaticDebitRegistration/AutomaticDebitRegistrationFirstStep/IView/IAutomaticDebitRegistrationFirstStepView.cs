/*
 * First automatic debit step. The caller reads the cell phone, the email, the holder flag and
 * name, and the document and its type, then flags each field. It returns the shared
 * AutomaticDebitRegistrationVM.
 */
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationFirstStep.IView
{
    public interface IAutomaticDebitRegistrationFirstStepView
    {
        string GetCellPhone();
        string GetEmail();
        int GetIsAccountHolder();
        string GetAccountHolderName();
        string GetDocument();
        void ShowEmailError(bool v);
        void ShowCpfError(bool v);
        void ShowCnpjError(bool v);
        /// <summary>
        /// The message defaults to an empty string, so callers may pass only the flag.
        /// </summary>
        void ShowCellPhoneError(bool v, string m="");
        AutomaticDebitRegistrationVM GetViewModel();
        string GetDocumentType();
        void ShowSucess();
        void ShowError();
        void NavigateToSslAlert();
    }
}
