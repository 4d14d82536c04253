/*
 * Consent update for one IdCliente: three consent bools plus SMS and email bools, all five false
 * when not set.
 */
namespace Data.models.Request.User.Update
{ 
    public class SetConsentsBody
    {
        public bool ConsentimientoMarketing { get; set; }
        public bool ConsentimientoPerfil { get; set; }
        public bool ConsentimientoTerceros { get; set; }
        public string IdCliente { get; set; }
        public bool ComunicacionPorSms { get; set; }
        public bool ComunicacionPorEmail { get; set; }
    }



}
