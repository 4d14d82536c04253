/*
 * Third titularity step. The caller reads registration data, dates, a social flag, the activity
 * and the terms, clears, locks or unlocks the registration field, hides the supply part, and shows
 * success with a result description.
 */
using JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;

namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormThirdStep.IView
{
    public interface ITitularityChangeFormThirdStepView
    {
        void ShowError();
        void ShowSucess(string descripcionResultado);
        string GetRegistrationNumber();
        /// <summary>
        /// Registration existence is a bool, while the social flag below is an int.
        /// </summary>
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
