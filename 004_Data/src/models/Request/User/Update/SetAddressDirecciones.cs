/*
 * An empty plain class that holds no address fields.
 */
namespace Data.models.Request.User.Update
{
    public class SetAddressDirecciones
    {
    }
}
