/*
 * Shows a supply's historical energy consumption as a horizontal bar chart and a list, with one
 * tab for the current year and one for the year before. When the view is created it shows a
 * loading dialog and waits for home validation plus a fixed delay. It then wires the views,
 * presenter, tabs and adapters, and asks the presenter, through the view-state component, to load
 * data. The presenter calls back through the IHistoricalConsumptionView methods to fill the chart
 * and list, show an empty or retry state, and sync the selected tab. The adapters and presenter
 * are created before that load starts, because those callbacks use them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Common.functions;
using Data.models.Response.Consumption.Retrieve;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.HistoricalConsumption;
using BradeLia.Droid.Modules.Commons.HistoricalTab;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.HistoricalConsumption.Adapter;
using BradeLia.Droid.Modules.PrivateZone.HistoricalConsumption.IView;
using BradeLia.Droid.Modules.PrivateZone.HistoricalConsumption.Presenter;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.Tabs;

namespace BradeLia.Droid.Modules.PrivateZone.HistoricalConsumption.Fragment
{
    public class HistoricalConsumptionFragment : BaseFragment, IHistoricalConsumptionView
    {
        private Commons.ViewStateComponent.ViewStateComponent viewStateComponent;
        private Commons.CustomToolbar.CustomToolbar customToolbar;
        private HistoricalConsumptionPresenter presenter;
        private RecyclerView historicalConsumptionRecyclerView;
        private RecyclerView historicalConsumptionChartRecyclerView;
        private HistoricalConsumptionItemAdapter adapter;
        private HistoricalConsumptionChartAdapter chartAdapter;
        private TabLayout historicalTabLayout;
        /// <summary>
        /// The tab the presenter last marked as shown. It holds the enum's default value until
        /// SetTabSelected first runs, and OnTabClicked compares against it to skip reloading the
        /// same year.
        /// </summary>
        private HistoricalTab currentTab;
        private TextView historicalConsumptionTitleView;
        private LinearLayout errorWithDataLinearLayout;
        private ImageView errorWithDataImageView;
        private TextView errorWithDataTextView;

        private BradeLia.Droid.Modules.Commons.Supply.Component.PrincipalSupplyComponent principalSupplyComponent;
        private LoadingDialog loadingDialog;
        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_historical_consumption;
        }
        /// <summary>
        /// Because this method is async void, everything after the awaits runs later, when the
        /// fragment may already be detached or its view destroyed.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            this.loadingDialog = new LoadingDialog(Activity);
            this.loadingDialog.ShowDialog();

            await ValidationSystemUtils.WaitValidationLoadHome();
            await Task.Delay(2000);

            // Stops if the fragment was removed or its view destroyed during the waits, and closes
            // the dialog first so it is not left on screen.
            if (!IsAdded || View == null)
            {
                this.loadingDialog.HideDialog();
                return;
            }
            
            SetNavController(view);
            FindViews(view);
            // The presenter must exist before the tab handler and the data load use it.
            SetUpPresenter();
            SetUpTabLayout();
            SetUpRecyclerView();
            SetTitle();
            ShowBottomNav(false);
            this.principalSupplyComponent.ShowSupplyInfo();
            // CallServiceHistoricalConsumption is async void, so nothing here can wait for its
            // fetch. The dialog closes as soon as the call returns, not when the data arrives.
            viewStateComponent.ExecuteMethod(() => presenter.CallServiceHistoricalConsumption());
            this.loadingDialog.HideDialog();
        }

        public override void FindViews(View view)
        {
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            customToolbar = view.FindViewById<Commons.CustomToolbar.CustomToolbar>(Resource.Id.customToolbar);
            historicalConsumptionTitleView = view.FindViewById<TextView>(Resource.Id.historicalConsumptionTitleView);
            historicalTabLayout = view.FindViewById<TabLayout>(Resource.Id.historicalTabLayout);
            historicalConsumptionRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.historicalConsumptionRecyclerView);
            historicalConsumptionChartRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.historicalConsumptionChartRecyclerView);
            errorWithDataLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.errorWithDataLinearLayout);
            errorWithDataTextView = view.FindViewById<TextView>(Resource.Id.errorWithDataTextView);
            errorWithDataImageView = view.FindViewById<ImageView>(Resource.Id.errorWithDataImageView);
            principalSupplyComponent = view.FindViewById<Commons.Supply.Component.PrincipalSupplyComponent>(Resource.Id.principalSupplyComponent);
        }

        /// <summary>
        /// The list scrolls vertically. The chart strip uses its own horizontal layout manager and
        /// a chart adapter built with false.
        /// </summary>
        private void SetUpRecyclerView()
        {
            var layoutManager = new LinearLayoutManager(Activity);
            adapter = new HistoricalConsumptionItemAdapter();
            historicalConsumptionRecyclerView.SetLayoutManager(layoutManager);
            historicalConsumptionRecyclerView.SetAdapter(adapter);

            var chartLayoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Horizontal, false);
            chartAdapter = new HistoricalConsumptionChartAdapter(false);
            historicalConsumptionChartRecyclerView.SetLayoutManager(chartLayoutManager);
            historicalConsumptionChartRecyclerView.SetAdapter(chartAdapter);
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Context.Resources.GetString(Resource.String.pageTitle));
        }

        private void SetUpTabLayout()
        {
            // Tab 0 is labelled with last year and tab 1 with this year, both formatted from the
            // device clock.
            var currentYearText = ValidationUtility.FormatDateToStringOnlyYear(System.DateTime.Now);
            var oneYearAgoText = ValidationUtility.FormatDateToStringOnlyYear(System.DateTime.Now.AddYears(-1));

            historicalTabLayout.GetTabAt(0)?.SetText(oneYearAgoText);
            historicalTabLayout.GetTabAt(1)?.SetText(currentYearText);
            // The current-year tab is selected before the TabSelected subscription below, so this
            // first selection does not reach the presenter.
            historicalTabLayout.GetTabAt(1).Select();
            historicalConsumptionTitleView.Text = Resources.GetString(Resource.String.historicalConsumptionMonthTitle, currentYearText);
            // Position 0 maps to ONE_YEAR_AGO and any other position to CURRENT_YEAR. The title is
            // updated even when the presenter ignores the click because that tab is already
            // current.
            historicalTabLayout.TabSelected += (sender, args) =>
            {
                if (args.Tab.Position == 0)
                {
                    
                    presenter.OnTabClicked(HistoricalTab.ONE_YEAR_AGO);
                    historicalConsumptionTitleView.Text = Resources.GetString(Resource.String.historicalConsumptionMonthTitle, oneYearAgoText);
                }
                else
                {
                     
                    presenter.OnTabClicked(HistoricalTab.CURRENT_YEAR);
                    historicalConsumptionTitleView.Text = Resources.GetString(Resource.String.historicalConsumptionMonthTitle, currentYearText);
                }
            };


        }

        private void SetUpPresenter()
        {
            presenter = new HistoricalConsumptionPresenter(this);
        }

        public override void OnDestroy()
        {
            presenter?.OnDestroy();
            base.OnDestroy();
        }

        /// <summary>
        /// Replaces the chart with the no-results message and image, and empties the list. It still
        /// ends in the success state rather than the fail state.
        /// </summary>
        public void ShowNoDataError()
        {
            errorWithDataTextView.Text = GetString(Resource.String.history_no_results);
            errorWithDataImageView.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.ic_no_results));
            errorWithDataLinearLayout.Visibility = ViewStates.Visible;
            historicalConsumptionChartRecyclerView.Visibility = ViewStates.Gone;
            SetEmptyHistoricalConsumption();
            viewStateComponent.ShowSuccessState();
        }

        private void SetEmptyHistoricalConsumption()
        {
            adapter.AddHistoricalConsumptionList(new List<GetHistoricalConsumptionsListaBR_RIO>());
        }

        /// <summary>
        /// The presenter uses this when there is no supply, no stored history, or no usable year.
        /// </summary>
        public void ShowRetryError()
        {
            viewStateComponent
                .ActivateBackButton()
                .ShowFailState();
        }

        /// <summary>
        /// The chart and the list are filled from the same list, and only then is the success state
        /// shown.
        /// </summary>
        public void ShowHistoricalConsumption(List<GetHistoricalConsumptionsListaBR_RIO> historicalConsumptionList)
        {
            ShowConsuptionChart(historicalConsumptionList);
            ShowHistoricalConsumptionList(historicalConsumptionList);
            viewStateComponent.ShowSuccessState();
        }

        public void HideTabsLayout()
        {
            this.historicalTabLayout.Visibility = ViewStates.Gone;
        }

        public HistoricalTab GetCurrentTab() => currentTab;

        /// <summary>
        /// currentTab is set before Select. If Select raises TabSelected, the handler's
        /// OnTabClicked call then sees this tab as current and returns early, with no loop back
        /// into the presenter. Index 0 is ONE_YEAR_AGO and anything else is index 1.
        /// </summary>
        public void SetTabSelected(HistoricalTab tabSelected)
        {
            currentTab = tabSelected;
            historicalTabLayout.GetTabAt(currentTab == HistoricalTab.ONE_YEAR_AGO ? 0 : 1).Select();
        }

        private void ShowConsuptionChart(List<GetHistoricalConsumptionsListaBR_RIO> historicalConsumptionList)
        {
            // The largest reading in the list, with empty readings counted as 0. For example,
            // "120", "" and "340" give 340. int.Parse throws on text that is not an integer, and
            // Max throws on an empty list.
            var maxValue = historicalConsumptionList.Max(x => int.Parse(!string.IsNullOrEmpty(x.ConsumoEnergia) ? x.ConsumoEnergia : "0"));

            // The chart view's layout height is given to every bar as maxHeight, next to maxValue,
            // so each bar can be sized against the largest reading.
            var params1 = historicalConsumptionChartRecyclerView.LayoutParameters;
            var maxHeight = params1.Height;
            // Bars are ordered by parsed reading date, oldest first. Each bar's month name is
            // formatted with the es-CO culture, and the raw date string is kept on the item.
            var chartList = historicalConsumptionList
                .OrderBy(item => ValidationUtility.FormatStringToDate(item.FechaLectura))
                .Select(consumptionList => new
                {
                    consumptionList,
                    formatDate = ValidationUtility.FormatDateToStringOnlyMonthInWords(ValidationUtility.FormatStringToDate(consumptionList.FechaLectura), "es-CO")
                }).Select(c => new ChartItem()
                {
                    month = c.formatDate,
                    amount = c.consumptionList.ConsumoEnergia,
                    maxValue = maxValue,
                    maxHeight = maxHeight,
                    date = c.consumptionList.FechaLectura
                }).ToList();

            chartAdapter.AddHistoricalConsumptionChartList(chartList);
            // Scrolls to the last bar, which is the newest reading after the sort.
            historicalConsumptionChartRecyclerView.ScrollToPosition(chartList.Count-1);
            // Undoes any earlier no-data state from ShowNoDataError, showing the chart again.
            errorWithDataLinearLayout.Visibility = ViewStates.Gone;
            historicalConsumptionChartRecyclerView.Visibility = ViewStates.Visible;
        }

        private void ShowHistoricalConsumptionList(List<GetHistoricalConsumptionsListaBR_RIO> historicalConsumptionList)
        {
            this.adapter.AddHistoricalConsumptionList(historicalConsumptionList);
        }

        public void NavigateToSslAlert()
        {
            this.NavigateToSslException(-1);
        }
    }
}
