/*
 * Payment method view contract: fills a dropdown of method names, opens an app or a browser URL,
 * and loads URL, barcode and QR codes.
 */
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.IView
{
    public interface IPaymentMethodView
    {
        void SetPaymentMethodDropdown(List<string> paymentMethodList);
        void StartOpenApp();
        void StartBrowserToPayment(string url);
        void ShowError();
        void LoadCodes(string url, string barcode, string Qrcode);
        void NavigateToSslAlert();
    }
}
