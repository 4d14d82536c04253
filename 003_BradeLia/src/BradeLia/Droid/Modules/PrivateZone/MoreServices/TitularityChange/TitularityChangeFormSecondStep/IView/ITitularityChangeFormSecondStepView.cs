/*
 * Second holder-change step contract: it reads the legal-representative answer as an int, that
 * person's name, CPF and document, plus document and attorney-letter images as
 * ChangeSupplyOwnerListaDocumento lists, and moves on to the third step.
 */
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormSecondStep.IView
{
    public interface ITitularityChangeFormSecondStepView
    {
        int GetIsLegal();
        string GetLegalName();
        string GetLegalCPF();
        string GetTypeDocument();
        string GetNumberDocument();
        List<Data.models.Request.Supply.Update.ChangeSupplyOwnerListaDocumento> GetDocumentImagesBase64();
        List<Data.models.Request.Supply.Update.ChangeSupplyOwnerListaDocumento> GetLetterOfAttorneyImagesBase64();
        void ShowCPFError(bool v);
        void ShowError();
        TitularityChangeVM GetViewModel();
        void NavigateToTitularityChangeFormThirdStep();
        void NavigateToSslAlert();
    }
}
