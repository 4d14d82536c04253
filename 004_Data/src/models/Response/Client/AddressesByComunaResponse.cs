/*
 * An empty plain class with no fields to read.
 */
namespace Data.models.Response.Client
{
    public class AddressesByComunaResponse
    {
    }
}
