/*
 * Loads the pending invoices for a supply and picks the payment screen to show. A private origin
 * takes the supply number from the stored principal supply. The presenter then fetches the invoice
 * history, keeps pending invoices sorted by due date with the latest first, and branches on how
 * many remain: a no-debt message, direct navigation to payment with the single invoice, or a list
 * to choose from. OnDestroy clears the view, and the method stops after its await when that has
 * happened.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.OS;
using Bussines.Base;
using Bussines.Facade.SupplyPrincipalFacade;
using Common.functions;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Presenter
{
    public class PaymentPresenter: BasePresenter
    {
        IPaymentView view;
        List<GetHistoricalInvoicesListaFactura> listElements = null;
        public PaymentPresenter(IPaymentView view)
        {
            this.view = view;
        }

        public async void GetInvoicesList(string origin, string supplyNumber)
        {
            Data.models.Home.SupplyPrincipal supplyPrincipal = null;

            // Only the private origin replaces the passed supply number; public callers must
            // provide it.
            if (origin == "PRIVATE_PAYMENT")
            {
                supplyPrincipal = DataManager.RealmInstance.All<Data.models.Home.SupplyPrincipal>().FirstOrDefault();
                if (supplyPrincipal == null)
                {
                    view.ShowState().ShowFailState();
                }
                supplyNumber = supplyPrincipal?.CodigoSuministro;
            }

            var serviceResponse = await BusinessBase<SupplyPrincipalBusinessFacade>.Instance.GetHistoricalInvoicesForPublicPay(supplyNumber);
            // The view is null once the presenter is destroyed during the request, so the response
            // is dropped.
            if (view == null)
                return;

            var response = SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result;
            if(response)
                return;

            if (serviceResponse.Success)
            {
                GetHistoricalInvoicesResponse responseBody = (GetHistoricalInvoicesResponse) serviceResponse.ResponseBody;
                try {
                    // Invoices with no status are dropped before IsPending is checked. Due dates
                    // must match dd/MM/yyyy exactly, or ParseExact throws and the catch below
                    // shows an error.
                    listElements = responseBody.Body.ListaFacturas
                            .ToList()
                            .Where(x => x.EstadoFactura != null && PaymentUtils.IsPending(x.EstadoFactura))
                            .OrderByDescending(x => DateTime.ParseExact(x.FechaVencimiento, "dd/MM/yyyy", CultureInfo.InvariantCulture))
                            .ToList();
            
                    // With no pending invoices, the private flow also shows the last payment date.
                    // With exactly one, the view goes straight to payment with the flag set to
                    // true. With two or more, the user picks from the list.
                    switch (listElements.Count)
                    {
                        case 0:
                            if (origin == "PRIVATE_PAYMENT")
                            {
                                string lastPayDate = GetLastPayDate(supplyPrincipal);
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
                catch (Exception exception)
                {
                    view?.ShowError();
                    return;
                }
                return;
            }
            view.ShowError();
        }

        /// <summary>
        /// Finds the latest paid invoice, by due date, in the first history group. Due dates that
        /// cannot be parsed sort as DateTime.MinValue, so they come last.
        /// </summary>
        private string GetLastPayDate(Data.models.Home.SupplyPrincipal supplyPrincipal)
        {
            var lastInvoice = supplyPrincipal?.ListHistoricalInvoices
                ?.FirstOrDefault()
                ?.ListInvoices
                .ToList()
                .Where(x =>  PaymentUtils.IsPaid(x.EstadoFactura))
                .OrderByDescending(x => DateTime.TryParseExact(x.FechaVencimiento, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.MinValue)
                .FirstOrDefault();

            // Keeps the first five characters of the payment date; with no paid invoice or no
            // supply, the result is an empty string.
            return lastInvoice?.FechaPago.Substring(0, 5) ?? "";   
        }

        public override void OnDestroy()
        {
            this.view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
