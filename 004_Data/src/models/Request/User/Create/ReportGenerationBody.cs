/*
 * Report-generation body: three identifying strings select the record, a long row of bool flags
 * follows, and two strings at the end carry consent-term values that SetConsentTermBody also has.
 */
namespace Data.models.Request.User.Create
{
    public class ReportGenerationBody
    {
        /// <summary>
        /// codigoEmpresa, installationNumber and docNumber are the same key trio used by
        /// GetContactBody, GetContractBody and the Update bodies for consent terms, contract,
        /// immobile and data confirmation.
        /// </summary>
        public string codigoEmpresa { get; set; }
        public string installationNumber { get; set; }
        public string docNumber { get; set; }
        /// <summary>
        /// Every flag is a non-nullable bool that starts false, so a flag the caller never sets is
        /// sent as false; this model cannot tell "not set" apart from "off".
        /// </summary>
        public bool flagClientName { get; set; }
        public bool flagAddress { get; set; }
        public bool flagCpf { get; set; }
        public bool flagDocumentType { get; set; }
        public bool flagDocumentNumber { get; set; }
        public bool flagMothersName { get; set; }
        public bool flagBirthDate { get; set; }
        public bool flagAttorney { get; set; }
        public bool flagAttorneyCpf { get; set; }
        public bool flagMembersName { get; set; }
        public bool flagMembersCpf { get; set; }
        public bool flagSpousesName { get; set; }
        public bool flagSpousesCpf { get; set; }
        public bool flagClientNumber { get; set; }
        public bool flagReferencePoint { get; set; }
        public bool flagCepProperty { get; set; }
        public bool flagPropertyClass { get; set; }
        public bool flagCnae { get; set; }
        public bool flagRuralRegistration { get; set; }
        /// <summary>
        /// Tel1 through Tel5 are five independent flags, not a count; each must be set on its own.
        /// </summary>
        public bool flagTel1 { get; set; }
        public bool flagTel2 { get; set; }
        public bool flagTel3 { get; set; }
        public bool flagTel4 { get; set; }
        public bool flagTel5 { get; set; }
        public bool flagMainEmail { get; set; }
        public bool flagAlternativeEmail { get; set; }
        public bool flagBank { get; set; }
        public bool flagAgency { get; set; }
        public bool flagAccount { get; set; }
        public bool flagCepBillingAddress { get; set; }
        public bool flagLogradouro { get; set; }
        public bool flagNumberBillingAddress { get; set; }
        public bool flagComplement { get; set; }
        public bool flagDistrict { get; set; }
        public bool flagUf { get; set; }
        public bool flagCounty { get; set; }
        public bool flagEmailAccount { get; set; }
        public bool flagSocialregistrySocialBenefit { get; set; }
        public bool flagEssentialServiceClassification { get; set; }
        public bool flagBeneficiary { get; set; }
        public bool flagNis { get; set; }
        public bool flagRani { get; set; }
        public bool flagFamilyIncome { get; set; }
        public bool flagRacialEthnicOrigin { get; set; }
        public bool flagAmountOfPeople { get; set; }
        public bool flagSocialRegistryVitalClient { get; set; }
        public bool flagMedicalCertificate { get; set; }

        /// <summary>
        /// These two strings close the body and, unlike the flags, stay null when not set.
        /// </summary>
        public string reportConsentTerms { get; set; }
        public string emailSendConsentTerm { get; set; }
    }
}
