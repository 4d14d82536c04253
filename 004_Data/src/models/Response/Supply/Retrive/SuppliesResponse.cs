/*
 * Supply list reply, carrying both a Body and the shared Header.
 */
namespace Data.models.Response.Supply.Retrive
{
    public class SuppliesResponse
    {
        public SuppliesBody Body { get; set; }
        public Header Header { get; set; }
    }
}
