/*
 * Client-number check body: IdCliente and NumeroSuministro strings plus SMS and email
 * communication bools, both false unless set.
 */
namespace Data.models.Request.User.Update
{
    public class CheckClientNumberBody
    {
       
        public string IdCliente { get; set; }
        public string NumeroSuministro { get; set; }
        public bool ComunicacionPorSms { get; set; }
        public bool ComunicacionPorEmail { get; set; }
    }
}
