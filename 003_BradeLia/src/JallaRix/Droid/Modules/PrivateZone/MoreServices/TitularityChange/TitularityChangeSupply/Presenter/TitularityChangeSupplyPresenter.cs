/*
 * Drives the first step of a change of holder for a supply. The user identifies the supply either
 * by number (tab 0) or by address (any other tab), and the presenter checks the form, looks the
 * supply up and works out its debts. The expected order is ValidSupplyNumber, which stores the
 * detail response, then OnSetSupplyDetail, which unpacks its body, then HasSupplyDebits and
 * OnValidateSupplyDebits. Those two read that body to total all and overdue invoices, and for two
 * or more overdue ones they request a grouped barcode. SetViewModel then copies the active tab's
 * data into the view's view model, and town names come from the local Realm cache, which is filled
 * from the service when empty.
 */
#region Import

using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Bussines.Facade;
using Common.functions;
using Data.models;
using Data.models.Home;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Request.Supply.Update;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Response.Supply.Retrive;
using Data.models.Session;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeSupply.IView;
using JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using JallaRix.Droid.Modules.SSLExceptionManager;
using Java.Lang;
using Newtonsoft.Json;
#endregion

namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeSupply.Presenter
{
    public class TitularityChangeSupplyPresenter : BasePresenter
    {
        /// <summary>
        /// Index of the supply-number tab; every other tab position means the address form.
        /// </summary>
        private const int FIRST_POSITION = 0;
        /// <summary>
        /// Minimum length a supply number must reach in ValidateSupplyNumber, e.g. "12345" fails
        /// and "123456" passes.
        /// </summary>
        private const int SUPPLY_NUMBER_VALID = 6;
        /// <summary>
        /// Set by IsValidSupplyNumber and unpacked by SetSupplyDetail, so it must be filled before
        /// OnSetSupplyDetail runs.
        /// </summary>
        Data.services.Result.ServiceResponse? responseSupplyDetail;
        /// <summary>
        /// Grouped-invoice response from GetBoleta, read only when that call reports success.
        /// </summary>
        Data.services.Result.ServiceResponse? responseBarCodeGroup;
        /// <summary>
        /// Supply detail body read by the debt totals and, on the number tab, by SetViewModel; null
        /// until OnSetSupplyDetail.
        /// </summary>
        SupplyDetailBody? bodySupplyDetail;
        ITitularityChangeSupplyView _view;
        /// <summary>
        /// First stored supply and user session, read once in the constructor; either may be null,
        /// and GetBoleta then falls back to empty strings.
        /// </summary>
        SupplyPrincipal supply;
        UserSession userSession;

        /// <summary>
        /// Set through TabSelected; chooses which form is checked and which source fills the view
        /// model.
        /// </summary>
        int TabPosition { get; set; }
        /// <summary>
        /// Results of ValidateSupplyDebitsAsync: whether overdue debts exist, their formatted
        /// total, the raw due date and the barcode, alongside the formatted total of all debts.
        /// </summary>
        internal bool HasExpiriesDebits { get; private set; }
        TitularityChangeVM ViewModel { get; set; }
        internal string Barcode { get; private set; } = string.Empty;
        internal string ExpiryDate { get; private set; } = string.Empty;
        internal string ValueSumAllDebits { get; private set; } = string.Empty;
        internal string ValueSumExpiriesDebits { get; private set; } = string.Empty;

        #region INVOICE_STATUS
        /// <summary>
        /// Values line up with overdue invoice counts 0, 1 and 2, so the switch compares counts
        /// against these casts.
        /// </summary>
        private enum InvoiceStatus
        {
            WithoutInvoice,
            OneInvoice,
            ManyInvoices,
        }
        #endregion

        #region CONSTRUCTOR
        public TitularityChangeSupplyPresenter(ITitularityChangeSupplyView view)
        {
            _view = view;
            supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }
        #endregion

        #region VALIDATIONS
        /// <summary>
        /// Short-circuits: the supply number length check, which also shows or hides the number
        /// error, runs only once the active form is complete.
        /// </summary>
        internal bool FormIsCompletedAndIsValid => FormIsCompleted && FormIsValid;
        internal async Task<bool> ValidSupplyNumber() => await IsValidSupplyNumber();
        internal void OnSetSupplyDetail() => SetSupplyDetail();
        internal bool HasSupplyDebits() => GetHasSupplyDebits();
        internal async Task OnValidateSupplyDebits() => await ValidateSupplyDebitsAsync();
        #endregion

        #region EVENTS
        internal void ShowErrorSupplyNumber() => _view?.ShowSupplyNumberError(true);

        internal void SetButtonEnable(bool IsEnable) => _view?.SetButtonEnable(IsEnable);

        internal void Navigate()
        {
            _view.NavigateToTitularityChangeFormFirstStep();
        }

        internal void ShowLoading()
        {
            _view.ShowLoading();
        }

        internal void StopLoading()
        {
            _view.StopLoading();
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Shows loading around the supply detail request for the entered number. If
        /// SSLExceptionManagerCore handles the response, the result is false without reading
        /// Success; otherwise the service's Success flag is returned. The response stays in
        /// responseSupplyDetail for SetSupplyDetail.
        /// </summary>
        private async Task<bool> IsValidSupplyNumber()
        {
            _view.ShowLoading();
            responseSupplyDetail = await Bussines.Base.BusinessBase<SupplyBusinessFacade>.Instance.SupplyDetail(_view.GetSupplyNumber());
            if (SSLExceptionManagerCore.RetrieveResponse(responseSupplyDetail, this, null, null, false).Result == true)
            {
                _view?.StopLoading();
                return false;
            }

            _view?.StopLoading();
            return responseSupplyDetail.Success;
        }

        private void SetSupplyDetail()
        {
            // The as cast yields null for any body that is not a SupplyDetailResponse, and reading
            // Body then throws.
            bodySupplyDetail = (responseSupplyDetail.ResponseBody as SupplyDetailResponse).Body;
        }

        private bool GetHasSupplyDebits()
        {
            // The reflection test passes whenever the body's type declares ListaFacturasAPagar, so
            // the result rests on the list holding at least one invoice.
            if (bodySupplyDetail.GetType().GetProperty("ListaFacturasAPagar") != null == true
                && bodySupplyDetail.ListaFacturasAPagar.Count > 0 == true)
            {
                return true;
            }
            return false;
        }

        
        private async Task ValidateSupplyDebitsAsync()
        {
            // The total of all invoices is computed first because the no-overdue branch reuses it
            // as the overdue total.
            ValueSumAllDebits = FormatValue(GetSumAllDebits());
            var ExpiryDebitsCodeList = GetExpiryDebitsCodeList();

            // Branches on the count of overdue invoices that have a code; GetExpiryDebitsCodeList
            // returns an empty list if any overdue invoice lacks a code, which lands in the
            // no-overdue branch.
            switch (ExpiryDebitsCodeList.Count)
            {
                case (int)InvoiceStatus.WithoutInvoice:
                    // With nothing overdue the overdue total equals the full total, e.g. invoices
                    // of 100 and 50 give R$ 150,00 for both.
                    ValueSumExpiriesDebits = ValueSumAllDebits; 
                    SetNoExpiriesDebits();

                    _view.ShowTitularityChangePopup();
                    break;
                case (int)InvoiceStatus.OneInvoice:
                    // This overdue test uses IsExpiryDate, the same pt-BR check as
                    // GetExpiryDebitsCodeList, so it finds the one overdue invoice counted there.
                    var ExpiryDebitsBarcode = bodySupplyDetail.ListaFacturasAPagar
                        .Where(x => IsExpiryDate(x.FechaCaducidad))
                        .FirstOrDefault().CodigoBarras;

                    // Due date of that single overdue invoice, kept as the service's raw string.
                    var ExpiryDate = bodySupplyDetail.ListaFacturasAPagar
                        .Where(x => IsExpiryDate(x.FechaCaducidad))
                        .FirstOrDefault().FechaCaducidad;

                    //Get Response Sum Value and Barcode
                    SetExpiriesDebits(FormatValue(GetSumExpiriesDebits()), ExpiryDate, ExpiryDebitsBarcode);
                    _view.ShowTitularityChangePopup();
                    break;
                default:
                    //Get Response Sum Value and Barcode on GetBoleta
                    if (ExpiryDebitsCodeList.Count >= (int)InvoiceStatus.ManyInvoices)
                    {
                        // The codes of all overdue invoices are grouped into one payment slip,
                        // whose barcode stands for them all.
                        var IsBoletaSuccess = await GetBoleta(ExpiryDebitsCodeList);
                        // While an SSL alert flow is running, no overdue values are set and no
                        // popup is shown.
                        if (SSLExceptionManagerCore.IsRunningProcess())
                        {
                            return;
                        }

                        if (IsBoletaSuccess)
                        {
                            GetBoletaBody body = (responseBarCodeGroup.ResponseBody as GetBoletaResponse).Body;
                            SetExpiriesDebits(FormatValue(GetSumExpiriesDebits()), BarcodeStr: body.CodBarras);
                            _view.ShowTitularityChangePopup();
                        } else
                        {
                            // A failed grouping still shows the popup with the overdue total, but
                            // with an empty due date and barcode.
                            SetExpiriesDebits(FormatValue(GetSumExpiriesDebits()));
                            _view.ShowTitularityChangePopup();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends the overdue invoice codes, the client id and the supply code (each empty when the
        /// session or supply is missing) and a fixed code. It returns false if
        /// SSLExceptionManagerCore handles the response, else the service's Success flag.
        /// </summary>
        private async Task<bool> GetBoleta(List<ListaFacturas> listaFacturasAAgrupar)
        {
            responseBarCodeGroup = await Bussines.Base.BusinessBase<InvoiceBusinessFacade>.Instance.GetBoleta(listaFacturasAAgrupar, 
                                                                                                              userSession?.userData?.IdCliente ?? "", 
                                                                                                              supply?.CodigoSuministro ?? "",
                                                                                                              "2003");
            if (SSLExceptionManagerCore.RetrieveResponse(responseBarCodeGroup, this, null, null, false).Result == true)
            {
                return false;
            }
            return responseBarCodeGroup.Success;
        }
        #endregion

        #region SET_DEBITS
        /// <summary>
        /// Clears due date and barcode so values from an earlier check do not linger.
        /// </summary>
        private void SetNoExpiriesDebits()
        {
            HasExpiriesDebits = false;
            ExpiryDate = string.Empty;
            Barcode = string.Empty;
        }

        /// <summary>
        /// Optional arguments default to empty, so the many-invoice path leaves the due date empty
        /// and a failed grouping leaves both empty.
        /// </summary>
        private void SetExpiriesDebits(string ValueStr, string ExpiryDateStr = "", string BarcodeStr = "")
        {
            HasExpiriesDebits = true;
            ValueSumExpiriesDebits = ValueStr;
            ExpiryDate = ExpiryDateStr;
            Barcode = BarcodeStr;
        }

        /// <summary>
        /// pt-BR currency with two decimals, e.g. 1234.5 becomes R$ 1.234,50.
        /// </summary>
        private string FormatValue(decimal Value) => string.Format(CultureInfo.GetCultureInfo("pt-BR"), "{0:C2}", Value);

        private bool IsExpiryDate(string InvoiceExpiryDate)
        {
            // Convert.ToDateTime of a DateTime returns it unchanged, so today is the current local
            // time, not midnight.
            var today = Convert.ToDateTime(DateTime.Now, CultureInfo.CreateSpecificCulture("pt-BR"));

            if (string.IsNullOrEmpty(InvoiceExpiryDate))
            {
                return false;
            }

            // Parses day-first under pt-BR, e.g. 05/03/2024 is 5 March. A date-only string means
            // midnight, so an invoice due today counts as overdue for the rest of that day. Text
            // that does not parse as a date throws FormatException.
            return Convert.ToDateTime(InvoiceExpiryDate, CultureInfo.CreateSpecificCulture("pt-BR")) < today;
        }

        /// <summary>
        /// Builds request entries holding only the invoice code of each overdue invoice; one
        /// overdue invoice without a code discards the whole list.
        /// </summary>
        private List<ListaFacturas> GetExpiryDebitsCodeList()
        {
            var ExpiryDebitsList = new List<ListaFacturas>();

            foreach (var item in bodySupplyDetail.ListaFacturasAPagar)
            {
                if (IsExpiryDate(item.FechaCaducidad))
                {
                    if (string.IsNullOrEmpty(item.CodigoFactura))
                    {
                        return new List<ListaFacturas>();
                    }
                    var code = new ListaFacturas();
                    code.NumeroFactura = item.CodigoFactura;
                    ExpiryDebitsList.Add(code);
                }
            }

            return ExpiryDebitsList;
        }

        private decimal GetSumAllDebits()
        {
            decimal res = 0;
            foreach (var item in bodySupplyDetail.ListaFacturasAPagar)
            {
                decimal aux;
                // Turns a dot decimal into the pt-BR comma before parsing, e.g. "150.75" becomes
                // "150,75" and parses as 150.75; a value that fails to parse adds zero.
                decimal.TryParse(item.Cantidad.Replace('.', ','), NumberStyles.Number, new CultureInfo("pt-BR"), out aux);
                res += aux;
            }

            return res;
        }

        /// <summary>
        /// Same parsing as GetSumAllDebits, limited to invoices IsExpiryDate reports as overdue.
        /// </summary>
        private decimal GetSumExpiriesDebits()
        {
            decimal res = 0;
            foreach (var item in bodySupplyDetail.ListaFacturasAPagar)
            {
                if (IsExpiryDate(item.FechaCaducidad))
                {
                    decimal aux;
                    decimal.TryParse(item.Cantidad.Replace('.', ','), NumberStyles.Number, new CultureInfo("pt-BR"), out aux);
                    res += aux;
                }
            }

            return res;
        }
        #endregion

        #region SET_VIEWMODEL
        /// <summary>
        /// InitViewModel runs first and replaces the body objects, so earlier body data is dropped.
        /// On the number tab, Direccion and Municipio come from bodySupplyDetail, so
        /// OnSetSupplyDetail must have run; on other tabs the address fields come from the view,
        /// with null read as empty.
        /// </summary>
        internal void SetViewModel()
        {
            InitViewModel();

            ViewModel.ChangeSupplyOwnerBody.NumeroSuministro = (TabPosition) == FIRST_POSITION ? _view.GetSupplyNumber() : string.Empty;

            ViewModel.ChangeSupplyOwnerBody.CodigoEmpresa = "2005";

            ViewModel.ChangeSupplyOwnerBody.Notas = string.Empty;

            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion =
                TabPosition != FIRST_POSITION ?  _view.GetSupplyAddress() ?? string.Empty : 
                                                 bodySupplyDetail.Direccion;

            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Distrito =
                TabPosition != FIRST_POSITION ?  _view.GetSupplyDistrict() ?? string.Empty : 
                                                 string.Empty;

            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Numero =
                TabPosition != FIRST_POSITION ?  _view.GetSupplyAddressNumber() ?? string.Empty : 
                                                 string.Empty;

            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Complemento =
                TabPosition != FIRST_POSITION ?  _view.GetSupplyComplement() ?? string.Empty : 
                                                 string.Empty;

            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Ciudad =
                TabPosition != FIRST_POSITION ?  _view.GetSupplyTown() ?? string.Empty : 
                                                 bodySupplyDetail.Municipio;

            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.NombrePropietario = string.Empty;

            // The list was just created empty by InitViewModel, so it ends up holding only the
            // copied payment vouchers.
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento = LoadListDocument(ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento);
        }

        /// <summary>
        /// Reads town names from the Realm cache and calls the service only when the cache is
        /// empty. GetTownSucess fires only when at least one name is available, and an empty array
        /// comes back if both sources give nothing.
        /// </summary>
        internal async Task<string[]> GetTowns()
        {
            string[] res = new string[] { };

            res = DataManager.RealmInstance.All<Data.models.Response.Client.MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();

            if (res.Count() == 0)
            {
                res = SaveDBListMunicipalities(await GetMunicipalitiesList());
            }

            if (res.Count() > 0)
            {
                _view.GetTownSucess();
            }

            return res;
        }

        #region DATABASE
        /// <summary>
        /// Returns an empty list if SSLExceptionManagerCore handles the response, and also, after
        /// showing an error, on a failed response.
        /// </summary>
        async Task<List<Data.models.Response.Client.MunicipalitiesList>> GetMunicipalitiesList()
        {
            var response = await Bussines.Base.BusinessBase<Bussines.Facade.ClienteBusinessFacade>.Instance.GetMunicipalities();

            if (SSLExceptionManagerCore.RetrieveResponse(response, this, null, null, false).Result == true)
            {
                return new List<Data.models.Response.Client.MunicipalitiesList>();
            }

            if (!response.Success)
            {
                _view.ShowError();
                return new List<Data.models.Response.Client.MunicipalitiesList>();
            }

            return (response.ResponseBody as Data.models.Response.Client.MunicipalitiesResponse).Body.ListaMunicipios;
        }

        string[] SaveDBListMunicipalities(IList<Data.models.Response.Client.MunicipalitiesList> listaMunicipios)
        {
            foreach (var item in listaMunicipios)
            {
                // Each town is written in its own Realm transaction; the new objects carry only
                // code and description.
                DataManager.RealmInstance.Write(() =>
                    DataManager.RealmInstance.Add(new Data.models.Response.Client.MunicipalitiesList()
                    {
                        Codigo = item.Codigo,
                        Descripcion = item.Descripcion
                    }));
            }

            // Reads back from the database, so the result also includes towns stored before this
            // call.
            return DataManager.RealmInstance.All<Data.models.Response.Client.MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();
        }
        #endregion

        internal void TabSelected(int selectedTabPosition) => TabPosition = selectedTabPosition;
        /// <summary>
        /// The number tab needs only a supply number; the address tab needs address, district,
        /// complement and town, but not the address number.
        /// </summary>
        bool FormIsCompleted => (TabPosition == FIRST_POSITION) ? FormSupplyNumberIsCompleted : FormSupplyAddressIsCompleted;
        bool FormSupplyNumberIsCompleted => !string.IsNullOrEmpty(_view.GetSupplyNumber());
        bool FormSupplyAddressIsCompleted => !string.IsNullOrEmpty(_view.GetSupplyAddress()) &&
                                             !string.IsNullOrEmpty(_view.GetSupplyDistrict()) &&
                                             !string.IsNullOrEmpty(_view.GetSupplyComplement()) &&
                                             !string.IsNullOrEmpty(_view.GetSupplyTown());

        /// <summary>
        /// Only the number tab has a format rule; a completed address form always counts as valid.
        /// </summary>
        bool FormIsValid => (TabPosition == FIRST_POSITION) ? ValidateSupplyNumber() : true;

        bool ValidateSupplyNumber()
        {
            bool res = false;
            if (_view.GetSupplyNumber().Length >= SUPPLY_NUMBER_VALID)
            {
                res = true;
            }
            // Hides the error when the number is long enough and shows it otherwise.
            _view?.ShowSupplyNumberError(!res);
            return res;
        }

        void InitViewModel()
        {
            // Resets the view model taken from the view: answer flags to -1, terms off and fresh
            // body sections, so each call starts from an empty request.
            ViewModel = _view.GetViewModel();
            
            ViewModel.IsAdult = -1;
            ViewModel.IsLegalRepresentative = -1;
            ViewModel.IsRegistrationSocialTariff = -1;
            ViewModel.FlagTermsControl = false;
            ViewModel.Terms = false;
            // The tab index is cast straight to eTabSupplyPosition.
            ViewModel.TabSupplyPosition = (eTabSupplyPosition)TabPosition;
            ViewModel.ChangeSupplyOwnerBody = new ChangeSupplyOwnerBody();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual = new ChangeSupplyOwnerDatosPropietarioActual();
            ViewModel.ChangeSupplyOwnerBody.DatosComplementarios = new ChangeSupplyOwnerDatosComplementarios();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo = new ChangeSupplyOwnerDatosPropietarioNuevo();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento = new List<ChangeSupplyOwnerListaDocumento>();
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante = new ChangeSupplyOwnerDatosSolicitante();
        }
        List<ChangeSupplyOwnerListaDocumento> LoadListDocument(List<ChangeSupplyOwnerListaDocumento> listaDocumento)
        {
            // Calls the view twice; both calls are expected to return the same items, which are
            // copied, so the view's own items keep their descriptions.
            if(_view.GetPaymentVoucherBase64()?.Count() > 0)
            {
                foreach (var item in _view.GetPaymentVoucherBase64())
                {
                    // Example: a description "a.pdf" becomes "Comprovante_Pagamento_a.pdf".
                    listaDocumento.Add(new ChangeSupplyOwnerListaDocumento { Tipo = item.Tipo, Descripcion = "Comprovante_Pagamento_" + item.Descripcion, Adjunto = item.Adjunto });
                }
            }
            return listaDocumento;
        }
        #endregion

        /// <summary>
        /// Drops the view reference; calls guarded with ?. do nothing afterwards.
        /// </summary>
        public override void OnDestroy()
        {
            _view = null;
        }

        /// <summary>
        /// Sends the view to the SSL alert screen if it is still attached.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
