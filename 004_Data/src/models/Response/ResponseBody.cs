namespace Data.models.Response
{
    /// <summary>
    /// Cuerpo común de las respuestas de la consola.
    /// </summary>
    public class ResponseBody
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
    }
}
