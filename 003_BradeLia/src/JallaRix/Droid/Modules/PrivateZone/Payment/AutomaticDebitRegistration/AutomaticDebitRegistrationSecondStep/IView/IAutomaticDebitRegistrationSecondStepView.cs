/*
 * Second automatic debit step. The caller loads bank images and reads the agency, the account, the
 * check digit, the chosen eBank and an email flag as an int. It shows success with a case number.
 */
using System.Collections.Generic;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.IView
{
    public interface IAutomaticDebitRegistrationSecondStepView
    {
        void ShowSucess(string numeroCaso);
        void ShowError();
        void SetListImageBank(List<Bank> listImageBanks);
        string GetAgency();
        string GetCheckingAccountDigit();
        string GetCheckingAccount();
        /// <summary>
        /// Returns an eBank, whose Default member is 0, so an unset value reads as Default.
        /// </summary>
        eBank GetBank();
        int GetRegisterAccountByEmail();
        AutomaticDebitRegistrationVM GetViewModel();
        void ShowAutomaticDebitIsEnabled();
        void NavigateToSslAlert();
    }
}
