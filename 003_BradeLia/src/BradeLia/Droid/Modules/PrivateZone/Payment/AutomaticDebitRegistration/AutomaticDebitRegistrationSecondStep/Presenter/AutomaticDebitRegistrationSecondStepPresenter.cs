/*
 * Decides whether the second-step form is complete and sends the automatic debit request built
 * from it. The view is read only through its interface getters, so FormIsCompleted is recomputed
 * on every ButtonIsEnabled read. Submission reloads the shared view model's request body from the
 * form, calls the case facade, and lets the SSL manager replace the result on an invalid token. It
 * then calls one of the view's result methods, or none while the SSL process runs.
 */
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Home;
using Data.models.Request.Case.Create;
using Data.models.Response;
using Data.models.Response.Case.Create;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.Commons.InAppReview.Fragment;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.IView;
using System.Linq;
using System.Collections.Generic;
using Common.functions;
using Newtonsoft.Json;
using BradeLia.Droid.Modules.PrivateZone;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.Presenter
{
    public class AutomaticDebitRegistrationSecondStepPresenter : BasePresenter
    {
        private IAutomaticDebitRegistrationSecondStepView _view;
        private SupplyPrincipal _supplyPrincipalDB;
        private UserSession _userSessionlDB;

        private AutomaticDebitRegistrationVM ViewModel { get; set; }

        internal bool ButtonIsEnabled => FormIsCompleted;

        public AutomaticDebitRegistrationSecondStepPresenter(IAutomaticDebitRegistrationSecondStepView view)
        {
            _view = view;
            // Only the first stored supply and session records are read; either may be null, and
            // later reads use null-conditional access.
            _supplyPrincipalDB = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            _userSessionlDB = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();

        }

        /// <summary>
        /// The bank is valid only when exactly one is selected. Agency, account and digit must be
        /// non-empty, and the radio check is skipped when that row is hidden.
        /// </summary>
        public bool FormIsCompleted
        {
            get
            {
                return IsBankValid && !string.IsNullOrEmpty(_view.GetAgency())
                    && !string.IsNullOrEmpty(_view.GetCheckingAccount())
                    && !string.IsNullOrEmpty(_view.GetCheckingAccountDigit())
                    && RegisterAccountByEmailIsValid();
            }
        }

        internal List<Bank> GetBankList()
        {
            return BankUtils.BankList;
        }

        /// <summary>
        /// Starts the asynchronous submission without awaiting it; the outcome reaches the view
        /// only through its callbacks.
        /// </summary>
        internal void SubmitAutomaticDebitRegistration()
        {
            SubmitAutomaticDebitRegistrationAsync().ConfigureAwait(true);
        }

        private async Task SubmitAutomaticDebitRegistrationAsync()
        {

            ServiceResponse response = await CallServiceAsync();

            if (SSLExceptionManager.SSLExceptionManagerCore.IsRunningProcess())
            {
                return;
            }

            if (!response.Success)
            {
                // A failure whose message contains "OPI075" shows the already-enabled screen
                // instead of the generic error.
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

            NewRequestResponse result = response.ResponseBody as NewRequestResponse;
            NewRequestBody body = result.Body;

            // Only result code "0" counts as success. Its DescripcionResultado is shown as the
            // case number, then an in-app review is launched.
            if (body.CodigoResultado == "0")
            {
                _view.ShowSucess(body?.DescripcionResultado ?? string.Empty);
                InAppReviewFragment review = new InAppReviewFragment();
                review.LaunchReview();
            }
            else
            {
                _view.ShowError();
            }

        }

        private async Task<ServiceResponse> CallServiceAsync()
        {

            // Refreshes the body from the current fields so the request matches what is on screen.
            LoadViewModel();
            NewRequestAutomaticDebitRegistrationBody body = ViewModel.NewRequestAutomaticDebitRegistrationBody;

            ServiceResponse result = await CaseBusinessFacade.Instance.NewRequestAutomaticDebitRegistration(body);
            // When the manager reports an invalid token, its default close-process response
            // replaces the service result.
            bool invalidToken = await SSLExceptionManager.SSLExceptionManagerCore.RetrieveResponse(result, this);
            if (invalidToken)
            {
                return SSLExceptionManager.SSLExceptionManagerCore.defaultResponseCloseProcess();
            }
            return result;

        }

        internal string CodigoSuministro => _supplyPrincipalDB?.CodigoSuministro;

        /// <summary>
        /// Returns null when no status record matches the main supply code.
        /// </summary>
        internal bool? GetDigitalInvoiceStatus()
        {
            DigitalTicketStatus digitalTicketStatus = DataManager.RealmInstance.All<DigitalTicketStatus>().Where(x => x.NumeroSuministro == CodigoSuministro).FirstOrDefault();
            return digitalTicketStatus?.EstadoSuscripcion;
        }

        internal bool RegisterAccountByEmailIsValid()
        {

            bool? digitalInvoiceStatus = GetDigitalInvoiceStatus();

            // Null or true means the fragment hides the radio row, so no choice is required.
            if (digitalInvoiceStatus != false)
            {
                return true;
            }

            return _view.GetRegisterAccountByEmail() != (int)eIsAccountHolder.UNSELECTED;
        }

        /// <summary>
        /// The values match the fragment's -1 for no choice and radio indexes 0 and 1.
        /// </summary>
        enum eIsAccountHolder
        {
            UNSELECTED = -1,
            YES = 0,
            NO = 1
        }

        private bool IsBankValid => _view.GetBank() != eBank.Default;

        /// <summary>
        /// Expects the request body and its nested objects to already exist on the view model. The
        /// bank code is looked up in BankCodeList by the selected bank. Missing supply or session
        /// records give empty name and number. The document type is "005" when
        /// TipoDocumentoIdentidad contains "CPF", otherwise "002".
        /// </summary>
        internal void LoadViewModel()
        {
            ViewModel = _view.GetViewModel();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.Banco =  BankUtils.BankCodeList[_view.GetBank()];
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.Agencia = CompleteCharacters();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.NumeroCuentaBanco = _view.GetCheckingAccount();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.DigitoBancarioCuenta = _view.GetCheckingAccountDigit();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionContacto.NombreContacto = _supplyPrincipalDB?.NombreCuenta ?? string.Empty;
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionContacto.NumeroDocumento = _userSessionlDB?.userData.IdCliente ?? string.Empty;
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionContacto.TipoDocumento = (_userSessionlDB?.userData.TipoDocumentoIdentidad ?? string.Empty).Contains("CPF") ? "005" : "002";
        }

        /// <summary>
        /// Left-pads the agency with zeros to four characters: "12" becomes "0012", and four or
        /// more characters stay unchanged.
        /// </summary>
        private string CompleteCharacters()
        {
            string value = _view.GetAgency();

            while (value.Length < 4)
            {
                value = "0" + value;
            }
            return value;
        }


        /// <summary>
        /// Drops the view, and ShowSslExceptionAlert's null-conditional call then does nothing.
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
