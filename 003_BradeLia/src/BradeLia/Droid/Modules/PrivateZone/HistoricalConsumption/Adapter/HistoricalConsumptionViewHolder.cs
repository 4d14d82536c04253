/*
 * Binds one historical consumption entry to the four text views of a list row. A missing reading
 * or date is shown as "-", and the reference month and year are formatted through
 * ValidationUtility.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Common.functions;
using Data.models.Response.Consumption.Retrieve;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Globalization;

namespace BradeLia.Droid.Modules.PrivateZone.HistoricalConsumption.Adapter
{
    public class HistoricalConsumptionViewHolder : RecyclerView.ViewHolder
    {
        private TextView referenceDateTextView;
        private TextView readingTextView;
        private TextView referenceTextView;
        private TextView consumptionTextView;

        public HistoricalConsumptionViewHolder(View itemView) : base(itemView)
        {
            referenceDateTextView = itemView.FindViewById<TextView>(Resource.Id.item_consumption_reference_date_text_view);
            readingTextView = itemView.FindViewById<TextView>(Resource.Id.item_consumption_reading_text_view);
            referenceTextView = itemView.FindViewById<TextView>(Resource.Id.item_consumption_reference_text_view);
            consumptionTextView = itemView.FindViewById<TextView>(Resource.Id.item_consumption_text_view);
        }

        public void bind(GetHistoricalConsumptionsListaBR_RIO consumption)
        {
            // Shows the first five characters of the reading date.
            referenceDateTextView.Text = consumption.FechaLectura != null
                ? consumption.FechaLectura.Substring(0, 5)
                : "-";

            // A present reading is normalized with StringWithPoint, parsed with the invariant
            // culture and rounded to a whole number. Math.Round rounds halves to even, so 12.5
            // shows as 12 and 13.5 as 14.
            if (consumption.LecturaActual == null)
            {
                readingTextView.Text = "-";
            }
            else { readingTextView.Text = Math.Round(decimal.Parse(NumberFormat.StringWithPoint(consumption.LecturaActual), CultureInfo.InvariantCulture)).ToString();
            }
            

            referenceTextView.Text = GetReference(consumption.Mes, consumption.Anio);
            // Only an empty string shows "-"; any other value, null included, is passed to
            // FormattedAmount.
            consumptionTextView.Text = consumption.ConsumoEnergia != "" ? ValidationUtility.FormattedAmount(consumption.ConsumoEnergia) : "-";
        }

        /// <summary>
        /// A non-numeric month returns an empty reference. Otherwise the month is padded to two
        /// digits, so "3" and "2024" become "03/2024" before short-year formatting, and dashes in
        /// the result are turned into slashes.
        /// </summary>
        private string GetReference(string month, string anio)
        {
            if (!int.TryParse(month, out int _))
            {
                return string.Empty;
            }
            // The length check keeps "03" from being padded a second time.
            if (int.Parse(month) < 10 && month.Length == 1)
            {
                month = "0" + month;
            }
            return ValidationUtility.StringDateShortYear($"{month}/{anio}").Replace("-", "/");
        }

    }
}
