/*
 * First debt division step: shows the installment options body, moves to the next step, or ends
 * with a code or a retry error.
 */
using Data.models.Response.Debt.Retrieve;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.IView
{
    public interface IStepOneSelectDebts
    {
        public void ShowRetryError();
        public void ShowDebtDivision(GetDebtsParcelOptionsBodyBR_TORNERO debtDivisionList);
        public void GoToNextStep();
        public void ShowFinishView(string code);
        public void NavigateToSslAlert();
    }
}
