/*
 * Bank details view contract: shows a BankDTO form, registers automatic debit, reports errors.
 */
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.BankDetails.IView
{
    public interface ILGPDBankDetailsView
    {
        void ShowError();
        void ShowForm(BankDTO bankDTO);
        void RegisterAutomaticDebit();
        void NavigateToSslAlert();
    }
}
