/*
 * Second automatic-debit step contract: it lists bank images, reads agency, account and digit as
 * strings plus an eBank choice and an int email-registration answer, and reports success with a
 * case number, errors or debit already enabled.
 */
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.IView
{
    public interface IAutomaticDebitRegistrationSecondStepView
    {
        void ShowSucess(string numeroCaso);
        void ShowError();
        void SetListImageBank(List<Bank> listImageBanks);
        string GetAgency();
        string GetCheckingAccountDigit();
        string GetCheckingAccount();
        eBank GetBank();
        int GetRegisterAccountByEmail();
        AutomaticDebitRegistrationVM GetViewModel();

        void ShowAutomaticDebitIsEnabled();
        void NavigateToSslAlert();
    }
}
