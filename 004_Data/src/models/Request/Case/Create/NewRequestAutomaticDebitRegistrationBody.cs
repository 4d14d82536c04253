namespace Data.models.Request.Case.Create
{
    public class NewRequestAutomaticDebitRegistrationBody
    {
        public string Canal { get; set; }
        public string CodigoEmpresa { get; set; }
        public string CodigoPais { get; set; }
        public string TipoSolicitud { get; set; }
    }
}
