/*
 * Shows the pending invoices for a supply, lets the user pick several of them and passes the pick
 * on to the card payment screen. OnViewCreated reads the navigation arguments, creates the
 * presenter with this fragment as its IPaymentView and starts loading through the view-state
 * component. The public interface methods are how the presenter, holding this fragment, reports
 * back: they fill the list, show a no-debt panel or show a failure state. The selection is kept in
 * invoiceSelected and SERVER_TYPE, which the adapter's click handler keeps in step so that every
 * picked invoice gives the same ValidationSystem value.
 */
using Android.Views;
using Android.OS;
using Android.Widget;
using System.Collections.Generic;
using System;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.PrivateZone.Payment.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Payment.IView;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.PrivateZone.Payment.Fragment.Adapter;
using System.Linq;
using AndroidX.AppCompat.Widget;
using Newtonsoft.Json;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using System.Globalization;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentFragment : BaseFragment, IPaymentView
    {
        #region Fields
        private CustomToolbar customToolbar;
        private FinishProcess finishProcessComponent;
        private ViewStateComponent viewStateComponent;
        /// <summary>
        /// One bundle is kept for the fragment's lifetime, so each navigation overwrites the same
        /// keys instead of starting from an empty bundle.
        /// </summary>
        private Bundle bundle = new Bundle();
        private PaymentPresenter presenter;
        private LinearLayoutManager layoutManager;
        private PaymentItemListAdapter adapter;
        private TextView totalPaymentAmountTextView;
        private RecyclerView paymentListRecyclerView;
        private TextView totalAmountInvoiceSelectedTextView;
        private AppCompatButton nextAppCompatButton;
        private List<GetHistoricalInvoicesListaFactura> invoiceSelected;
        private string origin;
        private string originNav;
        private string supplyNumber;
        private string clientID;
        private PrincipalSupplyComponent principalSupplyComponent;

        /// <summary>
        /// Holds the ValidationSystem value of the first invoice picked; each later pick is
        /// compared with it, and it is sent on under "SYSTEM".
        /// </summary>
        private string SERVER_TYPE = string.Empty;
        #endregion

        #region OVERRIDE METHODS

        public override int ProvideLayoutId() => Resource.Layout.fragment_payment_list;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.toolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.fragment_payment_debt_content);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.request_approval);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principal_supply_component);
            totalPaymentAmountTextView = view.FindViewById<TextView>(Resource.Id.fragment_payment_list_total_pendind_amount_label);
            paymentListRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.fragment_payment_list_recycler_view);
            totalAmountInvoiceSelectedTextView = view.FindViewById<TextView>(Resource.Id.fragment_payment_list_total_amount_invoice_selected_label);
            nextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.fragment_payment_list_calculator_buttom);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // GetExtras has to run before SetTitle, because SetTitle reads origin and
            // supplyNumber.
            SetNavController(view);
            GetExtras();
            SetTitle();
            ShowBottomNav(false);

            // The presenter must exist before GetDebtsList runs below, since that method calls it.
            presenter = new PaymentPresenter(this);
            invoiceSelected = new List<GetHistoricalInvoicesListaFactura>();
            // The list was just created empty, so the continue button starts disabled; the click
            // handler re-evaluates it after every tap.
            nextAppCompatButton.Enabled = invoiceSelected.Any();
            SetFieldEvents();
            layoutManager = new LinearLayoutManager(Context);
            // The selected-total label shows a formatted zero until the first invoice is picked.
            totalAmountInvoiceSelectedTextView.Text = GetString(Resource.String.payment_list_total_amount_invoice_text, CurrencyUtils.FormattedCurrency("0"));
            viewStateComponent.ExecuteMethod(GetDebtsList);

            // Analytics are tracked only when the arguments carry a non-empty ADOBE_TRANSACTION
            // value.
            if (!string.IsNullOrEmpty(Arguments.GetString("ADOBE_TRANSACTION")))
            {
                AdobeAnalytics.AdobeHelper.TrackEvent(true, Arguments.GetString("ADOBE_TRANSACTION"));
            }
        }
        #endregion
        #region ONCLICK METHODS
        private void SetFieldEvents()
        {
            // The handler passes the live selection list itself, so it reflects whatever is picked
            // at the moment of the click.
            nextAppCompatButton.Click += (c, e) => NavigateToPaymentMethod(invoiceSelected, true);
        }
        #endregion
        #region METHODS

        private void GetExtras()
        {
            origin = Arguments?.GetString("ORIGIN");
            originNav = Arguments?.GetString("KEY_ORIGIN_NAV");
            // Client ID and supply number are read only for the public-payment origin; for any
            // other origin supplyNumber stays null until SetPaymentInvoiceList assigns it.
            if (origin == "PUBLIC_PAYMENT")
            {
                clientID = Arguments?.GetString("CLIENT_ID");
                supplyNumber = Arguments?.GetString("SUPPLY_NUMBER");
            }
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.payment_list_toolbar_title));
            customToolbar.ShowBackButton(true);

            if (origin == "PUBLIC_PAYMENT")
            {
                // In the public flow, the supply header shows the supply number from the
                // arguments, with an empty second value.
                principalSupplyComponent.SetCustomSupply(supplyNumber, "");
            }
        }

        private void GetDebtsList()
        {
            // For non-public origins, supplyNumber is still null at this point.
            presenter.GetInvoicesList(origin, supplyNumber);
        }

        #endregion
        #region INTERFACE IMPLEMENTATIONS

        public ViewStateComponent ShowState()
        {
            return viewStateComponent;
        }

        public void NavigateToPaymentMethod(List<GetHistoricalInvoicesListaFactura> item, bool oneDebt = false)
        {
            // With exactly one invoice, SERVER_TYPE is recomputed from that invoice. With more
            // than one, it keeps the value set by the first pick, which the click handler has
            // already required every pick to share.
            if(item.Count == 1)
            {
                SERVER_TYPE = ValidationSystemUtils.ValidationSystem(item.FirstOrDefault());
            }

            bundle.PutString("ORIGIN", origin);
            bundle.PutString("KEY_ORIGIN_NAV", originNav);
            // The invoices travel to the next screen as a JSON string, not as objects.
            bundle.PutString("INVOICES_LIST", JsonConvert.SerializeObject(item));
            bundle.PutString("SYSTEM", SERVER_TYPE);

            if (origin == "PUBLIC_PAYMENT")
            {
                bundle.PutString("SUPPLY_NUMBER", supplyNumber);
                bundle.PutString("CLIENT_ID", clientID);
            }
            Navigate(Resource.Id.action_paymentFragment_to_paymentCardMethodsFragment)
                    .SetExtra(bundle)
                    .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                    .SetPopUpTo(Resource.Id.menu_navigation_notification, true)
                    .Execute();
        }

        public void SetPaymentInvoiceList(List<GetHistoricalInvoicesListaFactura> paymentInvoices, string codigo)
        {
            // The code that comes with the result replaces supplyNumber, so a later navigation
            // sends this value.
            supplyNumber = codigo;
            // Cantidad is parsed with the invariant culture and summed: "10.50" and "4.50" give
            // 15, and "15" is what gets formatted. A value that double.Parse cannot read throws
            // here.
            totalPaymentAmountTextView.Text = CurrencyUtils.FormattedCurrency(paymentInvoices.Select(item => double.Parse(item.Cantidad, CultureInfo.InvariantCulture.NumberFormat)).Sum().ToString(CultureInfo.InvariantCulture));
            paymentListRecyclerView.SetLayoutManager(layoutManager);
            paymentListRecyclerView.AddItemDecoration(new DividerItemDecoration(Context, layoutManager.Orientation));
            adapter = new PaymentItemListAdapter(paymentInvoices);
            // Each tap toggles an invoice: picking an unpicked one, subject to the system check,
            // or dropping one that is already picked.
            adapter.OnItemClick += (sender, invoice) =>
            {
                if (invoice != null)
                {
                    if (!invoiceSelected.Contains(invoice))
                    {
                        // An empty selection, whether at the start or after every pick was
                        // removed, lets this tap set SERVER_TYPE afresh.
                        if (invoiceSelected.Count == 0)
                        {
                            SERVER_TYPE = ValidationSystemUtils.ValidationSystem(invoice);
                            invoiceSelected.Add(invoice);
                        }
                        else
                        {
                            var currenctServerType = ValidationSystemUtils.ValidationSystem(invoice);

                            // Example: A and B give system X and C gives Y. Picking A then B adds
                            // both, but picking C afterwards opens the modal and C stays out.
                            if (!SERVER_TYPE.Equals(currenctServerType))
                            {
                                var genericModalDialog = new GenericModalDialog(Resources.GetString(Resource.String.modal_invoice_payment_error_body_title), "", null);
                                genericModalDialog.SetDismissButton(Resources.GetString(Resource.String.back));
                                genericModalDialog.Show(Activity.SupportFragmentManager, "");

                                // The selection, which does not contain the rejected invoice, is
                                // handed back to the adapter.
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
                    // The button state and the selected total are recomputed after every tap,
                    // including a rejected one, by using the same invariant-culture sum as the
                    // full total.
                    nextAppCompatButton.Enabled = invoiceSelected.Any();
                    var totalAmount = invoiceSelected.Select(item => double.Parse(item.Cantidad, CultureInfo.InvariantCulture.NumberFormat)).Sum().ToString(CultureInfo.InvariantCulture);
                    totalAmountInvoiceSelectedTextView.Text = GetString(Resource.String.payment_list_total_amount_invoice_text, CurrencyUtils.FormattedCurrency(totalAmount));
                }
            };
            paymentListRecyclerView.SetAdapter(adapter);
            // The success state is shown only once the adapter is attached.
            viewStateComponent.ShowSuccessState();

        }

        /// <summary>
        /// The public variant offers only an exit button, and the panel is shown explicitly with
        /// Show(true).
        /// </summary>
        public void ShowPublicNoDebt()
        {
            viewStateComponent.ShowSuccessState();
            finishProcessComponent
                    .SetTitle(GetString(Resource.String.modal_invoice_no_debit_title))
                    .AddText(GetString(Resource.String.modal_invoice_no_debit_body_text), false)
                    .AddExitButton()
                    .Show(true);
        }

        /// <summary>
        /// The last payment date goes into the body text, and the primary button leads to the
        /// historical payments screen.
        /// </summary>
        public void ShowNoDebt(string lastPaymentDate)
        {
            viewStateComponent.ShowSuccessState();
            finishProcessComponent
                    .SetTitle(GetString(Resource.String.payment_no_debit_title))
                    .AddText(GetString(Resource.String.payment_no_debit_text, lastPaymentDate), false)
                    .AddPrimaryButton(GetString(Resource.String.payment_no_debit_primary_button_text), NavigateToHistoricalPayment)
                    .SetVisibleBackButton(true);
        }

        public void NavigateToHistoricalPayment()
        {
            Navigate(Resource.Id.action_paymentFragment_to_historicalPaymentFragment)
                    .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                    .Execute();
        }

        public void ShowError()
        {
            // The back button is activated before the fail state is shown.
            viewStateComponent.ActivateBackButton().ShowFailState();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        #endregion
    }
}
