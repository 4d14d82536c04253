/*
 * View contract for renaming supplies. The caller reads and sets the supply code as a string,
 * toggles invoice subscription, and shows content, success or a service error.
 */
using Data.services.Result;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.Rename.IView
{
    public interface IRenameSuppliesView
    {
        void NavigateToSslAlert();
        void ShowServiceError();
        void ShowSuccess();
        void OnOffSuscribeInvoice(bool on);
        void ShowResumeContent();
        string GetSupplyCode();
        void SetSupplyCode(string supplyCode);
    }
}
