/*
 * Lists payment locations by title in a RecyclerView and reports the location the user taps. Each
 * view holder receives OnClickAction, which turns the tapped holder's position into the matching
 * list item and raises OnItemClick with it. The adapter keeps the list it was given by reference,
 * so changes to that list show up on the next bind.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Data.models.Response.Payment.Retrieve;
using AndroidX.RecyclerView.Widget;

namespace BradeLia.Droid.Modules.PrivateZone.PaymentLocations.Recycler.Adapter
{
    public class PaymentLocationListAdapter: RecyclerView.Adapter
    {
        List<GetPaymentPointsListaPuntosPago> paymentLocationList;
        public event EventHandler<GetPaymentPointsListaPuntosPago> OnItemClick;

        public PaymentLocationListAdapter(List<GetPaymentPointsListaPuntosPago> list)
        {
            paymentLocationList = list;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var _viewHolder = holder as PaymentLocationViewHolder;
            _viewHolder.searchItem_recycler.Text = paymentLocationList[position].Titulo;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var layoutView = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.cell_item_payment_location_view, parent, false);
            // Passing OnClickAction lets the holder report only a position, while the adapter does
            // the lookup into its own list.
            return new PaymentLocationViewHolder(layoutView, OnClickAction);
        }

        public override int ItemCount => paymentLocationList.Count;

        void OnClickAction(int position)
        {
            // Raised without a null check, so a subscriber must be attached before the first tap.
            OnItemClick(this, paymentLocationList[position]);   
        }

        internal class PaymentLocationViewHolder : RecyclerView.ViewHolder
        {
            public LinearLayout containerSearchItems { get; private set; }
            public TextView searchItem_recycler { get; private set; }
            
            public PaymentLocationViewHolder(View itemView, Action<int> action) : base(itemView)
            {
                this.containerSearchItems = itemView.FindViewById<LinearLayout>(Resource.Id.containerSearchItems);
                this.searchItem_recycler = itemView.FindViewById<TextView>(Resource.Id.searchItem_recycler);
                // LayoutPosition is read at click time, so a recycled holder reports the position
                // it currently shows and not the one it was created for.
                searchItem_recycler.Click += (sender, e) => action(LayoutPosition);
            }
        }
    }
}
