/*
 * Empty class with no properties, so an instance keeps no values.
 */
namespace Data.models.Response.Document.Oh.Retrieve
{
    public class BillingOnlineResponseCOL_Faro
    {
    }
}
