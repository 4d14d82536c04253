/*
 * Reply wrapper whose Body is the Realm-backed SupplyGeneralDataBodyBR_RIO.
 */
namespace Data.models.Response.Supply.Retrive
{
    public class SupplyGeneralDataResponseBR_RIO
    {
        public SupplyGeneralDataBodyBR_RIO Body { get; set; }
    }
}
