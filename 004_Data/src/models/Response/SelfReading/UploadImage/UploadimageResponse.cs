/*
 * Empty class with no properties, so an instance keeps no values.
 */
namespace Data.models.Response.SelfReading.UploadImage
{
    public class UploadimageResponse
    {
    }
}
