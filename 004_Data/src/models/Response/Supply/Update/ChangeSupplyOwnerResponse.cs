/*
 * Owner-change reply. Its Body gives only a result code and description as strings, the same two
 * fields as ResponseBody.
 */
namespace Data.models.Response.Supply.Update
{
    public class ChangeSupplyOwnerResponse
    {
        public ChangeSupplyOwnerResponseBody Body { get; set; }
    }

    public class ChangeSupplyOwnerResponseBody
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
    }
}
