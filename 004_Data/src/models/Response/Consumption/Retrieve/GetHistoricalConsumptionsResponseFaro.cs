/*
 * An empty plain class that holds no data.
 */
namespace Data.models.Response.Consumption.Retrieve
{
    public class GetHistoricalConsumptionsResponseFaro
    {
    }
}
