/*
 * Wires four option cards of the summary layout to navigation in the container it is given.
 * Receipts go to historical invoices, payment to historical payments, SOS to the no-light report
 * and consumption to historical consumption. The cards are found once at construction, and each
 * handler calls the container.
 */
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.MainView.IView;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.OtherOptions
{
    public class ResumeOtherOptions : BaseView
    {
        IResumeOptionsContainer view;
        private CardView receiptCardView;
        private CardView optionPaymentCardView;
        private CardView optionSOSCardView;
        private CardView optionCosumptionCardView;

        /// <summary>
        /// Finds the cards inside layoutView before attaching handlers, so layoutView must contain
        /// all four ids.
        /// </summary>
        public ResumeOtherOptions(View layoutView, IResumeOptionsContainer view )
        {
            this.view = view;
            FindViews(layoutView);
            SetFieldsEvents();
        }

        private void FindViews(View view)
        {
            receiptCardView = view.FindViewById<CardView>(Resource.Id.receiptCardView);
            optionPaymentCardView = view.FindViewById<CardView>(Resource.Id.optionPaymentCardView);
            optionSOSCardView = view.FindViewById<CardView>(Resource.Id.optionSOSCardView);
            optionCosumptionCardView = view.FindViewById<CardView>(Resource.Id.optionCosumptionCardView);
        }

        private void SetFieldsEvents()
        {
            receiptCardView.Click += (s, e) => {
                view?.NavigateToHistoricalInvoice();
            };

            optionPaymentCardView.Click += (s, e) => {
                view?.NavigateToHistoricalPayment();
            };

            optionSOSCardView.Click += (s, e) => {
                view?.NavigateToReportNoLight();
            };

            optionCosumptionCardView.Click += (s, e) => {
                view?.NavigateToHistoricalConsumption();
            };
        }



        /// <summary>
        /// Clearing the container turns later card clicks into no-ops through the null-conditional
        /// calls.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }
    }
}
