/*
 * Third holder-change step contract: it reads registration number and whether it exists, dates, a
 * social answer as int, activity and the terms checkbox; the registration field can be cleared,
 * disabled or enabled, and success carries a result description.
 */
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormThirdStep.IView
{
    public interface ITitularityChangeFormThirdStepView
    {
        void ShowError();
        void ShowSucess(string descripcionResultado);
        string GetRegistrationNumber();
        bool GetIsRegistrationExists();
        string GetEntryDate();
        int GetIsSocial();
        string GetOverdueDate();
        string GetActivity();
        bool GetTerms();
        void CleanRegistration();
        void DisableRegistration();
        void EnableRegistration();
        void HideSupplyComponent();
        TitularityChangeVM GetViewModel();
        void ShowDateError(bool v);
        void ShowRegistrationNumberError(bool v);
        void NavigateToSslAlert();
    }
}
