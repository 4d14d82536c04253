/*
 * The outer class only scopes the nested Body, referenced as GetClientInfoBody.Body; Body holds
 * TipoDocumento, NumeroDocumento, Email and Movil strings.
 */
namespace Data.models.Request.User.Create
{
    public class GetClientInfoBody
    {
        public class Body
        {
            public string TipoDocumento { get; set; }
            public string NumeroDocumento { get; set; }
            public string Email { get; set; }
            public string Movil { get; set; }

        }
    }
}
