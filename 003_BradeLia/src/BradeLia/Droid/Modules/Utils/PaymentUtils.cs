/*
 * Classifies payment status strings against the payment status constants.
 */
using BradeLia.Droid.Modules.Constants;

namespace BradeLia.Droid.Modules.Utils
{
    public class PaymentUtils
    {
        public static bool IsPaid(string status)
        {
            // The status is upper-cased before comparison with the main paid constant, while the
            // alternate is compared as given. A null status throws.
            return status.ToUpper().Equals(PaymentConstants.Status.STATUS_PAID) || status.Equals(PaymentConstants.Status.STATUS_PAID_ALT);
        }

        public static bool IsPending(string status)
        {
            // Pending matches any status that contains the constant after upper-casing.
            return status.ToUpper().Contains(PaymentConstants.Status.STATUS_PENDING);
        }
        public static bool IsCancelled(string status)
        {
            return status.ToUpper().Equals(PaymentConstants.Status.STATUS_CANCELLED);
        }
    }
}
