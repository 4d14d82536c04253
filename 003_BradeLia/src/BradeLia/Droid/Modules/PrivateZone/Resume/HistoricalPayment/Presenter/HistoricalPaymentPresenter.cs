/*
 * Decides what the invoice history screen shows. It loads the first stored SupplyPrincipal, can
 * refresh its historical invoices through SupplyPrincipalBusinessFacade, and then keeps the
 * invoices for the year of the selected tab. The record is cached in a field, so later tab
 * switches filter it again without another service call. ChargeDataTab or ChargeDataTabLocal must
 * run first; before that, GetDataHistoricalPayment finds no record and does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bussines.Base;
using Bussines.Facade.SupplyPrincipalFacade;
using Bussines.Properties;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Invoice.Retrieve;
using Data.services.Result;
using BradeLia.Droid.Modules.Commons.HistoricalTab;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Presenter
{
    public class HistoricalPaymentPresenter : BasePresenter
    {
        private IHistoricalPaymentView view;
        /// <summary>
        /// Set by either Charge method and reused by every later GetDataHistoricalPayment call.
        /// </summary>
        private SupplyPrincipal supplyPrincipal;

        public HistoricalPaymentPresenter(IHistoricalPaymentView view)
        {
            this.view = view;
        }

        public void SetDataTabs()
        {
            // Passes the current year first and the previous year second, for example Y and then
            // Y-1, matching the SetUpTabLayout(year, lastyear) parameters.
            view?.SetUpTabLayout(DateTime.Now.Year.ToString(), (DateTime.Now.Year - 1).ToString());
        }


        public async void ChargeDataTab()
        {
            supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>()?.FirstOrDefault();

            if (supplyPrincipal == null)
            {
                view.ShowRetryError();
                return;
            }

            ServiceResponse result = await SupplyPrincipalBusinessFacade.Instance.GetHistoricalInvoices(supplyPrincipal.CodigoSuministro, BusinessConstants.CODE_COMPANY, String.Empty);
            // Stops here, with no view update, whenever RetrieveResponse returns true.
            if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
                return;

            // The invoices are read back from the stored record, not from the result, so a null
            // list after the call is treated as a failure.
            if (supplyPrincipal.ListHistoricalInvoices == null)
            {
                view?.ShowRetryError();
                return;
            }

            GetDataHistoricalPayment();
        }

        /// <summary>
        /// Runs the same checks as ChargeDataTab without the service call; the fragment uses it
        /// when the last refresh is less than 30 minutes old.
        /// </summary>
        public async void ChargeDataTabLocal() 
        { 
            supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>()?.FirstOrDefault();

            if (supplyPrincipal == null)
            {
                view.ShowRetryError();
                return;
            }

            if (supplyPrincipal.ListHistoricalInvoices == null)
            {
                view?.ShowRetryError();
                return;
            }

            GetDataHistoricalPayment();
        }

        public async void GetDataHistoricalPayment()
        {
            if (supplyPrincipal?.ListHistoricalInvoices == null)
            {
                return;
            }

            // An empty year list goes straight to ShowNoData. So does a null view, in which case
            // the ?. call does nothing.
            if (supplyPrincipal.ListHistoricalInvoices.Count > 0 && view != null)
            {
                this.SetContentTab(view.GetCurrentTab(), this.supplyPrincipal);
            }
            else
            {
                view?.ShowNoData();
            }
        }

        private void SetContentTab(HistoricalTab newTab, SupplyPrincipal supplyPrincipal)
        {
            var year = DateTime.Now.Year.ToString();

            // For example, in year Y, ONE_YEAR_AGO filters on the string for Y-1, and any other
            // tab filters on Y.
            if (newTab == HistoricalTab.ONE_YEAR_AGO)
            {
                year = (DateTime.Now.Year - 1).ToString();
            }

            // Takes the first year group whose Year contains the target string, then keeps only
            // invoices whose upper-cased EstadoFactura equals STATUS_PAID or STATUS_PAID_ALT. A
            // missing group, a missing ListInvoices or no matching invoice all lead to ShowNoData.
            List<GetHistoricalInvoicesListaFactura> listOrderedWithoutExpired = supplyPrincipal?
                .ListHistoricalInvoices
                .Where(item => item.Year.Contains(year))
                .FirstOrDefault()?
                .ListInvoices?.Where(item => item.EstadoFactura.ToUpper() == CommonsConstantsBR_RIO.STATUS_PAID
                                || item.EstadoFactura.ToUpper() == CommonsConstantsBR_RIO.STATUS_PAID_ALT)
                .ToList();

            if (listOrderedWithoutExpired == null || listOrderedWithoutExpired.Count == 0)
            {
                view?.ShowNoData();
                return;
            }

            view?.ShowHistoricalPayments(listOrderedWithoutExpired);

        }

        public void TabSelected(HistoricalTab newTab)
        {
            // Selecting the current tab again is ignored. Otherwise the new tab is stored in the
            // view first, because GetDataHistoricalPayment reads it back through GetCurrentTab.
            if (this.view.GetCurrentTab().Equals(newTab))
            {
                return;
            }

            this.view?.SetCurrentTab(newTab);
            GetDataHistoricalPayment();
        }

        public override void OnDestroy()
        {
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
