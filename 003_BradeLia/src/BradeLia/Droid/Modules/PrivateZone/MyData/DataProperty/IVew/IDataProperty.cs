/*
 * Property data view contract: shows a DataPropertyDTO form, sets property data, reports errors or
 * reconnection data.
 */
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.DataProperty.IVew
{
    public interface IDataProperty
    {
        void ShowError();
        void ShowReconnectionData();
        void SetDataProperty();
        void ShowForm(DataPropertyDTO dataPropertyDTO);
        void NavigateToSslAlert();
    }
}
