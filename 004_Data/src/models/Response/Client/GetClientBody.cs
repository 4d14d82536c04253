namespace Data.models.Response.Client
{
    /// <summary>
    /// Body of the client lookup (ClientInfoResponse).
    /// </summary>
    public class GetClientBody
    {
    }
}
