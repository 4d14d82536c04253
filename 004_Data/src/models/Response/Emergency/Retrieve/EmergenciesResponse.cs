namespace Data.models.Response.Emergency.Retrieve
{
    public class EmergenciesResponse
    {
    }
}
