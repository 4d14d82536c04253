namespace Data.models.Response.User.Create
{
    public class GetUserKeyIdAccountsResponse
    {
    }
}
