/*
 * Binds each invoice to a row showing a title, the formatted amount and a due/reference date line.
 * A checkbox tap in the view holder passes the row's current LayoutPosition to OnClickAction.
 * OnClickAction toggles that invoice in a fresh copy of the selection, rebinds the row and raises
 * OnItemClick. SelectedList swaps in an outside selection and rebinds all rows.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Collections.Generic;
using Common.functions;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Fragment.Adapter
{
    /// <summary>
    /// Lists unpaid bills with a checkbox each; which rows are ticked comes from the selection list
    /// handed in by SelectedList and updated on each tap, not from the checkbox itself.
    /// </summary>
    public class PaymentItemListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The caller's list is stored as given, so later changes to it appear only after a notify
        /// call.
        /// </summary>
        private List<GetHistoricalInvoicesListaFactura> paymentItemList;
        /// <summary>
        /// Only the most recently created holder is kept here; it is not used to find rows.
        /// </summary>
        private PaymentItemListViewHolder viewHolder;
        /// <summary>
        /// Raised after the selection has been updated, with the tapped invoice as argument.
        /// </summary>
        public event EventHandler<GetHistoricalInvoicesListaFactura> OnItemClick;
        /// <summary>
        /// Starts empty, so no row is ticked until SelectedList is called or a row is tapped.
        /// </summary>
        private List<GetHistoricalInvoicesListaFactura> selectedList = new List<GetHistoricalInvoicesListaFactura>();

        public PaymentItemListAdapter(List<GetHistoricalInvoicesListaFactura> list)
        {
            paymentItemList = list;
        }

        /// <summary>
        /// A missing due or reference date shows "-". The checkbox is recomputed on each bind with
        /// Contains, which uses the invoice type's equality, so recycled rows never keep a stale
        /// tick.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((PaymentItemListViewHolder)holder).titleInvoiceTextView.Text = Xamarin.Essentials.Platform.AppContext.GetString(Resource.String.payment_invoice);
            ((PaymentItemListViewHolder)holder).amountTextView.Text = CurrencyUtils.FormattedCurrency(paymentItemList[position].Cantidad);
            ((PaymentItemListViewHolder)holder).detailPeriodInvoiceTextView.Text = Xamarin.Essentials.Platform.AppContext.GetString(Resource.String.payment_invoice_detail, (string.IsNullOrEmpty(paymentItemList[position].FechaVencimiento) ? "-" : ValidationUtility.StringDateDayMonth(paymentItemList[position].FechaVencimiento)), (string.IsNullOrEmpty(paymentItemList[position].FechaReferencia) ? "-" : ValidationUtility.StringDateShortYear(paymentItemList[position].FechaReferencia)));

            ((PaymentItemListViewHolder)holder).selectInvoiceItemCheckbox.Checked = selectedList.Contains(paymentItemList[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because the RecyclerView adds the row itself.
            View itemView = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.layout_invoices_items, parent, false);
            viewHolder = new PaymentItemListViewHolder(itemView, OnClickAction);
            return viewHolder;
        }

        public override int ItemCount
        {
            get { return paymentItemList.Count; }
        }

        private void OnClickAction(int position)
        {
            var item = paymentItemList[position];
            // Toggling works on a copy, so a list handed in through SelectedList is never changed
            // by taps. With [A] selected, tapping B gives [A, B]; tapping A then gives [B].
            var updated = new List<GetHistoricalInvoicesListaFactura>(selectedList);
            if (!updated.Remove(item))
                updated.Add(item);
            selectedList = updated;
            // Rebinding this row redraws its checkbox from the new selection.
            NotifyItemChanged(position);
            OnItemClick(this, item);
        }

        public void SelectedList(List<GetHistoricalInvoicesListaFactura> items)
        {
            // The caller's list replaces the selection as is; the first tap afterwards switches to
            // a copy, so that list stops tracking taps.
            selectedList = items;
            NotifyDataSetChanged();
        }

        public class PaymentItemListViewHolder : RecyclerView.ViewHolder
        {
            // Containers
            public AndroidX.ConstraintLayout.Widget.ConstraintLayout containerInvoiceItems { get; private set; }
            public Android.Widget.CheckBox selectInvoiceItemCheckbox { get; private set; }
            public Android.Widget.TextView titleInvoiceTextView { get; private set; }
            public Android.Widget.TextView amountTextView { get; private set; }
            public Android.Widget.TextView detailPeriodInvoiceTextView { get; private set; }
            public PaymentItemListViewHolder(View itemView, Action<int> action) : base(itemView)
            {
                containerInvoiceItems = itemView?.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.containerInvoiceItems);
                selectInvoiceItemCheckbox = itemView?.FindViewById<Android.Widget.CheckBox>(Resource.Id.selectInvoiceItemCheckbox);
                titleInvoiceTextView = itemView?.FindViewById<Android.Widget.TextView>(Resource.Id.titleInvoiceTextView);
                amountTextView = itemView?.FindViewById<Android.Widget.TextView>(Resource.Id.amountTextView);
                detailPeriodInvoiceTextView = itemView?.FindViewById<Android.Widget.TextView>(Resource.Id.detailPeriodInvoiceTextView);

                // A row layout without the checkbox gets no click handler, so taps on it do
                // nothing.
                if (selectInvoiceItemCheckbox != null)
                {
                    selectInvoiceItemCheckbox.Click += (sender, e) =>
                    {
                        // LayoutPosition is read at click time, so the position matches the row's
                        // current place after moves.
                        action(LayoutPosition);
                    };
                }
            }
        }
    }
}
