/*
 * Protocol-setting result: code, description and the returned protocol value as a string.
 */
namespace Data.models.Response.Case.Update
{
    public class SetPotocoloBody
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public string Protocolo { get; set; }
    }
}
