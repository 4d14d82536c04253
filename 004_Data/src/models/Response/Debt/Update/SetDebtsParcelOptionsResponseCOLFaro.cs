/*
 * Response type declaring no members, so an instance holds no data.
 */
namespace Data.models.Response.Debt.Update
{
    public class SetDebtsParcelOptionsResponseCOLFaro
    {
    }
}
