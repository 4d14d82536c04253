/*
 * Loads the invoices for a supply and routes the payment screen by how many are pending.
 * GetInvoicesList takes the supply number from the stored SupplyPrincipal for the PRIVATE_PAYMENT
 * origin and from the caller otherwise. It asks the supply facade for historical invoices, keeps
 * the pending ones sorted by due date with the latest first, and then shows a no-debt state, goes
 * straight to payment method for one invoice, or lists several. OnDestroy clears the view.
 */
using Bussines.Base;
using Bussines.Facade.SupplyPrincipalFacade;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Invoice.Retrieve;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static JallaRix.Droid.Modules.SSLExceptionManager.SSLExceptionManagerCore;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.Presenter
{
    public class PaymentPresenter : BasePresenter
    {
        private IPaymentView view;
        /// <summary>
        /// Holds the last filtered pending list, replaced on each successful load.
        /// </summary>
        private List<GetHistoricalInvoicesListaFactura> listElements;

        public PaymentPresenter(IPaymentView view) : base()
        {
            this.view = view;
        }

        public async void GetInvoicesList(string origin, string supplyNumber)
        {
            SupplyPrincipal supplyPrincipal = null;
            if (origin == "PRIVATE_PAYMENT")
            {
                supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

                if (supplyPrincipal == null)
                {
                    view.ShowState().ShowFailState();
                }

                supplyNumber = supplyPrincipal?.CodigoSuministro;
            }

            var response = await BusinessBase<SupplyPrincipalBusinessFacade>.Instance.GetHistoricalInvoicesForPublicPay(supplyNumber);

            // When the SSL check returns true, the method stops without touching the view.
            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result) return;

            if (response.Success)
            {
                var responseBody = (GetHistoricalInvoicesResponse)response.ResponseBody;
                try
                {
                    // Invoices with a null EstadoFactura are dropped before IsPending runs.
                    // FechaVencimiento must parse as dd/MM/yyyy; a value that does not parse
                    // throws, and the catch below turns that into ShowError.
                    listElements = responseBody.Body.ListaFacturas
                    .ToList()
                    .Where(x => x.EstadoFactura != null && PaymentUtils.IsPending(x.EstadoFactura)  )
                    .OrderByDescending(x => DateTime.ParseExact(x.FechaVencimiento, "dd/MM/yyyy", CultureInfo.InvariantCulture))
                    .ToList();

                    // Zero pending invoices shows a no-debt state, one skips the list and opens
                    // payment method directly, and two or more are listed with the supply number.
                    switch (listElements.Count)
                    {
                        case 0:
                            if (origin == "PRIVATE_PAYMENT")
                            {
                                // Only the PRIVATE_PAYMENT origin loads supplyPrincipal, so only
                                // that branch can derive a last payment date.
                                var lastPayDate = GetLastPayDate(supplyPrincipal);
                                view.ShowNoDebt(lastPayDate);
                            }
                            else
                            {
                                view.ShowPublicNoDebt();
                            }
                            break;
                        case 1:
                            view.NavigateToPaymentMethod(listElements, true);
                            break;
                        default:
                            view.SetPaymentInvoiceList(listElements, supplyNumber);
                            break;
                    }

                }
                catch (Exception)
                {
                    // Any exception from filtering, date parsing or the view calls inside the try
                    // ends as ShowError.
                    view?.ShowError();
                }
                
            }
            else
            {
                view?.ShowError();
            }
        }

        private string GetLastPayDate(SupplyPrincipal supplyPrincipal)
        {
            // Goes by the stored first invoice history; dates are ordered as parsed dates, and an
            // unparsable one sorts last.
            var fechaUltimoPago = supplyPrincipal?
                                .ListHistoricalInvoices?
                                .FirstOrDefault()?
                                .ListInvoices.ToList()
                                .OrderByDescending(x => DateTime.TryParseExact(x.FechaVencimiento, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.MinValue)
                                .FirstOrDefault(x => PaymentUtils.IsPaid(x.EstadoFactura));

            // Takes the first five characters of FechaPago; for a value in dd/MM/yyyy form that is
            // the dd/MM part. With no paid invoice or no stored history, the result is an empty
            // string.
            var dateOfLastPay = fechaUltimoPago == null ? "" : fechaUltimoPago.FechaPago.Substring(0, 5);

            return dateOfLastPay;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
