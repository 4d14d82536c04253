/*
 * Single route to the next payment page, with a supplies-list flag and an origin string.
 */
namespace JallaRix.Droid.Modules.PrivateZone.Payment.IView
{
    public interface IPaymentMenuView
    {
        void GoToNextPage(bool showSuppliesList, string origin);
    }
}
