/*
 * Backs the report generation screen. On construction it takes the first stored supply and user
 * session from the Realm instance, and both calls use their supply code and client id as
 * identifiers, falling back to empty strings when either is missing. GetContract fetches the
 * contract through the user business facade, and SetReport sends one report request built from 47
 * flags and two strings. On failure each call shows the error on the view and returns null, so
 * callers must check for null. OnDestroy detaches the view, and every view call is
 * null-conditional, so view calls made after destruction do nothing.
 */
using System.Linq;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Request.User.Create;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.GenerationReport.IView;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.GenerationReport.Presenter
{
    /// <summary>
    /// Reads the contract for the e-mail field and asks for the report of the ticked data.
    /// </summary>
    public class GenerationReportPresenter : BasePresenter
    {
        IGenerationReport _view;
        /// <summary>
        /// Read once in the constructor; a supply or session stored later is not picked up by this
        /// instance.
        /// </summary>
        SupplyPrincipal supply;
        UserSession userSession;

        public GenerationReportPresenter(IGenerationReport view)
        {
            _view = view;
            // FirstOrDefault yields null when nothing is stored, and the calls then send empty
            // identifiers rather than failing here.
            supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        /// <summary>
        /// Null when the contract could not be read.
        /// </summary>
        internal async Task<GetContractResponseBody> GetContract()
        {
            // The client id goes first and the supply code second; SetReport sends the same two
            // values as docNumber and installationNumber.
            var response = await BusinessBase<UserBusinessFacade>.Instance.GetContract(userSession?.userData?.IdCliente ?? string.Empty, supply?.CodigoSuministro ?? string.Empty);
            if (!response.Success)
            {
                _view?.ShowError();
                return null;
            }
            // On success the view is told through ShowReconnectionData before the caller gets the
            // body.
            _view?.ShowReconnectionData();
            return (response.ResponseBody as GetContractResponse).Body;
        }

        /// <summary>
        /// The flags come in the order of ReportGenerationBody; null when the request failed.
        /// </summary>
        internal async Task<ReportGenerationResponseBody> SetReport(bool flagClientName, bool flagAddress, bool flagCpf, bool flagDocumentType, bool flagDocumentNumber,
            bool flagMothersName, bool flagBirthDate, bool flagAttorney, bool flagAttorneyCpf, bool flagMembersName,
            bool flagMembersCpf, bool flagSpousesName, bool flagSpousesCpf, bool flagClientNumber, bool flagReferencePoint,
            bool flagCepProperty, bool flagPropertyClass, bool flagCnae, bool flagRuralRegistration, bool flagTel1,
            bool flagTel2, bool flagTel3, bool flagTel4, bool flagTel5, bool flagMainEmail, bool flagAlternativeEmail,
            bool flagBank, bool flagAgency, bool flagAccount, bool flagCepBillingAddress, bool flagLogradouro,
            bool flagNumberBillingAddress, bool flagComplement, bool flagDistrict, bool flagUf, bool flagCounty,
            bool flagEmailAccount, bool flagSocialregistrySocialBenefit, bool flagEssentialServiceClassification,
            bool flagBeneficiary, bool flagNis, bool flagRani, bool flagFamilyIncome, bool flagRacialEthnicOrigin,
            bool flagAmountOfPeople, bool flagSocialRegistryVitalClient, bool flagMedicalCertificate, string reportConsentTerms, string emailSendConsentTerm)
        {
            // Each flag is copied to the body field of the same name. Because every flag is a
            // positional bool, two swapped arguments at a call site still compile and send the
            // wrong selection.
            var body = new ReportGenerationBody
            {
                installationNumber = supply?.CodigoSuministro ?? string.Empty,
                docNumber = userSession?.userData?.IdCliente ?? string.Empty,
                flagClientName = flagClientName,
                flagAddress = flagAddress,
                flagCpf = flagCpf,
                flagDocumentType = flagDocumentType,
                flagDocumentNumber = flagDocumentNumber,
                flagMothersName = flagMothersName,
                flagBirthDate = flagBirthDate,
                flagAttorney = flagAttorney,
                flagAttorneyCpf = flagAttorneyCpf,
                flagMembersName = flagMembersName,
                flagMembersCpf = flagMembersCpf,
                flagSpousesName = flagSpousesName,
                flagSpousesCpf = flagSpousesCpf,
                flagClientNumber = flagClientNumber,
                flagReferencePoint = flagReferencePoint,
                flagCepProperty = flagCepProperty,
                flagPropertyClass = flagPropertyClass,
                flagCnae = flagCnae,
                flagRuralRegistration = flagRuralRegistration,
                flagTel1 = flagTel1,
                flagTel2 = flagTel2,
                flagTel3 = flagTel3,
                flagTel4 = flagTel4,
                flagTel5 = flagTel5,
                flagMainEmail = flagMainEmail,
                flagAlternativeEmail = flagAlternativeEmail,
                flagBank = flagBank,
                flagAgency = flagAgency,
                flagAccount = flagAccount,
                flagCepBillingAddress = flagCepBillingAddress,
                flagLogradouro = flagLogradouro,
                flagNumberBillingAddress = flagNumberBillingAddress,
                flagComplement = flagComplement,
                flagDistrict = flagDistrict,
                flagUf = flagUf,
                flagCounty = flagCounty,
                flagEmailAccount = flagEmailAccount,
                flagSocialregistrySocialBenefit = flagSocialregistrySocialBenefit,
                flagEssentialServiceClassification = flagEssentialServiceClassification,
                flagBeneficiary = flagBeneficiary,
                flagNis = flagNis,
                flagRani = flagRani,
                flagFamilyIncome = flagFamilyIncome,
                flagRacialEthnicOrigin = flagRacialEthnicOrigin,
                flagAmountOfPeople = flagAmountOfPeople,
                flagSocialRegistryVitalClient = flagSocialRegistryVitalClient,
                flagMedicalCertificate = flagMedicalCertificate,
                reportConsentTerms = reportConsentTerms,
                emailSendConsentTerm = emailSendConsentTerm
            };
            // On failure the view gets ShowError and the caller gets null; there is no retry here.
            var response = await BusinessBase<UserBusinessFacade>.Instance.ReportGeneration(body);
            if (!response.Success)
            {
                _view?.ShowError();
                return null;
            }
            return (response.ResponseBody as ReportGenerationResponse).Body;
        }

        public override void OnDestroy()
        {
            // Detaches the view so that calls finishing after the screen is gone reach no view;
            // the supply and session objects are kept.
            _view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            // Forwarded only while a view is still attached.
            _view?.NavigateToSslAlert();
        }
    }
}
