/*
 * Supply step that opens the holder-change flow: getters read supply number and address parts as
 * strings and payment vouchers as ChangeSupplyOwnerListaDocumento; the caller toggles a popup, the
 * button and loading, then proceeds to the first form step.
 */
using System.Collections.Generic;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using Data.models.Request.Supply.Update;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeSupply.IView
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
        /// Returns an IList, unlike the List returned by the other step contracts.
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
