/*
 * Drives a debt summary card that shows exactly one of several panels at a time: a loading
 * animation, a retry card, a no-debt message, a single-debt breakdown or a multi-debt total. The
 * constructor binds the widgets, wires the buttons and then creates the presenter.
 * InitResumeInfoDebts or the retry button asks the presenter to read the stored supply, and the
 * presenter calls back one of the Show methods. Payment and history navigation are forwarded to
 * the container, which OnDestroy releases together with the presenter.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Common.functions;
using Data.models.Response.Supply.Retrive;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.InfoDebts.IView;
using BradeLia.Droid.Modules.PrivateZone.Resume.InfoDebts.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Resume.MainView.IView;
using BradeLia.Droid.Modules.Utils;
using Java.Lang;
using System;
using System.Linq;
using System.Text;
using Microsoft.IdentityModel.Tokens;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.InfoDebts.Component
{
    public class ResumeInfoDebts : BaseView, IResumeInfoDebtsView
    {
        /// <summary>
        /// Used to resolve string resources; some calls reach it through ?. and others do not, so a
        /// null context fails only in some branches.
        /// </summary>
        Context context;
        /// <summary>
        /// Receives navigation requests; it is set to null in OnDestroy, so every later call
        /// through view?. does nothing.
        /// </summary>
        IResumeInfoDebtsContainer view;
        /// <summary>
        /// Created last in the constructor; the click handlers read it only when a button is
        /// pressed, so wiring them before it exists is harmless.
        /// </summary>
        ResumeInfoDebtsPresenter presenter;
        // Resume Debts LinearLayout
        private LinearLayout resumeDebtsOneDebtLinearLayout;
        private LinearLayout resumeDebtsMultiDebtsLinearLayout;
        private TextView resumeDebtsCutDateTextView;
        private LinearLayout resumeDebtsNotDebtsLinearLayout;
        private LinearLayout resumeDebtsRetryLinearLayout;
        private LinearLayout resumeDebtsLottieLinearLayout;
        private TextView resumeDebtsBillingPeriodTextView;
        private TextView resumeDebtTotalAmountTextView;
        private TextView resumeDebtsMultiDebtsAumountTextView;
        private TextView resumeDebtsMultiDebtsQuantityTextView;
        private TextView resumeDebtsConsumptionTextView;
        private TextView resumeDebtsReadingDateTextView;
        private TextView resumeDebtsExpirationDateTextView;
        private TextView resumeDebtsNotDebtsTextView;
        private ImageView resumeDebtsConsumptionImageView;
        private TextView resumeDebtTextConsumptionTextView;
        private View resumeDebtSeparatorView;
        private AndroidX.AppCompat.Widget.AppCompatButton resumeDebtsPayButton;
        private AndroidX.AppCompat.Widget.AppCompatButton resumeDebtsRetryButton;
        private AndroidX.AppCompat.Widget.AppCompatButton resumeDebtsPaymentsButton;

        public ResumeInfoDebts(Context context, View layoutView, IResumeInfoDebtsContainer view)
        {
            this.context = context;
            this.view = view;
            FindViews(layoutView);
            SetFieldsEvents();
            presenter = new ResumeInfoDebtsPresenter(this);
        }

        /// <summary>
        /// Here the parameter named view is the inflated layout, not the container field of the
        /// same name; every widget is looked up by id inside it.
        /// </summary>
        private void FindViews(View view)
        {
            resumeDebtsOneDebtLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.resume_info_debts_one_debt_linear_layout);

            resumeDebtsBillingPeriodTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_billing_period_text_view);
            resumeDebtTotalAmountTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_total_amount_text_view);
            resumeDebtsConsumptionTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_consumption_text_view);
            resumeDebtsReadingDateTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_reading_date_text_view);
            resumeDebtsExpirationDateTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_expiration_date_text_view);
            resumeDebtsConsumptionImageView = view.FindViewById<ImageView>(Resource.Id.resume_debts_consumption_imageView);
            resumeDebtTextConsumptionTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_consumption_text_text_view);
            resumeDebtSeparatorView = view.FindViewById<View>(Resource.Id.resume_info_debts_separator_view);
            // Multi debt
            resumeDebtsMultiDebtsLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.resume_debts_multi_debts_linear_layout);

            resumeDebtsMultiDebtsAumountTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_multi_debts_amount_text_view);
            resumeDebtsMultiDebtsQuantityTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_multi_debts_quantity_text_view);
            resumeDebtsCutDateTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_cut_date_text_view);
            //Not debts
            resumeDebtsNotDebtsLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.resume_debts_not_debts_linear_layout);
            resumeDebtsNotDebtsTextView = view.FindViewById<TextView>(Resource.Id.resume_debts_not_debts_title_txt_view);
            resumeDebtsRetryLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.resume_debts_retry_linear_layout);
            // Lottie
            resumeDebtsLottieLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.resume_debt_timeline_lottie);
            // Buttons
            resumeDebtsPayButton = view.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.resume_info_debts_pay_button);
            resumeDebtsRetryButton = view.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.resume_debt_try_again_button);
            resumeDebtsPaymentsButton = view.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.resume_debts_get_list_payment_button);
        }

        /// <summary>
        /// Adds one handler per button; the pay button goes through the presenter, which calls back
        /// NavigateToPayment with false, while the payments button goes straight to the container.
        /// </summary>
        private void SetFieldsEvents()
        {
            resumeDebtsPayButton.Click += (c, e) =>
            {
                // The analytics event is sent before navigation starts, so it is recorded even if
                // the presenter has already been released.
                AdobeHelper.TrackEvent(false, "payment-start");
                presenter.NavigateToPayment();
            };
            resumeDebtsRetryButton.Click += (c, e) =>
            {
                // Passing true makes the presenter read the stored supply again; with false it
                // would only show the loading panel.
                presenter.GetDebts(true);
            };
            resumeDebtsPaymentsButton.Click += (c, e) =>
            {
                view?.NavigateToHistoricalPayment();
            };
        }

        /// <summary>
        /// The value is passed to the presenter as its flag, so false leaves the card on the
        /// loading animation with no data shown.
        /// </summary>
        public void InitResumeInfoDebts(bool success)
        {
            presenter.GetDebts(success);
        }

        /// <summary>
        /// Only the retry panel stays visible; the one-debt, multi-debt, no-debt, loading and
        /// pay-button views are all hidden.
        /// </summary>
        public void ShowErrorDebt()
        {
            resumeDebtsOneDebtLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsMultiDebtsLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsNotDebtsLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsPayButton.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsRetryLinearLayout.Visibility = Android.Views.ViewStates.Visible;
            resumeDebtsLottieLinearLayout.Visibility = Android.Views.ViewStates.Gone;
        }

        /// <summary>
        /// The loading animation is the only panel left visible; the presenter shows it before it
        /// reads any data.
        /// </summary>
        public void ShowLoading()
        {
            resumeDebtsOneDebtLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsMultiDebtsLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsPayButton.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsNotDebtsLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsRetryLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsLottieLinearLayout.Visibility = Android.Views.ViewStates.Visible;
        }

        public void ShowNoDebt(string paymentDate, string paymentPlace)
        {
            // The presenter sends an empty place when no last payment place is stored, so in that
            // case this shows the retry card and not the no-debt message.
            if (paymentDate.IsNullOrEmpty() || paymentPlace.IsNullOrEmpty())
            {
                ShowErrorDebt();
                return;
            }

            // Both the date and the place text, which already carries its own leading separator,
            // are inserted into the resource string in that order.
            resumeDebtsNotDebtsTextView.Text = context.GetString(Resource.String.utility_service_not_debts_message, paymentDate, paymentPlace);
            resumeDebtsPayButton.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsPaymentsButton.Visibility = Android.Views.ViewStates.Visible;
            // The multi debt layout is hidden here too, so an earlier multi debt state does not stay
            // visible next to this one.
            resumeDebtsOneDebtLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsMultiDebtsLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsNotDebtsLinearLayout.Visibility = Android.Views.ViewStates.Visible;
            resumeDebtsRetryLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsLottieLinearLayout.Visibility = Android.Views.ViewStates.Gone;
        }

        /// <summary>
        /// Each optional field is hidden when its source value is empty. Any exception raised while
        /// filling the fields reaches the presenter's catch and ends in the retry card.
        /// </summary>
        public void ShowOneDebt(ListaInformacionSuministroBR_RIO item)
        {
            if (item.PeriodoFacturacion.IsNullOrEmpty())
            {
                resumeDebtsBillingPeriodTextView.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                // Expects a range split by an en dash, for example "23/01 – 23/03" gives "23/01"
                // and "23/03". Each side is converted from yy/MM to MMM/yy and the two are joined
                // with a plain hyphen.
                string[] dates = item.PeriodoFacturacion.Split("–");
                string date1 = ValidationUtility.ConvertDateStringToEspecificFormatBR(dates[0].Trim(), "yy/MM", "MMM/yy");
                string date2 = ValidationUtility.ConvertDateStringToEspecificFormatBR(dates[1].Trim(), "yy/MM", "MMM/yy");

                resumeDebtsBillingPeriodTextView.Text = context?.Resources?.GetString(Resource.String.resume_debts_billing_period, $"{date1} - {date2}");
            }

            resumeDebtTotalAmountTextView.Text = CurrencyUtils.FormattedCurrency(item.TotalBalance);

            // The consumption value, its icon, its label and the separator are hidden together, so
            // no leftover icon or divider appears without a value.
            if (item.ConsumoUltimoPeriodo.IsNullOrEmpty())
            {
                resumeDebtsConsumptionTextView.Visibility = Android.Views.ViewStates.Gone;
                resumeDebtsConsumptionImageView.Visibility = Android.Views.ViewStates.Gone;
                resumeDebtTextConsumptionTextView.Visibility = Android.Views.ViewStates.Gone;
                resumeDebtSeparatorView.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                // The raw value goes through NumberFormat.StringToDecimal, and the
                // monthly-consumption label is appended after a space.
                resumeDebtsConsumptionTextView.Text = $"{NumberFormat.StringToDecimal(item.ConsumoUltimoPeriodo)} {context.Resources.GetString(Resource.String.resume_debt_mouth_consumption)}";
            }

            if (item.FechaLectura.IsNullOrEmpty())
            {
                resumeDebtsReadingDateTextView.Visibility = Android.Views.ViewStates.Gone;

            }
            else
            {
                // The stored date string is parsed to a date and then rendered as day and month
                // only before being inserted into the resource text.
                resumeDebtsReadingDateTextView.Text = context?.Resources
                        ?.GetString(Resource.String.resume_debts_reading_date, ValidationUtility.FormatDateToStringOnlyDaysAndMonths(ValidationUtility.FormatStringToDate(item.FechaLectura)));
            }

            if (item.FechaVencimiento.IsNullOrEmpty())
            {
                resumeDebtsExpirationDateTextView.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                resumeDebtsExpirationDateTextView.Text = context?.Resources
                        ?.GetString(Resource.String.resume_debts_expiration_date, ValidationUtility.FormatDateToStringOnlyDaysAndMonths(ValidationUtility.FormatStringToDate(item.FechaVencimiento)));
            }

            // A debt is due, so the pay button is shown and the payment-history button is hidden;
            // the other panels are hidden so only this one remains.
            resumeDebtsPayButton.Visibility = Android.Views.ViewStates.Visible;
            resumeDebtsPaymentsButton.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsOneDebtLinearLayout.Visibility = Android.Views.ViewStates.Visible;
            resumeDebtsMultiDebtsLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsNotDebtsLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsRetryLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsLottieLinearLayout.Visibility = Android.Views.ViewStates.Gone;
        }

        public void ShowMultiDebt(ListaInformacionSuministroBR_RIO item)
        {
            resumeDebtsMultiDebtsAumountTextView.Text = CurrencyUtils.FormattedCurrency(item.TotalBalance);
            // The quantity text is built from the number of bills in ListaFacturasAPagar, which
            // the presenter only sends here when there is more than one.
            resumeDebtsMultiDebtsQuantityTextView.Text = context.GetString(Resource.String.resume_debts_multi_debts_quantity, item.ListaFacturasAPagar.Count);

            resumeDebtsPayButton.Visibility = Android.Views.ViewStates.Visible;
            resumeDebtsPaymentsButton.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsOneDebtLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsMultiDebtsLinearLayout.Visibility = Android.Views.ViewStates.Visible;
            resumeDebtsNotDebtsLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsRetryLinearLayout.Visibility = Android.Views.ViewStates.Gone;
            resumeDebtsLottieLinearLayout.Visibility = Android.Views.ViewStates.Gone;
        }
        /// <summary>
        /// The presenter is released first, then the container, so late callbacks and clicks find
        /// null references and do nothing.
        /// </summary>
        public override void OnDestroy()
        {
            presenter.OnDestroy();
            view = null;
        }
        /// <summary>
        /// Called by the presenter, which always passes false.
        /// </summary>
        public void NavigateToPayment(bool showSuppliesList)
        {
            view?.NavigateToPayment(showSuppliesList);
        }
    }
}
