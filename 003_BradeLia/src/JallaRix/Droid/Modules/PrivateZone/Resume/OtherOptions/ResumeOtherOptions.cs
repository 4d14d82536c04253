/*
 * Wires the four option cards on the summary screen so that each one forwards its tap to a
 * navigation method of the IResumeOptionsContainer. The constructor finds the cards under the
 * given root and attaches the handlers. OnDestroy drops the container, after which taps do
 * nothing.
 */
using Android.Views;
using AndroidX.CardView.Widget;
using Data.models.Home;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Resume.MainView.IView;
using Common.functions;
using Java.Lang;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.OtherOptions
{
    public class ResumeOtherOptions : BaseView
    {

        private IResumeOptionsContainer view;

        private CardView receiptCardView;
        private CardView optionPaymentCardView;
        private CardView optionSOSCardView;
        private CardView optionCosumptionCardView;

        /// <summary>
        /// Views are found before events are attached, because SetFieldsEvents subscribes to the
        /// cards that FindViews looks up.
        /// </summary>
        public ResumeOtherOptions(View layoutView, IResumeOptionsContainer view)
        {
            this.view = view;
            FindViews(layoutView);
            SetFieldsEvents();
        }

        private void FindViews(View view)
        {
            receiptCardView = view.FindViewById<CardView>(Resource.Id.resumeOp_option_receipt_cardView);
            optionPaymentCardView = view.FindViewById<CardView>(Resource.Id.optionPaymentCardView);
            optionSOSCardView = view.FindViewById<CardView>(Resource.Id.optionSOSCardView);
            optionCosumptionCardView = view.FindViewById<CardView>(Resource.Id.optionCosumptionCardView);
        }

        private void SetFieldsEvents()
        {
            // Each handler uses view?. so that a tap after OnDestroy has cleared the container is
            // ignored.
            this.receiptCardView.Click += (c, e) =>
            {
                view?.NavigateToHistoricalInvoice();
            };
            this.optionPaymentCardView.Click += (c, e) =>
            {
                view?.NavigateToHistoricalPayment();
            };
            this.optionSOSCardView.Click += (c, e) =>
            {
                view?.NavigateToReportNoLight();
            };
            this.optionCosumptionCardView.Click += (c, e) =>
            {
                view?.NavigateToHistoricalConsumption();
            };
        }

        public override void OnDestroy()
        {
            view = null;
        }
    }
}
