/*
 * Body for adding an address: IdCliente, a TipoDireccion string and an AddAddressDireccion object.
 */
namespace Data.models.Request.User.Create
{
    public class AddAddressBody
    {
        public string IdCliente { get; set; }
        public string TipoDireccion { get; set; }
        public AddAddressDireccion Direccion { get; set; }
    }
}
