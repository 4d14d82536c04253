/*
 * Payment menu contract: next page with supply-list flag and origin.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Payment.IView
{
    public interface IPaymentMenuView
    {
        void GoToNextPage(bool showSuppliesList, string origin);
        void NavigateToSslAlert();
    }
}
