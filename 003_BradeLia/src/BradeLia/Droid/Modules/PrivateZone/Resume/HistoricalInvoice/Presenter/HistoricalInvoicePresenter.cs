/*
 * Backs the historical invoice list, which has two year tabs, the current year and the previous
 * one. ChargeDataTab loads the first stored supply and calls the service only when the last
 * refresh is more than 30 minutes old. It then either appends the supply's invoices to a shared
 * cache or refills an empty supply list from that cache, and finally shows the selected tab. Tab
 * clicks reload the list unless the same tab is chosen again. Invoice clicks send pending invoices
 * to payment and all others to the detail screen.
 */
using System;
using Common.functions;
using Data.models.Session;
using Data.models.Home;
using BradeLia.Droid.Modules.Core;
using System.Linq;
using Bussines.Base;
using Bussines.Facade.SupplyPrincipalFacade;
using Bussines.Properties;
using Data.models.Response.Invoice.Retrieve;
using Data.services.Result;
using System.Collections.Generic;
using BradeLia.Droid.Modules.Commons.HistoricalTab;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.IView;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.Presenter
{
    public class HistoricalInvoicePresenter : BasePresenter
    {
        private SupplyPrincipal supplyPrincipal;
        private HistoricalInvoiceView view;

        public HistoricalInvoicePresenter(HistoricalInvoiceView view)
        {
            this.view = view;
        }

        public void SetDataTabs()
        {
            // The tab labels are the current year and the one before, as strings.
            view?.SetUpTabLayout(DateTime.Now.Year.ToString(), (DateTime.Now.Year - 1).ToString());
        }

        public async void ChargeDataTab()
        {
            supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if (supplyPrincipal == null)
            {
                view.ShowRetryError();
            }
            else {


                // A refresh stamped 40 minutes ago triggers a service call; one stamped 20 minutes
                // ago skips straight to the cache branch.
                if (DataManager.RefreshHistoricalInvoice.AddMinutes(30) < DateTime.Now)
                {
                    ServiceResponse serviceResponse = await BusinessBase<SupplyPrincipalBusinessFacade>.Instance.GetHistoricalInvoices(supplyPrincipal.CodigoSuministro, BusinessConstants.CODE_COMPANY, "");
                    if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result) return;
                    // The stamp is set only after the SSL check passes, so an SSL-handled response
                    // leaves the next call free to try again.
                    DataManager.RefreshHistoricalInvoice = DateTime.Now;
                    // Inside a Realm write, creates the cache if it is null and appends the
                    // supply's year groups, highest Year first.
                    DataManager.RealmInstance.Write(() =>
                    {
                        DataManager.CacheHistoricalInvoice_RIO = (DataManager.CacheHistoricalInvoice_RIO != null) ? DataManager.CacheHistoricalInvoice_RIO : new List<HistoricalInvoices>();
                        foreach (var newItem in supplyPrincipal.ListHistoricalInvoices.OrderByDescending(x => x.Year))
                        {
                            DataManager.CacheHistoricalInvoice_RIO.Add(newItem);
                        }
                    });
                }
                else if (supplyPrincipal.ListHistoricalInvoices != null && supplyPrincipal.ListHistoricalInvoices.Count == 0 && DataManager.CacheHistoricalInvoice_RIO.Count > 0)
                {
                    DataManager.RealmInstance.Write(() =>
                    {
                        foreach (var newItem in DataManager.CacheHistoricalInvoice_RIO.OrderByDescending(x => x.Year))
                        {
                            supplyPrincipal.ListHistoricalInvoices.Add(newItem);
                        }
                    });
                }

                // Only a null list is an error; an empty list goes on and ends in ShowNoItem.
                if (supplyPrincipal.ListHistoricalInvoices == null)
                {
                    view?.ShowRetryError();
                }
                else
                {
                    GetHistoricalInvoiceData(); 
                }

            }
        }

        /// <summary>
        /// Depends on supplyPrincipal having been set by ChargeDataTab.
        /// </summary>
        public void GetHistoricalInvoiceData()
        {
            if (view != null)
            {
                if (supplyPrincipal.ListHistoricalInvoices.Count > 0)
                {
                    this.ShowDataTab(view.GetCurrentTab(), supplyPrincipal);
                }
                else
                {
                    view?.ShowNoItem();
                }
            }
            else
            {
                view?.ShowNoItem();
            }
        }

        public void OnTabClicked(HistoricalTab newTab)
        {
            // Choosing the tab that is already selected is a no-op; any other tab is stored on the
            // view and the data is reloaded.
            if (view.GetCurrentTab().Equals(newTab))
            {
                return;
            }

            view?.SetCurrentTab(newTab);
            GetHistoricalInvoiceData();
        }

        private void ShowDataTab(HistoricalTab newTab, SupplyPrincipal supplyPrincipal)
        {
            string year = DateTime.Now.Year.ToString();
            // ONE_YEAR_AGO maps to the previous year; any other tab maps to the current year.
            if (newTab == HistoricalTab.ONE_YEAR_AGO)
            {
                year = (DateTime.Now.Year - 1).ToString();
            }

            // Takes the first year group whose Year text contains the year; no match or an empty
            // invoice list shows the no-item state.
            List<GetHistoricalInvoicesListaFactura> list = supplyPrincipal?.ListHistoricalInvoices.Where(item => item.Year.Contains(year))?.FirstOrDefault()?.ListInvoices.ToList();
            if (list == null || list.Count == 0)
            {
                view?.ShowNoItem();
                return;
            }
            view?.ShowHistoricalInvoice(list);
            
        }

        public void OnClickedHistoricalInvoice(GetHistoricalInvoicesListaFactura item)
        {
            // A null item or a missing status shows the retry error instead of navigating.
            if (item == null || String.IsNullOrEmpty(item.EstadoFactura))
            {
                view.ShowRetryError();
                return;
            }

            // The status is upper-cased before the comparison; a pending invoice goes to payment
            // wrapped in a one-element list.
            if (item.EstadoFactura.ToUpper().Equals(CommonsConstantsBR_RIO.STATUS_PENDING))
            {
                List<GetHistoricalInvoicesListaFactura> listInvoice = new List<GetHistoricalInvoicesListaFactura>();
                listInvoice.Add(item);
                view?.NavigateToPaymentMethod(listInvoice);
            }
            else 
            {
                view?.ShowHistoricalInvoiceDetail(item);
            }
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
