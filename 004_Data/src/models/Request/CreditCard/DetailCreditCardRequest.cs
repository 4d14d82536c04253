/*
 * Request model for credit card detail that identifies the customer by document number and type,
 * plus a supply number.
 */
namespace Data.models.Request.CreditCard
{
    public class DetailCreditCardRequest
    {
        public Header Header { get; set; }
        public DetailCreditCardBody Body { get; set; }
    }


    public class DetailCreditCardBody
    {
        public string NumeroDocumento { get; set; }
        public string TipoDocumento { get; set; }
        public string NumeroSuministro { get; set; }
    }
}
