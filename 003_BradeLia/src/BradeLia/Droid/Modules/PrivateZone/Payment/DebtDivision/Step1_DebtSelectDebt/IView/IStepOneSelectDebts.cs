/*
 * First debt-division step contract: shows parcel options or a retry error, advances, or ends with
 * a finish view code.
 */
using Data.models.Response.Debt.Retrieve;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.IView
{
    public interface IStepOneSelectDebts
    {
        void ShowRetryError();

        void ShowDebtDivision(GetDebtsParcelOptionsBodyBR_RIO debtDivisionList);
        void GoToNextStep();
        void ShowFinishView(string code);
        void NavigateToSslAlert();
    }
}
