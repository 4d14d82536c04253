/*
 * Immutable vital customer data: the status and the medical certificate value, both strings fixed
 * at construction.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Vital customer data of the contract.
    /// </summary>
    public class VitalCustomerDTO
    {
        public string ClienteVitalStatus { get; }
        public string AtestadoMedico { get; }

        public VitalCustomerDTO(string clienteVitalStatus, string atestadoMedico)
        {
            ClienteVitalStatus = clienteVitalStatus;
            AtestadoMedico = atestadoMedico;
        }
    }
}
