/*
 * Empty class with no members, so an instance holds no values.
 */
namespace Data.models.Response.Maps
{
    public class Sucursal
    {
    }
}
