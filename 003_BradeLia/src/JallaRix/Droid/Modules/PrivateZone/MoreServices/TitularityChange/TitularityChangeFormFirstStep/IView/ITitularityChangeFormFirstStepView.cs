/*
 * First step of the titularity change form. The caller reads the new holder's data, as a person or
 * a company, plus documents as lists of ChangeSupplyOwnerListaDocumento, and flags each field
 * error.
 */
using System.Collections.Generic;
using Data.models.Request.Supply.Update;
using JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;

namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormFirstStep.IView
{
    public interface ITitularityChangeFormFirstStepView
    {
        void ShowError();
        /// <summary>
        /// The user type, adult and legal representative answers come back as ints, not bools, so
        /// the implementation decides their coding.
        /// </summary>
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
        List<ChangeSupplyOwnerListaDocumento> GetDocumentImageBase64();
        List<ChangeSupplyOwnerListaDocumento> GetLetterOfAttorneyImageBase64();
        List<ChangeSupplyOwnerListaDocumento> GetSocialContractImageBase64();
        string GetBirthDate();
        string GetMotherName();
        string GetEmail();
        string GetCellPhone();
        /// <summary>
        /// Two forward routes exist: to the second step, or straight to the third.
        /// </summary>
        void NavigateToTitularityChangeFormSecondStep();
        void NavigateToTitularityChangeFormThirdStep();
        void ShowCellPhoneError(bool v);
        void ShowEmailError(bool v);
        void ShowCPFError(bool v);
        void ShowCNPJError(bool v);
        /// <summary>
        /// SaveViewModel and GetViewModel work on the TitularityChangeVM type that the other step
        /// views also return.
        /// </summary>
        void SaveViewModel();
        TitularityChangeVM GetViewModel();
        void ShowAgeError(bool v);
        void ShowDateError(bool p);
    }
}
