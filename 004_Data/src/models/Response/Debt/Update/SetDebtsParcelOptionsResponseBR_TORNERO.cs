/*
 * Empty response class with no members, so an instance holds no data.
 */
namespace Data.models.Response.Debt.Update
{
    public class SetDebtsParcelOptionsResponseBR_TORNERO
    {
    }
}
