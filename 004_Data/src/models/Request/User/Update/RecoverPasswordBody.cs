/*
 * Password recovery body: Username, Idioma, Origen and Canal strings, with SMS and email bools
 * that default to false when not set.
 */
namespace Data.models.Request.User.Update
{
    public class RecoverPasswordBody
    {
        public string Username { get; set; }
        public string Idioma { get; set; }
        public string Origen { get; set; }
        public bool ComunicacionPorSms { get; set; }
        public bool ComunicacionPorEmail { get; set; }
        public string Canal { get; set; }
    }
}
