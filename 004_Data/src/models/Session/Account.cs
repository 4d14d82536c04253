namespace Data.models.Session
{
    public class Account
    {
    }
}
