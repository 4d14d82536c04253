namespace Data.models.Request.Supply.Update
{
    public class ChangeSupplyOwnerDatosSolicitante
    {
    }
}
