/*
 * Payment view. It lists invoices with the main supply, shows no-debt states with or without the
 * last payment date, exposes the ViewStateComponent, and sends the chosen invoices on.
 */
using System.Collections.Generic;
using Data.models.Response.Invoice.Retrieve;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.IView
{
    public interface IPaymentView
    {
        void SetPaymentInvoiceList(List<GetHistoricalInvoicesListaFactura> invoiceList, string supplyPrincipal);
        void ShowPublicNoDebt();
        void ShowNoDebt(string lastPaymentDate);
        ViewStateComponent ShowState();
        void ShowError();
        /// <summary>
        /// oneDebt defaults to false, so callers may leave it out.
        /// </summary>
        void NavigateToPaymentMethod(List<GetHistoricalInvoicesListaFactura> listElement, bool oneDebt = false);
        void NavigateToSslAlert();
    }
}
