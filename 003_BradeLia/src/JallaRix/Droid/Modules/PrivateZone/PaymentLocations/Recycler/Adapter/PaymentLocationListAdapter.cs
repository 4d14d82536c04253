/*
 * RecyclerView adapter that lists payment points by their Titulo. Each row is inflated from
 * searchitems_recycler. The view holder routes a click on the title text to OnClickAction with the
 * row's position, and the adapter then raises OnItemClick with the matching list item. ItemCount
 * and binding both read the list passed to the constructor.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Payment.Retrieve;

namespace JallaRix.Droid.Modules.PrivateZone.PaymentLocations.Recycler.Adapter
{
    public class PaymentLocationListAdapter : RecyclerView.Adapter
    {
        List<GetPaymentPointsListaPuntosPago> paymentLocationList;

        public event EventHandler<GetPaymentPointsListaPuntosPago> OnItemClick;

        public PaymentLocationListAdapter(List<GetPaymentPointsListaPuntosPago> list)
        {
            paymentLocationList = list;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var holderSearchedAgency = holder as PaymentLocationViewHolder;
            // The cast relies on OnCreateViewHolder always producing a PaymentLocationViewHolder;
            // only Titulo is bound to the row.
            holderSearchedAgency.searchItem_recycler.Text = paymentLocationList[position].Titulo;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.searchitems_recycler, parent, false);
            // OnClickAction is handed in so the holder reports only a position, and the adapter
            // maps it back to a list item.
            PaymentLocationViewHolder vh = new PaymentLocationViewHolder(itemView, OnClickAction);
            return vh;

        }

        public override int ItemCount => paymentLocationList.Count;

        private void OnClickAction(int position)
        {
            // The item is looked up at click time, so it reflects the list contents at that
            // moment.
            OnItemClick(this, paymentLocationList[position]);
        }

        internal class PaymentLocationViewHolder : RecyclerView.ViewHolder
        {
            public Android.Widget.LinearLayout containerSearchItems { get; private set; }
            public Android.Widget.TextView searchItem_recycler { get; private set; }

            public PaymentLocationViewHolder(View itemView, Action<int> action) : base(itemView)
            {
                containerSearchItems = itemView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.constraint_search_container);
                searchItem_recycler = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.searchItem_recycler);

                // Only the title text is clickable; the container layout gets no handler.
                searchItem_recycler.Click += delegate
                {
                    // LayoutPosition is read when the click happens, so a recycled holder reports
                    // the row it currently shows.
                    action(base.LayoutPosition);
                };
            }


        }

    }
}
