/*
 * Immutable billing address of the installation: seven address strings plus the ActiveService
 * flag, all fixed at construction.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Billing address of the installation.
    /// </summary>
    public class BillingAddressDTO
    {
        public string Cep { get; }
        public string Logradouro { get; }
        public string Number { get; }
        public string Complement { get; }
        public string Bairro { get; }
        public string Uf { get; }
        public string Municipio { get; }
        public bool ActiveService { get; }

        /// <summary>
        /// Parameters follow the property order. All but the last are strings, so two swapped
        /// arguments compile without any warning.
        /// </summary>
        public BillingAddressDTO(string cep, string logradouro, string number, string complement, string bairro, string uf, string municipio, bool activeService)
        {
            Cep = cep;
            Logradouro = logradouro;
            Number = number;
            Complement = complement;
            Bairro = bairro;
            Uf = uf;
            Municipio = municipio;
            ActiveService = activeService;
        }
    }
}
