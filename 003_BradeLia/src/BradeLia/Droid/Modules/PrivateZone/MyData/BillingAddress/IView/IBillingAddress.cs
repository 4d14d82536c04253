/*
 * Billing address view contract: shows a BillingAddressDTO form, registers the postal address,
 * reports errors.
 */
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.BillingAddress.IView
{
    public interface IBillingAddress
    {
        void RegisterPostalAddress();
        void ShowError();
        void ShowForm(BillingAddressDTO billingAddressDTO);
        void NavigateToSslAlert();
    }
}
