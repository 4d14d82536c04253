/*
 * Fills one chart row: a month label, an optional kWh amount and a bar whose height is
 * proportional to the row's consumption against the item's max value. The label block is measured
 * first, so the bar gets whatever is left of the item's maxHeight. The adapter calls bind and then
 * one of the three connector methods, each of which sets both dotted lines, so a recycled holder
 * carries no old connector state.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Common.functions;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Globalization;

namespace BradeLia.Droid.Modules.Commons.HistoricalConsumption
{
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
            barGraphicView = itemView.FindViewById<View>(Resource.Id.barGraphicView);
            monthTextView = itemView.FindViewById<TextView>(Resource.Id.monthTextView);
            amountTextView = itemView.FindViewById<TextView>(Resource.Id.amountTextView);
            dottedLeftLineView = itemView.FindViewById<View>(Resource.Id.DottedLeft);
            dottedRightLineView = itemView.FindViewById<View>(Resource.Id.DottedRight);
            bottomDataLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.bottomDataLinearLayout);
        }
        public void bind(ChartItem chartItem,bool last, ChartItem item)
        {
            barGraphicView.SetBackgroundResource(Resource.Drawable.historical_consumption_thermomether_item);
            // pt-BR is used both to parse the item's date string and to render the month name.
            var culture = new CultureInfo("pt-BR");
            var month = ValidationUtility.FormatDateToStringOnlyMonthInWords(ValidationUtility.FormatStringToDate(chartItem.date,culture), culture);
            
            // The adapter already passes last as chartItem == item, so this branch marks the final
            // row: black month typeface and blue amount.
            if (last  && chartItem.Equals(item))
            {
                monthTextView.Typeface = StringFormat.GetTypeFace(Android.App.Application.Context,
                    Modules.Utils.Typefaces.ROBERT_BLACK);
                amountTextView.SetTextColor(Android.Graphics.Color.Blue);
            } else
            {
                monthTextView.Typeface = StringFormat.GetTypeFace(Android.App.Application.Context,
                    Modules.Utils.Typefaces.ROBERT_REGULAR);
                amountTextView.Typeface = StringFormat.GetTypeFace(Android.App.Application.Context,
                    Modules.Utils.Typefaces.ROBERT_REGULAR);
            }
            // ToTitleCase leaves all-caps words unchanged, so lowering first lets it capitalise
            // just the first letter, e.g. "JANEIRO" becomes "Janeiro"; it uses the current
            // culture, not pt-BR.
            monthTextView.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(month.ToLower());
            amountTextView.Text = chartItem.amount + " kwh";
            // Reads the static flag, which the adapter binding this row has just set to its own
            // setting.
            if (HistoricalConsumptionChartAdapter.WITH_AMOUNT_CONSUMED == false)
            {
                amountTextView.Visibility = ViewStates.Gone;
            } 
            ViewGroup.LayoutParams prm = barGraphicView.LayoutParameters;
            // Measuring with WRAP_CONTENT gives the label block's natural height before layout
            // has run.
            bottomDataLinearLayout.Measure(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            int bottomDataHeight = bottomDataLinearLayout.MeasuredHeight;
            // Example: a maxHeight of 300 and a 60-pixel label block leave 240 for the bar.
            int dpHeight = DpBarGraphicHeight(chartItem.amount, chartItem.maxValue, chartItem.maxHeight-bottomDataHeight);
            // Without layout parameters the bar keeps its current height.
            if (prm != null)
            {
                prm.Height = dpHeight;
                barGraphicView.LayoutParameters = prm;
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
        /// Scales consumption to a whole percentage of maxvalue, then applies it to maxHeight.
        /// Example: "125" of 300 is 41.67, rounded to 42, and 42 percent of 200 gives 84. An empty
        /// string or any non-positive input gives 0; other non-numeric text makes int.Parse throw.
        /// Math.Round rounds halves to even, so 12.5 becomes 12.
        /// </summary>
        private int DpBarGraphicHeight(string consumption, int maxvalue, int maxHeight)
        {
            int consumptionInt = consumption != "" ? int.Parse(consumption) : 0;
            if (consumptionInt <= 0 || maxvalue <=0)
            {
                return 0;
            }
            double value = Math.Round(((float)(consumptionInt * 100) / (float)maxvalue));
            // The rounded value is a whole number, so its string form parses back to int.
            return int.Parse(Math.Round((float)(value) * maxHeight / 100).ToString());
        }
    }
}
