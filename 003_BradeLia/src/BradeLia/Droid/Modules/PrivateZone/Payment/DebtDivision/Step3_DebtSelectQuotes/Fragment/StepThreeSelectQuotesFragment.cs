/*
 * Runs the step where the user enters an amount and picks a number of quotes. It reads limits and
 * earlier answers from the Arguments bundle and writes the user's answers back into it. Typing and
 * focus loss send the amount to StepThreeSelectQuotesPresenter for validation, and SetErrorInput
 * applies a result for the amount; quote taps from the pager arrive in OnClick. Both paths end in
 * ValidateForm, which enables the next button and opens the summary bottom sheet only when the
 * amount and a quote count are both valid. The next button passes the bundle to the presenter;
 * GoToNextStep, ShowFinishView and ShowRetryError are the view's responses, and the getters give
 * the presenter the bundle values and lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager.Widget;
using Data.models.Request.Debt.Update;
using Data.models.Response.Debt.Retrieve;
using BradeLia.Droid.Modules.Commons.CirclePageIndicator;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.Adapter;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.IView;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.Presenter;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.BottomSheet;
using Google.Android.Material.TextField;
using Newtonsoft.Json;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.Fragment
{
    public class StepThreeSelectQuotesFragment : BaseFragment, IStepThreeSelectQuotesView
    {
        private ViewStateComponent viewStateComponent;
        private CustomToolbar customtoolbar;
        private Bundle bundle;
        private StepThreeSelectQuotesPresenter presenter;
        private TextView debtDivisionTotalAmountTextView;
        private TextView minMaxValueTextView;
        private TextInputLayout quoteValueTextInputLayout;
        private TextInputEditText quoteValueTextInputEditText;
        private TextView inputValueResumeTextView;
        private TextView totalQuotesTextView;
        private AppCompatButton nextAppCompatButton;
        private StepthreeSelectQuotesPageAdapter adapter;
        private CirclePageIndicator quotesSelectorindicator;
        private ViewPager quotesSelectorViewPager;
        /// <summary>
        /// Read from MAX_QUOTES; it sets how many pages the quote pager gets and whether the page
        /// indicator is shown.
        /// </summary>
        private int maxQuotes;
        private decimal minValue;
        private decimal maxValue;
        /// <summary>
        /// Set only by SetErrorInput; ValidateForm requires it together with isValidQuotes.
        /// </summary>
        private bool isValidValue;
        /// <summary>
        /// Becomes true on the first quote tap or on a restored QUOTES value, and is never reset
        /// here.
        /// </summary>
        private bool isValidQuotes;
        /// <summary>
        /// Stays 0 until OnClick runs; it is what SendDataCuotes passes to the presenter.
        /// </summary>
        private int quotesSelected;
        /// <summary>
        /// Rebuilt by SetCorrelativos and handed out by reference through the getters near the end.
        /// </summary>
        private List<CorrelativoFacturaBR_RIO> ListCorrelativoFactura = new List<CorrelativoFacturaBR_RIO>();
        private List<CorrelativoReFacturaBR_RIO> ListCorrelativoReFactura = new List<CorrelativoReFacturaBR_RIO>();
        private BottomSheetBehavior bottomSheetBehavior;
        private ImageView closeBottomSheet;
        private Commons.FinishProcess.FinishProcess finishProcessComponent;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_step_three_select_quotes;
        }

        /// <summary>
        /// FindViews must come first because later steps use the views. The presenter must exist
        /// before the field events can fire. GetExtras must precede SetTexts and SetUpViewPager,
        /// which read bundle and maxQuotes. GetViewEditParcel runs last so that restored values
        /// pass through the events and OnClick with the views and the pager ready.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            FindViews(view);
            presenter = new StepThreeSelectQuotesPresenter(this);
            ShowBottomNav(false);
            SetFieldEvents();
            GetExtras();
            SetTexts();
            SetUpViewPager();
            // Zero peek height while collapsed keeps the sheet out of view until ValidateForm
            // expands it.
            bottomSheetBehavior.SetPeekHeight(0, true);
            bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
            SetCorrelativos();
            GetViewEditParcel();
        }

        public override void FindViews(View view)
        {
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewState);
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            debtDivisionTotalAmountTextView = view.FindViewById<TextView>(Resource.Id.debtDivisionTotalAmountTextView);
            minMaxValueTextView = view.FindViewById<TextView>(Resource.Id.minMaxValueTextView);
            quoteValueTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.quoteValueTextInputLayout);
            quoteValueTextInputEditText = view.FindViewById<TextInputEditText>(Resource.Id.quoteValueTextInputEditText);
            inputValueResumeTextView = view.FindViewById<TextView>(Resource.Id.inputValueResumeTextView);
            totalQuotesTextView = view.FindViewById<TextView>(Resource.Id.totalQuotesTextView);
            nextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.nextAppCompatButton);
            quotesSelectorViewPager = view.FindViewById<ViewPager>(Resource.Id.quotesSelectorViewPager);
            quotesSelectorindicator = view.FindViewById<CirclePageIndicator>(Resource.Id.quotesSelectorindicator);
            bottomSheetBehavior = BottomSheetBehavior.From(view.FindViewById<FrameLayout>(Resource.Id.standard_bottom_sheet));
            closeBottomSheet = view.FindViewById<ImageView>(Resource.Id.closeBottomSheet);
            finishProcessComponent = view.FindViewById<Commons.FinishProcess.FinishProcess>(Resource.Id.finishProcessComponent);
        }

        private void GetExtras()
        {
            bundle = Arguments;
            // A missing or empty MAX_QUOTES becomes 0, which gives a pager with no pages; a
            // non-numeric value makes int.Parse throw FormatException.
            maxQuotes = int.Parse(!string.IsNullOrEmpty(bundle.GetString("MAX_QUOTES")) ? bundle.GetString("MAX_QUOTES") : "0");
            minValue = GetDecimalString(bundle.GetString("MIN_INPUT"));
            maxValue = GetDecimalString(bundle.GetString("MAX_INPUT"));
        }

        private void GetViewEditParcel()
        {
            // A non-empty INPUT_VALUE refills the field; assigning Text raises TextChanged, so the
            // restored amount is validated again.
            if (bundle.GetString("INPUT_VALUE") != "")
            {
                quoteValueTextInputEditText.Text = NumberFormat.StringWithTwoDecimal(bundle.GetString("INPUT_VALUE"));
            }
            // A stored QUOTES count is replayed through OnClick, which marks the quote choice
            // valid; 0 means no count was stored.
            if (bundle.GetInt("QUOTES") != 0)
            {
                OnClick(bundle.GetInt("QUOTES"));
            }
        }

        /// <summary>
        /// Formats the text with NumberFormat.StringWithTwoDecimal, then parses it with ',' as the
        /// decimal separator and no group separator. It depends on that helper returning
        /// comma-decimal text without grouping; other text makes decimal.Parse throw
        /// FormatException.
        /// </summary>
        public decimal GetDecimalString(string value)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            NumberFormatInfo nfi = (NumberFormatInfo)ci.NumberFormat.Clone();
            nfi.NumberGroupSeparator = "";
            nfi.NumberDecimalSeparator = ",";
            return decimal.Parse(NumberFormat.StringWithTwoDecimal(value), nfi);
        }

        private void SetTexts()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.accelerate_payment_of_the_debt));
            debtDivisionTotalAmountTextView.Text = CurrencyUtils.FormattedCurrency(bundle.GetString("TOTAL_DEBT"));
            minMaxValueTextView.Text = Resources.GetString(Resource.String.between_numbers, CurrencyUtils.FormattedCurrency(bundle.GetString("MIN_INPUT")), CurrencyUtils.FormattedCurrency(bundle.GetString("MAX_INPUT")));
        }

        private void SetCorrelativos()
        {
            // PARCEL_INVOICE holds a JSON array; each element adds one entry with the same
            // Correlativo to both lists, so the two lists stay equal in length and order.
            var DebtParcelList = JsonConvert.DeserializeObject<List<GetDebtsParcelOptionsListaFactura>>(bundle.GetString("PARCEL_INVOICE"));
            // Clearing first keeps a repeat call from duplicating entries.
            ListCorrelativoFactura.Clear();
            ListCorrelativoReFactura.Clear();

            foreach (var parcel in DebtParcelList)
            {
                ListCorrelativoFactura.Add(new CorrelativoFacturaBR_RIO()
                {
                    Correlativo = parcel.Correlativo
                });
                ListCorrelativoReFactura.Add(new CorrelativoReFacturaBR_RIO()
                {
                    Correlativo = parcel.Correlativo
                });
            }
        }

        private void SetFieldEvents()
        {
            quoteValueTextInputEditText.TextChanged += delegate (object c, Android.Text.TextChangedEventArgs e)
            {
                // Validates on every keystroke, not only on focus loss.
                presenter.ValidateValue(quoteValueTextInputEditText.Text);
            };

            quoteValueTextInputEditText.FocusChange += delegate (object c, View.FocusChangeEventArgs e)
            {
                // Focus loss validates the amount again; gaining focus collapses the summary sheet
                // while the field is being edited.
                if (!quoteValueTextInputEditText.HasFocus)
                {
                    presenter.ValidateValue(quoteValueTextInputEditText.Text);
                }
                else
                {
                    bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
                }
            };

            nextAppCompatButton.Click += delegate
            {
                viewStateComponent.ExecuteMethod(SendDataCuotes);
            };

            closeBottomSheet.Click += delegate (object c, EventArgs e)
            {
                bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
            };
        }

        private void SendDataCuotes()
        {
            // Sends the whole bundle together with the chosen quote count.
            presenter.CalculateCuote(bundle, quotesSelected);
        }

        public void SetErrorInput(bool isValid, string monto)
        {
            // Rewrites the field in two-decimal form and moves the cursor to its end. Assigning
            // Text here raises TextChanged, which calls ValidateValue again.
            quoteValueTextInputEditText.Text = NumberFormat.StringWithTwoDecimal(monto);
            quoteValueTextInputEditText.SetSelection(quoteValueTextInputEditText.Text.Length);
            isValidValue = isValid;
            presenter.SetStopRunning();
            if (isValid)
            {
                // A valid amount is saved as INPUT_VALUE, so GetEntrada and a later
                // GetViewEditParcel on this bundle see it.
                bundle.PutString("INPUT_VALUE", monto);
                quoteValueTextInputLayout.Error = null;
                inputValueResumeTextView.TextFormatted = TextUtils.HtmlText(Resources.GetString(Resource.String.format_input, CurrencyUtils.FormattedCurrency(monto)));
            }
            else
            {
                // An invalid amount clears both summary lines, and ValidateForm below disables the
                // button.
                quoteValueTextInputLayout.Error = Resources.GetString(Resource.String.error_generic_value);
                inputValueResumeTextView.Text = "";
                totalQuotesTextView.Text = "";
            }
            ValidateForm();
        }

        /// <summary>
        /// Example: a quote count has been tapped but the amount is invalid, so the button stays
        /// disabled and the sheet stays collapsed. Once a valid amount arrives, the button is
        /// enabled and the sheet opens showing quotesSelected.
        /// </summary>
        public void ValidateForm()
        {
            if (isValidQuotes && isValidValue)
            {
                nextAppCompatButton.Enabled = true;
                totalQuotesTextView.TextFormatted = TextUtils.HtmlText(Resources.GetString(Resource.String.parcels_at, quotesSelected));
                bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;
            }
            else
            {
                nextAppCompatButton.Enabled = false;
                bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
            }
        }

        private void SetUpViewPager()
        {
            adapter = new StepthreeSelectQuotesPageAdapter(ChildFragmentManager, maxQuotes, OnClick);
            quotesSelectorViewPager.Adapter = adapter;
            // The page indicator is attached only when a second page exists, that is, with more
            // than 12 quotes; otherwise it is hidden.
            if (maxQuotes > 12)
            {
                quotesSelectorindicator.SetViewPager(quotesSelectorViewPager);
                quotesSelectorindicator.RequestLayout();
                quotesSelectorindicator.Invalidate();
            }
            else
            {
                quotesSelectorindicator.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Each known code builds its own finish screen with a title, optional text and buttons; an
        /// unknown code builds none. ShowSuccessState runs in every case.
        /// </summary>
        public void ShowFinishView(string code)
        {
            switch (code)
            {
                case "002":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.title_finish_error_step4))
                        .AddText(Resources.GetString(Resource.String.finish_error_step3_ERR002), false)
                        .AddExitButton()
                        .Show(false);
                    break;

                case "003":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.title_finish_error_step4_003))
                        .AddText(Resources.GetString(Resource.String.finish_error_step3_ERR003), false)
                        .AddExitButton()
                        .Show(false);
                    break;

                case "004":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.title_finish_error_step4_004))
                        .AddExitButton()
                        .Show(false);
                    break;

                case "VAL169":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.finish_val169_step3_title))
                        .AddText(Resources.GetString(Resource.String.finish_val169_step3_subtitle), false)
                        .AddExitButton()
                        .Show(false);
                    break;

                case "ERR041":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.title_finish_error_step3_ERR041))
                        .AddText(Resources.GetString(Resource.String.finish_error_step3_ERR041), false)
                        .AddPrimaryButton(Resources.GetString(Resource.String.finish_payment_step3_tertiaryButton), NavigateSecondWay)
                        .AddExitButton()
                        .Show(false);
                    break;

                case "ERR040":
                case "ERR047":
                    finishProcessComponent.SetTitle(Resources.GetString(Resource.String.title_finish_error_step3))
                        .AddExitButton()
                        .Show(false);
                    break;
            }
            viewStateComponent.ShowSuccessState();
        }

        public void GoToNextStep(string valorCuota)
        {
            // QUOTES_AMOUNT is added to the same bundle, which is passed whole to the next step
            // along with every earlier key.
            bundle.PutString("QUOTES_AMOUNT", valorCuota);
            Navigate(Resource.Id.navigation_step_four_recalculate_quotes)
            .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
            .SetExtra(bundle)
            .Execute();
        }

        private void NavigateSecondWay()
        {
            Navigate(Resource.Id.navigation_step_one_begin_payment)
             .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
             .Execute();
        }

        public string GetEntrada()
        {
            // Returns the stored amount converted by NumberFormat.StringWithPoint, not the comma
            // form shown in the field.
            return NumberFormat.StringWithPoint(bundle.GetString("INPUT_VALUE"));
        }

        public string GetQuotes()
        {
            // Reads the QUOTES key from the bundle as text; the live selection in quotesSelected
            // reaches the presenter separately through CalculateCuote.
            return bundle.GetInt("QUOTES").ToString();
        }

        public string GetQuoteValue()
        {
            return bundle.GetString("QUOTES_AMOUNT");
        }

        public string GetVencimiento()
        {
            return bundle.GetString("EXPIRATION_DAY");
        }

        public List<CorrelativoFacturaBR_RIO> GetCorrelativoFactura()
        {
            return ListCorrelativoFactura;
        }

        public List<CorrelativoReFacturaBR_RIO> GetCorrelativoReFactura()
        {
            return ListCorrelativoReFactura;
        }

        public decimal GetMinValue()
        {
            return minValue;
        }

        public decimal GetMaxValue()
        {
            return maxValue;
        }

        public void ShowRetryError()
        {
            viewStateComponent.ActivateBackButton().ShowFailState();
        }

        /// <summary>
        /// Called for each pager tap and from GetViewEditParcel. If the pager takes focus, the
        /// amount field loses it and its FocusChange handler validates the amount.
        /// </summary>
        public void OnClick(int value)
        {
            quotesSelected = value;
            isValidQuotes = true;
            quotesSelectorViewPager.RequestFocus();
            ValidateForm();
        }

        public override void OnDestroy()
        {
            // The presenter is released before the base fragment tears down.
            presenter.OnDestroy();
            base.OnDestroy();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
