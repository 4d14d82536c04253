/*
 * Supplies the payment-history screen. ChargeDataTab first asks SupplyPrincipalBusinessFacade for
 * the supply's historical invoices, while ChargeDataTabLocal uses only what is already stored.
 * Both read the first stored supply and then call GetDataHistoricalPayment. That step picks the
 * year group for the view's current tab, keeps the paid invoices, and shows them or the no-data
 * panel. TabSelected stores the new tab in the view and filters the cached supplyPrincipal again,
 * with no network call.
 */
using Bussines.Facade.SupplyPrincipalFacade;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Invoice.Retrieve;
using JallaRix.Droid.Modules.Commons.HistoricalTab;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using System;
using System.Linq;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Presenter
{
    public class HistoricalPaymentPresenter : BasePresenter
    {
        private IHistoricalPaymentView view;
        private SupplyPrincipal supplyPrincipal;

        public HistoricalPaymentPresenter(IHistoricalPaymentView view)
        {
            this.view = view;
        }

        public void SetDataTabs()
        {
            // If the current year is Y, the view receives Y as the current year and Y-1 as the
            // last year.
            view?.SetUpTabLayout(DateTime.Now.Year.ToString(), (DateTime.Now.Year-1).ToString());
        }

        public async void ChargeDataTab()
        {
            
            supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if(supplyPrincipal == null)
            {
                view.ShowRetryError();
                return;
            }

            // When RetrieveResponse reports true, loading stops here.
            if ((await SupplyPrincipalBusinessFacade.Instance.GetHistoricalInvoices(supplyPrincipal.CodigoSuministro, "2003", "")).RetrieveResponse(this).Result)
            {
                return;
            }

            // A null list is treated as an error; an empty list is handled later as having no
            // data.
            if (supplyPrincipal.ListHistoricalInvoices == null)
            {
                view?.ShowRetryError();
                return;
            }

            GetDataHistoricalPayment();
        }

        public void ChargeDataTabLocal()
        {
            supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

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

        public void GetDataHistoricalPayment()
        {
            // Both load methods check this first, so the return only matters when TabSelected runs
            // before any load.
            if (supplyPrincipal?.ListHistoricalInvoices == null)
            {
                return;
            }

            // A non-empty list is filtered by tab; an empty one shows the no-data panel.
            if (supplyPrincipal.ListHistoricalInvoices.Count > 0)
            {
                SetContentTab(view.GetCurrentTab(), supplyPrincipal);
                return;
            }
            
            view?.ShowNoData();
           
        }

        private void SetContentTab(HistoricalTab newTab, SupplyPrincipal supplyPrincipal)
        {
            var year = DateTime.Now.Year.ToString();
            // ONE_YEAR_AGO filters by the previous year; any other tab filters by the current
            // year.
            if (newTab == HistoricalTab.ONE_YEAR_AGO)
            {
                year = (DateTime.Now.Year - 1).ToString();
            }

            // Takes the first group whose Year text contains the year string, then keeps the
            // invoices PaymentUtils.IsPaid accepts. A missing group or a null invoice list gives
            // null.
            GetHistoricalInvoicesListaFactura[] invoiceHistoryList = supplyPrincipal?.ListHistoricalInvoices.Where(item =>
            {
                return item.Year.Contains(year);
                
            }).FirstOrDefault()?.ListInvoices?.Where(item =>
            {
                return PaymentUtils.IsPaid(item.EstadoFactura);
            }).ToArray();


            // A null result or no paid invoices both show the no-data panel.
            if (invoiceHistoryList == null || invoiceHistoryList.Length == 0)
            {
                view?.ShowNoData();
                return;
            }

            view?.ShowHistoricalPayments(invoiceHistoryList.ToList());
        }

        public void TabSelected(HistoricalTab newTab)
        {
            // Selecting the tab that is already current does nothing.
            if (view.GetCurrentTab().Equals(newTab))
            {
                return;
            }
            
            view?.SetCurrentTab(newTab);

            // Filters the cached supplyPrincipal again without asking the server.
            GetDataHistoricalPayment();

        }

        public override void OnDestroy()
        {
        }

        public override void ShowSslExceptionAlert()
        {
            // Sends the view to its SSL alert screen.
            view?.NavigateToSslAlert();
        }
    }
}
