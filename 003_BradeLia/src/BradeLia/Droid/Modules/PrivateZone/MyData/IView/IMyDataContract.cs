/*
 * Contract data view contract: shows a ContractDTO form, reads document, mother, birth date and
 * spouse fields as strings plus a HasSpose bool; CPF and mother-name errors each take a flag.
 */
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.IView
{
    public interface IMyDataContract
    {
        void ShowError();
        void ShowSuccess();
        void ShowReconnectionData();
        void SetContractService();
        void ShowForm(ContractDTO contractDTO);
        string GetDocumentType();
        string GetDocumentNumber();
        string GetMotherName();
        string GetBirthDate();
        string GetSpouseName();
        string GetSpouseCPF();
        bool HasSpose();
        void ShowCPFError(bool v);
        void ShowMotherNameError(bool v);
        void NavigateToSslAlert();
    }
}
