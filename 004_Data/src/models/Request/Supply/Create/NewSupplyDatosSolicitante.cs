/*
 * An empty plain class that carries no requester fields.
 */
namespace Data.models.Request.Supply.Create
{
    public class NewSupplyDatosSolicitante
    {
    }
}
