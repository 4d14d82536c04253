/*
 * Client-profile lookup body with NumeroSuministro, IdCliente and Nombre strings.
 */
namespace Data.models.Request.User.Retrieve
{
    public class GetClientProfileBody
    {
        public string NumeroSuministro { get; set; }
        public string IdCliente { get; set; }
        public string Nombre { get; set; }
    }
}
