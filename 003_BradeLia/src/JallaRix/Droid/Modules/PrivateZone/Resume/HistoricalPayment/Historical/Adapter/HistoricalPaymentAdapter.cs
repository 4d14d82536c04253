/*
 * RecyclerView adapter for the paid-invoice rows. Each row shows a shortened reference date, the
 * formatted amount, and the formatted due date and payment date. The rows come from a static list
 * that each constructor overwrites. OnCreateViewHolder stores the parent's context, which is then
 * passed to every bind.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Common.functions;
using Data.models.Response.Invoice.Retrieve;
using JallaRix.Droid.Modules.Utils;
using JallaRix.Resources;
using System;
using System.Collections.Generic;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Historical.Adapter
{
    class HistoricalPaymentAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Because this field is static, it belongs to the type, not to one adapter instance.
        /// </summary>
        private static List<GetHistoricalInvoicesListaFactura> listPayments = new List<GetHistoricalInvoicesListaFactura>();

        public EventHandler<GetHistoricalInvoicesListaFactura> onClickItemListener;

        private Context context;

        public HistoricalPaymentAdapter(List<GetHistoricalInvoicesListaFactura> list)
        {
            listPayments = list;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The position indexes the list directly; ItemCount keeps positions inside its bounds.
            GetHistoricalInvoicesListaFactura invoicePayment = listPayments[position];

            (holder as PaymentViewHolder)?.bind(invoicePayment, context, OnRegisterClickListener);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The context is kept so that OnBindViewHolder can pass it to bind.
            context = parent.Context;
            return new PaymentViewHolder(LayoutInflater.From(parent.Context)?.Inflate((Resource.Layout.item_historical_payment), parent, false));
        }

        /// <summary>
        /// Reports the size of the list most recently given to a constructor.
        /// </summary>
        public override int ItemCount { get => listPayments.Count; }

        void OnRegisterClickListener(int position)
        {
            // Raises onClickItemListener with the row's item.
            onClickItemListener.Invoke(this, listPayments[position]);
        }

        class PaymentViewHolder : RecyclerView.ViewHolder
        {
            private TextView historicalPaymentReferencyValue;
            private TextView historicalPaymentValue;
            private TextView historicalPaymentExpire;
            private TextView historicalPaymentValuePay;

            public PaymentViewHolder(View itemView) : base(itemView)
            {
                historicalPaymentReferencyValue = itemView.FindViewById<TextView>(Resource.Id.historical_payment_referency_value);
                historicalPaymentValue = itemView.FindViewById<TextView>(Resource.Id.historical_payment_value);
                historicalPaymentExpire = itemView.FindViewById<TextView>(Resource.Id.historical_payment_expire);
                historicalPaymentValuePay = itemView.FindViewById<TextView>(Resource.Id.historical_payment_value_pay);
            }
             public void bind(GetHistoricalInvoicesListaFactura payment, Context context, Action<int> onClicked)
            {
                // Takes the first three characters plus the last two. A ten-character value
                // "abcdefghij" becomes "abcij". Fewer than three characters make Substring throw.
                historicalPaymentReferencyValue.Text = payment.FechaReferencia.Substring(0, 3) + payment.FechaReferencia.Substring(payment.FechaReferencia.Length - 2);
                historicalPaymentValue.Text = CurrencyUtils.FormattedCurrency(payment.Cantidad);
                // Both dates go through ValidationUtility.FormattedDate; the amount on the line
                // above goes through CurrencyUtils.
                historicalPaymentExpire.Text = ValidationUtility.FormattedDate(payment.FechaVencimiento);
                historicalPaymentValuePay.Text = ValidationUtility.FormattedDate(payment.FechaPago);
                
            }
        }
    }
}
