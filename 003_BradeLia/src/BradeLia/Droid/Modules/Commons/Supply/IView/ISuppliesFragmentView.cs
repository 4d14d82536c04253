/*
 * Supply-list view contract: it shows ListaSuministro items, marks one selected, flagging when it
 * is the only supply, and reports errors.
 */
using System.Collections.Generic;
using Data.models.Home;

namespace BradeLia.Droid.Modules.Commons.Supply.IView
{
    public interface ISuppliesFragmentView
    {
        void ShowSuppliesList(List<ListaSuministro> suppliesList);
        void SetSelectedSupply(ListaSuministro supply, bool isOneSupply);
        void OnSupplySelectedCallBack();
        void ShowError();
        void NavigateToSslAlert();
    }
}
