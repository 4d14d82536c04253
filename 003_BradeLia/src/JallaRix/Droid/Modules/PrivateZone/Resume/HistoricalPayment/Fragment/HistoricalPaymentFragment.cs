/*
 * Lists paid invoices in two year tabs: the previous year at position 0 and the current year at
 * position 1. OnViewCreated shows a loading dialog, waits for the home validation and then 2 s
 * more. If the fragment was detached in the meantime, it stops. Otherwise it builds the presenter,
 * tabs and toolbar, tracks the screen, and starts the data load. The server is asked at most once
 * per 30 minutes, tracked by DataManager.RefreshHistoricalPayment; in between, the stored data is
 * used. The selected tab lives in currentTab here, and the presenter reads and writes it through
 * GetCurrentTab and SetCurrentTab.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Common.functions;
using Data.models.Response.Invoice.Retrieve;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.HistoricalTab;
using JallaRix.Droid.Modules.Commons.InAppReview.Fragment;
using JallaRix.Droid.Modules.Commons.Supply.Component;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Historical.Adapter;
using JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.IView;
using JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Presenter;
using JallaRix.Droid.Modules.Utils;
using JallaRix.Resources;
using Google.Android.Material.Tabs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Fragment
{
    public class HistoricalPaymentFragment : BaseFragment, IHistoricalPaymentView
    {
        private ViewStateComponent viewStateComponent;
        private CustomToolbar customtoolbar;
        private PrincipalSupplyComponent principalSupplyComponent;

        private HistoricalPaymentPresenter presenter;
        private RecyclerView historicalPaymentRecyclerView;
        private HistoricalPaymentAdapter historicalPaymentAdapter;
        private LoadingDialog loadingDialog;
        private LinearLayout historicalPaymentNoData;
        private TabLayout historicalPaymentTabLayout;

        /// <summary>
        /// Starts at the enum default. SetUpTabLayout selects tab 1 only when this equals
        /// CURRENT_YEAR, and tab 0 otherwise.
        /// </summary>
        private HistoricalTab currentTab;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_historical_payments;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupplyComponent);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            historicalPaymentRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.historical_payment_recyclerview);
            historicalPaymentNoData = view.FindViewById<LinearLayout>(Resource.Id.historical_payment_no_data);
            historicalPaymentTabLayout = view.FindViewById<TabLayout>(Resource.Id.historical_payment_tabs);
        }
        /// <summary>
        /// This is async void, so the caller does not wait: everything after the first await runs
        /// later on.
        /// </summary>
        public async override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            loadingDialog = new LoadingDialog(Activity);
            loadingDialog.ShowDialog();

            await ValidationSystemUtils.WaitValidationLoadHome();
            await Task.Delay(2000);
            // After the waits, the fragment may have been removed or its view destroyed. The
            // dialog is closed and nothing else is set up.
            if (!IsAdded || View == null)
            {
                loadingDialog.HideDialog();
                return;
            }

            principalSupplyComponent.ShowSupplyInfo();

            presenter = new HistoricalPaymentPresenter(this);
            ShowBottomNav(false);
            SetNavController(view);
            Toolbar();

            // The presenter calls back SetUpTabLayout with the current year and the year before
            // it.
            presenter.SetDataTabs();

            AdobeHelper.TrackScreen(
                true,
                "FROM_HISTORICAL_PAYMENT",
                string.Empty,
                LevelAction.action,
                "",
                "level2",
                null
            );

            
            // Example: after a refresh at 10:00, a visit at 10:20 compares 10:30 < 10:20, which is
            // false, so local data is used. At 10:31 the check is true, so the server is called
            // and the timestamp is reset. The timestamp is stored before the call, so a failed
            // fetch also counts as a refresh.
            if (DataManager.RefreshHistoricalPayment.AddMinutes(30) < DateTime.Now)
            {
                DataManager.RefreshHistoricalPayment = DateTime.Now;
                viewStateComponent.ExecuteMethod(presenter.ChargeDataTab);
            }
            else
            {
                viewStateComponent.ExecuteMethod(presenter.ChargeDataTabLocal);
            }            
            // ChargeDataTab is async void, so the dialog closes while its server request may still
            // be running.
            loadingDialog.HideDialog();
        }

        private void Toolbar()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.txt_paymentHistorical));
        }

        public void SetUpTabLayout(string year, string lastyear)
        {
            // Position 0 shows last year and position 1 the current year; ?. skips a tab that does
            // not exist.
            historicalPaymentTabLayout.GetTabAt(0)?.SetText(lastyear);
            historicalPaymentTabLayout.GetTabAt(1)?.SetText(year);
            
            //Update tabs to the current selecteds
            if (currentTab == HistoricalTab.CURRENT_YEAR)
            {
                // The tab is selected before the handler below is attached, so this initial
                // selection does not reach presenter.TabSelected.
                historicalPaymentTabLayout.GetTabAt(1).Select();
            }
            else
            {
                historicalPaymentTabLayout.GetTabAt(0).Select();
            }

            historicalPaymentTabLayout.TabSelected += (sender, args) =>
            {
                // Position 0 maps to ONE_YEAR_AGO; any other position maps to CURRENT_YEAR.
                presenter.TabSelected(args.Tab.Position == 0 ? HistoricalTab.ONE_YEAR_AGO : HistoricalTab.CURRENT_YEAR);
            };
        }

        public void ShowHistoricalPayments(List<GetHistoricalInvoicesListaFactura> listHistoricalPayments)
        {
            // Each call builds a new layout manager and adapter, which replaces the list shown
            // before.
            LinearLayoutManager layoutManager = new LinearLayoutManager(Activity);
            historicalPaymentAdapter = new HistoricalPaymentAdapter(listHistoricalPayments);

            historicalPaymentRecyclerView.SetLayoutManager(layoutManager);
            historicalPaymentRecyclerView.SetAdapter(historicalPaymentAdapter);

            viewStateComponent.ShowSuccessState();
            
            historicalPaymentNoData.Visibility = ViewStates.Gone;

            // The presenter only calls this with a non-empty list. Each such display starts an
            // in-app review timer of 30000 ms.
            new InAppReviewFragment().LaunchReviewTimer(30000);
        }

        public void ShowNoData()
        {
            viewStateComponent.ShowSuccessState();
            // Having no data counts as a success state with the empty panel shown, not as a
            // failure.
            historicalPaymentNoData.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// The presenter reads this to choose which year to filter by.
        /// </summary>
        public HistoricalTab GetCurrentTab()
        {
            return currentTab;
        }

        public void SetCurrentTab(HistoricalTab tab)
        {
            currentTab = tab;
        }
        public void ShowRetryError()
        {
            viewStateComponent.ShowFailState();
        }

        public void NavigateToSslAlert()
        {
            // Reached through the presenter's ShowSslExceptionAlert.
            NavigateToSslException(-1);
        }
    }
}
