/*
 * Empty body class with only an explicit parameterless constructor and no properties.
 */
namespace Data.models.Request.User.Retrieve
{
    public class AsssociatedUsersBody
    {
        public AsssociatedUsersBody() { }
    }
}
