namespace Data.models.Response
{
    /// <summary>
    /// Respuesta genérica de la consola: cabecera y cuerpo con el resultado.
    /// </summary>
    public class Response
    {
        public Header Header { get; set; }
        public ResponseBody Body { get; set; }
    }
}
