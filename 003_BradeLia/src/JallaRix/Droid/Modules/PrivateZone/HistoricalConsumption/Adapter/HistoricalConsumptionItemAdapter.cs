/*
 * Shows historical consumption rows in a RecyclerView. AddHistoricalConsumptionList replaces the
 * whole list and triggers a full redraw. Each row inflates the item layout, and a
 * HistoricalConsumptionViewHolder binds one entry to it.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Consumption.Retrieve;
using System.Collections.Generic;
using GetHistoricalConsumptionsListaBR_TORNERO = Data.models.Response.Consumption.Retrieve.GetHistoricalConsumptionsListaBR_TORNERO;

namespace JallaRix.Droid.Modules.PrivateZone.HistoricalConsumption.Adapter
{
    public class HistoricalConsumptionItemAdapter : RecyclerView.Adapter
    {
        private List<GetHistoricalConsumptionsListaBR_TORNERO> historicalConumptionList = new List<GetHistoricalConsumptionsListaBR_TORNERO>();

        public void AddHistoricalConsumptionList(List<GetHistoricalConsumptionsListaBR_TORNERO> list)
        {
            // The list is stored by reference, so later changes made by the caller show up on the
            // next redraw; a null list would make ItemCount throw.
            this.historicalConumptionList = list;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var consumption = historicalConumptionList[position];
            (holder as HistoricalConsumptionViewHolder)?.bind(consumption);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.eel_historical_consumption_item, parent, false);
            return new HistoricalConsumptionViewHolder(view);
        }

        public override int ItemCount => historicalConumptionList.Count;
    }
}
