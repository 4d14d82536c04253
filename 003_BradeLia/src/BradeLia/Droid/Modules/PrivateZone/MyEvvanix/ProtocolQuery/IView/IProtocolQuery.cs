/*
 * Protocol query view contract: it sets a CaseRetrieveListaBR_RIO list, reacts to a selected
 * protocol, toggles the no-results view with a bool, and reports success or error.
 */
using System.Collections.Generic;
using Data.models.Response.Case.Retrieve;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.IView
{
    public interface IProtocolQuery
    {
        void OnProtocolSelected(CaseRetrieveListaBR_RIO protocol);
        void SetProtocolList(List<CaseRetrieveListaBR_RIO> list);
        void OnOffNoResultsFoundView(bool on);
        void ExecViewState();
        void Success();
        void Error();
        void NavigateToSslAlert();
    }
}
