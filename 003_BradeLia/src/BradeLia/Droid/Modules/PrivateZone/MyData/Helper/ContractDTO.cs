/*
 * Immutable registration data of the contract: sixteen strings set once through the constructor.
 * The contract screen reads it from the bundle and fills its form from it.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Registration data of the customer's contract.
    /// </summary>
    public class ContractDTO
    {
        /// <summary>
        /// The contract screen shows Cpf and falls back to Cnpj only when Cpf is null or empty.
        /// </summary>
        public string Cpf { get; }
        public string Cnpj { get; }
        public string FirstName { get; }
        public string Adress { get; }
        public string MaternalSurname { get; }
        public string Birthday { get; }
        public string LegalRepresentativeName { get; }
        public string LegalRepresentativeCpf { get; }
        /// <summary>
        /// A name that passes the contract screen's empty-or-records-text check ticks the spouse
        /// box there.
        /// </summary>
        public string ConjugeName { get; }
        public string ConjugeCpf { get; }
        public string UserDocumentType { get; }
        public string UserDocumentNum { get; }
        public string PhoneNumber { get; }
        public string Prefix { get; }
        public string Email { get; }
        public string ModalDataConfirmation { get; }

        /// <summary>
        /// With get-only properties, Json.NET fills an instance read by FromBundle through this
        /// constructor, matching each parameter to a JSON property by name without regard to case.
        /// Renaming a parameter therefore leaves that value null.
        /// </summary>
        public ContractDTO(string cpf, string cnpj, string firstName, string adress, string maternalSurname, string birthday, string legalRepresentativeName, string legalRepresentativeCpf, string conjugeName, string conjugeCpf, string userDocumentType, string userDocumentNum, string phoneNumber, string prefix, string email, string modalDataConfirmation)
        {
            Cpf = cpf;
            Cnpj = cnpj;
            FirstName = firstName;
            Adress = adress;
            MaternalSurname = maternalSurname;
            Birthday = birthday;
            LegalRepresentativeName = legalRepresentativeName;
            LegalRepresentativeCpf = legalRepresentativeCpf;
            ConjugeName = conjugeName;
            ConjugeCpf = conjugeCpf;
            UserDocumentType = userDocumentType;
            UserDocumentNum = userDocumentNum;
            PhoneNumber = phoneNumber;
            Prefix = prefix;
            Email = email;
            ModalDataConfirmation = modalDataConfirmation;
        }
    }
}
