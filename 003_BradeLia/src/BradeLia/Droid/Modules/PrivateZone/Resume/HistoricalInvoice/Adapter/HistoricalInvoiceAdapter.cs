/*
 * Binds a list of historical invoices into RecyclerView rows, each with a reference, due date,
 * status, amount, a selection checkbox and a view link. OnBindViewHolder sets the row's look from
 * the upper-cased invoice status: only pending invoices show a checkbox, and cancelled ones
 * replace the view link with an image. A row's holder reports clicks as a layout position, which
 * is turned into the invoice at that position and raised through OnClickedSelected or
 * OnClickedView. The owner keeps the selection and hands it in through SelectedList; the adapter
 * only reads it to set each checkbox's checked state.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.Utils;
using Java.Lang;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using static Common.functions.CommonsConstantsBR_RIO;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.Adapter
{
    public class HistoricalInvoiceAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The list is kept by reference as passed in, and ItemCount and every bind read it
        /// directly.
        /// </summary>
        List<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura> invoiceList;
        /// <summary>
        /// Holds only the most recently created holder; each new holder overwrites it.
        /// </summary>
        HistoricalInvoiceViewHolder viewHolder;

        public event EventHandler<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura> OnClickedSelected;
        public event EventHandler<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura> OnClickedView;
        /// <summary>
        /// Read only to set each checkbox's Checked state through Contains, so the check mark
        /// follows the list's element equality. SelectedList replaces it wholesale.
        /// </summary>
        private List<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura> selectedList = new List<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura>();
        public HistoricalInvoiceAdapter(List<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura> listItems)
        {
            invoiceList = listItems;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // A null item or a null status both fall back to "-". That matches none of the status
            // constants, so it takes the hidden-checkbox and dash-label branches.
            var status = invoiceList[position]?.EstadoFactura?.ToUpper() ?? "-";
            if (status.Equals(STATUS_PENDING))
            {
                ((HistoricalInvoiceViewHolder)holder).selectInvoiceItemCheckbox.Visibility = ViewStates.Visible;
                ((HistoricalInvoiceViewHolder)holder).auxImageHide.Visibility = ViewStates.Gone;
            }
            else
            {
                ((HistoricalInvoiceViewHolder)holder).selectInvoiceItemCheckbox.Visibility = ViewStates.Gone;
                ((HistoricalInvoiceViewHolder)holder).auxImageHide.Visibility = ViewStates.Visible;
            }


            // Null or empty shows "-". Otherwise the first three characters are kept plus
            // everything from index 5 on, dropping indexes 3 and 4: "abcdefgh" becomes "abcfgh". A
            // value shorter than five characters makes Substring throw.
            if (string.IsNullOrEmpty(invoiceList[position].FechaReferencia))
            {
                ((HistoricalInvoiceViewHolder)holder).referenceTextView.Text = "-";
            }
            else
            {
                ((HistoricalInvoiceViewHolder)holder).referenceTextView.Text = invoiceList[position].FechaReferencia.Substring(0, 3) + invoiceList[position].FechaReferencia.Substring(5);
            }

            // Dashes become slashes first, so a dd-MM-yyyy value fits the dd/MM/yyyy source
            // pattern passed to the converter with the dd/MM target pattern.
            if (string.IsNullOrEmpty(invoiceList[position].FechaVencimiento))
            {
                ((HistoricalInvoiceViewHolder)holder).expireDateTextView.Text = "-";
            }
            else
            {
                ((HistoricalInvoiceViewHolder)holder).expireDateTextView.Text = global::Common.functions.ValidationUtility.ConvertDateStringToEspecificFormat(invoiceList[position].FechaVencimiento.Replace("-", "/"), "dd/MM/yyyy", "dd/MM");
            }


            ((HistoricalInvoiceViewHolder)holder).seeTextView.Visibility = ViewStates.Visible;
            ((HistoricalInvoiceViewHolder)holder).seeImageHide.Visibility = ViewStates.Gone;

            // The view link is made visible just above on every bind, because a recycled holder
            // may still carry the cancelled branch's hidden state. Paid disables the checkbox,
            // pending and cancelled enable it, and cancelled also swaps the link for its
            // placeholder image.
            if (status.Equals(STATUS_PAID) || status.Equals(STATUS_PAID_ALT))
            {
                ((HistoricalInvoiceViewHolder)holder).statusTextView.Text = Platform.AppContext.Resources?.GetString(Resource.String.status_paid) ?? "-";
                ((HistoricalInvoiceViewHolder)holder).statusTextView.Typeface = StringFormat.GetTypeFace(Platform.AppContext, Typefaces.ROBERT_LIGHT);
                ((HistoricalInvoiceViewHolder)holder).selectInvoiceItemCheckbox.Enabled = false;
            }
            else if (status.Equals(STATUS_PENDING))
            {
                ((HistoricalInvoiceViewHolder)holder).statusTextView.Text = Platform.AppContext.Resources?.GetString(Resource.String.status_pending) ?? "-";
                ((HistoricalInvoiceViewHolder)holder).statusTextView.Typeface = StringFormat.GetTypeFace(Platform.AppContext, Typefaces.ROBERT_REGULAR);
                ((HistoricalInvoiceViewHolder)holder).selectInvoiceItemCheckbox.Enabled = true;
            }
            else if (status.Equals(STATUS_CANCEL))
            {
                ((HistoricalInvoiceViewHolder)holder).statusTextView.Text = Platform.AppContext.Resources?.GetString(Resource.String.status_cancel) ?? "-";
                ((HistoricalInvoiceViewHolder)holder).statusTextView.Typeface = StringFormat.GetTypeFace(Platform.AppContext, Typefaces.ROBERT_REGULAR);
                ((HistoricalInvoiceViewHolder)holder).selectInvoiceItemCheckbox.Enabled = true;
                ((HistoricalInvoiceViewHolder)holder).seeTextView.Visibility = ViewStates.Gone;
                ((HistoricalInvoiceViewHolder)holder).seeImageHide.Visibility = ViewStates.Visible;
            }
            else
            {
                ((HistoricalInvoiceViewHolder)holder).statusTextView.Text = "-";
                ((HistoricalInvoiceViewHolder)holder).statusTextView.Typeface = StringFormat.GetTypeFace(Platform.AppContext, Typefaces.ROBERT_LIGHT);
            }

            ((HistoricalInvoiceViewHolder)holder).amountTextView.Text = CurrencyUtils.FormattedCurrency(invoiceList[position].Cantidad ?? "0");
            ((HistoricalInvoiceViewHolder)holder).selectInvoiceItemCheckbox.Checked = selectedList.Contains(invoiceList[position]);

        }

        /// <summary>
        /// Inflates the row without attaching it to parent, since RecyclerView adds it itself, and
        /// wires the holder's clicks to the two position callbacks.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.historical_invoice_item_view, parent, false);
            viewHolder = new HistoricalInvoiceViewHolder(itemView, OnClickSelected, OnClickView);
            return viewHolder;
        }

        public override int ItemCount => invoiceList.Count;
        /// <summary>
        /// Maps the clicked row's position back to its invoice before raising the event;
        /// OnClickView below does the same for the view link.
        /// </summary>
        void OnClickSelected(int position) => OnClickedSelected.Invoke(this, invoiceList[position]);
        void OnClickView(int position) => OnClickedView.Invoke(this, invoiceList[position]);

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later changes the caller makes
        /// show on the next bind. NotifyDataSetChanged rebinds every row, which also resets a
        /// toggled checkbox whose invoice the list does not contain.
        /// </summary>
        public void SelectedList(List<Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura> items)
        {
            selectedList = items;
            NotifyDataSetChanged();
        }

        public class HistoricalInvoiceViewHolder : RecyclerView.ViewHolder
        {
            public ImageView auxImageHide;

            public CheckBox selectInvoiceItemCheckbox;

            public TextView referenceTextView;

            public TextView expireDateTextView;

            public TextView statusTextView;

            public TextView amountTextView;

            public ImageView seeImageHide;

            public TextView seeTextView;

            /// <summary>
            /// Looks up each row view once. The checkbox click is wired only when the checkbox
            /// exists; the view link is always wired.
            /// </summary>
            public HistoricalInvoiceViewHolder(View itemView, Action<int> actionSelected, Action<int> actionView) : base(itemView)
            {
                auxImageHide = itemView?.FindViewById<ImageView>(Resource.Id.auxImageHide);
                selectInvoiceItemCheckbox = itemView?.FindViewById<CheckBox>(Resource.Id.selectInvoiceItemCheckbox);
                referenceTextView = itemView?.FindViewById<TextView>(Resource.Id.referenceTextView);
                expireDateTextView = itemView?.FindViewById<TextView>(Resource.Id.expireDateTextView);
                statusTextView = itemView?.FindViewById<TextView>(Resource.Id.statusTextView);
                amountTextView = itemView?.FindViewById<TextView>(Resource.Id.amountTextView);
                seeImageHide = itemView?.FindViewById<ImageView>(Resource.Id.seeImageHide);
                seeTextView = itemView?.FindViewById<TextView>(Resource.Id.seeTextView);
                if (selectInvoiceItemCheckbox != null)
                {
                    // LayoutPosition is read when the click happens, not at bind time, so it
                    // reflects the row's current place in the list.
                    selectInvoiceItemCheckbox.Click += (sender, e) => actionSelected(base.LayoutPosition);
                }
                seeTextView.Click += (sender, e) => actionView(base.LayoutPosition);
            }
        }
    }
}
