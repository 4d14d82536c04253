namespace Data.models.Response.Client
{
    /// <summary>
    /// A customer of the client lookup (GetClientBody).
    /// </summary>
    public class ListadoCliente
    {
        public string Nombre { get; set; }
        public string Email { get; set; }
        public string TelefonoPreferente { get; set; }
        public string TelefonoSecundario { get; set; }
    }
}
