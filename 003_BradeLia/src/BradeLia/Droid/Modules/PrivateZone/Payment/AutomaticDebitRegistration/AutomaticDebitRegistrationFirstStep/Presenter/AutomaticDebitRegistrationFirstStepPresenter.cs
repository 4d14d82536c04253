/*
 * Runs the first step of the automatic debit registration form. It reads the cell phone, email,
 * account-holder choice, holder name and document from the view, checks them, and sends error
 * states back to the view to decide whether the continue button is enabled. The first stored
 * supply and user session are read from the local Realm store once, in the constructor. They are
 * used to prefill the request and to fetch the client profile. LoadViewModel copies the form into
 * the shared view model's request body, and calls InitViewModel first when that body is missing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Facade;
using Bussines.Properties;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Case.Create;
using Data.models.Response.SearchClient.GetClientProfile;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationFirstStep.IView;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Xamarin.Essentials;
using static BradeLia.Droid.Modules.Utils.ValidationsUtiils;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationFirstStep.Presenter
{
    public class AutomaticDebitRegistrationFirstStepPresenter : BasePresenter
    {
        /// <summary>
        /// OnDestroy sets this to null, after which members that reach it through ?. do nothing.
        /// </summary>
        IAutomaticDebitRegistrationFirstStepView _view;
        AutomaticDebitRegistrationVM ViewModel { get; set; }
        /// <summary>
        /// The first stored supply and session records, or null when the store holds none; each use
        /// falls back to an empty string.
        /// </summary>
        SupplyPrincipal _supplyPrincipalDB;
        UserSession _userSessionlDB;

        public GetClientProfileBody ClientProfileBody { get; set; }

        public AutomaticDebitRegistrationFirstStepPresenter(IAutomaticDebitRegistrationFirstStepView view)
        {
            _view = view;
            _supplyPrincipalDB = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            _userSessionlDB = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        /// <summary>
        /// Reading this runs the validators for their side effects, so each read also refreshes the
        /// error indicators in the view. FormIsValid is evaluated first and stops at the first
        /// validator that fails, so an invalid email leaves the phone and document errors
        /// unchanged.
        /// </summary>
        internal bool ButtonIsEnabled => FormIsValid && FormIsCompleted;
        /// <summary>
        /// The validators let empty fields pass, so this is what rejects a blank phone or email or
        /// an unselected holder option.
        /// </summary>
        bool FormIsCompleted => !string.IsNullOrEmpty(_view.GetCellPhone()) && !string.IsNullOrEmpty(_view.GetEmail()) && _view.GetIsAccountHolder() != (int)eIsAccountHolder.UNSELECTED && IsAccountHolderValidate;
        bool FormIsValid => ValidateEmail() && ValidateCellPhone() && ValidateDocument();
        /// <summary>
        /// Any answer other than NO passes here, because UNSELECTED is rejected in FormIsCompleted;
        /// NO requires both a holder name and a document.
        /// </summary>
        bool IsAccountHolderValidate
        {
            get
            {
                if (_view.GetIsAccountHolder() != (int)eIsAccountHolder.NO)
                {
                    return true;
                }
                return !string.IsNullOrEmpty(_view.GetAccountHolderName()) && !string.IsNullOrEmpty(_view.GetDocument());
            }
        }

        bool ValidateEmail()
        {
            var email = _view?.GetEmail();
            // Empty input counts as valid so an untouched field shows no error; FormIsCompleted
            // enforces that the field is filled.
            var isValid = ValidationUtility.EmailIsValid(email) || string.IsNullOrEmpty(email);
            _view?.ShowEmailError(!isValid);
            return isValid;
        }

        bool ValidateCellPhone()
        {
            var cellPhone = _view?.GetCellPhone().Unmask();
            // The unmasked value is what GetMessageErro inspects; an empty message or an empty
            // input counts as valid.
            var cellPhoneErrorMessage = GetMessageErro(cellPhone);
            var isValid = string.IsNullOrEmpty(cellPhoneErrorMessage) || string.IsNullOrEmpty(cellPhone);
            _view?.ShowCellPhoneError(!isValid, cellPhoneErrorMessage);
            return isValid;
        }

        bool ValidateDocument()
        {
            // When the user is the account holder, LoadViewModel sends the session client id
            // instead of the document field, so the field is not checked. Any document type other
            // than CPF, including null, is checked as CNPJ.
            if (_view.GetIsAccountHolder() == (int)eIsAccountHolder.YES)
            {
                return true;
            }
            var isValid = false;
            if (_view?.GetDocumentType() == "CPF")
            {
                isValid = ValidateCPF();
            }
            else
            {
                isValid = ValidateCNPJ();
            }
            return isValid;
        }

        private bool ValidateCPF()
        {
            var document = _view.GetDocument();
            // An entry shorter than 14 characters shows no error while it is still being typed,
            // yet the method returns false for it. For example, a 10-character entry hides the
            // error and keeps the form invalid. From 14 characters on, the CPF check decides both.
            var isValid = document.CpfIsValid() || string.IsNullOrEmpty(document) || document.Length < 14;
            _view?.ShowCpfError(!isValid);
            return document.Length >= 14 ? isValid : false;
        }

        private bool ValidateCNPJ()
        {
            var cnpj = _view.GetDocument();
            // Same scheme as ValidateCPF, with an 18-character threshold.
            var isValid = cnpj.CnpjIsValid() || string.IsNullOrEmpty(cnpj) || cnpj.Length < 18;
            _view?.ShowCnpjError(!isValid);
            return cnpj.Length >= 18 ? isValid : false;
        }

        /// <summary>
        /// Empty input returns an empty message before any check runs. The checks run in order, and
        /// the first failure picks a message by index from the messages_cellphone array: a '0' in
        /// the first two digits gives 0, a failed DDD_IsValid gives 1, a third digit other than '9'
        /// gives 2, and fewer than 11 digits gives 3. For example, "01987654321" stops at the first
        /// check.
        /// </summary>
        private string GetMessageErro(string cellphone)
        {
            var errorMessage = string.Empty;
            var messagesCellPhone = Platform.AppContext.Resources.GetStringArray(Resource.Array.messages_cellphone);

            if (string.IsNullOrEmpty(cellphone))
            {
                return errorMessage;
            }
            else if (cellphone.Take(2).Contains('0'))
            {
                errorMessage = messagesCellPhone[0];
            }
            else if (!cellphone.DDD_IsValid())
            {
                errorMessage = messagesCellPhone[1];
            }
            else if (cellphone.Length > 2 && cellphone[2] != '9')
            {
                errorMessage = messagesCellPhone[2];
            }
            else if (cellphone.Length < 11)
            {
                errorMessage = messagesCellPhone[3];
            }
            return errorMessage;
        }

        internal void LoadViewModel()
        {
            // ViewModel is only assigned inside InitViewModel, so the first call always goes
            // through it.
            if (ViewModel?.NewRequestAutomaticDebitRegistrationBody == null)
            {
                InitViewModel();
            }

            ViewModel.NewRequestAutomaticDebitRegistrationBody.CodigoEmpresa = BusinessConstants.CODE_COMPANY;
            ViewModel.NewRequestAutomaticDebitRegistrationBody.TipoSolicitud = "21";
            ViewModel.NewRequestAutomaticDebitRegistrationBody.NumeroSuministro = _supplyPrincipalDB?.CodigoSuministro ?? string.Empty;
            ViewModel.NewRequestAutomaticDebitRegistrationBody.CodigoPais = "BR";
            // The billing date list is replaced on every call with one entry whose year and month
            // are empty.
            ViewModel.NewRequestAutomaticDebitRegistrationBody.ListaFechaFacturacion = new System.Collections.Generic.List<ListaFechaFacturacion>() { new ListaFechaFacturacion() { Anio = string.Empty, Mes = string.Empty } };
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.TitularTelefonoMovil = _view.GetCellPhone().Unmask();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.TitularTelefonoFijo = string.Empty;
            // For any holder answer other than NO, including UNSELECTED, the holder document and
            // account name come from the stored session and supply rather than from the form.
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.NumeroDocumentoTitular = _view.GetIsAccountHolder() != (int)eIsAccountHolder.NO ? _userSessionlDB?.userData?.IdCliente ?? string.Empty : _view.GetDocument();
            ViewModel.Email = _view.GetEmail();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.TitularCuentaBancaria = _view.GetIsAccountHolder() != (int)eIsAccountHolder.NO ? _supplyPrincipalDB?.NombreCuenta ?? string.Empty : _view.GetAccountHolderName();
            ViewModel.IsAccountHolder = _view.GetIsAccountHolder();
        }

        internal async Task GetClientProfileAsync()
        {
            var clientId = _userSessionlDB?.userData?.IdCliente ?? string.Empty;
            var supplyNumber = _supplyPrincipalDB?.CodigoSuministro ?? string.Empty;
            var response = await BusinessBase<SearchSupplyBusinessFacade>.Instance.GetClientProfile(clientId, supplyNumber);
            // The SSL exception manager sees the response first; when it reports a result, the
            // method returns without touching the view or ClientProfileBody.
            var sslExceptionManagerCore = SSLExceptionManagerCore.RetrieveResponse(response, this);
            if (sslExceptionManagerCore.Result) { return; }
            else if (!response.Success) { _view?.ShowError(); }
            else
            {
                // ClientProfileBody is only set here, so a failed call leaves its previous value
                // in place.
                ClientProfileBody = (response.ResponseBody as GetClientProfileResponse).Body;
                _view?.ShowSucess();
            }
        }
        internal void InitViewModel()
        {
            // Takes the view model from the view and gives it a new request body with empty nested
            // objects, discarding anything LoadViewModel filled in before.
            ViewModel = _view.GetViewModel();
            ViewModel.NewRequestAutomaticDebitRegistrationBody = new NewRequestAutomaticDebitRegistrationBody();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionContacto = new InformacionContacto();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica = new InformacionCargaAutomatica();
            ViewModel.NewRequestAutomaticDebitRegistrationBody.ListaFechaFacturacion = new System.Collections.Generic.List<ListaFechaFacturacion>();
        }

        public override void OnDestroy() => _view = null;
        public override void ShowSslExceptionAlert() => _view?.NavigateToSslAlert();

        /// <summary>
        /// These values match the integers compared against GetIsAccountHolder: -1 for no choice, 0
        /// for YES and 1 for NO.
        /// </summary>
        enum eIsAccountHolder
        {
            UNSELECTED = -1,
            YES = 0,
            NO = 1
        }
    }
}
