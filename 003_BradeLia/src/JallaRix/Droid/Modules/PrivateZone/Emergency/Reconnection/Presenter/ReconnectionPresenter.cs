/*
 * Checks whether the stored supply may request reconnection, submits the request and reports each
 * outcome to the fragment through IReconnectionView. VerifySupply reads the first local supply and
 * fetches its detail. It shows the form only for supply state "1", while state "0" goes straight
 * to the finish screen built for code 66. ReconnectionPayment builds the case request from the
 * stored supply and user session. It then maps the reply's status code to a finish-process
 * configuration, the generic failure panel or an error. The view is held through a weak reference
 * that OnDestroy drops, so every callback goes through the null-conditional View.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Emergency.Reconnection.IView;
using JallaRix.Droid.Modules.Utils;
using Bussines.Facade;
using Data.models.Home;
using Data.models.Request.Case.Create.NewCaseReconnectionRequestBR_TORNERO;
using Data.models.Response.Case.Create;
using Data.models.Response.Supply.Retrive;
using Data.models.Session;
using Xamarin.Essentials;

namespace JallaRix.Droid.Modules.PrivateZone.Emergency.Reconnection.Presenter
{
    public class ReconnectionPresenter : BasePresenter
    {
        /// <summary>
        /// A weak reference, so the presenter does not keep the fragment alive. View returns null
        /// once the fragment is collected or after OnDestroy.
        /// </summary>
        private WeakReference<IReconnectionView> weakView;

        private IReconnectionView View
        {
            get
            {
                if (weakView == null || !weakView.TryGetTarget(out IReconnectionView view))
                {
                    return null;
                }

                return view;
            }
        }

        private IReconnectionView.Request request = IReconnectionView.Request.Failure;

        public ReconnectionPresenter(IReconnectionView view)
        {
            this.weakView = new WeakReference<IReconnectionView>(view);
        }

        /// <summary>
        /// Contains no await, so the returned task is already complete and the .Result reads in
        /// this class do not wait. Returns null when no supply is stored.
        /// </summary>
        private async Task<SupplyPrincipal> GetSupplyPrincipal()
        {
            var supply = Common.functions.DataManager.RealmInstance.All<SupplyPrincipal>();
            return supply.FirstOrDefault();
        }

        /// <summary>
        /// async void, so callers such as the view-state component cannot await it. Each handled
        /// outcome ends in exactly one View call.
        /// </summary>
        public async void VerifySupply()
        {
            if (GetSupplyPrincipal().Result == null)
            {
                View?.ShowError();
                return;
            }
            var responseService = await new SupplyBusinessFacade().SupplyDetail(GetSupplyPrincipal().Result.CodigoSuministro);

            if (responseService.Success)
            {
                // Requires both Success and a StatusCode of 0. Any other combination, a null body
                // or a blank state shows the error.
                if (responseService.StatusCode == 0)
                {
                    var supplyDetailBody = ((SupplyDetailResponse)responseService.ResponseBody).Body;
                    if (supplyDetailBody != null && !string.IsNullOrWhiteSpace(supplyDetailBody.EstadoSuministro))
                    {
                        if (supplyDetailBody.EstadoSuministro == "0")
                        {
                            // State "0" skips the form and shows the code-66 configuration, the
                            // same one a 66 reply to the request produces.
                            View?.NavigateToFinishProcess(ReconnectionPaymentConfiguration(66));
                        }
                        else if (supplyDetailBody.EstadoSuministro == "1")
                        {
                            View?.ShowReconnectionData();
                        }
                        else
                        {
                            View?.ShowError();
                        }
                    }
                    else
                    {
                        View?.ShowError();
                    }
                }
                else
                {
                    View?.ShowError();
                }
            }
            else
            {
                View?.ShowError();
            }
        }

        /// <summary>
        /// referencePoint is the comment typed in the form. Ends in ShowError when either the
        /// supply or the user session is missing locally.
        /// </summary>
        public async void ReconnectionPayment(int requestSubType, string referencePoint)
        {
            var supplyLocalList = await GetSupplyPrincipal();
            if (supplyLocalList == null)
            {
                View?.ShowError();
                return;
            }

            var businessFacade = new CaseBusinessFacade();
            var userRealm = Common.functions.DataManager.RealmInstance.All<UserSession>();
            var userLocal = userRealm.FirstOrDefault();

            if (userLocal != null)
            {
                var supplyPrincipal = GetSupplyPrincipal().Result;

                // Apart from the sub-type, supply, user and comment values, every field here is a
                // fixed constant sent with each request.
                var request = new NewCaseReconnectionRequestBodyBR_TORNERO()
                {
                    TipoSolicitud = "17",
                    SolicitudSubTipo = requestSubType.ToString(),
                    NumeroSuministro = supplyPrincipal.CodigoSuministro,
                    Direccion = supplyPrincipal.Direccion,
                    Nombre = userLocal.userData.Nombre,
                    ApellidoPaterno = userLocal.userData.ApellidoPaterno,
                    CodigoEmpresa = "2003",
                    TelefonoPrincipal = userLocal.userData.TelefonoPrincipal,
                    Email = userLocal.userData.Email,
                    CodigoMunicipio = supplyPrincipal.CodigoMunicipio,
                    InformacionContacto = new Data.models.Request.Case.Create.InformacionContacto()
                    {
                        NombreContacto = userLocal.userData.Nombre,
                        NumeroDocumento = userLocal.userData.IdCliente,
                        TipoDocumento = userLocal.userData.TipoDocumentoIdentidad
                    },
                    LegibilidadMedidor = false,
                    InformacionDireccion = new Data.models.Request.Case.Create.InformacionDireccion()
                    {
                        PuntoReferencia = referencePoint
                    },
                    evvanixID = "",
                    Nota = "",
                    Estado = "ESTA001",
                    Canal = "IMOBI"
                };

                var response = await businessFacade.NewRequestReconnection(request);
                var newRequestResponse = response.ResponseBody as NewRequestResponse;

                // Only code 56 reads the body, to pass the case number into the protocol line.
                // Codes 66 and 15 use titles alone, -200 opens the generic failure panel, and any
                // other code shows the error.
                if (response.StatusCode.Equals(56))
                {
                    View?.NavigateToFinishProcess(ReconnectionPaymentConfiguration(response.StatusCode, newRequestResponse.Body.NumeroCaso));
                }
                else if (response.StatusCode.Equals(66))
                {
                    View?.NavigateToFinishProcess(ReconnectionPaymentConfiguration(response.StatusCode));
                }
                else if (response.StatusCode.Equals(15))
                {
                    View?.NavigateToFinishProcess(ReconnectionPaymentConfiguration(response.StatusCode));
                }
                else if (response.StatusCode.Equals(-200))
                {
                    View?.ShowServiceOtherCode();
                }
                else
                {
                    View?.ShowError();
                }
            }
            else
            {
                View?.ShowError();
            }
        }

        /// <summary>
        /// Builds the title, body and protocol from string resources. It accepts only 56, 15 and
        /// 66, and those are the only codes this class passes in, so its callers never reach the
        /// ArgumentOutOfRangeException branches.
        /// </summary>
        private static ReconnectionConfig ReconnectionPaymentConfiguration(int statusCode, string caseNumber = "")
        {
            string title, subTitle, statusTag;
            switch (statusCode)
            {
                case 56:
                    statusTag = Platform.AppContext.GetString(Resource.String.payment_request_already_requested_tag);
                    break;
                case 15:
                    statusTag = Platform.AppContext.GetString(Resource.String.reconnection_request_deadline_exceeded_tag);
                    break;
                case 66:
                    statusTag = Platform.AppContext.GetString(Resource.String.reconnection_blocked_emergency);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(statusCode), statusCode, null);
            }
            title = statusTag;

            switch (statusCode)
            {
                case 56:
                    statusTag = Platform.AppContext.GetString(Resource.String.reconnection_request_already_requested);
                    break;
                case 15:
                    statusTag = Platform.AppContext.GetString(Resource.String.reconnection_request_deadline_exceeded);
                    break;
                case 66:
                    statusTag = Platform.AppContext.GetString(Resource.String.reconnection_not_possible_due_to_block);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(statusCode), statusCode, null);
            }
            subTitle = statusTag;

            // Filled only for code 56, by formatting caseNumber into the reference-number string.
            // For 15 and 66 it stays empty, matching the fragment, which adds the protocol line
            // only for 56.
            var caseNumberText = "";
            if (statusCode == 56)
            {
                caseNumberText = Platform.AppContext.GetString(Resource.String.reconnection_reference_number, caseNumber);
            }

            // status and isValidSupply hold the same values for every code.
            return new ReconnectionConfig()
            {
                title = title,
                body = subTitle,
                protocol = caseNumberText,
                statusCode = statusCode,
                status = "INFO_STATUS",
                isValidSupply = false
            };
        }

        /// <summary>
        /// Dropping the weak reference makes View return null, so replies that arrive later are
        /// ignored.
        /// </summary>
        public override void OnDestroy()
        {
            weakView = null;
        }

        public override void ShowSslExceptionAlert()
        {
        }
    }
}
