namespace Data.models.Response.SearchClient.GetClientProfile
{
    public class GetClientProfileResponse
    {
    }
}
