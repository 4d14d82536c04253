/*
 * Lists the invoices the user can pay, lets them pick several, and passes the picked ones to the
 * payment-method screen. On view creation it reads the navigation arguments, builds the presenter
 * and has the view-state component run the invoice load. The IPaymentView methods below take the
 * outcome: a list, a no-debt screen or an error state. The picks live in invoiceSelected, and
 * SERVER_TYPE keeps every picked invoice on the same ValidationSystem value. The continue button
 * serialises the picks into a bundle, navigates on and drops this screen from the back stack.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Invoice.Retrieve;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.FinishProcess;
using JallaRix.Droid.Modules.Commons.GenericModalDialog;
using JallaRix.Droid.Modules.Commons.Supply.Component;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.Fragment.Adapter;
using JallaRix.Droid.Modules.PrivateZone.Payment.IView;
using JallaRix.Droid.Modules.PrivateZone.Payment.Presenter;
using JallaRix.Droid.Modules.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static JallaRix.Droid.Modules.Utils.ValidationSystemUtils;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentFragment : BaseFragment, IPaymentView
    {
        private CustomToolbar customToolbar;
        private FinishProcess finishProcessComponent;
        private ViewStateComponent viewStateComponent;
        private PaymentPresenter presenter;
        private LinearLayoutManager layoutManager;
        private PaymentItemListAdapter adapter;        
        private TextView? totalPaymentAmountTextView;
        private RecyclerView paymentListRecyclerView;
        private TextView totalAmountInvoiceSelectedTextView;
        private AppCompatButton nextAppCompatButton;
        /// <summary>
        /// Invoices picked by the user, in click order. The list is created empty in OnViewCreated,
        /// so the continue button starts disabled.
        /// </summary>
        private List<GetHistoricalInvoicesListaFactura>? invoiceSelected;
        /// <summary>
        /// Navigation arguments. supplyNumber and clientID are read only for the public-payment
        /// origin, and SetPaymentInvoiceList later replaces supplyNumber with the code it receives.
        /// </summary>
        private string origin;
        private string originNav;
        private string supplyNumber;
        private string clientID;
        /// <summary>
        /// One bundle is reused for every navigation, so each put overwrites the value left by an
        /// earlier tap.
        /// </summary>
        private Bundle bundle = new Bundle();
        /// <summary>
        /// Holds the system value of the first picked invoice, and every later pick must match it.
        /// It is set again only by a pick made while the selection is empty, or by a continue tap
        /// with exactly one invoice.
        /// </summary>
        private string SERVER_TYPE = String.Empty;

        PrincipalSupplyComponent principalSupplyComponent;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_payment;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finish_process);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupplyComponent);

            totalPaymentAmountTextView = view.FindViewById<TextView>(Resource.Id.totalAmountTextView);
            paymentListRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.paymentListRecyclerView);
            totalAmountInvoiceSelectedTextView = view.FindViewById<TextView>(Resource.Id.totalAmountInvoiceSelectedTextView);
            nextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.continueAppCompatButton);
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetNavController(view);
            // Arguments must be read before SetTitle, which branches on origin and shows
            // supplyNumber.
            GetExtras();
            SetTitle();
            ShowBottomNav(false);

            // The presenter is built before the load starts, because GetDebtsList calls it.
            presenter = new PaymentPresenter(this);
            invoiceSelected = new List<GetHistoricalInvoicesListaFactura>();
            nextAppCompatButton.Enabled = invoiceSelected.Any();

            SetFieldEvents();

            // The layout manager is made here but attached only once the list arrives in
            // SetPaymentInvoiceList.
            layoutManager = new LinearLayoutManager(Context);

            totalAmountInvoiceSelectedTextView.Text = GetString(Resource.String.payment_total, CurrencyUtils.FormattedCurrency("0"));

            // Hands GetDebtsList to the view-state component, which runs it. The view methods
            // below receive the result.
            viewStateComponent.ExecuteMethod(GetDebtsList);
        }

        private void SetFieldEvents()
        {
            nextAppCompatButton.Click += (c, e) =>
            {
                // Sends the current selection; the second argument is passed as true.
                NavigateToPaymentMethod(invoiceSelected, true);
            };
        }

        protected override void GetExtras()
        {
            origin = Arguments?.GetString(Constants.ORIGIN);
            originNav = Arguments?.GetString(Constants.ORIGIN_NAV);

            // Only the public flow carries a client ID and supply number in its arguments.
            if (origin == Constants.ORIGEM_PUBLIC_PAYMENT)
            {
                clientID = Arguments?.GetString(Constants.CLIENT_ID);
                supplyNumber = Arguments?.GetString(Constants.SUPPLY_NUMBER);
            }
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.PAYMENT));
            customToolbar.ShowBackButton(true);
            if (origin == Constants.ORIGEM_PUBLIC_PAYMENT)
            {
                principalSupplyComponent.SetCustomSupply(supplyNumber, "");
            }
        }

        private void GetDebtsList()
        {
            // In the private flow supplyNumber is still null at this point, because nothing has
            // set it yet.
            presenter.GetInvoicesList(origin, supplyNumber);
        }

        public ViewStateComponent ShowState()
        {
            return viewStateComponent;
        }

        /// <summary>
        /// With exactly one invoice, SERVER_TYPE is recomputed from it. With more, the value fixed
        /// during selection is kept. SUPPLY_NUMBER and CLIENT_ID go into the bundle only for the
        /// public origin.
        /// </summary>
        public void NavigateToPaymentMethod(List<GetHistoricalInvoicesListaFactura> item, bool oneDebt = false)
        {
            if (item.Count == 1)
            {
                SERVER_TYPE = ValidationSystemUtils.ValidationSystem(item!.FirstOrDefault());
            }
            bundle.PutString(Constants.ORIGIN, origin);
            bundle.PutString(Constants.ORIGIN_NAV, originNav);
            bundle.PutString(Constants.INVOICES_LIST, JsonConvert.SerializeObject(item));
            bundle.PutString(Constants.SYSTEM, SERVER_TYPE);
            if (origin == Constants.ORIGEM_PUBLIC_PAYMENT)
            {
                bundle.PutString(Constants.SUPPLY_NUMBER, supplyNumber);
                bundle.PutString(Constants.CLIENT_ID, clientID);
            }

            // SetPopUpTo with true removes this screen from the back stack, so going back from the
            // method screen skips the invoice list.
            Navigate(Resource.Id.action_paymentFragment_to_paymentMethodFragment).SetExtra(bundle).SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetPopUpTo(Resource.Id.paymentFragment, true)
                .Execute();
        }

        public void SetPaymentInvoiceList(List<GetHistoricalInvoicesListaFactura> paymentInvoices, string codigo)
        {
            // The supply number that comes with the result replaces the one taken from the
            // arguments.
            supplyNumber = codigo;

            // Amounts come as invariant-culture strings with a dot decimal, for example "120.50"
            // and "30.25", which sum to 150.75. Any amount that is not numeric throws here. The
            // sum is turned back into a string in the invariant culture before formatting.
            totalPaymentAmountTextView.Text = CurrencyUtils.FormattedCurrency(paymentInvoices.Select(item => double.Parse(item.Cantidad, CultureInfo.InvariantCulture.NumberFormat)).Sum().ToString(CultureInfo.InvariantCulture));

            paymentListRecyclerView.SetLayoutManager(layoutManager);
            paymentListRecyclerView.AddItemDecoration(new DividerItemDecoration(Context, layoutManager.Orientation));

            adapter = new PaymentItemListAdapter(paymentInvoices);

            // Each click toggles an invoice. A new invoice is added if the selection is empty,
            // which fixes SERVER_TYPE, or if its system matches SERVER_TYPE. An already picked
            // invoice is removed. For example, picking A (system X) and then B (system Y) shows
            // the dialog and leaves only A selected.
            adapter.OnItemClick += (sender, invoice) =>
            {
                if (invoice != null)
                {
                    if (!invoiceSelected!.Contains(invoice))
                    {
                        if (invoiceSelected.Count == 0)
                        {
                            SERVER_TYPE = ValidationSystemUtils.ValidationSystem(invoice);
                            invoiceSelected.Add(invoice);
                        }
                        else
                        {                            
                            string type = ValidationSystemUtils.ValidationSystem(invoice);
                            if (!SERVER_TYPE.Equals(type))
                            {
                                GenericModalDialog paymentDialog = new GenericModalDialog(Resources.GetString(Resource.String.debit_negative_amount_lbl), "", null);
                                paymentDialog.SetDismissButton(Resources.GetString(Resource.String.auto_disconnection_aceitar_btn));
                                paymentDialog.Show(Activity.SupportFragmentManager, "");
                                // Hands the unchanged selection back to the adapter after the
                                // rejected pick.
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
                        // Removing the last pick leaves SERVER_TYPE as it is, but the next pick
                        // resets it because the count is then zero.
                        invoiceSelected.Remove(invoice);
                    }
                    nextAppCompatButton.Enabled = invoiceSelected.Any();

                    // Sums the picked amounts the same way as the full total. An empty selection
                    // gives "0".
                    string amountSelected = invoiceSelected.Select(item => Double.Parse(item.Cantidad, CultureInfo.InvariantCulture.NumberFormat)).Sum().ToString(CultureInfo.InvariantCulture);

                    totalAmountInvoiceSelectedTextView.Text = GetString(Resource.String.payment_total, CurrencyUtils.FormattedCurrency(amountSelected));
                }
            };

            paymentListRecyclerView.SetAdapter(adapter);

            // The success state is shown only after the adapter is attached.
            viewStateComponent.ShowSuccessState();
        }

        public void ShowPublicNoDebt()
        {
            viewStateComponent.ShowSuccessState();

            // The public no-debt case shows a finish screen with just an exit button.
            finishProcessComponent.SetTitle(GetString(Resource.String.payment_debt_null_title))
               .AddText(GetString(Resource.String.payment_debt_null_text), false)
               .AddExitButton()
               .Show(true);
        }

        public void ShowNoDebt(string lastPaymentDate)
        {
            // The private no-debt case shows the date text and a button that opens the payment
            // history.
            viewStateComponent.ActivateBackButton().ShowSuccessState();

            finishProcessComponent.SetTitle(GetString(Resource.String.payment_published_no_debit))
                .AddText(GetString(Resource.String.payment_no_debit_default, lastPaymentDate), false)
                .AddPrimaryButton(GetString(Resource.String.payment_view_history), NavigateToHistoricalPayment)
                .SetVisibleBackButton(true);
        }

        public void NavigateToHistoricalPayment()
        {
            // Navigates without extras, so the history screen gets no selection.
            Navigate(Resource.Id.action_paymentFragment_to_historicalPaymentFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .Execute();
        }

        public void ShowError()
        {
            viewStateComponent.ActivateBackButton().ShowFailState();
        }

        public void NavigateToSslAlert()
        {
            // Passes -1 as the argument to the base SSL handler.
            NavigateToSslException(-1);
        }
    }
}
