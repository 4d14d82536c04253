/*
 * Subscribe form for the virtual invoice. The caller reads the checkbox and the email, validates
 * the email, shows an email error and enables the button. The isRegister property selects the
 * mode, and a success returns a case number.
 */
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;

namespace BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.IView
{
    public interface IVirtualInvoiceSubscribeView
    {
        bool isRegister { get; set; }
        bool CheckboxState();
        string GetInputEmail();
        void ShowEmailError(bool show);
        void EnableButton(bool enable);
        void ActionSuccess(string caseNumber);
        void ShowServiceError();
        void ShowSuccess();
        AutomaticDebitRegistrationVM GetViewModel();
        void ShowAutomaticDebitIsEnabled();
        void NavigateToSslAlert();
        bool IsEmailValidEbilling(string email);
    }
}
