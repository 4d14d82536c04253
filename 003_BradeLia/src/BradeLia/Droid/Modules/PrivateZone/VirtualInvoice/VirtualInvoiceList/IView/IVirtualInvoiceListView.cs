/*
 * Virtual invoice list view. It fills a RecyclerView from the supply list, opens the subscribe
 * screen with a register-mode flag, and shows the case number after an exclusion.
 */
using Data.models.Home;
using Data.services.Result;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceList.IView
{
    public interface IVirtualInvoiceListView
    {
        void StartRecyclerView(List<ListaSuministro> listSupply);
        void NavigateToVirtualInvoiceSubscribe(bool isRegister);
        void NavigateToExcludeSuccess(string caseNumber);
        void ShowSuccess();
        void ShowServiceError();
        void NavigateToSslAlert();
    }
}
