/*
 * Binds one historical consumption entry to four text views: the reading date, the rounded current
 * reading, a month/year reference and the formatted energy consumption, using "-" where a value is
 * missing.
 */
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Consumption.Retrieve;
using JallaRix.Droid.Modules.Utils;
using static Common.functions.ValidationUtility;

namespace JallaRix.Droid.Modules.PrivateZone.HistoricalConsumption.Adapter
{
    public class HistoricalConsumptionViewHolder : RecyclerView.ViewHolder
    {
        private TextView referenceDateTextView;
        private TextView readingTextView;
        private TextView referenceTextView;
        private TextView consumptionTextView;

        public HistoricalConsumptionViewHolder(Android.Views.View itemView) : base(itemView)
        {
            referenceDateTextView = itemView.FindViewById<TextView>(Resource.Id.historical_reference_date);
            readingTextView = itemView.FindViewById<TextView>(Resource.Id.historical_reading);
            referenceTextView = itemView.FindViewById<TextView>(Resource.Id.historical_reference);
            consumptionTextView = itemView.FindViewById<TextView>(Resource.Id.historical_consumption);
        }

        public void bind(GetHistoricalConsumptionsListaBR_TORNERO consumption)
        {
            // Shows the first five characters of the reading date, or "-" when it is null; a
            // non-null value shorter than five characters would throw.
            referenceDateTextView.Text = consumption.FechaLectura?.Substring(0, 5) ?? "-";
            if (consumption.LecturaActual == null)
            {
                readingTextView.Text = "-";
            }
            else
            {
                // The reading is normalized to a point-decimal string, parsed with the invariant
                // culture and rounded to a whole number. decimal.Round rounds halves to even, so
                // 12.5 gives 12 and 13.5 gives 14.
                var valorStr = NumberFormat.StringWithPoint(consumption.LecturaActual);
                var valor = decimal.Parse(valorStr, System.Globalization.CultureInfo.InvariantCulture);
                var arredondado = decimal.Round(valor);
                readingTextView.Text = arredondado.ToString();
            }
            referenceTextView.Text = GetReference(consumption.Mes, consumption.Anio);
            // An empty consumption value shows "-"; a null value still goes to FormattedAmount.
            consumptionTextView.Text = (consumption.ConsumoEnergia != "" ? FormattedAmount(consumption.ConsumoEnergia) : "-");


        }

        /// <summary>
        /// Returns an empty string when the month is not numeric. A one-digit month below 10 is
        /// zero-padded, so "3" becomes "03". The string "03/" plus the year then goes to
        /// StringDateShortYear, and any dashes in its result become slashes.
        /// </summary>
        private string GetReference(string month, string anio)
        {
            if (int.TryParse(month, out int monthNumber)) {
                if (int.Parse(month) < 10 && month.Length == 1)
                {
                    month = "0" + month;
                }
                return StringDateShortYear(month + "/" + anio).Replace("-", "/");
            }
            return string.Empty;
        }
    }
}
