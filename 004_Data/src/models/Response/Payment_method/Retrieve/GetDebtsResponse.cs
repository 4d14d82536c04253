/*
 * Outer debt reply; its data sits under Return, not Body.
 */
namespace Data.models.Response.Payment_method.Retrieve
{
    public class GetDebtsResponse
    {
        public GetDebtsReturn Return { get; set; }
    }
}
