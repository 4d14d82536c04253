/*
 * Reduced meter-reading body that carries one Lectura in place of the split consumed, injected and
 * time-band readings. evvanixID is its only non-nullable member.
 */
namespace Data.models.Request.Case.Create
{
    public class MeterReadingBodyBRZendetor
    {
        public string? NumeroSuministro { get; set; }
        public string? MesReferencia { get; set; }
        public string? AnioReferencia { get; set; }
        public string? NombreRemitente { get; set; }
        public string? TelefonoRemitente { get; set; }
        public string? FechaLectura { get; set; }
        public string? Lectura { get; set; }
        public string? LecturaConfirmada { get; set; }
        public string evvanixID { get; set; }
    }
}
