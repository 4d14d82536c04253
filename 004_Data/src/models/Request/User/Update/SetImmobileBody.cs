/*
 * Immobile update body: the codigoEmpresa, docNumber and installationNumber keys plus a ruralcode
 * string.
 */
namespace Data.models.Request.User.Update
{
    public class SetImmobileBody
    {
        public string codigoEmpresa { get; set; }
        public string docNumber { get; set; }
        public string installationNumber { get; set; }
        public string ruralcode { get; set; }
    }
}
