/*
 * Request shapes for reading payment data: payment history in a general and a Faro variant,
 * payment points, payment profile, payment receipt and ATS validation. Each body is paired with
 * the shared Header in its own wrapper class, and most values are strings that the caller formats.
 */
namespace Data.models.Request.Payment.Retrieve
{
    public class GetHistoricalPaymentsBody
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string FechaInicio { get; set; }
        public string FechaFin { get; set; }
        /// <summary>
        /// These three location fields are the only difference from GetHistoricalPaymentsBodyFaro.
        /// The two bodies share no base class, so filling one from the other means copying each
        /// field.
        /// </summary>
        public string CodigoMunicipio { get; set; }
        public string Ciudad { get; set; }
        public string Distrito { get; set; }

        public GetHistoricalPaymentsBody()
        {
        }
    }

    public class GetHistoricalPaymentsBodyFaro
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string FechaInicio { get; set; }
        public string FechaFin { get; set; }

        public GetHistoricalPaymentsBodyFaro()
        {
        }
    }

    public class GetHistoricalPaymentsRequest
    {
        public Header Header { get; set; }
        public GetHistoricalPaymentsBody Body { get; set; }

        public GetHistoricalPaymentsRequest()
        {
        }
    }

    /// <summary>
    /// Get Historical Payments Request Faro
    /// </summary>
    public class GetHistoricalPaymentsRequestFaro
    {
        public Header Header { get; set; }
        public GetHistoricalPaymentsBodyFaro Body { get; set; }

        public GetHistoricalPaymentsRequestFaro()
        {
        }
    }

    public class GetPaymentPointsBody
    {
        public string CodigoMunicipio { get; set; }

        public string Direccion { get; set; }

        public string Tipo { get; set; }

        public GetPaymentPointsBody()
        {
        }
    }

    public class GetPaymentPointsRequest
    {
        public Header Header { get; set; }
        public GetPaymentPointsBody Body { get; set; }

        public GetPaymentPointsRequest()
        {
        }
    }

    public class GetPaymentProfileBody
    {
        /// <summary>
        /// These names are lowercase. Newtonsoft emits them as written unless a contract resolver
        /// renames them, so the keys are codigoEmpresa, docNumber and installationNumber.
        /// </summary>
        public string codigoEmpresa { get; set; }

        public string docNumber { get; set; }

        public string installationNumber { get; set; }

        public GetPaymentProfileBody()
        {
        }
    }

    public class GetPaymentProfileRequest
    {
        public Header Header { get; set; }
        public GetPaymentProfileBody Body { get; set; }

        public GetPaymentProfileRequest()
        {
        }
    }

    public class GetPaymentReceiptBody
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string IdTransaccion { get; set; }
        public string Tipo { get; set; }
        /// <summary>
        /// Company_id_collector and TotalCart are the only int members. They default to 0 and are
        /// never null, so an unset collector id or cart total is sent as 0.
        /// </summary>
        public int Company_id_collector { get; set; }
        public string FechaPago { get; set; }
        public string Monto { get; set; }
        public int TotalCart { get; set; }
        /// <summary>
        /// The mixed-case name is kept as declared, so the JSON key is eMail.
        /// </summary>
        public string eMail { get; set; }

        public GetPaymentReceiptBody()
        {
        }
    }

    public class GetPaymentsReceiptRequest
    {
        public Header Header { get; set; }
        public GetPaymentReceiptBody Body { get; set; }

        public GetPaymentsReceiptRequest()
        {
        }
    }

    public class GetValidateATSBody
    {
        public string CuentaContrato { get; set; }

        public string CodigoEmpresa { get; set; }

        public GetValidateATSBody()
        {
        }
    }

    public class GetValidateATSRequest
    {
        public Header Header { get; set; }

        public GetValidateATSBody Body { get; set; }

        public GetValidateATSRequest()
        {
        }
    }
}
