/*
 * An empty plain class with no response fields.
 */
namespace Data.models.Response.Consumption.Retrieve
{
    public class GetHistoricalConsumptionsResponseBR_TORNERO
    {
    }
}
