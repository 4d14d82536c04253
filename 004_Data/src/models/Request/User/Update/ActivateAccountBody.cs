/*
 * Account activation body: a one-time code, language, origin and two channel flags, which default
 * to false.
 */
namespace Data.models.Request.User.Update
{
    public class ActivateAccountBody
    {
        public string OTP { get; set; }
        public string Idioma { get; set; }
        public string Origen { get; set; }
        public bool ComunicacionPorSms { get; set; }
        public bool ComunicacionPorEmail { get; set; }
    }
}
