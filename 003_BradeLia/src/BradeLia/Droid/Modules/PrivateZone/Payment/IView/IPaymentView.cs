/*
 * Invoice payment view contract: it lists invoices with the principal supply, shows no-debt
 * states, public or with last payment date, exposes a ViewStateComponent, and passes chosen
 * invoices to payment method.
 */
using System.Collections.Generic;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.IView
{
    public interface IPaymentView
    {
        void SetPaymentInvoiceList(List<GetHistoricalInvoicesListaFactura> invoiceList, string supplyPrincipal);

        void ShowPublicNoDebt();

        void ShowNoDebt(string lastPaymentDate);

        ViewStateComponent ShowState();

        void ShowError();

        void NavigateToPaymentMethod(List<GetHistoricalInvoicesListaFactura> listElement, bool oneDebt = false);
        void NavigateToSslAlert();
    }
}
