/*
 * Renders monthly consumption as a horizontal RecyclerView of bar columns. The adapter receives a
 * list of ChartItem values and records the final item, then binds each position through the view
 * holder. The holder formats the month label and the "kwh" amount, highlights the final item, and
 * sizes the bar in proportion to amount over maxValue. Dotted separator lines are hidden on the
 * outer side of the first and last columns. Whether amounts are shown comes from a static flag
 * that every adapter and holder shares.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Common.functions;
using Common.Models;
using JallaRix.Droid.Modules.Utils;
using System.Globalization;
using System.Linq;

namespace JallaRix.Droid.Modules.Commons.HistoricalConsumption
{
    /// <summary>
    /// One chart column. amount must be an integer string or empty, maxValue is the amount that
    /// maps to a full-height bar, and maxHeight is the pixel height available for the bar plus its
    /// labels.
    /// </summary>
    public class ChartItem
    {
        public string amount { get; set; }
        public string month { get; set; }
        public int maxValue { get; set; }
        public string date { get; set; }
        public int maxHeight { get; set; }
    }

    public class HistoricalConsumptionChartViewHolder : RecyclerView.ViewHolder
    {
        private View barGraphicView;

        private LinearLayout bottomDataLinearLayout;
        private TextView monthTextView;
        private TextView amountTextView;
        private View dottedLeftLineView;
        private View dottedRightLineView;
        public HistoricalConsumptionChartViewHolder(View itemView) : base(itemView)
        {

            barGraphicView = itemView.FindViewById<View>(Resource.Id.barGraphic);
            monthTextView = itemView.FindViewById<TextView>(Resource.Id.monthConsumptionTextView);
            amountTextView = itemView.FindViewById<TextView>(Resource.Id.amountConsumptionTextView);
            dottedLeftLineView = itemView.FindViewById<View>(Resource.Id.leftDottedLineView);
            dottedRightLineView = itemView.FindViewById<View>(Resource.Id.rightDottedLineView);
            bottomDataLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.bottomDataLayout);
        }

        public void bind(ChartItem chartItem, bool last, ChartItem item)
        {
            barGraphicView.SetBackgroundResource(Resource.Drawable.chart_bar_graphic);

            // The date string is parsed and the month name produced in pt-BR, while the
            // title-casing below uses the device's current culture.
            CultureInfo _culture = new CultureInfo("pt-BR");
            var date = ValidationUtility.FormatStringToDate(chartItem.date, _culture);
            var month = ValidationUtility.FormatDateToStringOnlyMonthInWords(date, _culture);

            // ChartItem does not override Equals, so this is a reference check against the
            // adapter's lastItem.
            if (last && chartItem.Equals(item))
            {
                monthTextView.Typeface = StringFormat.GetTypeFace(Android.App.Application.Context, Typefaces.ROBERT_BLACK);
                amountTextView.SetTextColor(Color.Blue);
            }
            else
            {
                monthTextView.Typeface = StringFormat.GetTypeFace(Android.App.Application.Context, Typefaces.ROBERT_REGULAR);
                amountTextView.Typeface = StringFormat.GetTypeFace(Android.App.Application.Context, Typefaces.ROBERT_REGULAR);
            }

            monthTextView.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(month.ToLower());

            amountTextView.Text = chartItem.amount + " kwh";

            // This reads the static flag, so the setting from the most recently constructed
            // adapter applies to every holder.
            if (!HistoricalConsumptionChartAdapter.WITH_AMOUNT_CONSUMED)
            {
                amountTextView.Visibility = ViewStates.Gone;
            }

            var layoutParams = barGraphicView.LayoutParameters;

            // The label block is measured first so its height can be taken out of maxHeight,
            // leaving the bar the remaining space.
            bottomDataLinearLayout.Measure(-2, -2);
            int bottomDataLinearLayoutHeight = bottomDataLinearLayout.MeasuredHeight;
            var graphicHeigth = DpBarGraphicHeight(chartItem.amount, chartItem.maxValue, chartItem.maxHeight - bottomDataLinearLayoutHeight);

            // Without layout parameters the bar keeps its height from the layout file.
            if (layoutParams != null)
            {
                layoutParams.Height = graphicHeigth;
                barGraphicView.LayoutParameters = layoutParams;
            }
        }

        public void HideDottedLef()
        {
            dottedLeftLineView.Visibility = ViewStates.Gone;
            dottedRightLineView.Visibility = ViewStates.Visible;

        }

        public void HideDottedRight()
        {
            dottedLeftLineView.Visibility = ViewStates.Visible;
            dottedRightLineView.Visibility = ViewStates.Gone;

        }

        public void ShowAllDotted()
        {
            dottedLeftLineView.Visibility = ViewStates.Visible;
            dottedRightLineView.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// An empty amount counts as 0, and int.Parse throws on decimals or other non-integer text.
        /// The ratio is rounded to a whole percent before scaling: amount "1", maxvalue 3 and
        /// maxHeight 200 give 33%, then 66 pixels.
        /// </summary>
        private int DpBarGraphicHeight(string consumption, int maxvalue, int maxHeight)
        {
            int _amount = consumption != "" ? int.Parse(consumption) : 0;

            // A zero or negative amount or maxvalue gives a zero-height bar, which also avoids
            // dividing by zero.
            if (_amount <= 0 || maxvalue <= 0)
            {
                return 0;
            }

            return int.Parse(System.Math.Round((float)System.Math.Round((_amount * 100) / (float)maxvalue) * maxHeight / 100f).ToString());
        }
    }

    public class HistoricalConsumptionChartAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Static, so all adapter instances and holders share it, and each constructor call
        /// overwrites it.
        /// </summary>
        public static bool WITH_AMOUNT_CONSUMED;

        public HistoricalConsumptionChartAdapter(bool withAmountConsumed = true)
        {
            WITH_AMOUNT_CONSUMED = withAmountConsumed;
        }

        private List<ChartItem> chartList = new List<ChartItem>();
        private ChartItem lastItem;

        /// <summary>
        /// Replaces the data and records its final item for highlighting; for an empty list
        /// lastItem is null and nothing is highlighted.
        /// </summary>
        public void AddHistoricalConsumptionChartList(List<ChartItem> list)
        {
            this.chartList = list;
            lastItem = chartList.LastOrDefault();

            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var chartItem = chartList[position];
            (holder as HistoricalConsumptionChartViewHolder)?.bind(chartItem, chartItem == lastItem, lastItem);

            // The first column hides its left dotted line and the last hides its right one. With a
            // single item only the first branch runs, so that column's right line stays visible.
            if (position == 0)
            {
                (holder as HistoricalConsumptionChartViewHolder)?.HideDottedLef();
            }
            else if (position == ItemCount - 1)
            {
                (holder as HistoricalConsumptionChartViewHolder)?.HideDottedRight();
            }
            else
            {
                (holder as HistoricalConsumptionChartViewHolder)?.ShowAllDotted();
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView adds the item view itself.
            View itemView =
                LayoutInflater.From(parent.Context)
                    ?.Inflate(Resource.Layout.adapter_historical_consumption_chart, parent, false);
            return new HistoricalConsumptionChartViewHolder(itemView);
        }

        public override int ItemCount => chartList.Count;
    }

}
