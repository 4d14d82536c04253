/*
 * Empty response class with no members, so an instance holds no data.
 */
namespace Data.models.Response.SelfReading.GetUriTaskImage
{
    public class GetUriTaskImageResponse
    {
    }
}
