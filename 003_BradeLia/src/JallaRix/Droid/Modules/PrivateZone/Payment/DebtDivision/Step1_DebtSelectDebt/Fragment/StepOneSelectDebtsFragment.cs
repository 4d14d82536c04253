/*
 * Runs the first debt-division step. Inside the view-state component it loads the debt options
 * through the presenter, then shows the total and the invoice list. It also builds a bundle of the
 * offer's limits for the installment options step. ShowDebtDivision, ShowRetryError,
 * ShowFinishView and NavigateToSslAlert are the entry points through which results reach this
 * screen. The bundle is rebuilt each time data arrives, so the next button forwards the latest
 * response.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Common.functions;
using Data.models.Debt;
using Data.models.Response.Debt.Retrieve;
using Data.models.Response.Unscheduled.RetrieveSignInOptions;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.FinishProcess;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Adapter;
using JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.IView;
using JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Presenter;
using JallaRix.Droid.Modules.PrivateZone.Payment.UnscheduledService.Shared.Helper;
using JallaRix.Droid.Modules.Utils;
using Newtonsoft.Json;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Fragment
{
    using JallaRix.Droid.Modules.SSLExceptionManager;

    public class StepOneSelectDebtsFragment : BaseFragment, IStepOneSelectDebts
    {
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;
        private StepOneSelectDebtsPresenter presenter;
        private RecyclerView debtDivisionRecyclerView;
        private StepOneSelectDebtsAdapter adapter;
        private TextView debtDivisionTotalAmountTextView;
        private TextView stepOneDebtDivisionCounts;
        private Button stepOneDebtDivisionNextButton;
        private Bundle bundle;
        private FinishProcess finishProcessComponent;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_Step_One_Select_Debt;
        }

        /// <summary>
        /// Order matters here. The presenter, views, title, adapter and click handler all exist
        /// before the load starts, because ShowDebtDivision writes into those views and the
        /// adapter.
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
            viewStateComponent.ExecuteMethod(presenter.GetDebtDivisionData);
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.custom_toolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.view_state_component);
            debtDivisionRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.debtDivisionRecyclerView);
            debtDivisionTotalAmountTextView = view.FindViewById<TextView>(Resource.Id.debtDivision_total_amount_textView);
            stepOneDebtDivisionCounts = view.FindViewById<TextView>(Resource.Id.StepOneDebtDivision_counts);
            stepOneDebtDivisionNextButton = view.FindViewById<Button>(Resource.Id.StepOneDebtDivision_nextButton);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finish_process_component);
        }

        private void SetFieldEvents() => stepOneDebtDivisionNextButton.Click += (c, e) => GoToNextStep();

        private void SetUpTitle()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.debt_division_debt_select));
        }

        /// <summary>
        /// Sets the total, rebuilds the bundle for the next step, then fills the list, which also
        /// switches to the success state.
        /// </summary>
        public void ShowDebtDivision(GetDebtsParcelOptionsBodyBR_TORNERO responseBody)
        {
            debtDivisionTotalAmountTextView.Text = CurrencyUtils.FormattedCurrency(responseBody.TotalDeuda);
            PrepareBundle(responseBody);
            ShowDebtDivisionList(responseBody.ListaFacturas);
        }

        /// <summary>
        /// More than one invoice uses the plural text with the count filled in, for example 3. One
        /// or zero invoices use the singular text.
        /// </summary>
        private void ShowDebtDivisionList(List<GetDebtsParcelOptionsListaFactura> debtDivisionList)
        {
            if (debtDivisionList.Count > 1)
            {
                stepOneDebtDivisionCounts.Text = Context.Resources.GetString(Resource.String.debt_division_debt_select_description, debtDivisionList.Count);
            }
            else
            {
                stepOneDebtDivisionCounts.Text = Context.Resources.GetString(Resource.String.debt_division_debt_select_description_singular);
            }
            adapter.AddDebtDivisionList(debtDivisionList, presenter);
            viewStateComponent.ShowSuccessState();
        }

        private void SetUpRecyclerView()
        {
            var layoutManager = new LinearLayoutManager(Activity);
            adapter = new StepOneSelectDebtsAdapter();
            debtDivisionRecyclerView.SetLayoutManager(layoutManager);
            debtDivisionRecyclerView.SetAdapter(adapter);
        }

        /// <summary>
        /// Every value is a response string except QUOTES, and INPUT_VALUE and QUOTES start empty
        /// and at zero. EXPIRATION_DATE is tomorrow's local date. A "/" in a .NET custom format
        /// becomes the culture's date separator, and the Replace turns a dash separator back into a
        /// slash. EXPIRATION_DAY reads the first due-day entry, so that list needs at least one
        /// item. The invoices travel as one JSON string.
        /// </summary>
        private void PrepareBundle(GetDebtsParcelOptionsBodyBR_TORNERO body)
        {
            bundle = new Bundle();
            bundle.PutString("TOTAL_DEBT", body.TotalDeuda);
            bundle.PutString("TOTAL_NEGOTIABLE", body.TotalNegociable);
            bundle.PutString("MIN_QUOTES", body.CantidadCuotaMin);
            bundle.PutString("MAX_QUOTES", body.CantidadCuotaMax);
            bundle.PutString("MIN_INPUT", body.ValorEntradaMin);
            bundle.PutString("MAX_INPUT", body.ValorEntradaMax);
            bundle.PutString("EXPIRATION_DATE", DateTime.Now.AddDays(1).ToString("dd/MM/yyyy").Replace("-", "/"));
            bundle.PutString("EXPIRATION_DAY", body.ListaVencimientoCuotas[0].DiaVencimientoCuota);
            bundle.PutString("PARCEL_INVOICE", JsonConvert.SerializeObject(body.ListaFacturas));
            bundle.PutString("INPUT_VALUE", "");
            bundle.PutInt("QUOTES", 0);
        }

        /// <summary>
        /// Sends the bundle from the most recent ShowDebtDivision call to the installment options
        /// step.
        /// </summary>
        public void GoToNextStep()
        {
            Navigate(Resource.Id.action_StepOneSelectDebts_to_InstallmentOptions)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Enables the back button and shows the component's failure state.
        /// </summary>
        public void ShowRetryError()
        {
            viewStateComponent
                .ActivateBackButton()
                .ShowFailState();
        }

        /// <summary>
        /// Each known code shows a finish screen with an exit button and no bottom navigation.
        /// "002", "003" and "VAL169" add a description, while "004" and "WITHOUT_DEBTS" show only a
        /// title. An unknown code shows no finish screen. Every code, known or not, ends in the
        /// success state.
        /// </summary>
        public void ShowFinishView(string code)
        {
            switch (code)
            {
                case "002":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.debt_division_finished_blocking_title))
                                .AddText(Resources.GetString(Resource.String.debt_division_finished_blocking_description), isImportant: false)
                                .AddExitButton()
                                .Show(withBottomNav: false);
                    break;
                case "003":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.debt_division_finished_plan_title))
                                .AddText(Resources.GetString(Resource.String.debt_division_finished_plan_description), isImportant: false)
                                .AddExitButton()
                                .Show(withBottomNav: false);
                    break;
                case "004":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.debt_division_finished_blocking_another_title))
                                .AddExitButton()
                                .Show(withBottomNav: false);
                    break;
                case "VAL169":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.debt_division_payment_not_possible_title))
                            .AddText(Resources.GetString(Resource.String.debt_division_payment_not_possible), isImportant: false)
                            .AddExitButton()
                            .Show(withBottomNav: false);
                    break;
                case "WITHOUT_DEBTS":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.debt_division_without_debts))
                            .AddExitButton()
                            .Show(withBottomNav: false);
                    break;
            }

            viewStateComponent.ShowSuccessState();
        }

        /// <summary>
        /// Lets the presenter release this view before the fragment's own teardown runs.
        /// </summary>
        public override void OnDestroy()
        {
            presenter.OnDestroy();
            base.OnDestroy();
        }

        public void NavigateToSslAlert() => NavigateToSslException(-1);
    }
}
