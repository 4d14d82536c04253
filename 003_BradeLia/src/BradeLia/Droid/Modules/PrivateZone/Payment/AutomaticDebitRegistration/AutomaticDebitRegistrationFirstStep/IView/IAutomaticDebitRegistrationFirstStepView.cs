/*
 * First automatic-debit step contract: it reads contact, the holder answer as an int, holder name,
 * document and its type, validates through email, CPF, CNPJ and phone error methods, and shares
 * the AutomaticDebitRegistrationVM.
 */
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationFirstStep.IView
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
        /// The message parameter defaults to an empty string.
        /// </summary>
        void ShowCellPhoneError(bool v, string m = "");

        AutomaticDebitRegistrationVM GetViewModel();

        string GetDocumentType();
        void ShowSucess();
        void ShowError();
        void NavigateToSslAlert();
    }
}
