/*
 * An empty plain class with no properties, so it sends no data.
 */
namespace Data.models.Request.Agreement.Retrieve
{
    public class OptionsAgreementBody
    {
    }
}
