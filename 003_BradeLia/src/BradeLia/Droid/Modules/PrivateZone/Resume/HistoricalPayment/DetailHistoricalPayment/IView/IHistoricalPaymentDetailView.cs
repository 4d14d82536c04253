/*
 * Payment detail view: receives a code and an address to show, or shows a retry error.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.IView
{
    public interface IHistoricalPaymentDetailView
    {
        void SetViewElementsDetail(string codigo, string dir);
        void ShowRetryError();
        void NavigateToSslAlert();
    }
}
