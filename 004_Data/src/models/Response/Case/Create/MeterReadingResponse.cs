/*
 * Meter reading reply. The case number and both period fields start as empty strings, while the
 * result code and description start as null.
 */
namespace Data.models.Response.Case.Create
{
    public class MeterReadingBody
    {
        public string NumeroCaso { get; set; } = string.Empty;
        public string PeriodoInicio { get; set; } = string.Empty;
        public string PeriodoFin { get; set; } = string.Empty;
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
    }

    public class MeterReadingResponse
    {
        public MeterReadingBody Body { get; set; }
        public Header Header { get; set; }
    }
}
