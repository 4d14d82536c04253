/*
 * First step of the holder-change form: getters read new-holder data, with user type, adult and
 * legal-representative answers as ints and documents as ChangeSupplyOwnerListaDocumento lists; the
 * caller shows field errors and moves on.
 */
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormFirstStep.IView
{
    public interface ITitularityChangeFormFirstStepView
    {
        void ShowError();
        int GetTypeUser();
        int GetIsAdult();
        int GetIsLegalRepresentative();
        string GetNameNewHolder();
        string GetNameNewCompany();
        string GetCPF();
        string GetLegalName();
        string GetCNPJ();
        string GetTypeDocument();
        string GetNumberDocument();
        string GetExpeditionDateDocument();
        /// <summary>
        /// Each image getter returns its own list of ChangeSupplyOwnerListaDocumento entries, one
        /// list per document kind.
        /// </summary>
        System.Collections.Generic.List<Data.models.Request.Supply.Update.ChangeSupplyOwnerListaDocumento>
            GetDocumentImageBase64();
        System.Collections.Generic.List<Data.models.Request.Supply.Update.ChangeSupplyOwnerListaDocumento>
            GetLetterOfAttorneyImageBase64();

        System.Collections.Generic.List<Data.models.Request.Supply.Update.ChangeSupplyOwnerListaDocumento>
            GetSocialContractImageBase64();
        string GetBirthDate();
        string GetMotherName();
        string GetEmail();
        string GetCellPhone();
        /// <summary>
        /// Two exits let the flow continue to step two or go directly to step three.
        /// </summary>
        void NavigateToTitularityChangeFormSecondStep();
        void NavigateToTitularityChangeFormThirdStep();
        void ShowCellPhoneError(bool v);
        void ShowEmailError(bool v);
        void ShowCPFError(bool v);
        void ShowCNPJError(bool v);
        /// <summary>
        /// SaveViewModel and GetViewModel expose the TitularityChangeVM that the other step
        /// contracts also return.
        /// </summary>
        void SaveViewModel();
        TitularityChangeVM GetViewModel();
        void ShowAgeError(bool v);
        void ShowDateError(bool p);
        void NavigateToSslAlert();
    }
}
