/*
 * Drives the supply-selection step of a change of ownership: it checks the entered supply number
 * with the supply service, works out the supply's open and overdue bills, and fills the shared
 * view model for the form's first step. Calls depend on order: ValidSupplyNumber stores the detail
 * response, OnSetSupplyDetail extracts its body, and HasSupplyDebits, OnValidateSupplyDebits and
 * SetViewModel on the first tab all read that body. Bill amounts are parsed and formatted as
 * Brazilian reais, and a bill counts as overdue when its due date is earlier than now. Towns come
 * from the local Realm store and are downloaded and stored there when it is empty. The selected
 * tab decides whether the supply is identified by number or by address, both in form checks and in
 * the view model.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Request.Supply.Update;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Response.Supply.Retrive;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeSupply.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using Bussines.Facade;
using Bussines.Properties;
using Data.models.Response.Client;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeSupply.Presenter
{
	public class TitularityChangeSupplyPresenter : BasePresenter
	{
		/// <summary>
		/// Index of the tab where the supply is entered by number; any other tab means it is
		/// entered by address.
		/// </summary>
		private const int FIRST_POSITION = 0;

		/// <summary>
		/// Values are compared with the count of overdue bills, so every count of two or more falls
		/// to the ManyInvoices case.
		/// </summary>
		private enum InvoiceStatus
		{
			WithoutInvoice = 0,
			OneInvoice = 1,
			ManyInvoices = 2
		}

		/// <summary>
		/// Minimum length a supply number needs on the first tab; five characters fail, six pass.
		/// </summary>
		private const int SUPPLY_NUMBER_VALID = 6;
		/// <summary>
		/// Set by IsValidSupplyNumber and read by SetSupplyDetail, so it is null until the supply
		/// service has been called.
		/// </summary>
		private ServiceResponse responseSupplyDetail;
		/// <summary>
		/// Holds the grouped-payment response from GetBoleta, read right after a successful call in
		/// ValidateSupplyDebitsAsync.
		/// </summary>
		private ServiceResponse responseBarCodeGroup;

		/// <summary>
		/// Body of the supply detail that every debit calculation and the first-tab view model
		/// read; null until OnSetSupplyDetail runs.
		/// </summary>
		private SupplyDetailBody bodySupplyDetail;
		private ITitularityChangeSupplyView _view;

		/// <summary>
		/// Both records are read once from the Realm store in the constructor and can be null when
		/// none is stored, which GetBoleta guards against.
		/// </summary>
		private SupplyPrincipal supply;
		private UserSession userSession;

		/// <summary>
		/// Set by TabSelected and used to pick between the number and the address variants of
		/// checks and view model fields.
		/// </summary>
		private int TabPosition { get; set; }

		/// <summary>
		/// True after ValidateSupplyDebitsAsync finds one or more overdue bills;
		/// SetNoExpiriesDebits resets it.
		/// </summary>
		internal bool HasExpiriesDebits { get; private set; }

		private TitularityChangeVM ViewModel { get; set; }

        /// <summary>
        /// Barcode of the single overdue bill, or of the grouped payment when there are several, or
        /// empty.
        /// </summary>
        internal string Barcode { get; private set; } = string.Empty;

        internal string ExpiryDate { get; private set; } = string.Empty;

        /// <summary>
        /// Formatted total of every open bill, overdue or not.
        /// </summary>
        internal string ValueSumAllDebits { get; private set; } = string.Empty;

        internal string ValueSumExpiriesDebits { get; private set; } = string.Empty;

        /// <summary>
        /// The &amp;&amp; short-circuits, so ValidateSupplyNumber, with its error-display side
        /// effect, runs only once the form is completed.
        /// </summary>
        internal bool FormIsCompletedAndIsValid => FormIsCompleted && FormIsValid;

        public TitularityChangeSupplyPresenter(ITitularityChangeSupplyView view)
		{
			_view = view;
			// FirstOrDefault means a missing record leaves the field null instead of throwing.
			supply = global::Common.functions.DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
			userSession = global::Common.functions.DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
		}

		internal async Task<bool> ValidSupplyNumber()
		{
			return await IsValidSupplyNumber();
		}

		internal void OnSetSupplyDetail()
		{
			SetSupplyDetail();
		}

		internal bool HasSupplyDebits()
		{
			return GetHasSupplyDebits();
		}

		internal async Task OnValidateSupplyDebits()
		{
			await ValidateSupplyDebitsAsync();
		}

		internal void ShowErrorSupplyNumber()
		{
			_view?.ShowSupplyNumberError(true);
		}

		internal void SetButtonEnable(bool IsEnable)
		{
			_view?.SetButtonEnable(IsEnable);
		}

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

		private async Task<bool> IsValidSupplyNumber()
		{
			_view.ShowLoading();
			// The supply number is read from the view at call time, so the response matches what
			// is typed now.
			responseSupplyDetail = await Bussines.Base.BusinessBase<Bussines.Facade.SupplyBusinessFacade>.Instance.SupplyDetail(_view.GetSupplyNumber());

			// When the SSL check reports true, the method returns false before StopLoading runs;
			// .Result waits synchronously for that check.
			if (SSLExceptionManagerCore.RetrieveResponse(responseSupplyDetail, this).Result)
				return false;

			_view?.StopLoading();
			return responseSupplyDetail.Success;
		}

		private void SetSupplyDetail()
		{
			// The as cast yields null when the body is another response type, and .Body would then
			// throw.
			bodySupplyDetail = (responseSupplyDetail.ResponseBody as SupplyDetailResponse).Body;
		}

		private bool GetHasSupplyDebits()
		{
			// Both conditions must hold: the body's runtime type must have the property and the
			// list must contain at least one bill.
			return bodySupplyDetail.GetType().GetProperty("ListaFacturasAPagar") != null && bodySupplyDetail.ListaFacturasAPagar.Count > 0;
        }

		private async Task ValidateSupplyDebitsAsync()
		{
			// The total of all bills is set first because the no-overdue case copies it into
			// ValueSumExpiriesDebits.
			ValueSumAllDebits = FormatValue(GetSumAllDebits());

			// An empty list here can mean no overdue bill or an overdue bill with no code; both
			// take the WithoutInvoice branch below.
			var Debits = GetExpiryDebitsCodeList();

			switch (Debits.Count)
			{
				case (int)InvoiceStatus.WithoutInvoice:
					// With nothing overdue, the amount shown as due equals the total of all open
					// bills, and barcode and date are cleared.
					ValueSumExpiriesDebits = ValueSumAllDebits;
					SetNoExpiriesDebits();
					_view.ShowTitularityChangePopup();
					break;
				case (int)InvoiceStatus.OneInvoice:
					// With exactly one overdue bill its own barcode and due date are used
					// directly. The filter uses IsExpiryDate, the same test that counted
					// the bill, so FirstOrDefault finds the bill counted.
					var Barcode = bodySupplyDetail.ListaFacturasAPagar.Where(x => IsExpiryDate(x.FechaCaducidad)).FirstOrDefault().CodigoBarras;
					var ExpiryDateStr = bodySupplyDetail.ListaFacturasAPagar.Where(x => IsExpiryDate(x.FechaCaducidad)).FirstOrDefault().FechaCaducidad;
					SetExpiriesDebits(FormatValue(GetSumExpiriesDebits()), ExpiryDateStr, Barcode);
					_view.ShowTitularityChangePopup();
					break;
				default:
					if (Debits.Count >= (int)InvoiceStatus.ManyInvoices)
					{
						// With two or more overdue bills their codes are sent together to obtain a
						// single payment barcode; no single due date applies, so an empty date is
						// passed.
						var Response = await GetBoleta(Debits);
                        if (Response)
                        {
                            var ResponseBody = (responseBarCodeGroup.ResponseBody as GetBoletaResponse).Body;
                            SetExpiriesDebits(FormatValue(GetSumExpiriesDebits()), "", ResponseBody.CodBarras);
                            _view.ShowTitularityChangePopup();

                        }
                        else
                        {
                            // When grouping fails, the overdue total is still shown but with no
                            // barcode, so the popup appears in both outcomes.
                            SetExpiriesDebits(FormatValue(GetSumExpiriesDebits()), "", "");
                            _view.ShowTitularityChangePopup();
                        }

                        
					}

					break;
			}
		}

		private async Task<bool> GetBarcodeGroup_Old(List<ListaFacturasAAgrupar> listaFacturasAAgrupar)
		{
			string canalId = "BAR";
			responseBarCodeGroup = await Bussines.Base.BusinessBase<Bussines.Facade.InvoiceBusinessFacade>.Instance.getBarcodeGroup(canalId, bodySupplyDetail.NumeroSuministro, listaFacturasAAgrupar, BusinessConstants.CODE_COMPANY);
			return responseBarCodeGroup.Success;
		}

        private async Task<bool> GetBoleta(List<ListaFacturas> listaFacturasAAgrupar)
        {
            // Missing session or supply records become empty strings instead of failing on null.
            responseBarCodeGroup = await Bussines.Base.BusinessBase<InvoiceBusinessFacade>.Instance.GetBoleta(listaFacturasAAgrupar, userSession?.userData?.IdCliente ?? "", supply?.CodigoSuministro ?? "", BusinessConstants.CODE_COMPANY);
            // A true SSL check result turns the call into a failure, which
            // ValidateSupplyDebitsAsync handles like an unsuccessful response.
            if (SSLExceptionManagerCore.RetrieveResponse(responseBarCodeGroup, this).Result)
                return false;

            return responseBarCodeGroup.Success;
        }

        private void SetNoExpiriesDebits()
		{
			HasExpiriesDebits = false;
			ExpiryDate = string.Empty;
			Barcode = string.Empty;
		}

		/// <summary>
		/// Callers that pass no date or barcode store empty strings, so the popup never receives
		/// nulls from here.
		/// </summary>
		private void SetExpiriesDebits(string ValueStr, string ExpiryDateStr = "", string BarcodeStr = "")
		{
			HasExpiriesDebits = true;
			ValueSumExpiriesDebits = ValueStr;
			ExpiryDate = ExpiryDateStr;
			Barcode = BarcodeStr;
		}

		private string FormatValue(decimal Value)
		{
			// C2 in pt-BR yields a reais amount with comma decimals and dot grouping: 1234.5
			// becomes R$ 1.234,50.
			return string.Format(CultureInfo.GetCultureInfo("pt-BR"), "{0:C2}", Value);
		}

		private bool IsExpiryDate(string InvoiceExpiryDate)
		{
			// The dates are parsed with pt-BR rules, which put the day before the month; a string
			// that does not parse throws a FormatException.
			var DateTimeNow = Convert.ToDateTime(DateTime.Now, CultureInfo.CreateSpecificCulture("pt-BR"));
			var DateTimeInvoice = new DateTime();

			// Bills with no due date never count as overdue.
			if (String.IsNullOrEmpty(InvoiceExpiryDate))
			{
				return false;
			}
			DateTimeInvoice = Convert.ToDateTime(InvoiceExpiryDate, CultureInfo.CreateSpecificCulture("pt-BR"));

			// A date with no time parses to midnight, so a bill due today already counts as
			// overdue once the day has begun.
			return DateTimeInvoice < DateTimeNow ? true : false;
		}

		private List<ListaFacturasAAgrupar> GetExpiryDebitsCodeList_Old()
		{
			var debitsList = new List<ListaFacturasAAgrupar>();
			foreach (ListaFacturasAPagar invoice in bodySupplyDetail.ListaFacturasAPagar)
			{
				if (IsExpiryDate(invoice.FechaCaducidad))
				{
					if (String.IsNullOrEmpty(invoice.CodigoFactura))
					{
						return new List<ListaFacturasAAgrupar>();
					}
					ListaFacturasAAgrupar debit = new ListaFacturasAAgrupar();
					debit.NumeroFactura = invoice.CodigoFactura;
					debitsList.Add(debit);
				}
			}
			return debitsList;
		}

        private List<ListaFacturas> GetExpiryDebitsCodeList()
        {
            var debitsList = new List<ListaFacturas>();
            foreach (ListaFacturasAPagar invoice in bodySupplyDetail.ListaFacturasAPagar)
            {
                if (IsExpiryDate(invoice.FechaCaducidad))
                {
                    // One overdue bill without a code discards the whole list, so the group
                    // request is never sent with partial codes.
                    if (String.IsNullOrEmpty(invoice.CodigoFactura))
                    {
                        return new List<ListaFacturas>();
                    }
                    ListaFacturas debit = new ListaFacturas();
                    debit.NumeroFactura = invoice.CodigoFactura;
                    debitsList.Add(debit);
                }
            }
            return debitsList;
        }

        private decimal GetSumAllDebits()
		{
			decimal sumAllDebits = 0;
			foreach (ListaFacturasAPagar debit in bodySupplyDetail.ListaFacturasAPagar)
			{
				decimal invoiceAmount;
				// Dots become commas before parsing, so "123.45" reads as 123,45; an amount that
				// fails to parse adds 0 to the sum.
				decimal.TryParse(debit.Cantidad.Replace('.', ','), NumberStyles.Number, new CultureInfo("pt-BR"), out invoiceAmount);
				sumAllDebits = sumAllDebits + invoiceAmount;
			}
			return sumAllDebits;
		}

		private decimal GetSumExpiriesDebits()
		{
			decimal sumExpiriesDebits = 0;
			foreach (ListaFacturasAPagar debit in bodySupplyDetail.ListaFacturasAPagar)
			{
				// Uses the same IsExpiryDate test as GetExpiryDebitsCodeList, so the total matches
				// the bills counted as overdue.
				if (IsExpiryDate(debit.FechaCaducidad))
				{
					decimal invoiceAmount;
					decimal.TryParse(debit.Cantidad.Replace('.', ','), NumberStyles.Number, new CultureInfo("pt-BR"), out invoiceAmount);
					sumExpiriesDebits = sumExpiriesDebits + invoiceAmount;
				}
			}
			return sumExpiriesDebits;
		}

        #region LIBERENAME

        /// <summary>
        /// Address fields come from the view on the address tab and from the supply detail on the
        /// number tab, which needs OnSetSupplyDetail to have run.
        /// </summary>
        internal void SetViewModel()
        {
            // Must come first: the assignments below write into the objects InitViewModel creates.
            InitViewModel();
            ViewModel.ChangeSupplyOwnerBody.NumeroSuministro = TabPosition == FIRST_POSITION ? _view.GetSupplyNumber() : string.Empty;
            ViewModel.ChangeSupplyOwnerBody.CodigoEmpresa = BusinessConstants.CODE_COMPANY;
            ViewModel.ChangeSupplyOwnerBody.Notas = string.Empty;

            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion = TabPosition != FIRST_POSITION ? _view.GetSupplyAddress() ?? string.Empty : bodySupplyDetail.Direccion;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Distrito = TabPosition != FIRST_POSITION ? _view.GetSupplyDistrict() ?? string.Empty : string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Numero = TabPosition != FIRST_POSITION ? _view.GetSupplyAddressNumber() ?? string.Empty : string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Complemento = TabPosition != FIRST_POSITION ? _view.GetSupplyComplement() ?? string.Empty : string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Ciudad = TabPosition != FIRST_POSITION ? _view.GetSupplyTown() ?? string.Empty : bodySupplyDetail.Municipio;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.NombrePropietario = string.Empty;

            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento = LoadListDocument(ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento);
        }

        internal async Task<string[]> GetTowns()
        {
            var towns = new string[] { };
            // Cached municipalities are used first; the service is only called when the store
            // holds none.
            towns = global::Common.functions.DataManager.RealmInstance.All<MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();
            if (towns.Count() == 0)
                towns = SaveDBListMunicipalities(await GetMunicipalitiesList());

            // GetTownSucess is called only when at least one town is available, whether cached or
            // just downloaded.
            if (towns.Count() > 0)
                _view.GetTownSucess();

            return towns;
        }

        private async Task<List<MunicipalitiesList>> GetMunicipalitiesList()
        {
            var response = await Bussines.Base.BusinessBase<ClienteBusinessFacade>.Instance.GetMunicipalities();
            // Both an SSL result and a failed response yield an empty list, so nothing is stored
            // and GetTowns returns no towns.
            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                return new List<MunicipalitiesList>();

            if (!response.Success)
            {
                _view.ShowError();
                return new List<MunicipalitiesList>();
            }

            var body = (response.ResponseBody as MunicipalitiesResponse).Body;
            return body.ListaMunicipios;
        }

        private string[] SaveDBListMunicipalities(IList<MunicipalitiesList> listaMunicipios)
        {
            foreach (var item in listaMunicipios)
            {
                // Each municipality is written in its own write transaction as a new object copied
                // from the response item.
                global::Common.functions.DataManager.RealmInstance.Write(() => global::Common.functions.DataManager.RealmInstance.Add(new MunicipalitiesList() { Codigo = item.Codigo, Descripcion = item.Descripcion }, false));
            }
            // Reading back from the store returns everything it now holds, not just the items just
            // written.
            return global::Common.functions.DataManager.RealmInstance.All<MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();
        }
        #endregion


        internal void TabSelected(int selectedTabPosition)
        {
            TabPosition = selectedTabPosition;
        }

        /// <summary>
        /// The number tab needs only the supply number; the address tab needs address, district,
        /// complement and town, but not the address number.
        /// </summary>
        private bool FormIsCompleted => (TabPosition == FIRST_POSITION ? FormSupplyNumberIsCompleted : FormSupplyAddressIsCompleted);

        private bool FormSupplyNumberIsCompleted => !string.IsNullOrEmpty(_view.GetSupplyNumber());

        private bool FormSupplyAddressIsCompleted => !string.IsNullOrEmpty(_view.GetSupplyAddress()) && !string.IsNullOrEmpty(_view.GetSupplyDistrict()) && !string.IsNullOrEmpty(_view.GetSupplyComplement()) && !string.IsNullOrEmpty(_view.GetSupplyTown());

        /// <summary>
        /// Only the supply number has a format rule; the address tab is valid once completed.
        /// </summary>
        private bool FormIsValid => TabPosition == FIRST_POSITION ? ValidateSupplyNumber() : true;

        private bool ValidateSupplyNumber()
        {
            bool isValid = false;
            if (_view.GetSupplyNumber().Length >= SUPPLY_NUMBER_VALID)
                isValid = true;

            // Shows the error for short numbers and clears it for valid ones, so each check
            // refreshes what the user sees.
            _view?.ShowSupplyNumberError(!isValid);
            return isValid;
        }

        private void InitViewModel()
        {
            // The view model instance comes from the view, and its answers are reset to -1 or
            // false with fresh body objects, so no data from an earlier pass remains.
            ViewModel = _view.GetViewModel();
            ViewModel.IsAdult = -1;
            ViewModel.IsLegalRepresentative = -1;
            ViewModel.IsRegistrationSocialTariff = -1;
            ViewModel.FlagTermsControl = false;
            ViewModel.Terms = false;
            // The tab index maps directly onto eTabSupplyPosition, so the two must stay in the
            // same order.
            ViewModel.TabSupplyPosition = (eTabSupplyPosition)TabPosition;
            ViewModel.ChangeSupplyOwnerBody = new ChangeSupplyOwnerBody();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioActual = new ChangeSupplyOwnerDatosPropietarioActual();
            ViewModel.ChangeSupplyOwnerBody.DatosComplementarios = new ChangeSupplyOwnerDatosComplementarios();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo = new ChangeSupplyOwnerDatosPropietarioNuevo();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento = new List<ChangeSupplyOwnerListaDocumento>();
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante = new ChangeSupplyOwnerDatosSolicitante();
        }

        private List<ChangeSupplyOwnerListaDocumento> LoadListDocument(List<ChangeSupplyOwnerListaDocumento> listaDocumento)
        {
            // A null voucher list counts as zero and leaves the list as it was.
            if ((_view.GetPaymentVoucherBase64()?.Count ?? 0) > 0)
            {
                foreach (var item in _view.GetPaymentVoucherBase64())
                {
                    // A copy of each voucher, its description prefixed, is appended to the list, so
                    // calling this again on the same list would add the documents twice.
                    listaDocumento.Add(new ChangeSupplyOwnerListaDocumento { Tipo = item.Tipo, Descripcion = "Comprovante_Pagamento_" + item.Descripcion, Adjunto = item.Adjunto });
                }
            }
            return listaDocumento;
        }

        public override void OnDestroy()
        {
            // After this, members that use _view?. do nothing, while the others would throw on the
            // null view.
            _view = null;
        }

        /// <summary>
        /// Override on this presenter that sends the view to the SSL alert screen, doing nothing
        /// once the view has been released.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
