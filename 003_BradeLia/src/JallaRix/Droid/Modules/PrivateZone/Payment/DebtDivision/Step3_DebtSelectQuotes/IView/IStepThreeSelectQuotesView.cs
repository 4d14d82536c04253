/*
 * Quotes step. The caller reads the down payment, quote count, quote value and due date as
 * strings, plus invoice and re-invoice correlatives. It reads min and max decimals and flags the
 * input with an amount.
 */
using System.Collections.Generic;
using Data.models.Request.Debt.Update;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.IView
{
    public interface IStepThreeSelectQuotesView
    {
        void GoToNextStep(string valorCuota);
        string GetEntrada();
        string GetQuotes();
        string GetQuoteValue();
        string GetVencimiento();
        List<CorrelativoFacturaBR_TORNERO> GetCorrelativoFactura();
        List<CorrelativoReFacturaBR_TORNERO> GetCorrelativoReFactura();
        void ShowFinishView(string code);
        void ShowRetryError();
        decimal GetMinValue();
        decimal GetMaxValue();
        void SetErrorInput(bool isValid, string monto);
        /// <summary>
        /// Turns a text value into a decimal.
        /// </summary>
        decimal GetDecimalString(string value);
        void NavigateToSslAlert();
    }
}
