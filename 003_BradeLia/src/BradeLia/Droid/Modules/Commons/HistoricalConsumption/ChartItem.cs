/*
 * Plain data holder for one chart entry: amount, month and date as strings, plus integer maxValue
 * and maxHeight.
 */
namespace BradeLia.Droid.Modules.Commons.HistoricalConsumption
{
    public class ChartItem
    {
        public string amount { get; set; }
        public string month { get; set; }
        public int maxValue { get; set; }
        public string date { get; set; }
        public int maxHeight { get; set; }
        public ChartItem() {
        }
    }
}
