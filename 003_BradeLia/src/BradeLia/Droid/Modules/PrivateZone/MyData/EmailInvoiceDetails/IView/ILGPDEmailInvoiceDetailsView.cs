/*
 * Invoice e-mail view contract: form shown from a plain email string, registration, errors.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.EmailInvoiceDetails.IView
{
    public interface ILGPDEmailInvoiceDetailsView
    {
        void ShowError();
        void RegisterEmailInvoice();
        void ShowForm(string email);
        void NavigateToSslAlert();
    }
}
