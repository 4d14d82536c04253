/*
 * Feeds a RecyclerView with historical consumption records. A caller swaps in a whole new list and
 * every row is redrawn. Each row is inflated from the item layout and filled by its view holder's
 * bind call.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Common.functions;
using Data.models.Response.Consumption.Retrieve;
using Realms;

namespace BradeLia.Droid.Modules.PrivateZone.HistoricalConsumption.Adapter
{
    public class HistoricalConsumptionItemAdapter : RecyclerView.Adapter
    {
        private List<GetHistoricalConsumptionsListaBR_RIO> historicalConumptionList = new List<GetHistoricalConsumptionsListaBR_RIO>();

        /// <summary>
        /// Stores the caller's list reference itself, not a copy, and redraws every row. Passing an
        /// empty list clears the view.
        /// </summary>
        public void AddHistoricalConsumptionList(List<GetHistoricalConsumptionsListaBR_RIO> list)
        {
            historicalConumptionList = list;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = historicalConumptionList[position];
            var viewHolder = holder as HistoricalConsumptionViewHolder;
            // A holder of any other type is skipped silently because of the null-conditional call.
            viewHolder?.bind(item);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var item = LayoutInflater.From(parent.Context)
                ?.Inflate(Resource.Layout.historical_consumption_item, parent, false);

            return new HistoricalConsumptionViewHolder(item);
        }

        public override int ItemCount => historicalConumptionList.Count;
    }
}
