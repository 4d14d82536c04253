/*
 * Immutable e-mail invoice subscription: whether it is on, and the e-mail it uses, both fixed at
 * construction.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Invoice by e-mail subscription.
    /// </summary>
    public class EmailInvoiceDTO
    {
        public bool InvoiceEmailStatus { get; }
        public string InvoiceEmail { get; }

        public EmailInvoiceDTO(bool invoiceEmailStatus, string invoiceEmail)
        {
            InvoiceEmailStatus = invoiceEmailStatus;
            InvoiceEmail = invoiceEmail;
        }
    }
}
