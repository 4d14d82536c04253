/*
 * Profile reply whose Body is the Realm-backed GetProfileBody.
 */
namespace Data.models.Response.User.Retrieve
{
    public class GetProfileResponse
    {
        public GetProfileBody Body { get; set; }
    }
}
