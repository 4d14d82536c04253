/*
 * Virtual invoice email change body: NumeroSuministro, EmailPrincipal, FaturaPorEmailID, Pantalla,
 * AlteracionID, Canal, CodigoEmpresa and Protocolo strings; the first seven match
 * VirtualInvoiceSendConfirmationMailBody.
 */
namespace Data.models.Request.User.Update
{
    public class VirtualInvoiceModifyEmailBody
    {
        public string NumeroSuministro { get; set; }
        public string EmailPrincipal { get; set; }
        public string FaturaPorEmailID { get; set; }
        public string Pantalla { get; set; }
        public string AlteracionID { get; set; }
        public string Canal { get; set; }
        public string CodigoEmpresa { get; set; }
        public string Protocolo { get; set; }
    }
}
