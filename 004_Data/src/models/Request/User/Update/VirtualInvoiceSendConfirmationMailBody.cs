/*
 * Confirmation-mail body with the same seven strings as VirtualInvoiceModifyEmailBody, minus
 * Protocolo, so the two differ by that one property.
 */
namespace Data.models.Request.User.Update
{
    public class VirtualInvoiceSendConfirmationMailBody
    {
        public string NumeroSuministro { get; set; }
        public string EmailPrincipal { get; set; }
        public string FaturaPorEmailID { get; set; }
        public string Pantalla { get; set; }
        public string AlteracionID { get; set; }
        public string Canal { get; set; }
        public string CodigoEmpresa { get; set; }
    }
}
