/*
 * Empty class with no properties, so an instance keeps no values.
 */
namespace Data.models.Response.Supply.Retrive
{
    public class SupplyGeneralDataResponseBR_TORNERO
    {
    }
}
