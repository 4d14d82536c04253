/*
 * Installment selection step contract: entrada, quotes, quote value and vencimiento come as
 * strings, invoice correlatives as lists, plus decimal min and max limits and a string-to-decimal
 * helper; SetErrorInput marks the field with an amount.
 */
using Data.models.Request.Debt.Update;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.IView
{
    public interface IStepThreeSelectQuotesView
    {
        void GoToNextStep(string valorCuota);
        string GetEntrada();
        string GetQuotes();
        string GetQuoteValue();
        string GetVencimiento();
        List<CorrelativoFacturaBR_RIO> GetCorrelativoFactura();
        List<CorrelativoReFacturaBR_RIO> GetCorrelativoReFactura();
        void ShowFinishView(string code);
        void ShowRetryError();
        decimal GetMinValue();
        decimal GetMaxValue();
        void SetErrorInput(bool isValid, string monto);
        decimal GetDecimalString(string value);
        void NavigateToSslAlert();
    }
}
