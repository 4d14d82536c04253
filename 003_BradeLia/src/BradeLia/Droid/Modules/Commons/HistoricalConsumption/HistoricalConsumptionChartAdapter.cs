/*
 * Feeds ChartItem rows to a RecyclerView as bars of a consumption chart, inflating one item layout
 * per row and binding it through HistoricalConsumptionChartViewHolder. The list is replaced as a
 * whole, after which the last item is remembered for highlighting and every row is rebound. Each
 * bind also sets the static amount flag from this adapter's own setting and picks which dotted
 * connectors the row shows from its position.
 */
using AndroidX.RecyclerView.Widget;
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace BradeLia.Droid.Modules.Commons.HistoricalConsumption
{
    public class HistoricalConsumptionChartAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Static and shared by all adapters and their view holders, so each adapter sets it to its
        /// own setting before binding a row.
        /// </summary>
        public static bool WITH_AMOUNT_CONSUMED;
        private readonly bool withAmountConsumed;
        private List<ChartItem> chartList = new List<ChartItem>();
        private ChartItem lastItem;
        public HistoricalConsumptionChartAdapter(bool withAmountConsumed = true)
        {
            this.withAmountConsumed = withAmountConsumed;
            WITH_AMOUNT_CONSUMED = withAmountConsumed;
         }
        public void AddHistoricalConsumptionChartList(List<ChartItem> list)
        {
            // The caller's list is kept by reference, not copied.
            chartList = list;
            chartList.OrderBy(f => f.month);
            // Null for an empty list, in which case no row is highlighted.
            lastItem = chartList.LastOrDefault();
            NotifyDataSetChanged();
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var chartItem = chartList[position];
            var historicalConsumptionChartViewHolder = holder as HistoricalConsumptionChartViewHolder;
            bool last = chartItem == lastItem;

            WITH_AMOUNT_CONSUMED = withAmountConsumed;
            historicalConsumptionChartViewHolder?.bind(chartItem, last, lastItem);

            // Connectors are set for every position because holders are recycled. With a single
            // row, position 0 is also the last one, and the first branch wins: only the left line
            // is hidden.
            if (position == 0)
            {
                 historicalConsumptionChartViewHolder?.HideDottedLef();
            }
            else if (position == ItemCount - 1)
            {
                historicalConsumptionChartViewHolder?.HideDottedRight();
            }
            else
            {

                historicalConsumptionChartViewHolder?.ShowAllDotted();
            }
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView attaches the row itself; parent still
            // supplies the layout parameters.
            var itemView = LayoutInflater.From(parent.Context)
                        ?.Inflate(Resource.Layout.item_thermomether_graphic, parent, false);
            return new HistoricalConsumptionChartViewHolder(itemView);
        }
        public override int ItemCount
        {
            get { return chartList.Count; }
        }
    }
}
