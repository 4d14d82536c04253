/*
 * Pix case body. Its bools serialize as false when unset, and Canal is an ordinary nullable
 * property with no default, unlike the field in NewCaseBody.
 */
namespace Data.models.Request.Case.Create
{
    public class NewCasePixBody
    {
        public string? NumeroSuministro { get; set; }
        public string? CodigoEmpresa { get; set; }
        public string? Motivo { get; set; }
        public string? SubMotivo { get; set; }
        public bool LegibilidadMedidor { get; set; }
        public string? Canal { get; set; }
        public string? Observaciones { get; set; }
        public bool EsPropietario { get; set; }
        public bool EsFirmante { get; set; }
        public string? Tipo { get; set; }
    }
}
