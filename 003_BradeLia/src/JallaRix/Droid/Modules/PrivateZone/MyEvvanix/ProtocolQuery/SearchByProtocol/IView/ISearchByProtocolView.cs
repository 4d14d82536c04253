/*
 * Protocol search view: shows one case in detail, toggles the no-results view by a flag, or shows
 * an error.
 */
using Data.models.Response.Case.Retrieve;

namespace JallaRix.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.SearchByProtocol.IView
{
    public interface ISearchByProtocolView
    {
        void ShowProtocolDetail(CaseRetrieveListaBR_TORNERO protocol);
        void ShowError();
        void OnOffNoResultsFoundView(bool results);
        void NavigateToSslAlert();
    }
}
