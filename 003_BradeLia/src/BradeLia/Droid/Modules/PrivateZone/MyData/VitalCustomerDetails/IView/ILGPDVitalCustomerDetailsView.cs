/*
 * Vital customer view contract: ShowForm takes clienteVitalStatus and atestadoMedico as bools,
 * alongside errors and an SSL alert.
 */
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.VitalCustomerDetails.IView
{
    public interface ILGPDVitalCustomerDetailsView
    {
        void ShowError();
        void ShowForm(bool clienteVitalStatus, bool atestadoMedico);
        void NavigateToSslAlert();
    }
}
