/*
 * Empty response class with no members, so an instance holds no data.
 */
namespace Data.models.Response.Payment_method.Retrieve
{
    public class GetPaymentMethodsResponse
    {
    }
}
