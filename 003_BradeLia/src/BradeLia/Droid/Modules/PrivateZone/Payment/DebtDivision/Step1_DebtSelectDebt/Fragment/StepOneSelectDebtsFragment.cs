/*
 * First step of the debt division flow. The fragment finds its views, creates the presenter and
 * adapter, then starts the presenter's load through the view-state component. It shows whatever
 * the presenter reports back through the IStepOneSelectDebts calls. On success it shows the total
 * and the invoice list, and fills a Bundle with the plan limits that GoToNextStep carries into the
 * payment method step. Failures become either a retry state or a finish screen chosen by a code.
 * The bundle is only built by ShowDebtDivision, so it is null until data has arrived.
 */
using AndroidX.RecyclerView.Widget;
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Adapter;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.IView;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Presenter;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Collections.Generic;
using Common.functions;
using Data.models.Response.Debt.Retrieve;
using Newtonsoft.Json;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Fragment
{
    public class StepOneSelectDebtsFragment : BaseFragment, IStepOneSelectDebts
    {
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;
        private Bundle bundle;
        private StepOneSelectDebtsPresenter presenter;
        private RecyclerView debtDivisionRecyclerView;
        private StepOneSelectDebtsAdapter adapter;
        private TextView debtDivisionTotalAmountTextView;

        private TextView stepOneDebtDivisionCounts;
        private Button stepOneDebtDivisionNextButton;

        private FinishProcess finishProcessComponent;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_step_one_select_debts;
        }

        /// <summary>
        /// The order matters. The presenter and views must exist before the recycler and button are
        /// set up, and the load starts last because its results go into the adapter.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            presenter = new StepOneSelectDebtsPresenter(this);
            ShowBottomNav(false);
            FindViews(view);
            SetUpTitle();
            SetUpRecyclerView();
            SetFieldEvents();
            // Passes the method itself, not its result, so the view-state component decides when
            // GetDebtDivisionData runs.
            viewStateComponent.ExecuteMethod(presenter.GetDebtDivisionData);
            SSLExceptionManagerCore.IsRunningProcess();
        }
        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.debtDivisionCustomtoolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            debtDivisionRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.debtDivisionRecyclerView);
            debtDivisionTotalAmountTextView = view.FindViewById<TextView>(Resource.Id.debtDivisionTotalAmountTextView);
            stepOneDebtDivisionCounts = view.FindViewById<TextView>(Resource.Id.stepOneDebtDivisionCounts);
            stepOneDebtDivisionNextButton = view.FindViewById<Button>(Resource.Id.stepOneDebtDivisionNextButton);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);
        }

        private void SetFieldEvents()
        {
            stepOneDebtDivisionNextButton.Click += (s, e) => GoToNextStep();
        }


        private void SetUpTitle()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.titulo_validacion_parcelamento));
        }

        /// <summary>
        /// Called by the presenter with a successful response body. PrepareBundle runs before
        /// ShowDebtDivisionList switches to the success state.
        /// </summary>
        public void ShowDebtDivision(GetDebtsParcelOptionsBodyBR_RIO responseBody)
        {
            debtDivisionTotalAmountTextView.Text = CurrencyUtils.FormattedCurrency(responseBody.TotalDeuda);
            PrepareBundle(responseBody);
            ShowDebtDivisionList(responseBody.ListaFacturas);
        }

        /// <summary>
        /// A count above 1 uses the plural string with the count as its format argument, so 3
        /// invoices fills in 3. Both 1 and 0 fall to the singular text.
        /// </summary>
        private void ShowDebtDivisionList(List<GetDebtsParcelOptionsListaFactura> debtDivisionList)
        {
            if (debtDivisionList.Count > 1)
            {
                stepOneDebtDivisionCounts.Text = Context.Resources.GetString(Resource.String.step_one_debt_division_counts, debtDivisionList.Count);
            }
            else
            {
                stepOneDebtDivisionCounts.Text = Context.Resources.GetString(Resource.String.step_one_debt_division_counts_one);
            }

            // The presenter travels with the list so each row bind receives it.
            adapter.AddDebtDivisionList(debtDivisionList, presenter);
            viewStateComponent.ShowSuccessState();
        }

        private void SetUpRecyclerView()
        {
            var debtDivisionLayoutManager = new LinearLayoutManager(Activity);
            adapter = new StepOneSelectDebtsAdapter();
            debtDivisionRecyclerView.SetLayoutManager(debtDivisionLayoutManager);
            debtDivisionRecyclerView.SetAdapter(adapter);
        }

        /// <summary>
        /// Builds a fresh bundle on each call, replacing the last one, so the next step gets values
        /// from the latest response. Amounts and quote limits stay as the strings the service
        /// returned.
        /// </summary>
        private void PrepareBundle(GetDebtsParcelOptionsBodyBR_RIO body)
        {
            bundle = new Bundle();
            bundle.PutString("TOTAL_DEBT", body.TotalDeuda);
            bundle.PutString("TOTAL_NEGOTIABLE", body.TotalNegociable);
            bundle.PutString("MIN_QUOTES", body.CantidadCuotaMin);
            bundle.PutString("MAX_QUOTES", body.CantidadCuotaMax);
            bundle.PutString("MIN_INPUT", body.ValorEntradaMin);
            bundle.PutString("MAX_INPUT", body.ValorEntradaMax);
            // Tomorrow by the device clock. In .NET a '/' in a custom format becomes the current
            // culture's date separator, so the Replace turns a '-' separator back into '/'. Other
            // separators are left as they are.
            bundle.PutString("EXPIRATION_DATE", DateTime.Now.AddDays(1).ToString("dd/MM/yyyy").Replace("-","/"));
            // Only the first entry's due day is used. An empty ListaVencimientoCuotas throws
            // ArgumentOutOfRangeException here.
            bundle.PutString("EXPIRATION_DAY", body.ListaVencimientoCuotas[0].DiaVencimientoCuota);
            // The invoice list travels as a Newtonsoft.Json string, so the receiving step must
            // deserialize it into the same type.
            bundle.PutString("PARCEL_INVOICE", JsonConvert.SerializeObject(body.ListaFacturas));
            // These start empty and at 0; this step sets no value for them.
            bundle.PutString("INPUT_VALUE", "");
            bundle.PutInt("QUOTES", 0);
        }

        /// <summary>
        /// Also part of IStepOneSelectDebts, where the presenter's OnClickedSendButton calls it.
        /// The Next button here calls it directly.
        /// </summary>
        public void GoToNextStep()
        {
            Navigate(Resource.Id.action_SelectDebtsFragment_to_paymentMethodFragment)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Fail state with the back button enabled. The presenter uses it for a missing supply, a
        /// missing balance, a null body, code 002 and unknown codes.
        /// </summary>
        public void ShowRetryError()
        {
            viewStateComponent.ActivateBackButton().ShowFailState();
        }

        /// <summary>
        /// Each known code builds the finish component from a title, optional text and an exit
        /// button, then calls Show(false). The success state follows in every case, so the loading
        /// state also ends for an unlisted code.
        /// </summary>
        public void ShowFinishView(string code)
        {
            switch (code)
            {
                case "002":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.finishprocess_002_title))
                       .AddText(Resources.GetString(Resource.String.finishprocess_002_text), false)
                       .AddExitButton()
                       .Show(false);
                    break;
                case "003":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.finishprocess_debit_003_title))
                        .AddText(Resources.GetString(Resource.String.finishprocess_003_text), false)
                        .AddExitButton()
                        .Show(false);
                    break;
                case "004":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.finishprocess_debit_004_title))
                        .AddExitButton()
                        .Show(false);
                    break;
                case "VAL169":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.finishprocess_val169_title))
                        .AddText(Resources.GetString(Resource.String.finishprocess_val169_text), false)
                        .AddExitButton()
                        .Show(false);
                    break;
                case "WITHOUT_DEBTS":
                    // WITHOUT_DEBTS is not a service message. The presenter sends it when the
                    // balance is zero.
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.finishprocess_without_debts_title))
                        .AddExitButton()
                        .Show(false);
                    break;
                default:
                    break;
            }

            viewStateComponent.ShowSuccessState();
        }

        /// <summary>
        /// The presenter's view reference is cleared before the base teardown. A load that finishes
        /// later then finds a null view, and its view?. calls do nothing.
        /// </summary>
        public override void OnDestroy()
        {
            presenter.OnDestroy();
            base.OnDestroy();
        }

        /// <summary>
        /// Called through the presenter's ShowSslExceptionAlert. The -1 is passed to
        /// NavigateToSslException as it stands.
        /// </summary>
        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
