/*
 * Request shapes for reading invoice data: barcode grouping, single bills, boletas, the billing
 * calendar, digital-invoice status, express invoices, invoice history and its PDF, expiry dates
 * and invoice detail. Most follow one pattern, where a Body class of string properties is paired
 * with the shared Header in a Request wrapper and every member is null until assigned. The history
 * request is the one place that uses inheritance: its Body is typed to a base class, and country
 * subclasses add fields to it. Two boleta properties are dropped from the JSON when null.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Invoice.Retrieve
{
    public class GetBarCodeGroupBody
    {
        public string CodigoEmpresa { get; set; }

        public string NumeroSuministro { get; set; }

        public string Tipo { get; set; }

        /// <summary>
        /// These are the invoice numbers to group. Each entry is an object with a NumeroFactura key
        /// rather than a bare string, so the JSON looks like [{"NumeroFactura":"A1"}].
        /// </summary>
        public System.Collections.Generic.List<ListaFacturasAAgrupar> ListaFacturasAAgrupar { get; set; }

        public GetBarCodeGroupBody()
        {
        }
    }

    public class ListaFacturasAAgrupar
    {
        public string NumeroFactura { get; set; }

        public ListaFacturasAAgrupar()
        {
        }
    }

    public class GetBarcodeGroupRequest
    {
        public Header Header { get; set; }

        public GetBarCodeGroupBody Body { get; set; }

        public GetBarcodeGroupRequest()
        {
        }
    }

    public class GetBillBody
    {
        /// <summary>
        /// The bill request identifies the bill only by cut-off date and supply string, with no
        /// company code, unlike most bodies in this file.
        /// </summary>
        public string FechaCorte { get; set; }

        public string SuministroDV { get; set; }

        public GetBillBody()
        {
        }
    }

    public class GetBillRequest
    {
        public Header Header { get; set; }
        public GetBillBody Body { get; set; }

        public GetBillRequest()
        {
        }
    }

    public class GetBoletaBody
    {
        public string CodigoEmpresa { get; set; }

        /// <summary>
        /// Ignored when null, so a boleta lookup can send only ClientID or only AccountID, and the
        /// other key is absent rather than null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ClientID { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AccountID { get; set; }

        public string Tipo { get; set; }

        /// <summary>
        /// The element type has the same shape as ListaFacturasAAgrupar but is a separate class, so
        /// lists of one cannot be assigned to the other.
        /// </summary>
        public System.Collections.Generic.List<ListaFacturas> ListaFacturas { get; set; }

        public GetBoletaBody()
        {
        }
    }

    public class ListaFacturas
    {
        public string NumeroFactura { get; set; }

        public ListaFacturas()
        {
        }
    }

    public class GetBoletaRequest
    {
        public Header Header { get; set; }

        public GetBoletaBody Body { get; set; }

        public GetBoletaRequest()
        {
        }
    }

    public class GetCalendarRequest
    {
        public Header Header { get; set; }
        public GetCalendarRequestBody Body { get; set; }

        public GetCalendarRequest()
        {
        }
    }

    public class GetCalendarRequestBody
    {
        /// <summary>
        /// Month, year, cycle and branch are all strings with no range check, so a month such as
        /// "13" reaches the serializer unchanged.
        /// </summary>
        public string Mes { get; set; }
        public string Anio { get; set; }
        public string Ciclo { get; set; }
        public string Sucursal { get; set; }
        public GetCalendarRequestBody()
        {
        }
    }

    public class GetDigitalInvoicesStatusBody
    {
        public string Username { get; set; }

        public string NumeroSuministro { get; set; }

        public string CodigoEmpresa { get; set; }

        public string evvanixID { get; set; }

        public GetDigitalInvoicesStatusBody()
        {
        }
    }

    public class GetDigitalInvoicesStatusRequest
    {
        public Header Header { get; set; }

        public GetDigitalInvoicesStatusBody Body { get; set; }

        public GetDigitalInvoicesStatusRequest()
        {
        }
    }

    public class GetExpressInvoiceBody
    {
        public string Nfactura { get; set; }

        public string CuentaContrato { get; set; }

        public GetExpressInvoiceBody()
        {
        }
    }

    public class GetExpressInvoiceRequest
    {
        public Header Header { get; set; }

        public GetExpressInvoiceBody Body { get; set; }

        public GetExpressInvoiceRequest()
        {
        }
    }

    public class GetHistoricalInvoicesBody
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string FechaInicio { get; set; }
        public string FechaFin { get; set; }

        public GetHistoricalInvoicesBody()
        {
        }
    }

    /// <summary>
    /// This subclass adds NumeroPeriodos. Newtonsoft serializes the runtime type, so putting an
    /// instance in GetHistoricalInvoicesRequest.Body sends the four base fields plus this one.
    /// </summary>
    public class GetHistoricalInvoicesCOBody : GetHistoricalInvoicesBody
    {
        public string NumeroPeriodos { get; set; }

        public GetHistoricalInvoicesCOBody()
        {
        }
    }

    /// <summary>
    /// Rango and Canal are sent by the same mechanism. With default settings, deserializing
    /// GetHistoricalInvoicesRequest builds the declared base type, so these two fields are not
    /// restored.
    /// </summary>
    public class GetHistoricalInvoicesBRBody : GetHistoricalInvoicesBody
    {
        public string Rango { get; set; }
        public string Canal { get; set; }

        public GetHistoricalInvoicesBRBody()
        {
        }
    }

    /// <summary>
    /// Identifies one historical invoice document by company, supply, document number and document
    /// identifier; the request carries only these identifiers.
    /// </summary>
    public class GetHistoricalInvoicesPDFBase64Body
    {
        public string CodigoEmpresa { get; set; }
        public string NumeroSuministro { get; set; }
        public string NumeroDocumento { get; set; }
        public string IdentificadorDocumento { get; set; }

        public GetHistoricalInvoicesPDFBase64Body()
        {
        }
    }

    public class GetHistoricalInvoicesPDFBase64Request
    {
        public Header Header { get; set; }
        public GetHistoricalInvoicesPDFBase64Body Body { get; set; }

        public GetHistoricalInvoicesPDFBase64Request()
        {
        }
    }


    public class GetHistoricalInvoicesRequest
    {
        public Header Header { get; set; }
        /// <summary>
        /// The property is typed to the base body so that one wrapper serves all three variants.
        /// Assign a GetHistoricalInvoicesCOBody or a GetHistoricalInvoicesBRBody to include their
        /// extra fields.
        /// </summary>
        public GetHistoricalInvoicesBody Body { get; set; }

        public GetHistoricalInvoicesRequest()
        {
        }
    }


    /// <summary>
    /// This class declares no members, so it serializes as an empty JSON object. The expiry-date
    /// request below uses GetInvoiceExpiryDateBody for its body.
    /// </summary>
    public class GetInvoiceExpiryDate
    {
        public GetInvoiceExpiryDate()
        {
        }
    }

    public class GetInvoiceExpiryDateBody
    {
        public string NumeroSuministro { get; set; }

        public GetInvoiceExpiryDateBody()
        {
        }
    }

    public class GetInvoiceExpiryDateRequest
    {
        public Header Header { get; set; }

        public GetInvoiceExpiryDateBody Body { get; set; }

        public GetInvoiceExpiryDateRequest()
        {
        }
    }

    /// <summary>
    /// This class declares no members and serializes as an empty object. GetInvoicesDetailRequest
    /// uses GetInvoicesDetailBody for its body.
    /// </summary>
    public class GetInvoicesDetail
    {
        public GetInvoicesDetail()
        {
        }
    }

    public class GetInvoicesDetailBody
    {
        public string NumeroFactura { get; set; }

        public string Username { get; set; }

        public string NumeroSuministro { get; set; }

        public string evvanixID { get; set; }

        public GetInvoicesDetailBody()
        {
        }
    }

    public class GetInvoicesDetailRequest
    {
        public Header Header { get; set; }

        public GetInvoicesDetailBody Body { get; set; }

        public GetInvoicesDetailRequest()
        {
        }
    }
}
