/*
 * Lets the user pick the payment way for a debt division and carries the choice forward in the
 * argument bundle. OnViewCreated wires the views and click handlers, takes Arguments as the shared
 * bundle, shows the total debt, hides the bottom sheet and runs ValidateForm once. From then on,
 * each checkbox tap goes through OnCheckedPaymentWay into ValidateForm. ValidateForm switches the
 * sheet, font weight, Next button and PAYMENT_WAY entry together. Next opens the validation screen
 * with that same bundle.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Utils;
using Google.Android.Material.BottomSheet;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step2_DebtSelectPayment.Fragment
{
    public class StepTwoSelectPaymentWayFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;
        private Context context;
        /// <summary>
        /// Holds the object returned by Arguments. ValidateForm writes or removes PAYMENT_WAY in
        /// it, and GoToNextStep forwards it, so every extra from earlier steps travels on too.
        /// </summary>
        private Bundle bundle;

        private TextView debtDivisionTotalAmountTextView;
        private CheckBox firstPaymentWayCheckbox;
        private TextView firstPaymentWayTextView;
        private TextView paymentWayResultTextView;
        private AppCompatButton nextAppCompatButton;
        private BottomSheetBehavior bottomSheetBehavior;
        /// <summary>
        /// Mirrors the checkbox after each tap and starts false on a new instance, so the first
        /// ValidateForm call takes the unselected branch.
        /// </summary>
        private bool isValidPaymentMethod;
        /// <summary>
        /// Set on every tap, whether the box was checked or cleared, but stored in the bundle only
        /// while checked.
        /// </summary>
        private string paymentMethod;

        private ImageView closeBottomSheet;

        public override int ProvideLayoutId() => Resource.Layout.fragment_debt_step_two;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            FindViews(view);
            ShowBottomNav(false);
            // Used only for typeface loading in ValidateForm, so it has to be set before the call
            // at the end of this method.
            context = Xamarin.Essentials.Platform.AppContext;
            SetFieldEvents();
            // Must run before SetTexts and ValidateForm, which call methods on bundle directly, so
            // this screen relies on being given arguments.
            GetExtras();
            SetTexts();
            // A peek height of 0 makes the collapsed sheet fully hidden until ValidateForm expands
            // it.
            bottomSheetBehavior.SetPeekHeight(0, true);
            bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;

            ValidateForm();
        }

        private void GetExtras()
        {
            bundle = Arguments;
        }

        private void SetFieldEvents()
        {
            // Click fires on user taps only, so setting Checked from code would not reach
            // OnCheckedPaymentWay.
            firstPaymentWayCheckbox.Click += (c, e) => OnCheckedPaymentWay();
            nextAppCompatButton.Click += (object sender, System.EventArgs args) => GoToNextStep();
            // Closing only collapses the sheet; the checkbox, Next button and PAYMENT_WAY keep
            // their state.
            closeBottomSheet.Click += (c, e) => bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.CustomToolbar);
            debtDivisionTotalAmountTextView = view.FindViewById<TextView>(Resource.Id.debtDivisionTotalAmountTextView);
            firstPaymentWayCheckbox = view.FindViewById<CheckBox>(Resource.Id.firstPaymentWayCheckbox);
            firstPaymentWayTextView = view.FindViewById<TextView>(Resource.Id.firstPaymentWayTextView);
            paymentWayResultTextView = view.FindViewById<TextView>(Resource.Id.paymentWayResultTextView);
            nextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.nextAppCompatButton);
            bottomSheetBehavior = BottomSheetBehavior.From((FrameLayout)view.FindViewById(Resource.Id.debtDivisonBottomSheet));
            closeBottomSheet = view.FindViewById<ImageView>(Resource.Id.closeBottomSheet);
        }

        private void SetTexts()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.debt_division_toolbar_title_text));
            // TOTAL_DEBT is read as a string left by the previous step; the bundle keeps that raw
            // value while the view shows the formatted one.
            debtDivisionTotalAmountTextView.Text = CurrencyUtils.FormattedCurrency(bundle.GetString(ParametersKeys.TOTAL_DEBT));

        }

        public void OnCheckedPaymentWay()
        {

            isValidPaymentMethod = firstPaymentWayCheckbox.Checked;
            paymentMethod = Resources.GetString(Resource.String.debt_division_select_payment_way_checkbox_text);
            ValidateForm();
        }

        public void ValidateForm()
        {
            if (isValidPaymentMethod)
            {
                firstPaymentWayTextView.Typeface = StringFormat.GetTypeFace(context, Typefaces.ROBERT_BLACK);
                // Fills the result string's placeholder with paymentMethod and renders it as HTML.
                paymentWayResultTextView.TextFormatted = TextUtils.HtmlText(Resources.GetString(Resource.String.debt_division_step_two_payment_way_result_text, paymentMethod));
                // Next is enabled while a method is checked and disabled once the box is cleared.
                nextAppCompatButton.Enabled = isValidPaymentMethod;
                // PAYMENT_WAY is stored only while a method is checked; unchecking removes it from
                // the bundle.
                bundle.PutString(ParametersKeys.PAYMENT_WAY, paymentMethod);
                bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;
            }
            else
            {
                bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
                firstPaymentWayTextView.Typeface = StringFormat.GetTypeFace(context, Typefaces.ROBERT_LIGHT);
                nextAppCompatButton.Enabled = isValidPaymentMethod;
                bundle.Remove(ParametersKeys.PAYMENT_WAY);
            }
        }

        private void GoToNextStep()
        {

            // Next is enabled only while a method is checked, so the bundle sent on holds
            // PAYMENT_WAY next to TOTAL_DEBT.
            Navigate(Resource.Id.fragmentDebtValidation)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
