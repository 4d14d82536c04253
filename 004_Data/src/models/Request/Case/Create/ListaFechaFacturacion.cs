namespace Data.models.Request.Case.Create
{
    /// <summary>
    /// A billing month (year and month) the request refers to.
    /// </summary>
    public class ListaFechaFacturacion
    {
        public string Anio { get; set; }
        public string Mes { get; set; }
    }
}
