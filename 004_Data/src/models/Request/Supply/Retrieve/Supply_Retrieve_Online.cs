/*
 * Request models for reading supply data: alternative addresses, agreement options, a user's
 * supplies, a case, detail, general data and info. Each request pairs a Header with a body. A few
 * properties use Newtonsoft JsonProperty to set their JSON key or to drop the key when it is null.
 * Unannotated properties follow the serializer's settings.
 */
namespace Data.models.Request.Supply.Retrieve
{
    public class AlternativeAddressesBody
    {
        public string NumeroSuministro { get; set; }
    }

    public class AlternativeAddressesRequest
    {
        public Header Header { get; set; }
        public AlternativeAddressesBody Body { get; set; }
    }

    public class OptionsAgreementRequest
    {
        public Header Header { get; set; }
        /// <summary>
        /// Reuses OptionsAgreementBody from the Agreement.Retrieve namespace, written fully
        /// qualified, instead of declaring a body class of its own.
        /// </summary>
        public Data.models.Request.Agreement.Retrieve.OptionsAgreementBody Body { get; set; }

    }

    public class SuppliesBody
    {
        public string Username { get; set; }
        /// <summary>
        /// TipoArea is dropped from the JSON when null; Username and evvanixID are always sent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TipoArea", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TipoArea { get; set; }
        public string evvanixID { get; set; }
    }


    public class SuppliesRequest
    {
        public Header Header { get; set; }
        public SuppliesBody Body { get; set; }
    }

    public class SupplyCaseBody
    {
        /// <summary>
        /// This is the only body here that sends camelCase keys: the attributes map the PascalCase
        /// properties to countryCode and contractNumber. They set no null handling, so nulls follow
        /// the serializer settings.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("countryCode")]
        public string CountryCode { get; set; }

        [Newtonsoft.Json.JsonProperty("contractNumber")]
        public string ContractNumber { get; set; }
    }

    public class SupplyCaseRequest
    {
        public Header Header { get; set; }
        public SupplyCaseBody Body { get; set; }
    }

    public class SupplyDetailBody
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string evvanixID { get; set; }
        /// <summary>
        /// countryCode is left out of the JSON entirely when null, so one class serves callers that
        /// send it and callers that do not. The other three keys have no such rule.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("countryCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string countryCode { get; set; }
    }


    public class SupplyDetailRequest
    {
        public Header Header { get; set; }
        public SupplyDetailBody Body { get; set; }
    }

    public class SupplyGeneralDataBody
    {
        public string NumeroSuministro { get; set; }
        public string evvanixID { get; set; }
        /// <summary>
        /// Opcional
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CodigoEmpresa", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CodigoEmpresa { get; set; }

        /// <summary>
        /// Opcional
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Rango", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Rango { get; set; }
    }

    /// <summary>
    /// A narrower form of SupplyGeneralDataBody: it has no evvanixID or Rango, and its
    /// CodigoEmpresa lacks the null-ignore attribute.
    /// </summary>
    public class SupplyGeneralDataBodyFaro
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
    }

    public class SupplyGeneralDataRequest
    {
        public Header Header { get; set; }
        public SupplyGeneralDataBody Body { get; set; }
    }

    public class SupplyGeneralDataRequestFaro
    {
        public Header Header { get; set; }
        public SupplyGeneralDataBodyFaro Body { get; set; }
    }


    /// <summary>
    /// Has the same two properties as SupplyGeneralDataBodyFaro but is a separate type, so each can
    /// change on its own.
    /// </summary>
    public class SupplyInfoBody
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
    }

    public class SupplyInfoRequest
    {
        public Header Header { get; set; }
        public SupplyInfoBody Body { get; set; }
    }

    public class UniqueServiceBody
    {
        /// <summary>
        /// Client, Company and App use English names, unlike the Spanish keys elsewhere in this
        /// file.
        /// </summary>
        public string Client { get; set; }
        public string Company { get; set; }
        public string App { get; set; }
    }

    public class UniqueServiceRequest
    {
        public Header Header { get; set; }
        public UniqueServiceBody Body { get; set; }
    }
}
