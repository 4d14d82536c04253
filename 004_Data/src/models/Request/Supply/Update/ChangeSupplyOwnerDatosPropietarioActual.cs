/*
 * The current owner in an owner-change request: a name plus an address split into street, number,
 * complement, district and city, all as strings.
 */
namespace Data.models.Request.Supply.Update
{
    public class ChangeSupplyOwnerDatosPropietarioActual
    {
        public string NombrePropietario { get; set; }
        public string Direccion { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Distrito { get; set; }
        public string Ciudad { get; set; }
    }
}
