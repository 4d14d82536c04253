/*
 * Request for reporting a payment on a supply. It carries the company, the payment date and the
 * invoices the payment covers, wrapped with the shared Header.
 */
namespace Data.models.Request.Payment.Update
{
    public class ReportPaymentBody
    {
        public string NumeroSuministro { get; set; }

        public string CodigoEmpresa { get; set; }

        public string FechaPago { get; set; }

        /// <summary>
        /// Unlike the invoice lists in the other requests, the entries here are bare strings, so
        /// the JSON is a plain array such as ["A1","A2"].
        /// </summary>
        public System.Collections.Generic.List<string> ListaFacturas { get; set; }

        public ReportPaymentBody()
        {
        }
    }

    public class ReportPaymentRequest
    {
        public Header Header { get; set; }

        public ReportPaymentBody Body { get; set; }

        public ReportPaymentRequest()
        {
        }
    }
}
