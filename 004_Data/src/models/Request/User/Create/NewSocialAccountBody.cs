/*
 * Body for creating an account from a social login: socialId and socialType, plus Email, Nombre,
 * clientNumber, CPF and ApellidoPaterno strings.
 */
namespace Data.models.Request.User.Create
{
    public class NewSocialAccountBody
    {
        public string socialId { get; set; }
        public string socialType { get; set; }
        public string Email { get; set; }
        public string Nombre { get; set; }
        public string clientNumber { get; set; }
        public string CPF { get; set; }
        public string ApellidoPaterno { get; set; }
    }

}
