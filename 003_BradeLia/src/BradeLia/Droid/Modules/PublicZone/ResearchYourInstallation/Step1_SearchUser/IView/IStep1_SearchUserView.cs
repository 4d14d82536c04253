/*
 * First search step: reads the user name and the document check, locks or unlocks the form, then
 * opens the user data search.
 */
using Data.models.Home;
using BradeLia.Droid.Modules.Common.SearchSupply;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step1_SearchUser.IView
{
    public interface IStep1_SearchUserView
    {
        bool GetValidTypeDocument();
        string GetUserName();
        void SetOnOffForm(bool flag);
        void NavigateToSearchSupplyUserData();
        void NavigateToSslAlert();
    }
}
