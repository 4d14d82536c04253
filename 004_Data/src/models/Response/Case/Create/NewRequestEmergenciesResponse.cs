namespace Data.models.Response.Case.Create
{
    /// <summary>
    /// Fin has no inline note; like Inicio it is carried as a raw string.
    /// </summary>
    public class NewRequestEmergenciesBody
    {
        public string CodigoResultado { get; set; } // Códigos de resultado
        public string DescripcionResultado { get; set; } // Descripción de resultado
        public string NumeroCaso { get; set; } // Número de caso
        public string TiempoEstNorm { get; set; } // Tiempo de normalización estimado
        public string Inicio { get; set; } // Fecha de inicio
        public string Fin { get; set; }
    }

    /// <summary>
    /// Envelope for the emergency case result.
    /// </summary>
    public class NewRequestEmergenciesResponse
    {
        public NewRequestEmergenciesBody Body { get; set; }
        public Header Header { get; set; }
    }
}
