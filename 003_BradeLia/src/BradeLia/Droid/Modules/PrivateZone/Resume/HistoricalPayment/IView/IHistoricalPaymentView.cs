/*
 * Payment history view with year tabs. The caller reads and sets the current HistoricalTab, then
 * shows payments in the invoice list model, or a no-data or retry state.
 */
using System.Collections.Generic;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.Commons.HistoricalTab;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.IView
{
    public interface IHistoricalPaymentView
    {
        void SetUpTabLayout(string year, string lastyear);
        void ShowHistoricalPayments(List<GetHistoricalInvoicesListaFactura> payment);
        HistoricalTab GetCurrentTab();
        void SetCurrentTab(HistoricalTab tab);
        void ShowNoData();
        void ShowRetryError();
        void NavigateToSslAlert();
    }
}
