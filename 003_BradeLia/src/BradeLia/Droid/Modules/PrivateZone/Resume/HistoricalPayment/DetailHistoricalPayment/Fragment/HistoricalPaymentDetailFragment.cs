/*
 * Shows the detail of one past payment. Amount, reference, expiration and payment date come
 * straight from the fragment arguments, while the client number and address come from the
 * presenter through SetViewElementsDetail. On view creation the presenter is built and its
 * LoadData runs through the view-state component. SetViewElementsDetail fills every field and then
 * shows success, while ShowRetryError shows the fail state.
 */
using System;

using Android.App;
using Android.Views;
using Android.Widget;

using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.IView;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.Presenter;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.Fragment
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


        public override int ProvideLayoutId()
        {
            return Resource.Layout.historical_payment_detail_fragment;
            
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Created before the presenter's LoadData is handed to ExecuteMethod below.
            this.presenter = new HistoricalPaymentDetailPresenter(this);
            SetNavController(view);
            ShowBottomNav(false);
            Toolbar();
            viewStateComponent.ExecuteMethod(presenter.LoadData);
        }

        public override void FindViews(View view)
        {
                 
             customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.layoutCustomToolbar);
                   viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.view_state_component);

            historicalPaymentDetailNumberClient = view.FindViewById<TextView>(Resource.Id.historicalPaymentDetailNumberClient);
            historicalPaymentDetailAdressUser = view.FindViewById<TextView>(Resource.Id.historicalPaymentDetailAdressUser);
            historicalPaymentDetailValue = view.FindViewById<TextView>(Resource.Id.historicalPaymentDetailValue);
            historicalPaymentDetailDateReferency = view.FindViewById<TextView>(Resource.Id.historicalPaymentDetailDateReferency);
            historicalPaymentDetailExpiration = view.FindViewById<TextView>(Resource.Id.historicalPaymentDetailExpiration);
            historicalPaymentDetailDatePayment = view.FindViewById<TextView>(Resource.Id.historicalPaymentDetailDatePayment);
        }

        private void Toolbar() {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.history_payment));
        }
        /// <summary>
        /// The code is shown after the localized client-number label and a space; the address is
        /// shown as given.
        /// </summary>
        public void SetViewElementsDetail(string codigo, string dir)
        {
            historicalPaymentDetailNumberClient.Text = Resources.GetString(Resource.String.history_number_client)+" "+ codigo;

            historicalPaymentDetailAdressUser.Text = dir;

            // Only the amount is formatted as currency; the reference and expiration arguments are
            // shown exactly as passed.
            historicalPaymentDetailValue.Text = CurrencyUtils.FormattedCurrency(Arguments.GetString("AMOUNT"));

            historicalPaymentDetailDateReferency.Text = Arguments.GetString("REFERENCE");

            historicalPaymentDetailExpiration.Text =  Arguments.GetString("EXPIRE");

            // A missing or empty "PAYMENT" argument shows "-".
            historicalPaymentDetailDatePayment.Text = String.IsNullOrEmpty(Arguments.GetString("PAYMENT")) ? "-" : Arguments.GetString("PAYMENT");


            // The success state is switched on only after every field has been written.
            this.viewStateComponent.ShowSuccessState();
        }

        /// <summary>
        /// Unlike the invoice detail screen, this only switches to the fail state and leaves the
        /// back button as it is.
        /// </summary>
        public void ShowRetryError()
        {
            viewStateComponent.ShowFailState();
        }

        public override void OnDestroy()
        {
            // Lets the presenter clean up before the base fragment is destroyed.
            this.presenter.OnDestroy();
            base.OnDestroy();
        }

        public void NavigateToSslAlert() {
            NavigateToSslException(-1);
        }
    }
}
