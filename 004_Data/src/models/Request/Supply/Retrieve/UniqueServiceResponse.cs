/*
 * A response wrapper whose Body carries a single string, Mensagge.
 */
namespace Data.models.Request.Supply.Retrieve
{
    public class UniqueServiceResponse
    {
        public UniqueServiceResponseBody Body { get; set; }
    }

    public class UniqueServiceResponseBody
    {
        public string Mensagge { get; set; }
    }
}
