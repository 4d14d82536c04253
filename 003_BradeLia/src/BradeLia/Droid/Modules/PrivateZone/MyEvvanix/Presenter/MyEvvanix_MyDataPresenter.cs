/*
 * Loads the customer data screen from three services: contract, payment profile and contact. Each
 * response is turned into groups of DTOs that other code reads through the properties, while only
 * this class assigns them. The constructor reads the first stored SupplyPrincipal and UserSession
 * once. Those two records supply the client id and supply code for every request. LoadServices
 * awaits the three requests one after another, and each runs only while one of its own groups is
 * still null. After a failed response its groups keep their previous values, so a later
 * LoadServices tries again.
 */
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Document;
using Data.models.Response.Payment.Retrieve;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Presenter
{
    /// <summary>
    /// Presenter for the customer data screen; keeps each group of loaded data so repeat calls to
    /// LoadServices skip the services already answered, except the groups ForgetEditable drops.
    /// </summary>
    public class MyEvvanix_MyDataPresenter : Core.BasePresenter
    {
        /// <summary>
        /// Set by the constructor and cleared in OnDestroy; every use goes through ?. so calls
        /// after destroy do nothing.
        /// </summary>
        private IMyDataView _view;
        /// <summary>
        /// Snapshot taken at construction; when the store holds no supply, the requests send an
        /// empty supply code instead.
        /// </summary>
        private SupplyPrincipal supply;
        private UserSession userSession;

        #region DTOS

        /// <summary>
        /// Only LoadServices and ForgetEditable assign these; a null value is what makes
        /// LoadServices request that group again.
        /// </summary>
        internal SocialBenefitDTO SocialBenefitDTO { get; private set; }
        internal VitalCustomerDTO VitalCustomerDTO { get; private set; }
        internal BankDTO BankDTO { get; private set; }
        internal EmailInvoiceDTO EmailInvoiceDTO { get; private set; }
        internal BillingAddressDTO BillingAddressDTO { get; private set; }
        internal ContactDTO ContactDTO { get; private set; }
        internal ContractDTO ContractDTO { get; private set; }
        internal DataPropertyDTO DataPropertyDTO { get; private set; }
        internal ConsentTermDTO ConsentTermDTO { get; private set; }

        #endregion

        //MyEvvanix_MyDataPresenter
        public MyEvvanix_MyDataPresenter(IMyDataView view)
        {
            _view = view;
            supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        /// <summary>
        /// Client id and supply code fall back to empty strings when the session or supply record
        /// is missing.
        /// </summary>
        private async Task<ServiceResponse> GetContractService()
        {
            return await BusinessBase<UserBusinessFacade>.Instance
                .GetContract(userSession?.userData?.IdCliente ?? string.Empty, supply?.CodigoSuministro ?? string.Empty);
        }

        private async Task<ServiceResponse> GetPaymentProfileService()
        {
            return await BusinessBase<PaymentProfileFacade>.Instance
                .PaymentProfile(userSession?.userData?.IdCliente, supply?.CodigoSuministro ?? string.Empty);
        }

        private async Task<ServiceResponse> GetContactService()
        {
            return await BusinessBase<UserBusinessFacade>.Instance
                .GetContact(userSession?.userData?.IdCliente ?? string.Empty, supply?.CodigoSuministro ?? string.Empty);

        }

        /// <summary>
        /// Drops the contract and contact groups, which my data's sections change, so that the next
        /// LoadServices reads them again.
        /// </summary>
        internal void ForgetEditable()
        {
            ContractDTO = null;
            ContactDTO = null;
        }

        /// <summary>
        /// Sends the contract, payment profile and contact requests in that order, each awaited
        /// before the next. A failed response is not reported to the view. The only view call here
        /// is ShowModalThree.
        /// </summary>
        internal async Task LoadServices()
        {
            //Contrato
            if (SocialBenefitDTO == null || VitalCustomerDTO == null || ContractDTO == null || DataPropertyDTO == null || ConsentTermDTO == null)
            {
                // This single response fills five groups, so when ForgetEditable clears only
                // ContractDTO, all five are rebuilt on the next successful load.
                var serviceResponse = await GetContractService();
                if (serviceResponse.Success)
                {
                    // The response body is expected to be a GetContractResponse.
                    var body = (serviceResponse.ResponseBody as GetContractResponse).Body;

                    SocialBenefitDTO = new SocialBenefitDTO(body.baixaRenda, body.classServicoEssencial, body.dadosBeneficiario, body.NIS, body.RANI, body.rendaFamiliar, body.origem, body.qtdPessoaDomicilio);
                    VitalCustomerDTO = new VitalCustomerDTO(body.ClienteVitalStatus, body.AtestadoMedico);
                    ContractDTO = new ContractDTO(body.cpf, body.cnpj, body.firstName, body.adress, body.maternalSurname, body.birthday, body.legalRepresentativeName, body.legalRepresentativeCpf, body.conjugeName, body.conjugeCpf, body.userDocumentType, body.userDocumentNum, body.phoneNumber, body.prefix, body.email, body.modalDataConfirmation);
                    // The supply code comes from the local supply record, not from the response.
                    DataPropertyDTO = new DataPropertyDTO(supply?.CodigoSuministro ?? string.Empty, body.CEP, body.CNAE, body.referencePoint, body.realtyClass, body.ruralcode);
                    // The phone number and its prefix pass through the LGPDHelper helpers. The
                    // same email also goes into ContractDTO.
                    ConsentTermDTO = new ConsentTermDTO(body.optInMarketing, body.optInDataSharing, body.flagInforms, body.flagMaintenance, body.flagSecurity, body.flagEconomy, body.flagEletricity, body.flagComunicacion, body.flagDebts, body.flagCampaing, body.email,
                        LGPDHelper.HandlePrefix(body.phoneNumber, body.prefix), LGPDHelper.HandlePhoneNumber(body.phoneNumber));

                    // Either opt-in flag being "5" or empty triggers the modal. For example,
                    // optInMarketing "" with optInDataSharing "1" shows it. This runs on every
                    // successful contract fetch, so the modal can appear again after
                    // ForgetEditable.
                    if (body.optInDataSharing.Equals("5") || body.optInDataSharing.Equals(string.Empty) || body.optInMarketing.Equals("5") || body.optInMarketing.Equals(string.Empty))
                    {
                        _view?.ShowModalThree();
                    }
                }
            }

            //Forma de Pagamento e Perfil de Pagamento
            if (BankDTO == null || EmailInvoiceDTO == null || BillingAddressDTO == null)
            {
                // One payment profile response builds all three groups, so any one of them being
                // null re-requests and rebuilds the other two.
                var serviceResponse = await GetPaymentProfileService();
                if (serviceResponse.Success)
                {
                    var paymentProfile = (serviceResponse.ResponseBody as GetPaymentProfileResponse).Body;

                    // The bank name is mapped through LGPDHelper.HandleBankName before storing;
                    // account and agency are kept as received.
                    BankDTO = new BankDTO(paymentProfile.Account, LGPDHelper.HandleBankName(paymentProfile.Bank), paymentProfile.Agency);
                    EmailInvoiceDTO = new EmailInvoiceDTO(paymentProfile.InvoiceEmailStatus, paymentProfile.InvoiceEmail);
                    BillingAddressDTO = new BillingAddressDTO(paymentProfile.Cep, paymentProfile.Logradouro, paymentProfile.Number, paymentProfile.Complement, paymentProfile.Bairro, paymentProfile.Uf, paymentProfile.Municipio, paymentProfile.ActiveService);
                }
            }


            //Meios de Contato
            if (ContactDTO == null)
            {
                // Of the five phones, only phone1 and phone2 go through the LGPDHelper number and
                // prefix helpers; phone3 to phone5 are stored as received.
                var serviceResponse = await GetContactService();
                if (serviceResponse.Success)
                {
                    var body = (serviceResponse.ResponseBody as GetContactResponse).Body;

                    ContactDTO = new ContactDTO(LGPDHelper.HandlePhoneNumber(body.phone1), LGPDHelper.HandlePhoneNumber(body.phone2), body.phone3, body.phone4, body.phone5, LGPDHelper.HandlePrefix(body.phone1, body.prefix1), LGPDHelper.HandlePrefix(body.phone2, body.prefix2),
                        body.email, body.alternativeEmail, body.flagOutdatedPhone, body.flagOutdatedEmail);
                }
            }

        }

        /// <summary>
        /// Only the view reference is dropped; the loaded DTOs stay on the presenter.
        /// </summary>
        public override void OnDestroy()
        {
            _view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
