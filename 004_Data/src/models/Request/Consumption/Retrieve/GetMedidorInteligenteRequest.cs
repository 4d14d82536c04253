/*
 * Request model that carries only a supply number, in an English-named field, wrapped with a
 * Header.
 */
namespace Data.models.Request.Consumption.Retrieve
{
    public class GetMedidorInteligenteRequest
    {
        public Header Header { get; set; }
        public GetMedidorInteligenteBody Body { get; set; }
    }

    public class GetMedidorInteligenteBody
    {
        public string SupplyNumber { get; set; }
    }
}
