/*
 * Contract update request: a Header plus SetContractRequestBody, declared in the same file and
 * keyed by the usual codigoEmpresa, installationNumber and docNumber trio.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SetContractRequest
    {
        public Header Header { get; set; }
        public SetContractRequestBody Body { get; set; }
    }

    public class SetContractRequestBody
    {
        public string codigoEmpresa { get; set; }
        public string installationNumber { get; set; }
        public string docNumber { get; set; }
        /// <summary>
        /// userDocumentType and userDocumentNum are separate values from the docNumber key above.
        /// </summary>
        public string userDocumentType { get; set; }
        public string userDocumentNum { get; set; }
        public string maternalSurname { get; set; }
        /// <summary>
        /// birthday is a plain string, so no date format is checked or converted here.
        /// </summary>
        public string birthday { get; set; }
        public string legalRepresentativeName { get; set; }
        public string legalRepresentativeCpf { get; set; }
        public string partnerName { get; set; }
        public string partnerCpf { get; set; }
        public string conjugeName { get; set; }
        public string conjugeCpf { get; set; }
    }
}
