/*
 * Data-confirmation request: a Header plus SetDataConfirmationBody, declared alongside it, which
 * holds the key trio and a modalDataConfirmation string.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SetDataConfirmationRequest
    {
        public Header Header { get; set; }
        public SetDataConfirmationBody Body { get; set; }
    }


    public class SetDataConfirmationBody
    {
        public string codigoEmpresa { get; set; }
        public string docNumber { get; set; }
        public string installationNumber { get; set; }
        public string modalDataConfirmation { get; set; }
    }
}
