/*
 * Empty response class with no members, so an instance holds no data.
 */
namespace Data.models.Response.Supply.Retrive
{
    public class SupplyGeneralDataResponseFaro
    {
    }
}
