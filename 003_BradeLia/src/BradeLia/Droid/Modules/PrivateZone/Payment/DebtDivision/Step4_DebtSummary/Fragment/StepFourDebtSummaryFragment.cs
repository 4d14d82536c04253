/*
 * Shows a summary of the down payment, due date and installments, all read from the arguments set
 * by the previous step. When the user accepts, it passes the same bundle on to the validation
 * step. OnViewCreated finds the views before wiring their handlers, and loads the arguments before
 * filling the text, because each later step needs what the earlier one set.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step4_DebtSummary.Fragment
{
    public class StepFourDebtSummaryFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;
        private Bundle bundle;

        private TextView debtDivisionSummaryTotalAmountTextView;
        private TextView debtDivisionSummaryMainTextTextView;
        private TextView debtDivisionSummaryOtherQuotesTextView;
        private AppCompatButton debtDivisionAcceptAppCompatButton;
        private TextView debtDivisionBackTextView;

        public override int ProvideLayoutId() => Resource.Layout.fragment_step_four_debt_summary;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            FindViews(view);
            ShowBottomNav(false);
            SetFieldEvents();
            GetExtras();
            SetUpTitle();
            SetContentInFields();
        }

        private void GetExtras()
        {
            bundle = Arguments;
        }

        private void SetFieldEvents()
        {
         
            // Back goes through the activity's back handling rather than an explicit navigation
            // call.
            debtDivisionBackTextView.Click += (sender, args) =>
            {
                Activity.OnBackPressed();
            };

            debtDivisionAcceptAppCompatButton.Click += (c, e) =>
           {
               GoToNextStep();
           };
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewState);

            debtDivisionSummaryTotalAmountTextView = view.FindViewById<TextView>(Resource.Id.debtDivisionSummaryTotalAmountTextView);
            debtDivisionSummaryMainTextTextView = view.FindViewById<TextView>(Resource.Id.debtDivisionSummaryMainTextTextView);
            debtDivisionSummaryOtherQuotesTextView = view.FindViewById<TextView>(Resource.Id.debtDivisionSummaryOtherQuotesTextView);
            debtDivisionAcceptAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.debtDivisionAcceptAppCompatButton);
            debtDivisionBackTextView = view.FindViewById<TextView>(Resource.Id.debtDivisionBackTextView);
        }
        private void SetUpTitle()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.transaction_title));
        }

        public void SetContentInFields()
        {
            // INPUT_VALUE goes through NumberFormat.StringWithPoint before currency formatting,
            // while QUOTES_AMOUNT is formatted as stored. A missing key gives null for the strings
            // and 0 for QUOTES.
            debtDivisionSummaryTotalAmountTextView.Text = CurrencyUtils.FormattedCurrency(NumberFormat.StringWithPoint(bundle.GetString("INPUT_VALUE")));
            debtDivisionSummaryMainTextTextView.Text = Resources.GetString(Resource.String.debt_division_result_main_text, bundle.GetString("EXPIRATION_DATE"));
            debtDivisionSummaryOtherQuotesTextView.Text = Resources.GetString(Resource.String.debt_division_result_main_quotes, bundle.GetInt("QUOTES"), CurrencyUtils.FormattedCurrency(bundle.GetString("QUOTES_AMOUNT")));
        }


        /// <summary>
        /// Forwards the bundle received from the earlier steps, so every key they stored reaches
        /// the validation step.
        /// </summary>
        private void GoToNextStep()
        {
            Navigate(Resource.Id.StepFiveDebtValidationFragment)
             .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
             .SetExtra(bundle)
             .Execute();
        }

        /// <summary>
        /// Shows the failure state with the back button enabled.
        /// </summary>
        public void ShowRetryError()
        {
            viewStateComponent
                .ActivateBackButton()
                .ShowFailState();
        }
        /// <summary>
        /// Only the base teardown runs, since this fragment holds no presenter.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
