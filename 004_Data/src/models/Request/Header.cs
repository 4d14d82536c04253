/*
 * Three request-header shapes with no logic. Header and HeaderDTTest hold the same five nullable
 * strings in a different order. HeaderDTT holds six differently named nullable strings. Header is
 * the type that the request wrappers in the User.Update namespace resolve to.
 */
namespace Data.models.Request
{
    public class Header
    {
        public string? SistemaOrigen { get; set; }
        public string? Funcionalidad { get; set; }
        /// <summary>
        /// FechaHora is a plain string, so no date format is parsed or checked here.
        /// </summary>
        public string? FechaHora { get; set; }
        public string? CodSistema { get; set; }
        public string? IdPeticion { get; set; }
    }

    public class HeaderDTT
    {
        public string? TID { get; set; }
        public string? SID { get; set; }
        public string? SOURCE_CHANNEL { get; set; }
        public string? EVVANIX_ID { get; set; }
        public string? TOUCHPOINT { get; set; }
        public string? CLIENT_IP { get; set; }
    }

    public class HeaderDTTest
    {
        public string? SistemaOrigen { get; set; }
        public string? FechaHora { get; set; }
        public string? Funcionalidad { get; set; }
        public string? IdPeticion { get; set; }
        public string? CodSistema { get; set; }
    }
}
