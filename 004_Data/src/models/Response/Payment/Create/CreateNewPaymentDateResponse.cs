/*
 * Declares an empty class; an instance of it carries no fields at all.
 */
namespace Data.models.Response.Payment.Create
{
    public class CreateNewPaymentDateResponse
    {
    }
}
