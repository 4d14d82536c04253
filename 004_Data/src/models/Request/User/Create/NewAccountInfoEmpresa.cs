/*
 * Declares an empty class with no properties; an instance serializes as an empty object.
 */
namespace Data.models.Request.User.Create
{
    public class NewAccountInfoEmpresa
    {
    }
}
