/*
 * Second search step. It shows SearchSupplyModel rows, reports a tapped row by its position, and
 * goes on to the security code or to the end screen with a state string.
 */
using System.Collections.Generic;
using BradeLia.Droid.Modules.Common.SearchSupply;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step2_SearchDataUser.IView
{
  public interface IStep2_SearchDataUserClickListener
  {
    void OnClickItem(int position);
  }

  public interface IStep2_SearchDataUserView
  {
    void ShowUserData(List<SearchSupplyModel> userData);
    void SetOnOffForm(bool flag);
    void ErrorService();
    void NavigateToSecurityCode();
    void NavigateToSearchSupplyEnd(string endState);
    void NavigateToSslAlert();
  }
}
