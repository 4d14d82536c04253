/*
 * Empty response class; it declares no properties to fill or read.
 */
namespace Data.models.Response.Debt.Update
{
    public class SetDebtsParcelOptionsResponse
    {
    }
}
