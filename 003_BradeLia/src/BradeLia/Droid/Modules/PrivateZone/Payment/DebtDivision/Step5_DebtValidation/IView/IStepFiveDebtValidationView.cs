/*
 * Debt-division validation step contract: it shows client, supply and address, reads the terms
 * checkbox and the same installment values and correlatives as the quote step, and navigates to
 * the result with protocol, PDF link, barcode and QR code.
 */
using Data.models.Request.Debt.Update;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step5_DebtValidation.IView
{
    public interface IStepFiveDebtValidationView
    {
        void ShowRetryError();
        void SetContent(string clientName, string supplyNumber, string address);
        bool GetCheckedTems();

        string GetEntrada();
        string GetQuotes();
        string GetQuoteValue();

        string GetVencimiento();

        List<CorrelativoFacturaBR_RIO> GetCorrelativoFactura();

        List<CorrelativoReFacturaBR_RIO> GetCorrelativoReFactura();

        void NavigateToResult(string protocolNumber,
            string urlPDF, string barCode, string qrcode);

        void ShowFinishView(string code);
        void NavigateToSslAlert();
    }
}
