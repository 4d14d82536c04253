/*
 * Address update body: IdCliente, TipoDireccion and a SetAddressDirecciones object.
 */
namespace Data.models.Request.User.Update
{
    public class SetAddressBody
    {
        public string IdCliente { get; set; }
        public string TipoDireccion { get; set; }
        public SetAddressDirecciones Direccion { get; set; }
    }
}
