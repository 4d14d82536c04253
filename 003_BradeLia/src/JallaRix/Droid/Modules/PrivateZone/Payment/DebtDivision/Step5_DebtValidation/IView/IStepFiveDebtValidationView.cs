/*
 * Validation step. It shows the client, supply and address, and reads the terms and the same quote
 * fields as the quotes step. It then navigates to the result with a protocol, a PDF url and a bar
 * code.
 */
using System.Collections.Generic;
using Data.models.Request.Debt.Update;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step5_DebtValidation.IView
{
    public interface IStepFiveDebtValidationView
    {
        void ShowRetryError();
        void SetContent(string clientName, string supplyNumber, string address);
        /// <summary>
        /// Acceptance of the terms comes back as a bool.
        /// </summary>
        bool GetCheckedTems();
        string GetEntrada();
        string GetQuotes();
        string GetQuoteValue();
        string GetVencimiento();
        List<CorrelativoFacturaBR_TORNERO> GetCorrelativoFactura();
        List<CorrelativoReFacturaBR_TORNERO> GetCorrelativoReFactura();
        void NavigateToResult(string protocolNumber, string urlPDF, string barCode);
        void ShowFinishView(string code);
        void NavigateToSslAlert();
    }
}
