/*
 * Payment method view: fills the method dropdown from strings, opens an app or a browser url,
 * loads a url and a bar code, or shows an error.
 */
using System.Collections.Generic;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.IView
{
    public interface IPaymentMethodView
    {
        void SetPaymentMethodDropdown(List<string> paymentMethodList);
        void StartOpenApp();
        void StartBrowserToPayment(string url);
        void ShowError();
        void LoadCodes(string url, string barcode);
        void NavigateToSslAlert();
    }
}
