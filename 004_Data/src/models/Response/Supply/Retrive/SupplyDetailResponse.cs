/*
 * Supply detail reply whose Body is the Realm-backed SupplyDetailBody.
 */
namespace Data.models.Response.Supply.Retrive
{
    public class SupplyDetailResponse
    {
        public SupplyDetailBody Body { get; set; }
    }
}
