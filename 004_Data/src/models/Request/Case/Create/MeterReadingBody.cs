/*
 * Meter-reading submission body. Separate fields hold a single reading, day and night readings and
 * a peak reading, all as nullable text, alongside the reference month and year.
 */
namespace Data.models.Request.Case.Create
{
    public class MeterReadingBody
    {
        public string? NumeroSuministro { get; set; }
        public string? Lectura { get; set; }
        public string? LecturaDiurna { get; set; }
        public string? LecturaNocturna { get; set; }
        public string? LecturaPunta { get; set; }
        public string? CodigoEmpresa { get; set; }
        public string? Nota { get; set; }
        public string? MesReferencia { get; set; }
        public string? AnioReferencia { get; set; }
        public string? NombreRemitente { get; set; }
        public string? TelefonoRemitente { get; set; }
        public string? FechaLectura { get; set; }
        public string? ArchivoAdjunto { get; set; }
        /// <summary>
        /// A non-nullable bool, so it serializes as false when never set.
        /// </summary>
        public bool LegibilidadMedidor { get; set; }
        public string evvanixID { get; set; }
    }
}
