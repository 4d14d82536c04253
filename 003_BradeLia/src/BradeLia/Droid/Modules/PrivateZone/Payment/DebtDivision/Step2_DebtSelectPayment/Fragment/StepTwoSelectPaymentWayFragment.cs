/*
 * Runs the second debt-division step, where the user ticks the single payment way before
 * continuing. OnViewCreated finds the views, wires the click handlers, keeps the navigation
 * arguments, shows the total debt and hides the bottom sheet. A checkbox tap goes through
 * OnCheckedPaymentWay to ValidateForm. ValidateForm switches the label font, the result text, the
 * next button, the bottom sheet and the PAYMENT_WAY entry in the arguments bundle together. The
 * next button forwards that same bundle to step three. GetExtras must run before SetTexts and
 * ValidateForm, which both read bundle.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.functions;
using Google.Android.Material.BottomSheet;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using Android.Content;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step2_DebtSelectPayment.Fragment
{
    public class StepTwoSelectPaymentWayFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;
        /// <summary>
        /// Taken from the app context rather than the fragment; ValidateForm needs it for the
        /// typefaces, so it is set before the first ValidateForm call.
        /// </summary>
        private Context context;
        /// <summary>
        /// Holds whatever Arguments returns. It carries TOTAL_DEBT in, gains or loses PAYMENT_WAY
        /// in ValidateForm, and is passed on unchanged to the next step.
        /// </summary>
        private Bundle bundle;

        private TextView debtDivisionTotalAmountTextView;

        private CheckBox firstPaymentWayCheckbox;
        private TextView firstPaymentWayTextView;
        private TextView paymentWayResultTextView;

        private AppCompatButton nextAppCompatButton;
        private BottomSheetBehavior bottomSheetBehavior;
        /// <summary>
        /// Mirrors the checkbox state after the last tap; false until the first tap.
        /// </summary>
        private bool isValidPaymentMethod;
        private string paymentMethod;
        private ImageView closeBottomSheet;

        // Methods
        public override int ProvideLayoutId()
        {
            return Resource.Layout.layout_debt_second_step;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetNavController(view);
            FindViews(view);
            ShowBottomNav(false);

            context = Xamarin.Essentials.Platform.AppContext;

            SetFieldEvents();
            GetExtras();
            SetTexts();

            // A peek height of zero makes the collapsed sheet fully hidden rather than showing a
            // strip.
            bottomSheetBehavior.SetPeekHeight(0, true);

            bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;

            // On first display isValidPaymentMethod is still false, so this hides the sheet, uses
            // the light font, disables the button and clears any PAYMENT_WAY left in the
            // arguments.
            ValidateForm();

        }

        private void GetExtras()
        {
            bundle = Arguments;
        }


        private void SetFieldEvents()
        {
            firstPaymentWayCheckbox.Click += (c, e) =>
            {
                // Click fires after the tap has toggled Checked, so OnCheckedPaymentWay reads the
                // new state.
                OnCheckedPaymentWay();
            };

            nextAppCompatButton.Click += (sender, args) =>
            {
                GoToNextStep();
            };

            closeBottomSheet.Click += (c, e) =>
            {
                // Closing the sheet only hides it; the checkbox, the enabled button and
                // PAYMENT_WAY stay as they are.
                bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
            };

        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);

            debtDivisionTotalAmountTextView = view.FindViewById<TextView>(Resource.Id.debtDivisionTotalAmountTextView);

            firstPaymentWayCheckbox = view.FindViewById<CheckBox>(Resource.Id.firstPaymentWayCheckbox);
            firstPaymentWayTextView = view.FindViewById<TextView>(Resource.Id.firstPaymentWayTextView);
            paymentWayResultTextView = view.FindViewById<TextView>(Resource.Id.paymentWayResultTextView);

            nextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.nextAppCompatButton);
            bottomSheetBehavior = BottomSheetBehavior.From(view.FindViewById<Android.Widget.FrameLayout>(Resource.Id.bottomSheetPaymentWay));
            closeBottomSheet = view.FindViewById<ImageView>(Resource.Id.closeBottomSheet);
        }

        private void SetTexts()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.debt_division_select_payment_method_toolbar_title));
            // TOTAL_DEBT must already be in the arguments, as a string that CurrencyUtils formats.
            debtDivisionTotalAmountTextView.Text = CurrencyUtils.FormattedCurrency(bundle.GetString("TOTAL_DEBT"));
        }

        public void OnCheckedPaymentWay()
        {
            isValidPaymentMethod = firstPaymentWayCheckbox.Checked;
            // The method name is set on every tap, ticked or not; it is only used when the tick is
            // valid.
            paymentMethod = Resources.GetString(Resource.String.debt_division_select_payment_method_pix);

            ValidateForm();
        }

        public void ValidateForm()
        {
            if (isValidPaymentMethod)
            {
                firstPaymentWayTextView.Typeface = StringFormat.GetTypeFace(context, Typefaces.ROBERT_BLACK);
                // The format string receives the method name as its argument, and HtmlText renders
                // the markup in the result.
                paymentWayResultTextView.TextFormatted = TextUtils.HtmlText(Resources.GetString(Resource.String.debt_division_select_payment_email_conf, paymentMethod));
                // The else branch disables the button again when the box is unticked.
                nextAppCompatButton.Enabled = isValidPaymentMethod;
                // Written only while the box is ticked, so step three receives PAYMENT_WAY only
                // when the button is enabled.
                bundle.PutString("PAYMENT_WAY", paymentMethod);
                bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;
            }
            else
            {
                bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
                firstPaymentWayTextView.Typeface = StringFormat.GetTypeFace(context, Typefaces.ROBERT_LIGHT);
                nextAppCompatButton.Enabled = false;
                bundle.Remove("PAYMENT_WAY");
            }
        }

        private void GoToNextStep()
        {
            // Reached only from the next button, which ValidateForm enables only while a payment
            // way is ticked.
            Navigate(Resource.Id.nav_debt_division_3)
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
