/*
 * The person asking for the owner change: name, surname, document type and number, phone type and
 * number, e-mail, and relation to the owner, all as strings.
 */
namespace Data.models.Request.Supply.Update
{
    public class ChangeSupplyOwnerDatosSolicitante
    {
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public string TipoDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public string TipoTelefono { get; set; }
        public string Telefono { get; set; }
        public string Email { get; set; }
        public string RelacionConPropietario { get; set; }
    }
}
