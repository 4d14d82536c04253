/*
 * Meter-reading body with consumed, injected, peak, off-peak and intermediate readings as nullable
 * text, plus reference month, year and sender details. evvanixID is the only non-nullable member,
 * and each key serializes under its property name as written.
 */
namespace Data.models.Request.Case.Create
{
    public class MeterReadingBodyBRTornero
    {
        public string? NumeroSuministro { get; set; }
        public string? MesReferencia { get; set; }
        public string? AnioReferencia { get; set; }
        public string? NombreRemitente { get; set; }
        public string? TelefonoRemitente { get; set; }
        public string? FechaLectura { get; set; }
        public string? LecturaConsumida { get; set; }
        public string? LecturaInjectada { get; set; }
        public string? LecturaPunta { get; set; }
        public string? LecturaNoPunta { get; set; }
        public string? LecturaIntermedia { get; set; }
        public string? Tipo { get; set; }
        public string? LecturaConfirmada { get; set; }
        public string evvanixID { get; set; }
    }
}
