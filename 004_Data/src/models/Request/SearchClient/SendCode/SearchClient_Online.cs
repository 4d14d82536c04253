/*
 * Defines request shapes for client lookup: sending a code, checking a code and fetching a
 * profile. Each request pairs a Header with its own body class. The bodies hold only strings and
 * carry no serialization attributes, so key names and null handling follow the serializer settings
 * the caller uses.
 */
namespace Data.models.Request.SearchClient.SendCode
{
    public class SendCodeRequest
    {
        public Header Header { get; set; }
        public SendCodeRequestBody Body { get; set; }
    }

    public class SendCodeRequestBody
    {
        public string IdCliente { get; set; }
        /// <summary>
        /// Each contact value appears twice, plain and with a _cript suffix. The two are
        /// independent properties, so setting one never sets the other.
        /// </summary>
        public string Email { get; set; }
        public string Email_cript { get; set; }
        public string EmailSecundario { get; set; }
        public string EmailSecundario_cript { get; set; }
        public string TelefonoPrincipal { get; set; }
        public string TelefonoPrincipal_cript { get; set; }
        public string TelefonoSecundario { get; set; }
        public string TelefonoSecundario_cript { get; set; }
        public string evvanixID { get; set; }
    }
}

namespace Data.models.Request.SearchClient.GetClientProfile
{
    public class GetProfileRequest
    {
        public Header Header { get; set; }
        public GetProfileRequestBody Body { get; set; }
    }

    public class GetProfileRequestBody
    {
        public string IdCliente { get; set; }
        public string Nombre { get; set; }
        public string NumeroSuministro { get; set; }
    }
}

namespace Data.models.Request.SearchClient.CheckCode
{
    public class CheckCodeBody
    {
        public string IdCliente { get; set; }
        /// <summary>
        /// Codigo is a string, so leading zeros in a code are kept; for example "0042" stays four
        /// characters.
        /// </summary>
        public string Codigo { get; set; }
    }

    public class CheckCodeRequest
    {
        public Header Header { get; set; }
        public CheckCodeBody Body { get; set; }
    }
}
