/*
 * Protocol search view contract: shows one CaseRetrieveListaBR_RIO detail, toggles no-results with
 * a bool, reports errors.
 */
using Data.models.Response.Case.Retrieve;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.SearchByProtocol.IView
{
    public interface ISearchByProtocolView
    {
        void ShowProtocolDetail(CaseRetrieveListaBR_RIO protocol);
        void ShowError();
        void OnOffNoResultsFoundView(bool results);
        void NavigateToSslAlert();
    }
}
