/*
 * Shows the user's historical invoices in two year tabs, lets them tick pending invoices and sends
 * the ticked set to payment selection, or opens one invoice's detail. OnViewCreated waits for a
 * home validation and a fixed delay, then creates the presenter, which drives the tabs and calls
 * back into ShowHistoricalInvoice, ShowNoItem or ShowRetryError. Each list shown gets a fresh
 * adapter whose selection clicks toggle invoices in invoiceSelected, a list the adapter shares by
 * reference. Every invoice added to the selection must resolve to the same system value as the
 * first one, and that value goes with the list to the payment screen.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.HistoricalTab;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.Adapter;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.IView;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.Presenter;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.Tabs;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.Fragment
{
    public class HistoricalInvoiceFragment : BaseFragment, HistoricalInvoiceView
    {
        private ViewStateComponent viewStateComponent;
        private HistoricalInvoicePresenter presenter;

        private CustomToolbar customtoolbar;

        private TabLayout historicalInvoiceTabLayout;
        private HistoricalInvoiceAdapter adapter;
        private RecyclerView historicalInvoiceRecyclerView;
        private LinearLayout dataLinearLayout;
        private LinearLayout noDataLinearLayout;
        private TextView totalAmountInvoiceSelectedTextView;
        private Button nextAppCompatButton;

        private LoadingDialog loadingDialog;

        /// <summary>
        /// The same list object is handed to every adapter through SelectedList, so adding or
        /// removing here changes which checkboxes show checked after the next rebind.
        /// </summary>
        private List<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura> invoiceSelected;

        /// <summary>
        /// Holds the system of the first invoice selected, which each later selection is compared
        /// against. A view-link click also overwrites it, and NavigateToPaymentMethod sends
        /// whatever it last held.
        /// </summary>
        private string SERVER_TYPE = string.Empty;
        /// <summary>
        /// Decides which tab SetUpTabLayout selects; it is set from outside through SetCurrentTab.
        /// </summary>
        private HistoricalTab currentTab;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_historic_invoice;
        }

        public override void FindViews(View view)
        {
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);

            historicalInvoiceTabLayout = view.FindViewById<TabLayout>(Resource.Id.historicalInvoiceTabLayout);
            historicalInvoiceRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.historicalInvoiceRecyclerView);
            dataLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.dataLinearLayout);
            noDataLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.noDataLinearLayout);
            totalAmountInvoiceSelectedTextView = view.FindViewById<TextView>(Resource.Id.totalAmountInvoiceSelectedTextView);
            nextAppCompatButton = view.FindViewById<Button>(Resource.Id.nextAppCompatButton);
        }

        /// <summary>
        /// The awaits release the UI thread while the loading dialog covers the wait for the home
        /// validation and a further fixed 2000 ms delay.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            loadingDialog = new LoadingDialog(Activity);
            loadingDialog.ShowDialog();
             
            await ValidationSystemUtils.WaitValidationLoadHome();
             
            await Task.Delay(2000);

            // After the awaits the fragment may be detached or its view gone. In that case the
            // dialog is hidden and setup ends before any view or presenter is touched.
            if (!IsAdded || View == null)
            {
                loadingDialog.HideDialog();
                return;
            }

            SetNavController(view);

            presenter = new HistoricalInvoicePresenter(this);

            ShowBottomNav(false);

            SetUpTitle();

            SetFieldEvents();

            presenter.SetDataTabs();

            viewStateComponent.ExecuteMethod(presenter.ChargeDataTab);

            // While the SSL exception process is running, setup stops here, so the back action,
            // selection list and button state below are not set.
            if (SSLExceptionManagerCore.IsRunningProcess()) return;

            SetBackButtonAction(Actions.GOTORESUME);

            // The list is created after the data load has been started, which is why
            // ShowHistoricalInvoice checks it for null before passing it to the adapter.
            invoiceSelected = new List<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura>();
            // The format argument is the selected count, starting at "0", not a money amount; the
            // click handler updates it the same way.
            totalAmountInvoiceSelectedTextView.Text = GetString(Resource.String.total_amount_invoice_selected, "0");
            nextAppCompatButton.Enabled = invoiceSelected.Any();

            loadingDialog.HideDialog();
        }

        private void SetUpTitle()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.historic));
        }

        public void SetUpTabLayout(string year, string lastyear)
        {
            historicalInvoiceTabLayout.GetTabAt(0)?.SetText(lastyear);
            historicalInvoiceTabLayout.GetTabAt(1)?.SetText(year);
            // Tab 0 holds last year and tab 1 this year. The tab is selected before the
            // TabSelected handler is attached, so this initial selection is not reported to the
            // presenter through it.
            if (currentTab == HistoricalTab.TabYear) { historicalInvoiceTabLayout.GetTabAt(1).Select(); } else { historicalInvoiceTabLayout.GetTabAt(0).Select(); }
            // Maps position 0 to TabLastYear and any other position to TabYear.
            historicalInvoiceTabLayout.TabSelected += (object sender, TabLayout.TabSelectedEventArgs args) => presenter.OnTabClicked(args.Tab.Position == 0 ? HistoricalTab.TabLastYear : HistoricalTab.TabYear);
        }

        private void SetFieldEvents()
        {
            nextAppCompatButton.Click += (c, e) => NavigateToPaymentMethod(invoiceSelected);
        }

        /// <summary>
        /// Builds a new adapter for each list, reapplies the current selection to it, then switches
        /// the screen to its data state.
        /// </summary>
        public void ShowHistoricalInvoice(List<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura> list)
        {
            var layoutManager = new LinearLayoutManager(Activity);
            adapter = new HistoricalInvoiceAdapter(list);
            if (invoiceSelected != null) adapter.SelectedList(invoiceSelected);

            adapter.OnClickedSelected += (sender, invoice) =>
            {
                if (invoice != null)
                {
                    // A click on an invoice that is already selected removes it; otherwise it is
                    // added, subject to the system check below.
                    if (!invoiceSelected.Contains(invoice))
                    {
                        if (invoiceSelected.Count == 0)
                        {
                            SERVER_TYPE = ValidationSystemUtils.ValidationSystem(invoice);
                            invoiceSelected.Add(invoice);
                        }
                        else
                        {
                            var systemValidation = ValidationSystemUtils.ValidationSystem(invoice);
                            // A mismatch leaves the list unchanged and rebinds through
                            // SelectedList, so the checkbox the user just ticked goes back to
                            // unchecked.
                            if (!SERVER_TYPE.Equals(systemValidation))
                            {
                                var genericModalDialog = new GenericModalDialog(Resources.GetString(Resource.String.modal_title_error_different_invoice),"", null);
                                genericModalDialog.SetDismissButton(Resources.GetString(Resource.String.snackbar_action_dimiss));
                                genericModalDialog.Show(Activity.SupportFragmentManager, "");
                                adapter.SelectedList(invoiceSelected);
                            }
                            else
                            {
                                invoiceSelected.Add(invoice);
                            }
                        }
                    }
                    else
                    {
                        invoiceSelected.Remove(invoice);
                    }
                    // The label and the button both follow the count: the button is enabled only
                    // while at least one invoice is selected.
                    totalAmountInvoiceSelectedTextView.Text = GetString(Resource.String.total_amount_invoice_selected, invoiceSelected.Count.ToString());
                    if (invoiceSelected.Count == 0)
                    {
                        nextAppCompatButton.Enabled = false;
                    }
                    else
                    {
                        nextAppCompatButton.Enabled = invoiceSelected.Any();
                    }
                }
            };

            adapter.OnClickedView += (sender, invoice) =>
            {
                // Sets SERVER_TYPE from the viewed invoice before handing that invoice to the
                // presenter; a later payment navigation sends this value.
                SERVER_TYPE = ValidationSystemUtils.ValidationSystem(invoice);
                OnClickHistoricalInvoice(invoice);
            };

            historicalInvoiceRecyclerView.SetLayoutManager(layoutManager);
            historicalInvoiceRecyclerView.SetAdapter(adapter);

            historicalInvoiceRecyclerView.Visibility = ViewStates.Visible;
            dataLinearLayout.Visibility = ViewStates.Visible;
            noDataLinearLayout.Visibility = ViewStates.Gone;
            viewStateComponent.ActivateBackButton().ShowSuccessState();
        }

        public void ShowNoItem()
        {
            historicalInvoiceRecyclerView.Visibility = ViewStates.Gone;
            dataLinearLayout.Visibility = ViewStates.Gone;
            noDataLinearLayout.Visibility = ViewStates.Visible;
            viewStateComponent.ActivateBackButton().ShowSuccessState();
        }

        private void OnClickHistoricalInvoice(Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura item)
        {
            presenter.OnClickedHistoricalInvoice(item);
        }

        /// <summary>
        /// Passes the invoice as JSON, with its system recomputed from the item itself rather than
        /// taken from SERVER_TYPE.
        /// </summary>
        public void ShowHistoricalInvoiceDetail(Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura item)
        {
            var bundle = new Bundle();
            bundle.PutString("HISTORICAL_INVOICE_ITEM", JsonConvert.SerializeObject(item));
            bundle.PutString("SYSTEM", ValidationSystemUtils.ValidationSystem(item));

            Navigate(Resource.Id.action_historicalInvoiceFragment_to_historicalInvoiceDetailFragment)
            .SetAnimation(NavigationAnims.AnimType.DEFAULT)
            .SetExtra(bundle)
            .Execute();
        }

        /// <summary>
        /// Sends the whole selected list as JSON with fixed payment type and origin values, plus
        /// the system held in SERVER_TYPE.
        /// </summary>
        public void NavigateToPaymentMethod(List<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura> item)
        {
            var bundle = new Bundle();
            bundle.PutString("PAYMENT_TYPE", "PRIVATE");
            bundle.PutString("ORIGIN", "HISTORICAL_INVOICE");
            bundle.PutString("INVOICES_LIST", JsonConvert.SerializeObject(item));
            bundle.PutString("SYSTEM", SERVER_TYPE);

            Navigate(Resource.Id.action_historicalInvoiceFragment_to_selectPaymentMethodFragment)
            .SetAnimation(NavigationAnims.AnimType.DEFAULT)
            .SetExtra(bundle)
            .Execute();
        }

        public HistoricalTab GetCurrentTab() { return currentTab; }
        public void SetCurrentTab(HistoricalTab tab) { currentTab = tab; }

        public void ShowRetryError()
        {
            viewStateComponent.ActivateBackButton().ShowFailState();
        }

        /// <summary>
        /// The presenter is created only after the awaits in OnViewCreated, so it can still be null
        /// if the fragment is destroyed before then.
        /// </summary>
        public override void OnDestroy()
        {
            presenter?.OnDestroy();
            base.OnDestroy();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
