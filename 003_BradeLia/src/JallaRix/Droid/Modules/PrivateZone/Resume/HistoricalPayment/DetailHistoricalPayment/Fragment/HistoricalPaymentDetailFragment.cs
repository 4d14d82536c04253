/*
 * Shows the detail of one historical payment. OnViewCreated creates the presenter and runs its
 * LoadData through the view-state component. The presenter calls back SetViewElementsDetail with
 * the supply code and address, or ShowRetryError when there is no supply. Amount, reference,
 * expiry and payment date are not loaded by the presenter. They are read from the fragment
 * Arguments under the keys AMOUNT, REFERENCE, EXPIRE and PAYMENT, so whoever navigates here must
 * supply them. OnDestroy tells the presenter to drop its view before the base teardown runs.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using System;

using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Resources;
using JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.Presenter;
using Data.models.Home;
using Data.models.Response.Invoice.Retrieve;
using JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.IView;
using JallaRix.Droid.Modules.Utils;
using JallaRix.Droid.Modules.Core;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.Fragment
{
    public class HistoricalPaymentDetailFragment : BaseFragment, IHistoricalPaymentDetailView
    {
        private ViewStateComponent viewStateComponent;
        private CustomToolbar customtoolbar;
        private HistoricalPaymentDetailPresenter presenter;

        private TextView historicalPaymentDetailNumberClient; 
        private TextView historicalPaymentDetailAdressUser; 
        private TextView historicalPaymentDetailValue;
        private TextView historicalPaymentDetailDateReferency;
        private TextView historicalPaymentDetailExpiration;
        private TextView historicalPaymentDetailDatePayment;


        /// <summary>
        /// The ids looked up in FindViews must exist in this layout.
        /// </summary>
        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_historical_payments_detail;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            presenter = new HistoricalPaymentDetailPresenter(this);
            SetNavController(view);
            ShowBottomNav(false);
            Toolbar();

            viewStateComponent.ExecuteMethod(presenter.LoadData);
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);

            historicalPaymentDetailNumberClient = view.FindViewById<TextView>(Resource.Id.historical_payment_number_client);
            historicalPaymentDetailAdressUser = view.FindViewById<TextView>(Resource.Id.historical_payment_adress_user);
            historicalPaymentDetailValue = view.FindViewById<TextView>(Resource.Id.historical_payment_detail_value);
            historicalPaymentDetailDateReferency = view.FindViewById<TextView>(Resource.Id.historical_payment_detail_date_referency);
            historicalPaymentDetailExpiration = view.FindViewById<TextView>(Resource.Id.historical_payment_detail_expiration);
            historicalPaymentDetailDatePayment = view.FindViewById<TextView>(Resource.Id.historical_payment_detail_date_payment);
        }

        private void Toolbar()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.txt_paymentHistorical));
        }

        public void SetViewElementsDetail(string codigo, string dir)
        {
            // The localized client label, a space, then the supply code; a null code leaves just
            // the label and the space.
            historicalPaymentDetailNumberClient.Text= Resources.GetString(Resource.String.txt_historical_payment_client)+" "+ codigo ;
            historicalPaymentDetailAdressUser.Text = dir ;
            // The stored amount string is formatted by CurrencyUtils. Reference and expiry on the
            // next lines are shown as given, even when empty.
            historicalPaymentDetailValue.Text = CurrencyUtils.FormattedCurrency(Arguments.GetString("AMOUNT"));
            historicalPaymentDetailDateReferency.Text = Arguments.GetString("REFERENCE");
            historicalPaymentDetailExpiration.Text = Arguments.GetString("EXPIRE");
            // A missing or empty payment date is shown as "-".
            historicalPaymentDetailDatePayment.Text = string.IsNullOrEmpty(Arguments.GetString("PAYMENT")) ? "-" : Arguments.GetString("PAYMENT");

            // The success state is switched on only after every field has been filled.
            viewStateComponent.ShowSuccessState();
        }

        public void ShowRetryError()
        {
            viewStateComponent.ShowFailState();
        }

        public override void OnDestroy()
        {
            // The presenter clears its view reference here, so no callback reaches this fragment
            // after it is destroyed.
            this.presenter.OnDestroy();
            base.OnDestroy();
        }
    }
}
