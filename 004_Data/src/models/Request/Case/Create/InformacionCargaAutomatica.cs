/*
 * Bank and account-holder details, each held as a nullable string.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Case.Create
{
    public class InformacionCargaAutomatica
    {
        public string? Agencia { get; set; }

        /// <summary>
        /// Only Banco has NullValueHandling.Ignore, so a null bank is left out of the JSON while
        /// the other null fields follow the serializer's settings.
        /// </summary>
        [JsonProperty("Banco", NullValueHandling = NullValueHandling.Ignore)]
        public string? Banco { get; set; }

        public string? DigitoBancarioCuenta { get; set; }

        public string? NumeroCuentaBanco { get; set; }

        public string? NumeroDocumentoTitular { get; set; }

        public string? TitularCuentaBancaria { get; set; }

        public string? TitularTelefonoMovil { get; set; }

        public string? TitularTelefonoFijo { get; set; }
    }
}
