/*
 * An empty plain class that carries no debt fields.
 */
namespace Data.models.Response.Debt.Retrieve
{
    public class GetDebtsByServiceResponse
    {
    }
}
