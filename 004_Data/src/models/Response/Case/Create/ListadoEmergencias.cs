namespace Data.models.Response.Case.Create
{
    /// <summary>
    /// One outage report of a supply; Estado "ESTA003" is one in progress.
    /// </summary>
    public class ListadoEmergencias
    {
        public string Estado { get; set; }
        public string Protocolo { get; set; }
        public string EstimativaNormalizacao { get; set; }
    }
}
