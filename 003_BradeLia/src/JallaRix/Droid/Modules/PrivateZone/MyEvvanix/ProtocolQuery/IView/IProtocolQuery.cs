/*
 * Protocol query view. It fills a list of cases, reports a selected case, toggles a no-results
 * view, and runs a view state that ends in success or error.
 */
using System.Collections.Generic;
using Data.models.Response.Case.Retrieve;

namespace JallaRix.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.IView;

public interface IProtocolQuery
{
    void OnProtocolSelected(CaseRetrieveListaBR_TORNERO protocol);
    void SetProtocolList(List<CaseRetrieveListaBR_TORNERO> list);
    void OnOffNoResultsFoundView(bool on);
    void ExecViewState();
    void Success();
    void Error();
    void NavigateToSslAlert();
}
