/*
 * An empty plain class that carries no option fields.
 */
namespace Data.models.Response.Debt.Retrieve
{
    public class GetDebtsParcelOptionsResponseBR_TORNERO
    {
    }
}
