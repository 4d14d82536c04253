/*
 * Invoice detail view: receives an address and a client number, shows a retry error, or opens a
 * payment url in a browser.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.IView
{
    public interface IHistoricalInvoiceDetailView
    {
        void SetSupplyInfo(string userAddress, string clientNumber);
        void ShowRetryError();
        void StartBrowserPayment(string url);
        void NavigateToSslAlert();
    }
}
