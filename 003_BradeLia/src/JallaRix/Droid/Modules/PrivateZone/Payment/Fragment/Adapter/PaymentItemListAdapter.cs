/*
 * Lists invoices in a RecyclerView, one checkbox per row, and tracks which of them are selected. A
 * checkbox click passes the row's LayoutPosition to OnClickAction. OnClickAction toggles that
 * invoice in the selection, rebinds the row and raises OnItemClick. SelectedList swaps in a
 * selection from outside and rebinds every row. OnBindViewHolder derives each checkbox from
 * membership in the current selection, so recycled rows show the right state.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Invoice.Retrieve;
using JallaRix.Droid.Modules.Utils;
using Xamarin.Essentials;
using static Common.functions.ValidationUtility;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.Fragment.Adapter
{
    /// <summary>
    /// Invoice list with checkboxes; the selected set is owned by the caller and passed in through
    /// SelectedList, and updated on each tap.
    /// </summary>
    public class PaymentItemListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Raised on each checkbox tap with the tapped invoice, after the selection and that row
        /// are updated.
        /// </summary>
        public event EventHandler<GetHistoricalInvoicesListaFactura> OnItemClick;

        private List<GetHistoricalInvoicesListaFactura> paymentItemList;

        /// <summary>
        /// Contains and Remove compare with the item type's Equals, so passed-in items match rows
        /// only when equal to entries of paymentItemList.
        /// </summary>
        private List<GetHistoricalInvoicesListaFactura> selectedList = new List<GetHistoricalInvoicesListaFactura>();

        public class PaymentItemListViewHolder : RecyclerView.ViewHolder
        {
            public ConstraintLayout containerInvoiceItems { get; private set; }
            public CheckBox selectInvoiceItemCheckbox { get; private set; }
            public TextView titleInvoiceTextView { get; private set; }
            public TextView amountTextView { get; private set; }
            public TextView detailPeriodInvoiceTextView { get; private set; }

            /// <summary>
            /// The action gets LayoutPosition at click time, so a recycled holder reports the row
            /// it currently shows.
            /// </summary>
            public PaymentItemListViewHolder(View itemView, Action<int> action) : base(itemView)
            {
                containerInvoiceItems = itemView?.FindViewById<ConstraintLayout>(Resource.Id.containerInvoiceItems);
                selectInvoiceItemCheckbox = itemView?.FindViewById<CheckBox>(Resource.Id.selectInvoiceItemCheckbox);
                titleInvoiceTextView = itemView?.FindViewById<TextView>(Resource.Id.titleInvoiceTextView);
                amountTextView = itemView?.FindViewById<TextView>(Resource.Id.amountTextView);
                detailPeriodInvoiceTextView = itemView?.FindViewById<TextView>(Resource.Id.detailPeriodInvoiceTextView);

                if (selectInvoiceItemCheckbox != null)
                {
                    // Click fires only on user taps, so setting Checked in OnBindViewHolder does
                    // not trigger a toggle.
                    selectInvoiceItemCheckbox.Click += (sender, e) => action(LayoutPosition);
                }
            }
        }

        public PaymentItemListAdapter(List<GetHistoricalInvoicesListaFactura> list)
        {
            this.paymentItemList = list;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            PaymentItemListViewHolder viewHolder = holder as PaymentItemListViewHolder;


            viewHolder.titleInvoiceTextView.Text = Platform.AppContext.GetString(Resource.String.payment_select_invoice_item_title_text);
            viewHolder.amountTextView.Text = CurrencyUtils.FormattedCurrency(paymentItemList[position].Cantidad);

            // An empty due date or reference date shows "-" in its placeholder instead of a
            // formatted date.
            viewHolder.detailPeriodInvoiceTextView.Text = Platform.AppContext.GetString(Resource.String.payment_select_invoice_item_result_text,
                                                                                   string.IsNullOrEmpty(paymentItemList[position].FechaVencimiento) ? "-" : StringDateDayMonth(paymentItemList[position].FechaVencimiento),
                                                                                   string.IsNullOrEmpty(paymentItemList[position].FechaReferencia) ? "-" : StringDateShortYear(paymentItemList[position].FechaReferencia)
                                                                                  );
            viewHolder.selectInvoiceItemCheckbox.Checked = selectedList.Contains(paymentItemList[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.list_item_invoice_select, parent, false);
            viewHolder = new PaymentItemListViewHolder(itemView, OnClickAction);

            return viewHolder;
        }

        private PaymentItemListViewHolder viewHolder;
        public override int ItemCount => paymentItemList.Count;

        /// <summary>
        /// Toggles one invoice. With selection {A}, tapping B gives {A, B}, and tapping A then
        /// gives {B}. NotifyItemChanged rebinds only that row.
        /// </summary>
        private void OnClickAction(int position)
        {
            var item = paymentItemList[position];
            // The toggle works on a copy that then replaces the field, so a list passed to
            // SelectedList keeps its contents; outside code learns of the change through
            // OnItemClick.
            var updated = new List<GetHistoricalInvoicesListaFactura>(selectedList);
            if (!updated.Remove(item))
                updated.Add(item);
            selectedList = updated;
            NotifyItemChanged(position);
            OnItemClick(this, item);
        }

        /// <summary>
        /// Keeps the caller's list by reference and rebinds all rows, since any checkbox may
        /// change.
        /// </summary>
        public void SelectedList(List<GetHistoricalInvoicesListaFactura> items)
        {

            selectedList = items;
            NotifyDataSetChanged();
        }
    }
}
