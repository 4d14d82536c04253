/*
 * Loads, checks and saves the contract data of the current customer for one supply. The customer
 * id and supply code come from the first `UserSession` and `SupplyPrincipal` records in the local
 * Realm store. `CallGetContract` fills the cached `ContractDTO`, either from the caller or from
 * the service, and then pushes it to the view. The form is validated through the view's getters.
 * `CallSetContract` sends the view's values plus the cached legal representative fields. After a
 * successful save it clears the cache, so the next load goes back to the service.
 */
using System.Threading.Tasks;
using BradeLia.Droid.Modules.Core;
using Data.models.Response.User.Retrieve;
using Data.services.Result;
using System.Linq;
using Common.functions;
using Data.models.Home;
using Data.models.Session;
using Bussines.Base;
using Bussines.Facade;
using BradeLia.Droid.Modules.PrivateZone.MyData.IView;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.Presenter
{
    public class MyDataContractPresenter : BasePresenter
    {
        IMyDataContract _view = null;
        public ContractDTO ContractDTO { get; private set; }
        SupplyPrincipal supply;
        UserSession userSession;

        /// <summary>
        /// `FormIsValid` runs first and `&amp;&amp;` short-circuits. If the spouse CPF is invalid,
        /// `ValidateMotherName` never runs and its error indicator is not refreshed on that pass.
        /// </summary>
        internal bool ButtonIsEnabled => FormIsValid && FormIsCompleted();
        private bool FormIsCompleted()
        {
            return !string.IsNullOrEmpty(_view.GetBirthDate()) && (!string.IsNullOrEmpty(_view.GetMotherName()));
        }

        private bool FormIsValid => ValidateCPF() && ValidateMotherName();

        public MyDataContractPresenter(IMyDataContract view)
        {
            _view = view;

            // Only the first record of each type is used. If the store has none, the fields stay
            // null and both service calls fall back as shown below.
            supply = (DataManager.RealmInstance.All<SupplyPrincipal>())?.FirstOrDefault();
            userSession = (DataManager.RealmInstance.All<UserSession>())?.FirstOrDefault();
        }

        private async Task<ServiceResponse> GetContractService()
        {
            // Missing ids become empty strings here, while `SetContractService` passes them on as
            // null.
            return await BusinessBase<UserBusinessFacade>.Instance.GetContract(userSession?.userData?.IdCliente ?? string.Empty, supply?.CodigoSuministro ?? string.Empty);
        }

        private async Task<ServiceResponse> SetContractService(string userDocumentType, string userDocumentNum, string maternalSurname, string birthday, string legalRepresentativeName, string legalRepresentativeCpf, string conjugeName, string conjugeCpf)
        {
            return await BusinessBase<UserBusinessFacade>.Instance.SetContract(supply?.CodigoSuministro, userSession?.userData?.IdCliente, userDocumentType, userDocumentNum, maternalSurname, birthday, legalRepresentativeName, legalRepresentativeCpf, conjugeName, conjugeCpf);
        }

        /// <summary>
        /// Cache first: a caller-supplied DTO is adopted only when nothing is cached. Any cached or
        /// adopted value is shown without a service call. Passing null with an empty cache forces a
        /// fetch.
        /// </summary>
        internal async Task CallGetContract(ContractDTO contractDTO)
        {
            if (ContractDTO == null)
            {
                ContractDTO = contractDTO;
            }

            if(ContractDTO != null)
            {
                CallView();
                return;
            }

            var response = await GetContractService();
            if (!response.Success)
            {
                _view.ShowError();
            }
            else
            {
                // The cast assumes a successful response always carries a `GetContractResponse`;
                // any other body type yields null and the `.Body` access throws.
                var body = ((response.ResponseBody as GetContractResponse).Body);
                ContractDTO = new ContractDTO(body.cpf, body.cnpj, body.firstName, body.adress,
                                              body.maternalSurname, body.birthday,
                                              body.legalRepresentativeName, body.legalRepresentativeCpf,
                                              body.conjugeName, body.conjugeCpf,
                                              body.userDocumentType, body.userDocumentNum,
                                              body.phoneNumber, body.prefix, body.email,
                                              body.modalDataConfirmation);
                CallView();
            };
        }
        private void CallView()
        {
            _view.ShowForm(ContractDTO);
        }

        /// <summary>
        /// `ContractDTO` is dereferenced directly, so it must have been loaded by `CallGetContract`
        /// before this runs. It is null again right after a successful save.
        /// </summary>
        internal async Task CallSetContract()
        {
            // Legal representative values come from the cached DTO, not the form. Placeholders or
            // empty values are sent as empty strings.
            string safeLegalRepresentativeName = ContractDTO.LegalRepresentativeName.IsEmptyOrDefaultMessageForm() ? string.Empty : ContractDTO.LegalRepresentativeName;
            string safeLegalRepresentativeCpf = ContractDTO.LegalRepresentativeCpf.IsEmptyOrDefaultMessageForm() ? string.Empty : ContractDTO.LegalRepresentativeCpf;

            // Document numbers and CPFs are unmasked before sending, so only the raw characters
            // left by `Unmask` reach the service.
            var response = await SetContractService(_view.GetDocumentType(), ValidationsUtiils.Unmask(_view.GetDocumentNumber()), _view.GetMotherName(), _view.GetBirthDate(), safeLegalRepresentativeName, ValidationsUtiils.Unmask(safeLegalRepresentativeCpf), _view.GetSpouseName(), ValidationsUtiils.Unmask(_view.GetSpouseCPF()));
            if (!response.Success)
            {
                _view.ShowError();
            }
            else
            {
                // Dropping the cache makes the next `CallGetContract(null)` fetch the saved data
                // from the service.
                ContractDTO = null;
                _view.ShowSuccess();
            }
        }

        private bool ValidateCPF()
        {
            var cpf = ValidationsUtiils.Unmask(_view?.GetSpouseCPF());
            // The spouse CPF is optional: an empty value counts as valid, and only a non-empty
            // value must pass `CpfIsValid`.
            var isValid = ValidationsUtiils.CpfIsValid(cpf) || string.IsNullOrEmpty(cpf);
            // The error flag is the inverse of validity, so the error shows only when the check
            // fails.
            _view?.ShowCPFError(!isValid);
            return isValid;
        }

        private bool ValidateMotherName()
        {
            var motherName = ValidationsUtiils.Unmask(_view?.GetMotherName());
            var isValid = !string.IsNullOrEmpty(motherName);
            _view?.ShowMotherNameError(!isValid);
            return isValid;
        }
        public override void OnDestroy()
        {
            // After this, `ShowSslExceptionAlert` becomes a no-op through the null-conditional
            // call.
            _view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
