/*
 * Request models for fetching the installment options on a debt, with one body and one wrapper per
 * variant. The bodies differ in how they name the account and the channel. The BR bodies send
 * CodigoCanalAtencion and CuentaContrato. The base, COL and PE bodies send a supply number with a
 * lowercase canal key. COLFaro sends CodigoCanal plus a campaign code. Every wrapper pairs the
 * shared Header type with its variant's body.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Debt.Retrieve
{
    public class GetDebtsParcelOptionsBody
    {
        public string CodigoEmpresa { get; set; }
        public string NumeroSuministro { get; set; }
        public string canal { get; set; }
    }

    /// <summary>
    /// The TORNERO, ZENDETOR and SAOPAULO bodies hold the same four fields. They remain separate
    /// types, so changing one leaves the JSON of the others as it is.
    /// </summary>
    public class GetDebtsParcelOptionsBodyBR_TORNERO
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string CodigoCanalAtencion { get; set; }
        public string CuentaContrato { get; set; }
    }

    public class GetDebtsParcelOptionsBodyBR_ZENDETOR
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string CodigoCanalAtencion { get; set; }
        public string CuentaContrato { get; set; }
    }

    /// <summary>
    /// This body has no supply number, so the account is identified only by CuentaContrato together
    /// with the company code.
    /// </summary>
    public class GetDebtsParcelOptionsBodyBR_RIO
    {
        public string CodigoEmpresa { get; set; }
        public string CodigoCanalAtencion { get; set; }
        public string CuentaContrato { get; set; }
    }

    public class GetDebtsParcelOptionsBodyBR_SAOPAULO
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string CodigoCanalAtencion { get; set; }
        public string CuentaContrato { get; set; }
    }

    public class GetDebtsParcelOptionsBodyCOL
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }

        /// <summary>
        /// Maps the PascalCase property to the lowercase key canal. This body then sends the same
        /// key that the base and PE bodies get from their lowercase property names under default
        /// settings.
        /// </summary>
        [JsonProperty(PropertyName = "canal")]
        public string Canal { get; set; }
    }

    public class GetDebtsParcelOptionsBodyCOLFaro
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }

        /// <summary>
        /// The attribute states the key explicitly, and that key matches the property name.
        /// </summary>
        [JsonProperty(PropertyName = "CodigoCanal")]
        public string CodigoCanal { get; set; }
        public string CodigoCampana { get; set; }
    }

    public class GetDebtsParcelOptionsBodyPE
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string canal { get; set; }
    }

    public class GetDebtsParcelOptionsRequest
    {
        public Header Header { get; set; }
        public GetDebtsParcelOptionsBody Body { get; set; }
    }

    public class GetDebtsParcelOptionsRequestBR_TORNERO
    {
        public Header Header { get; set; }
        public GetDebtsParcelOptionsBodyBR_TORNERO Body { get; set; }
    }

    public class GetDebtsParcelOptionsRequestBR_ZENDETOR
    {
        public Header Header { get; set; }
        public GetDebtsParcelOptionsBodyBR_ZENDETOR Body { get; set; }
    }

    public class GetDebtsParcelOptionsRequestBR_RIO
    {
        public Header Header { get; set; }
        public GetDebtsParcelOptionsBodyBR_RIO Body { get; set; }
    }

    public class GetDebtsParcelOptionsRequestCOL
    {
        public Header Header { get; set; }
        public GetDebtsParcelOptionsBodyCOL Body { get; set; }
    }

    public class GetDebtsParcelOptionsRequestCOLFaro
    {
        public Header Header { get; set; }
        public GetDebtsParcelOptionsBodyCOLFaro Body { get; set; }
    }

    public class GetDebtsParcelOptionsRequestPE
    {
        public Header Header { get; set; }
        public GetDebtsParcelOptionsBodyPE Body { get; set; }
    }
}
