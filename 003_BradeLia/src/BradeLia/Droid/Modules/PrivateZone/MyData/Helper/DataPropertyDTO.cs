/*
 * Immutable property data of the installation: six strings set once through the constructor and
 * shown as they are by the property screen.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Property data of the installation.
    /// </summary>
    public class DataPropertyDTO
    {
        public string SupplyCode { get; }
        public string CEP { get; }
        public string CNAE { get; }
        public string ReferencePoint { get; }
        public string RealtyClass { get; }
        public string Ruralcode { get; }

        /// <summary>
        /// Json.NET matches parameters to JSON names ignoring case, so cEP still receives the CEP
        /// value when FromBundle reads this type.
        /// </summary>
        public DataPropertyDTO(string supplyCode, string cEP, string cNAE, string referencePoint, string realtyClass, string ruralcode)
        {
            SupplyCode = supplyCode;
            CEP = cEP;
            CNAE = cNAE;
            ReferencePoint = referencePoint;
            RealtyClass = realtyClass;
            Ruralcode = ruralcode;
        }
    }
}
