/*
 * Runs the second step of registering an automatic debit. It checks the form values the view
 * reports, then copies the bank, agency and account fields, plus stored account and session data,
 * into the request body held by the view's view model. It sends that body through the case
 * business facade and reports the outcome back to the view. SubmitAutomaticDebitRegistration
 * starts the work without awaiting it. CallServiceAsync reloads the view model first, so the
 * request carries the view's values at submit time. A running SSL-exception process stops the
 * result handling before anything is shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Case.Create;
using Data.models.Response.Case.Create;
using Data.models.Session;
using Data.services.Result;
using JallaRix.Droid.Modules.Commons.InAppReview.Fragment;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.IView;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.Presenter
{
    public class AutomaticDebitRegistrationSecondStepPresenter: BasePresenter
    {
        /// <summary>
        /// Set to null in OnDestroy, and only ShowSslExceptionAlert reads it through a null check.
        /// </summary>
        IAutomaticDebitRegistrationSecondStepView _view;
        
        /// <summary>
        /// First stored record of each type, fetched once in the constructor; either is null when
        /// nothing is stored, which the ?. reads below allow for.
        /// </summary>
        private SupplyPrincipal _supplyPrincipalDB;
        private UserSession _userSessionlDB;
        /// <summary>
        /// Null until the first LoadViewModel call, which replaces it with the view's current view
        /// model.
        /// </summary>
        private AutomaticDebitRegistrationVM ViewModel { get; set; }

        public AutomaticDebitRegistrationSecondStepPresenter(
            IAutomaticDebitRegistrationSecondStepView view)
        {
            _view = view;
            _supplyPrincipalDB = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            _userSessionlDB = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        internal bool ButtonIsEnabled => FormIsCompleted;

        /// <summary>
        /// True only when a bank other than DEFAULT is chosen, the agency, account and account
        /// digit are all non-empty, and the email rule passes. Each access reads the view again, so
        /// the value is never cached.
        /// </summary>
        public bool FormIsCompleted =>
            IsBankValid
            && !string.IsNullOrEmpty(_view.GetAgency())
            && !string.IsNullOrEmpty(_view.GetCheckingAccount())
            && !string.IsNullOrEmpty(_view.GetCheckingAccountDigit())
            && RegisterAccountByEmailIsValid();

        internal List<Bank> GetBankList()
        {
            return BankUtils.BankList;
        }

        /// <summary>
        /// Returns at once; results reach the user only through the view callbacks in
        /// SubmitAutomaticDebitRegistrationAsync.
        /// </summary>
        internal void SubmitAutomaticDebitRegistration()
        {
            _ = SubmitAutomaticDebitRegistrationAsync();
        }

        private async Task SubmitAutomaticDebitRegistrationAsync()
        {
            ServiceResponse response = await CallServiceAsync();

            // With an SSL-exception process running, no success or error is shown. This also
            // covers the close-process response that CallServiceAsync returns in that case.
            if (SSLExceptionManagerCore.IsRunningProcess())
                return;

            if (!response.Success)
            {
                // A failure whose message contains OPI075 goes to ShowAutomaticDebitIsEnabled, and
                // every other failure gets the generic error.
                if (response.Message.Contains("OPI075"))
                {
                    _view.ShowAutomaticDebitIsEnabled();
                }
                else
                {
                    _view.ShowError();
                }
                return;
            }

            var NewRequestResponse = response.ResponseBody as NewRequestResponse;
            NewRequestBody result = NewRequestResponse.Body;

            // Success also needs the body's result code to be the string "0". Only then is the
            // description shown and an in-app review launched.
            if(result.CodigoResultado == "0")
            {
                _view.ShowSucess(result?.DescripcionResultado ?? string.Empty);
                var request = new InAppReviewFragment();
                request.LaunchReview();
            }
            else
            {
                _view.ShowError();
            }
        }

        /// <summary>
        /// Loads the view model first so the body holds the current form values. When the SSL
        /// exception manager reports a result for this response, the default close-process response
        /// replaces the service's own.
        /// </summary>
        private async Task<ServiceResponse> CallServiceAsync()
        {
            LoadViewModel();
            var service = ViewModel.NewRequestAutomaticDebitRegistrationBody;
            var ResponseDataBusiness = await CaseBusinessFacade.Instance.NewRequestAutomaticDebitRegistration(service);
            var exe = SSLExceptionManagerCore.RetrieveResponse(ResponseDataBusiness, this);
            if (exe.Result)
            {
                return SSLExceptionManagerCore.defaultResponseCloseProcess();
            }
            else
            {
                return ResponseDataBusiness;
            }
        }

        internal string CodigoSuministro => _supplyPrincipalDB?.CodigoSuministro;

        /// <summary>
        /// Finds the stored subscription record whose supply number equals the current supply code,
        /// and returns its status, or null when no record matches.
        /// </summary>
        internal bool? GetDigitalInvoiceStatus()
        {
            var response = DataManager.RealmInstance
                .All<DigitalTicketStatus>()
                .Where(x => x.NumeroSuministro == CodigoSuministro)
                ?.FirstOrDefault();

            return response?.EstadoSuscripcion;
        }

        /// <summary>
        /// Only an explicit false status makes the email choice required, so null or true passes at
        /// once. When it is required, any view value other than UNSELECTED (-1) passes, for example
        /// 0 or 1.
        /// </summary>
        internal bool RegisterAccountByEmailIsValid()
        {
            var digitalInvoiceStatus = GetDigitalInvoiceStatus();
            if(digitalInvoiceStatus != false)
            {
                return true;
            }

            return _view.GetRegisterAccountByEmail() != (int)eIsAccountHolder.UNSELECTED;
        }

        private bool IsBankValid => _view.GetBank() != eBank.DEFAULT;

        /// <summary>
        /// Writes into the body object that the view's view model holds. Bank fields are set only
        /// when IsBankValid, because DEFAULT has no entry in BankCodeList and the indexer would
        /// throw.
        /// </summary>
        internal void LoadViewModel()
        {
            ViewModel = _view.GetViewModel();

            if (IsBankValid)
            {
                ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.Banco = BankUtils.BankCodeList[_view.GetBank()];
                ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.TitularCuentaBancaria = BankUtils.BankCodeList[_view.GetBank()];
            }

            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.Agencia = CompleteCharacters();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.NumeroCuentaBanco = _view.GetCheckingAccount();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.DigitoBancarioCuenta = _view.GetCheckingAccountDigit();

            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionContacto.NombreContacto = _supplyPrincipalDB?.NombreCuenta ?? string.Empty;
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionContacto.NumeroDocumento = _userSessionlDB?.userData.IdCliente ?? string.Empty;
            // Becomes "005" when the stored identity type contains "CPF". It becomes "002"
            // otherwise, including when no session is stored.
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionContacto.TipoDocumento =
                (_userSessionlDB?.userData.TipoDocumentoIdentidad ?? string.Empty).Contains("CPF") ? "005" : "002";
        }

        /// <summary>
        /// Adds leading zeros until the agency has four characters, so "12" becomes "0012" and
        /// "12345" stays as it is. FormIsCompleted checks that the agency is not empty.
        /// </summary>
        private string CompleteCharacters()
        {
            string complemento = _view.GetAgency();
            while (complemento.Length < 4)
            {
                complemento = "0" + complemento;
            }

            return complemento;
        }


        /// <summary>
        /// Releases the view so the presenter stops holding it once the screen is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            _view = null;
        }

        /// <summary>
        /// Does nothing once OnDestroy has cleared the view.
        /// </summary>
        public override void ShowSslExceptionAlert() => _view?.NavigateToSslAlert();

        /// <summary>
        /// Values the view returns for the email-registration choice; UNSELECTED matches the -1
        /// default in the view model.
        /// </summary>
        private enum eIsAccountHolder
        {
            UNSELECTED = -1,
            YES = 0,
            NO = 1
        }
    }
}
