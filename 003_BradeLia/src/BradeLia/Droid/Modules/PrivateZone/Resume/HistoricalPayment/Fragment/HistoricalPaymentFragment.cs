/*
 * Hosts the invoice history screen. Once the home load has been validated, it builds a
 * HistoricalPaymentPresenter, labels the two year tabs and asks the presenter to load data. That
 * data comes either from the service or from the stored record, depending on when the last refresh
 * happened. The presenter calls back through IHistoricalPaymentView to show the list, the empty
 * message or the fail state, and it reads and writes the selected tab, which lives only in the
 * currentTab field. Tab 0 stands for last year and tab 1 for the current year throughout.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Utils;
using System.Threading.Tasks;
using BradeLia.Droid.Modules.Commons;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using Android.Graphics;
using BradeLia.Droid.Modules.PrivateZone.Resume.UserInfo;
using Google.Android.Material.Tabs;
using Common;
using Common.functions;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BR_RIO = Common.functions.CommonsConstantsBR_RIO;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.IView;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Historical.Adapter;
using Data.models.Home;
using BradeLia.Droid.Modules.Commons.InAppReview.Fragment;
using BradeLia.Droid.Modules.Commons.HistoricalTab;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Presenter;
using BradeLia.Droid.Modules.AdobeAnalytics;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Fragment
{
    public class HistoricalPaymentFragment : BaseFragment, IHistoricalPaymentView
    {
        private ViewStateComponent viewStateComponent;
        private CustomToolbar customtoolbar;
        private PrincipalSupplyComponent principalSupplyComponent;
        private HistoricalPaymentPresenter presenter;
        private RecyclerView historicalPaymentRecyclerView;
        private HistoricalPaymentAdapter historicalPaymentAdapter;
        private LinearLayout historicalPaymentNoData;
        private TabLayout historicalPaymentTabLayout;
        private LoadingDialog loadingDialog;
        /// <summary>
        /// The selected tab is kept here so the presenter can read it back through GetCurrentTab.
        /// Until SetCurrentTab is called it holds the enum's default value.
        /// </summary>
        private HistoricalTab currentTab;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_historical_payment;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbarResume);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupplyComponent);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.historicalPaymentViewState);
            historicalPaymentRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.historicalPaymentRecyclerView);
            historicalPaymentNoData = view.FindViewById<LinearLayout>(Resource.Id.historicalPaymentNoData);
            historicalPaymentTabLayout = view.FindViewById<TabLayout>(Resource.Id.historicalPaymentTabLayout);
        }

        /// <summary>
        /// This method is async void so it can await the validation and the delay. The loading
        /// dialog stays up for that whole span and is hidden both on the early return and at the
        /// normal end.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            loadingDialog = new LoadingDialog(Activity);
            loadingDialog.ShowDialog();
            await ValidationSystemUtils.WaitValidationLoadHome();
            await Task.Delay(2000);
            // The fragment may have been detached, or may have lost its view, during the awaits.
            // Touching views or the presenter then would act on a dead screen, so the method only
            // hides the dialog and stops.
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
            // The tabs are labelled and selected before any data loads, so the presenter reads the
            // tab that SetUpTabLayout chose.
            presenter.SetDataTabs();

            // A remote refresh happens at most once per 30 minutes, tracked in the shared
            // DataManager.RefreshHistoricalPayment. If the stamp was set 20 minutes ago, stamp+30
            // is still ahead of now and the stored invoices are used. At 31 minutes the service is
            // called and the stamp is reset to now. The stamp is set before the call, so a failed
            // fetch still counts as a refresh.
            if (DataManager.RefreshHistoricalPayment.AddMinutes(30) < System.DateTime.Now)
            {
                DataManager.RefreshHistoricalPayment = System.DateTime.Now;
                viewStateComponent.ExecuteMethod(presenter.ChargeDataTab);
            }
            else
            {
                viewStateComponent.ExecuteMethod(presenter.ChargeDataTabLocal);
            }

            AdobeHelper.TrackScreen(true, "FROM_HISTORICAL_PAYMENT", 
                string.Empty, 
                LevelAction.action, "", "level2");

            loadingDialog.HideDialog();
        }

        private void Toolbar()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.label_resume_title_historical_payment));
        }

        public void SetUpTabLayout(string year, string lastyear)
        {
            // Tab 0 gets last year's label and tab 1 gets this year's, matching the index test in
            // the handler below.
            historicalPaymentTabLayout.GetTabAt(0)?.SetText(lastyear);
            historicalPaymentTabLayout.GetTabAt(1)?.SetText(year);

            // Any value other than THIS_YEAR_AGO, including the field's default, selects tab 0.
            if (currentTab == HistoricalTab.THIS_YEAR_AGO)
            {
                historicalPaymentTabLayout.GetTabAt(1).Select();
            }
            else
            {
                historicalPaymentTabLayout.GetTabAt(0).Select();
            }

            // The handler is attached after the initial Select, so that first selection does not
            // reach presenter.TabSelected. Each call of this method adds one more handler.
            historicalPaymentTabLayout.TabSelected += (object sender, TabLayout.TabSelectedEventArgs args) => 
            {
                presenter.TabSelected(args.Tab.Position == 0 ? HistoricalTab.ONE_YEAR_AGO : HistoricalTab.THIS_YEAR_AGO);
            };
        }

        /// <summary>
        /// A new adapter and layout manager are built on every call, so the previous list is
        /// replaced as a whole rather than updated.
        /// </summary>
        public void ShowHistoricalPayments(List<GetHistoricalInvoicesListaFactura> listHistoricalPayments)
        {
            LinearLayoutManager linearLayoutManager = new LinearLayoutManager(Activity);
            historicalPaymentAdapter = new HistoricalPaymentAdapter(listHistoricalPayments);
            historicalPaymentRecyclerView.SetLayoutManager(linearLayoutManager);
            historicalPaymentRecyclerView.SetAdapter(historicalPaymentAdapter);
            viewStateComponent.ShowSuccessState();
            historicalPaymentNoData.Visibility = ViewStates.Gone;
            var inAppReviewFragment = new InAppReviewFragment();
            // Each time the list is shown, a new InAppReviewFragment starts its review timer with
            // a value of 30000.
            inAppReviewFragment.LaunchReviewTimer(30000);
        }

        public void ShowNoData()
        {
            // The success state is used here rather than the fail state. The no-data layout is
            // made visible, and the RecyclerView keeps whatever list was last bound to it.
            viewStateComponent.ShowSuccessState();
            historicalPaymentNoData.Visibility = ViewStates.Visible;
        }

        public HistoricalTab GetCurrentTab()
        {
            return this.currentTab;
        }

        public void SetCurrentTab(HistoricalTab tab)
        {
            this.currentTab = tab;
        }
        public void ShowRetryError()
        {
            viewStateComponent.ShowFailState();
        }

        public void NavigateToSslAlert()
        {
            // Passes -1 to NavigateToSslException, the same value the rename screen uses.
            NavigateToSslException(-1);
        }
    }
}
