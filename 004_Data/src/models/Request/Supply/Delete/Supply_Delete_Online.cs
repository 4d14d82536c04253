/*
 * Remove-supply request carrying user, supply, company and evvanixID strings. The wrapper declares
 * Body before Header, so a serializer that writes properties in declaration order emits Body
 * first.
 */
namespace Data.models.Request.Supply.Delete
{
    public class RemoveSupplyBody
    {
        public string Username { get; set; }
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string evvanixID { get; set; }
    }

    public class RemoveSupplyRequest
    {
        public RemoveSupplyBody Body { get; set; }
        public Header Header { get; set; }
    }
}
