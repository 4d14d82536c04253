/*
 * Declares an empty class; an instance of it carries no fields at all.
 */
namespace Data.models.Response.Supply.Create
{
    public class AddSupplyResponse
    {
    }
}
