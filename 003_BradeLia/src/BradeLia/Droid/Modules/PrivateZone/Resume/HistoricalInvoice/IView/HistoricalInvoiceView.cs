/*
 * View contract for the invoice history screen, with tabs built for a year and the year before.
 * The caller reads and sets the current HistoricalTab and pushes the invoice list, or shows an
 * empty or retry state.
 */
using System.Collections.Generic;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.Commons.HistoricalTab;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.IView
{
    public interface HistoricalInvoiceView
    {
        void SetUpTabLayout(string year, string lastyear);
        HistoricalTab GetCurrentTab();
        void SetCurrentTab(HistoricalTab tab);
        void ShowHistoricalInvoice(List<GetHistoricalInvoicesListaFactura> list);
        void ShowHistoricalInvoiceDetail(GetHistoricalInvoicesListaFactura item);
        /// <summary>
        /// Takes a list of invoices, not a single one, for the payment method step.
        /// </summary>
        void NavigateToPaymentMethod(List<GetHistoricalInvoicesListaFactura> item);
        void ShowNoItem();
        void ShowRetryError();
        void NavigateToSslAlert();
    }
}
