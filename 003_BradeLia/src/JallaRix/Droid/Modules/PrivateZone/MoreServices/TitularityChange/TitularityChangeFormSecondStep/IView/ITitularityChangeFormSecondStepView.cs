/*
 * Second titularity step. The caller reads an int flag, a name, a CPF, a document type and number,
 * and document and attorney images. It flags a CPF error and moves to the third step.
 */
using System.Collections.Generic;
using Data.models.Request.Supply.Update;
using JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;

namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormSecondStep.IView
{
    public interface ITitularityChangeFormSecondStepView
    {
        int GetIsLegal();
        string GetLegalName();
        string GetLegalCPF();
        string GetTypeDocument();
        string GetNumberDocument();
        List<ChangeSupplyOwnerListaDocumento> GetDocumentImagesBase64();
        List<ChangeSupplyOwnerListaDocumento> GetLetterOfAttorneyImagesBase64();
        void ShowCPFError(bool v);
        void ShowError();
        /// <summary>
        /// Returns the same TitularityChangeVM type that the other steps use.
        /// </summary>
        TitularityChangeVM GetViewModel();
        void NavigateToTitularityChangeFormThirdStep();
    }
}
