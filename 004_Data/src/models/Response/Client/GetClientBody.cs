using System.Collections.Generic;

namespace Data.models.Response.Client
{
    /// <summary>
    /// Body of the client lookup (ClientInfoResponse).
    /// </summary>
    public class GetClientBody
    {
        public List<ListadoCliente> ListadoCliente { get; set; }
    }
}
