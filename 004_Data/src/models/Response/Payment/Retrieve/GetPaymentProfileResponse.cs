/*
 * Payment profile reply. Its Body combines the Account, Bank and Agency details, the invoice
 * e-mail with its status flag, an address split into Cep, Logradouro, Number, Complement, Bairro,
 * Uf and Municipio, and an active-service flag. Only InvoiceEmailStatus and ActiveService are
 * bools.
 */
namespace Data.models.Response.Payment.Retrieve
{
    public class GetPaymentProfileResponse
    {
        public GetPaymentProfileBody Body { get; set; }
    }

    public class GetPaymentProfileBody
    {
        public string Result { get; set; }
        public string Account { get; set; }
        public string Bank { get; set; }
        public string Agency { get; set; }
        public bool InvoiceEmailStatus { get; set; }
        public string InvoiceEmail { get; set; }
        public string Cep { get; set; }
        public string Logradouro { get; set; }
        public string Number { get; set; }
        public string Complement { get; set; }
        public string Bairro { get; set; }
        public string Uf { get; set; }
        public string Municipio { get; set; }
        public bool ActiveService { get; set; }
    }
}
