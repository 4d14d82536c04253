/*
 * An AndroidX ViewModel holding the address part of a fraud report: street, number, district,
 * complement and town.
 */
using AndroidX.Lifecycle;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.ViewModel
{
    public class ReportFraudViewModel : AndroidX.Lifecycle.ViewModel
    {
        public FraudAddress FraudAddress { get; set; }
    }

    public class FraudAddress
    {
        public string Address { get; set; }
        /// <summary>
        /// Nullable so a blank number stays distinct from zero.
        /// </summary>
        public int? Number { get; set; }
        public string District { get; set; }
        public string Complement { get; set; }
        public string Town { get; set; }
    }
}
