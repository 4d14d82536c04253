/*
 * An empty plain class that carries no card fields.
 */
namespace Data.models.Response.CreditCard
{
    public class DetailCreditCardResponse
    {
    }
}
