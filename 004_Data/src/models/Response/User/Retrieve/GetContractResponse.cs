/*
 * Contract reply whose Body gathers a customer's registration data in forty flat string
 * properties. These cover documents, names, address, household and income data, spouse and legal
 * representative, communication flags and opt-ins. Nothing is typed bool, numeric or date, so
 * flags, counts and dates all arrive as text and must be parsed or compared as strings.
 */
namespace Data.models.Response.User.Retrieve
{
    public class GetContractResponse
    {
        public GetContractResponseBody Body { get; set; }
    }

    public class GetContractResponseBody
    {
        public string AtestadoMedico { get; set; }
        public string CEP { get; set; }
        public string CNAE { get; set; }
        public string ClienteVitalStatus { get; set; }
        public string NIS { get; set; }
        public string RANI { get; set; }
        /// <summary>
        /// Property names bind to the payload's keys, so spellings such as adress must stay as
        /// written or the value may stop binding.
        /// </summary>
        public string adress { get; set; }
        public string baixaRenda { get; set; }
        public string birthday { get; set; }
        public string classServicoEssencial { get; set; }
        public string cnpj { get; set; }
        public string conjugeCpf { get; set; }
        public string conjugeName { get; set; }
        public string cpf { get; set; }
        public string dadosBeneficiario { get; set; }
        public string email { get; set; }
        public string firstName { get; set; }
        /// <summary>
        /// Eight flag fields run from here to flagSecurity; keep spellings like flagCampaing and
        /// flagEletricity, since they are the names that bind.
        /// </summary>
        public string flagCampaing { get; set; }
        public string flagComunicacion { get; set; }
        public string flagDebts { get; set; }
        public string flagEconomy { get; set; }
        public string flagEletricity { get; set; }
        public string flagInforms { get; set; }
        public string flagMaintenance { get; set; }
        public string flagSecurity { get; set; }
        public string legalRepresentativeCpf { get; set; }
        public string legalRepresentativeName { get; set; }
        public string maternalSurname { get; set; }
        public string modalDataConfirmation { get; set; }
        /// <summary>
        /// Opt-in choices are strings as well, like the flags above, so compare them as text.
        /// </summary>
        public string optInDataSharing { get; set; }
        public string optInMarketing { get; set; }
        public string origem { get; set; }
        public string phoneNumber { get; set; }
        public string prefix { get; set; }
        public string qtdPessoaDomicilio { get; set; }
        public string realtyClass { get; set; }
        public string referencePoint { get; set; }
        public string rendaFamiliar { get; set; }
        public string ruralcode { get; set; }
        public string userDocumentNum { get; set; }
        public string userDocumentType { get; set; }
    }
}
