/*
 * Wraps a Header and the nested GetClientInfoBody.Body class as one client-info request.
 */
namespace Data.models.Request.User.Create
{
    public class GetClientInfo
    {
        public Header Header { get; set; }
        public GetClientInfoBody.Body Body { get; set; }
    }


}
