/*
 * An empty plain class with no properties to send.
 */
namespace Data.models.Request.Payment_method.Retrieve
{
    public class Item
    {
    }
}
