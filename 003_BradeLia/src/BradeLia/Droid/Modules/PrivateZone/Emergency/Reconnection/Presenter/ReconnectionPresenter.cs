/*
 * Connects the reconnection screen to the stored supply data and the business facades, and reports
 * each outcome by calling a method on the view. VerifySupply reads the first principal supply from
 * Realm, fetches its detail and, from the supply state string, either shows the form, jumps to a
 * finish screen or reports an error. ReconnectionPayment builds a reconnection case request from
 * the same supply and the stored user session, sends it, and maps the returned status to a finish
 * screen, an in-progress message or an error. Every view call goes through the weakly referenced
 * View property with ?., so a reply that arrives after the fragment is gone does nothing.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using Bussines.Facade;
using Bussines.Properties;
using Common.functions;
using Data.models.Home;
using Data.services.Result;
using Data.models.Response.Supply.Retrive;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Emergency.Reconnection.IView;
using static Data.models.Request.Case.Create.NewCaseReconnectionRequestBR_RIO;
using BradeLia.Droid.Modules.Utils;
using Data.models.Response.Case.Create;
using Common.Values;
using Xamarin.Essentials;
using Data.services.Management;

namespace BradeLia.Droid.Modules.PrivateZone.Emergency.Reconnection.Presenter
{
    public class ReconnectionPresenter : BasePresenter
    {
        /// <summary>
        /// Holding the view weakly keeps this presenter from keeping the fragment alive. OnDestroy
        /// sets the reference to null.
        /// </summary>
        private WeakReference<IReconnectionView> weakView;
        private IReconnectionView.Request request = IReconnectionView.Request.Failure;

        /// <summary>
        /// Returns null when OnDestroy has cleared the reference or when the fragment has been
        /// collected. Callers therefore use ?. on every access.
        /// </summary>
        private IReconnectionView View
        {
            get
            {
                if (weakView == null || !weakView.TryGetTarget(out var view))
                {
                    return null;
                }

                return view;
            }
        }

        public ReconnectionPresenter(IReconnectionView view)
        {
            weakView = new WeakReference<IReconnectionView>(view);
        }

        /// <summary>
        /// Returns the first SupplyPrincipal in Realm, or null when none is stored. The body has no
        /// await, so the task is already complete when callers read Result.
        /// </summary>
        private async Task<SupplyPrincipal> GetSupplyPrincipal()
        {
            return DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
        }

        /// <summary>
        /// Each failed check ends in ShowError: no supply, an unsuccessful call, a non-success
        /// status, a missing body, or a blank or unknown state. A state of "0" opens the
        /// channeling-done finish screen, and a state of "1" reveals the form.
        /// </summary>
        public async void VerifySupply()
        {
            SupplyPrincipal supplyPrincipal = GetSupplyPrincipal().Result;

            if (supplyPrincipal == null)
            {
                View?.ShowError();
                return;
            }

            SupplyBusinessFacade supplyBusinessFacade = new SupplyBusinessFacade();

            var response = await supplyBusinessFacade.SupplyDetail(supplyPrincipal.CodigoSuministro);

            if (response.Success)
            {
                if (response.StatusCode == Status.Success)
                {
                    // This cast assumes that a Success status always carries a
                    // SupplyDetailResponse. Any other body type throws InvalidCastException here.
                    SupplyDetailResponse detailResponse = (SupplyDetailResponse)response.ResponseBody;
                    SupplyDetailBody supplyDetailBody = detailResponse.Body;

                    if (supplyDetailBody != null)
                    {
                        if (!string.IsNullOrWhiteSpace(supplyDetailBody.EstadoSuministro))
                        {
                            if (supplyDetailBody.EstadoSuministro == "0")
                            {
                                View?.NavigateToFinishProcess(ReconnectionPaymentConfiguration((int)Status.NormalReconnectChannelingDone));
                            } else if (supplyDetailBody.EstadoSuministro == "1") {
                                View?.ShowReconnectionData();
                            } else {
                                View?.ShowError();
                            }
                        } else {
                            View?.ShowError();
                        }
                    } else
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
        /// referencePoint is the comment text from the form. requestSubType is 1 or 2, as chosen in
        /// the fragment.
        /// </summary>
        public async void ReconnectionPayment(int requestSubType, string referencePoint)
        {
            SupplyPrincipal supplyPrincipal = GetSupplyPrincipal().Result;

            if (supplyPrincipal == null)
            {
                View?.ShowError();
                return;
            }

            CaseBusinessFacade caseBusinessFacade = new CaseBusinessFacade();

            // The first stored user session supplies the name, contact and document data. Without
            // one, no request is sent and the error state is shown.
            Data.models.Session.UserSession userSession = DataManager.RealmInstance.All<Data.models.Session.UserSession>().FirstOrDefault();

            if (userSession != null)
            {
                // This reads the same first Realm record again, so it matches supplyPrincipal,
                // which has already been checked for null.
                SupplyPrincipal supply = GetSupplyPrincipal().Result;

                // The address, supply and municipality come from the supply record. The personal
                // and contact data come from the session. The literal codes are sent exactly as
                // written.
                NewCaseReconnectionRequestBodyBR_RIO model = new NewCaseReconnectionRequestBodyBR_RIO()
                {
                    TipoSolicitud = "17",
                    SolicitudSubTipo = requestSubType.ToString(), //Normal - 1 / Urgência - 2
                    NumeroSuministro = supply.CodigoSuministro,
                    Direccion = supply.Direccion,
                    Nombre = userSession.userData.Nombre,
                    ApellidoPaterno = userSession.userData.ApellidoPaterno,
                    CodigoEmpresa = BusinessConstants.CODE_COMPANY, //Fix value
                    TelefonoPrincipal = userSession.userData.TelefonoPrincipal,
                    Email = userSession.userData.Email,
                    CodigoMunicipio = supply.CodigoMunicipio,
                    InformacionContacto = new Data.models.Request.Case.Create.InformacionContacto
                    {
                        NombreContacto = userSession.userData.Nombre,
                        NumeroDocumento = userSession.userData.IdCliente,
                        TipoDocumento = userSession.userData.TipoDocumentoIdentidad
                    },
                    LegibilidadMedidor = false,
                    InformacionDireccion = new Data.models.Request.Case.Create.InformacionDireccion
                    {
                        PuntoReferencia = referencePoint
                    },
                    evvanixID = "",
                    Nota = "",
                    Estado = "ESTA001",
                    Canal = "IMOBI"
                };

                var response = await caseBusinessFacade.NewRequestReconnection(model);
                // The `as` cast yields null if the body has another type. Only the
                // NormalReconnectProtInfoPayment branch dereferences it, to read the case number.
                NewRequestResponse newRequestResponse = response.ResponseBody as NewRequestResponse;

                // Three status codes lead to a finish screen built by
                // ReconnectionPaymentConfiguration. ServerResponseSuccessButOtherValue shows the
                // in-progress message, and every other code shows an error.
                if (response.StatusCode.Equals(Status.NormalReconnectProtInfoPayment))
                {
                    View?.NavigateToFinishProcess(ReconnectionPaymentConfiguration((int)response.StatusCode, newRequestResponse.Body.NumeroCaso));
                } else if (response.StatusCode.Equals(Status.NormalReconnectChannelingDone))
                {
                    View?.NavigateToFinishProcess(ReconnectionPaymentConfiguration((int)response.StatusCode));
                } else if (response.StatusCode.Equals(Status.BlankField))
                {
                    View?.NavigateToFinishProcess(ReconnectionPaymentConfiguration((int)response.StatusCode));
                }
                else if (response.StatusCode.Equals(Status.ServerResponseSuccessButOtherValue)) {
                    View?.ShowServiceOtherCode();
                }
                else {
                    View?.ShowError();
                }
            }
            else
            {
                View?.ShowError();
            }
        }

        /// <summary>
        /// The two switches accept the same three status codes, and any other code throws
        /// ArgumentOutOfRangeException. Both callers pass only these three codes. For example,
        /// NormalReconnectChannelingDone gives the title request_in_progress, the body
        /// reconnection_in_progress and an empty protocol.
        /// </summary>
        private static ReconnectionConfig ReconnectionPaymentConfiguration(int statusCode, string caseNumber = "")
        {
            string title;
            string body;
            string protocol;

            switch (statusCode)
            {
                case (int)Status.NormalReconnectProtInfoPayment:
                    title = Platform.AppContext.GetString(Resource.String.req_successfully_realized);
                    break;
                case (int)Status.NormalReconnectChannelingDone:
                    title = Platform.AppContext.GetString(Resource.String.request_in_progress);
                    break;
                case (int)Status.BlankField:
                    title = Platform.AppContext.GetString(Resource.String.installation_cancelled);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(statusCode), statusCode, null);
            }

            switch (statusCode)
            {
                case (int)Status.NormalReconnectProtInfoPayment:
                    body = Platform.AppContext.GetString(Resource.String.reconnection_successfully_realized);
                    break;
                case (int)Status.NormalReconnectChannelingDone:
                    body = Platform.AppContext.GetString(Resource.String.reconnection_in_progress);
                    break;
                case (int)Status.BlankField:
                    body = Platform.AppContext.GetString(Resource.String.installation_cancelled_body);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(statusCode), statusCode, null);
            }

            protocol = "";
            // Only the protocol case gets a case line, built by formatting the case_number
            // resource with caseNumber. The other codes leave the protocol empty, and the fragment
            // does not show it for them.
            if (statusCode == (int)Status.NormalReconnectProtInfoPayment)
            {
                protocol = Platform.AppContext.GetString(Resource.String.case_number, caseNumber);
            }

            return new ReconnectionConfig()
            {
                title = title,
                body = body,
                protocol = protocol,
                statusCode = statusCode,
                status = "INFO_STATUS",
                isValidSupply = false
            };
        }

        public override void OnDestroy()
        {
            // Clearing the reference makes View return null, so any facade call still running
            // finishes without touching the destroyed fragment.
            weakView = null;
        }

        public override void ShowSslExceptionAlert()
        {
            // The base presenter's SSL alert is forwarded to the view, which then opens the SSL
            // exception screen.
            View?.NavigateToSslAlert();
        }
    }
}
