/*
 * Binds a list of historical invoice entries to RecyclerView rows, one item_historical_payment row
 * per entry. Each row shows a shortened reference, the formatted amount, and the due and payment
 * days. The list lives in a static field, so every adapter instance reads the list most recently
 * handed to any constructor. OnCreateViewHolder records the parent's Context for later binds, and
 * each bind passes a position callback that leads to onClickItemListener.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Data.models.Response.Invoice.Retrieve;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using System.Net.NetworkInformation;
using Common.functions;
using Java.Lang;
using Android.Graphics;
using Android.Text;
using AndroidX.CardView.Widget;
using Google.Android.Material.Button;
using BR_RIO = Common.functions.CommonsConstantsBR_RIO;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Historical.Adapter
{
    internal class HistoricalPaymentAdapter : RecyclerView.Adapter
    {
        public EventHandler<GetHistoricalInvoicesListaFactura> onClickItemListener;
        /// <summary>
        /// Because this field is static, assigning it in one constructor changes ItemCount and the
        /// bound rows for every existing adapter.
        /// </summary>
        static List<GetHistoricalInvoicesListaFactura> listPayments = new List<GetHistoricalInvoicesListaFactura>();
        private Context context;

        public HistoricalPaymentAdapter(List<GetHistoricalInvoicesListaFactura> list)
        {
            listPayments = list;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var payment = listPayments[position];
            (holder as PaymentViewHolder)?.bind(payment, context, (int pos) =>
            {
                OnRegisterClickListener(pos);
            });
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The Context is captured when a row is created and then passed into bind. Before any
            // row has been created it is null.
            this.context = parent.Context;
            return new PaymentViewHolder(LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.item_historical_payment, parent, false));
        }

        public override int ItemCount
        {
            get
            {
                return listPayments.Count;
            }
        }

        private void OnRegisterClickListener(int position)
        {
            // Forwards the entry at the given position to onClickItemListener, with this adapter
            // as the sender. Invoke throws if no handler has been attached.
            this.onClickItemListener.Invoke(this, listPayments[position]);
        }

        private class PaymentViewHolder : RecyclerView.ViewHolder
        {
            //View references.
            private TextView historicalPaymentReferencyValue;
            private TextView historicalPaymentValue;
            private TextView historicalPaymentExpire;
            private TextView historicalPaymentValuePay;
            
            public PaymentViewHolder(View itemView) : base(itemView)
            {
                //Getting View references.
                historicalPaymentReferencyValue = itemView.FindViewById<TextView>(Resource.Id.historicalPaymentReferencyValue);
                historicalPaymentValue = itemView.FindViewById<TextView>(Resource.Id.historicalPaymentValue);;
                historicalPaymentExpire = itemView.FindViewById<TextView>(Resource.Id.historicalPaymentExpire);
                historicalPaymentValuePay = itemView.FindViewById<TextView>(Resource.Id.historicalPaymentValuePay);
            }

            public void bind(GetHistoricalInvoicesListaFactura payment, Context context, Action<int> onClicked)
            {
                // Keeps the first three and the last two characters of FechaReferencia; for
                // example, a 10-character value yields characters 0–2 followed by 8–9. A value
                // shorter than three characters makes Substring throw, and a null value throws
                // too.
                historicalPaymentReferencyValue.Text = payment.FechaReferencia.Substring(0, 3) + payment.FechaReferencia.Substring(payment.FechaReferencia.Length - 2);
                historicalPaymentValue.Text = Utils.CurrencyUtils.FormattedCurrency(payment.Cantidad);
                // Both dates use the "dd/MM" pattern, so the year is dropped; the year is already
                // implied by the tab the list was filtered for.
                historicalPaymentExpire.Text = ValidationUtility.FormattedDate(payment.FechaVencimiento, "dd/MM");
                historicalPaymentValuePay.Text = ValidationUtility.FormattedDate(payment.FechaPago, "dd/MM");
            }
        }
    }
}
