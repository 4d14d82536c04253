namespace Data.models.Response.Supply.Update
{
    public class ChangeSupplyOwnerResponse
    {
    }
}
