namespace Data.models.Request.User.Create
{
    public class MigrationAccountBody
    {
    }
}
