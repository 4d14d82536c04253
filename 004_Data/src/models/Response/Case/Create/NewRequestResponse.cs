namespace Data.models.Response.Case.Create
{
    public class NewRequestBody
    {
        // Códigos de resultado
        public string CodigoResultado { get; set; }

        // Descripción de resultado
        public string DescripcionResultado { get; set; }

        // Número de caso
        public string NumeroCaso { get; set; }

        // fecha en que se cumple compromiso
        public string FechaNormalizacion { get; set; }

        // Estado del caso
        public string EstadoCaso { get; set; }

        // Estado del suministro
        public string EstadoSuministro { get; set; }
    }

    public class NewRequestResponse
    {
        /// <summary>
        /// Both parts are nullable, so callers must check for a missing body or header before use.
        /// </summary>
        public NewRequestBody? Body { get; set; }
        public Header? Header { get; set; }
    }
}
