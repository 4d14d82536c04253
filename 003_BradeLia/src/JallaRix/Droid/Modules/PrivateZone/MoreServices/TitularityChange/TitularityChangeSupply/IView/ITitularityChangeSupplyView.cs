/*
 * Supply step that opens the titularity change. The caller reads the supply number, the address
 * parts and a payment voucher. It toggles a popup, the button and loading, and can save the view
 * model.
 */
using System.Collections.Generic;
using Data.models.Request.Supply.Update;
using JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;

namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeSupply.IView
{
    public interface ITitularityChangeSupplyView
    {
        string GetSupplyNumber();
        string GetSupplyAddress();
        string GetSupplyAddressNumber();
        string GetSupplyDistrict();
        string GetSupplyComplement();
        string GetSupplyTown();
        void NavigateToTitularityChangeFormFirstStep();
        void ShowTitularityChangePopup();
        void HideTitularityChangePopup();
        /// <summary>
        /// Unlike the other steps, the voucher comes as an IList, not a List.
        /// </summary>
        IList<ChangeSupplyOwnerListaDocumento> GetPaymentVoucherBase64();
        void ShowError();
        void ShowSupplyNumberError(bool v);
        void SetButtonEnable(bool e);
        void ShowLoading();
        void StopLoading();
        void SaveViewModel();
        TitularityChangeVM GetViewModel();
        void GetTownSucess();
        void NavigateToSslAlert();
    }
}
