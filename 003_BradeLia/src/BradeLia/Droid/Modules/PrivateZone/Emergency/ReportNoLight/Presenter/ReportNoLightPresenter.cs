/*
 * Builds and submits an outage report, then turns the service answer into a finish screen.
 * ValuesHaveChanged controls the submit button. SendReport picks GetPublicReport or
 * GetPrivateReport, posts the body and passes the result to ValidateResponse. For the codes that
 * create a case, ValidateResponse may look up a protocol through the emergencies service, then
 * polls the case with GetConsultaCaso before telling the view what to show. Private reports take
 * address and supply from the first stored SupplyPrincipal and extra contact data from the first
 * stored UserSession. OnDestroy clears the view, so most view calls use null-conditional access.
 */
using Bussines.Base;
using Bussines.Facade;
using Bussines.Properties;
using Data.models.Request.Case.Create;
using Data.models.Response.Case.Retrieve;
using Data.models.Response.User.Retrieve;
using Data.services.Result;
using BradeLia.Droid.Modules.Constants;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Emergency.ReportNoLight.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Common.functions;
using static Common.functions.ValidationUtility;

namespace BradeLia.Droid.Modules.PrivateZone.Emergency.ReportNoLight.Presenter
{
    public class ReportNoLightPresenter : BasePresenter
    {
        private IReportNoLightView view;
        /// <summary>
        /// Set by GetConsultaCaso: true when a poll returned a resolution date, false when a poll
        /// returned no case body.
        /// </summary>
        private bool responseGetConsultaCaso;

        /// <summary>
        /// Resource strings come from the application context rather than the view, so texts can
        /// still be built while the view is detached.
        /// </summary>
        private Android.Content.Context context = Platform.AppContext;
        /// <summary>
        /// Filled only in the "00-05" branch of ValidateResponse. They keep their last values
        /// between sends.
        /// </summary>
        private string finishDate = String.Empty;
        private string finishTime = String.Empty;
        public ReportNoLightPresenter(IReportNoLightView view)
        {
            this.view = view;
        }

        public void SetTypeView()
        {
            // Uses the same origin string the fragment uses for public mode, so both agree on when
            // the supply number is shown.
            if (view.GetOrigin() == "PUBLIC_REPORT_NO_LIGHT")
            {
                view.SetSupplyNumber();
            }
        }

        public void ValuesHaveChanged()
        {
            // Enable rule: the reference must hold non-whitespace text, a reason must be present,
            // and that reason must map to a code. Observation is optional. For example, typed
            // reason text that is not in the array gives an empty code, so the button stays
            // disabled.
            if (!string.IsNullOrWhiteSpace(view.GetReference()) && !string.IsNullOrEmpty(view.GetReasonSelected()) && !string.IsNullOrEmpty(GetCodeReason()))
            {
                view.EnableSubmitButton();
            }
            else
            {
                view.DisableSubmitButton();
            }
        }

        /// <summary>
        /// Precondition: the reasons array and SUB_REASON_ARRAY have the same order and length.
        /// </summary>
        private string GetCodeReason()
        {
            string[] reasonTexts = view?.GetReasonsTexts();
            string reasonSelected = view?.GetReasonSelected();
            string[] reasonCode = ReportNoLightConstants.Request.SUB_REASON_ARRAY;

            // Pairs each reason text with its index; the first exact match returns the code at the
            // same index. If the selection equals reasonTexts[2], the result is
            // SUB_REASON_ARRAY[2]. With no match the result is empty.
            var list = reasonTexts.Select((value, i) => (value, i));
            foreach (var (key, index) in list)
            {
                if (key == view?.GetReasonSelected())
                {
                    return reasonCode[index];
                }
            }
            return string.Empty;
        }

        public async void SendReport()
        {
            // The builder is chosen by origin. Both builders read the current form values at send
            // time.
            NewCaseBody reportBody = view.GetOrigin() == "PUBLIC_REPORT_NO_LIGHT" ?
                                                                GetPublicReport() :
                                                                GetPrivateReport();

            ServiceResponse response = await BusinessBase<CaseBusinessFacade>.Instance.NewRequestEmergencies(reportBody);
            // The SSL manager's task is awaited synchronously through Result. When it yields true,
            // the response is not validated and nothing more happens here.
            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result) { return; };
            ValidateResponse(response);
        }

        private NewCaseBody GetPrivateReport()
        {
            // Either record may be missing. Each profile-derived field below then falls back to an
            // empty string, and address, supply number and municipality become null.
            Data.models.Home.SupplyPrincipal supplyPrincipal = DataManager.RealmInstance.All<Data.models.Home.SupplyPrincipal>().FirstOrDefault();
            GetProfileBody generalProfile = DataManager.RealmInstance.All<Data.models.Session.UserSession>().FirstOrDefault()?.userData;
            // Second name, mother's last name and email are lowercased and trimmed; the secondary
            // phone is copied as is. Name, last name, phone, note and reference come from the view
            // unchanged. The request type is fixed to "6" here, while the public builder takes it
            // from a resource string.
            return new NewCaseBody()
            {
                CodigoEmpresa = BusinessConstants.CODE_COMPANY,
                TipoAtencion = "",

                //SetInformacionCliente
                Nombre = view?.GetName(),
                SegundoNombre = (generalProfile != null && generalProfile.SegundoNombre != null) ? generalProfile.SegundoNombre.ToLower().Trim() : "",
                ApellidoPaterno = view?.GetLastName(),
                ApellidoMaterno = (generalProfile != null && generalProfile.ApellidoMaterno != null) ? generalProfile.ApellidoMaterno.ToLower().Trim() : "",
                TelefonoPrincipal = view?.GetPhone(),
                TelefonoSecundario = (generalProfile != null && generalProfile.TelefonoSecundario != null) ? generalProfile.TelefonoSecundario : "",
                Direccion = supplyPrincipal?.Direccion,
                Nota = view?.GetObservation(),
                Email = (generalProfile != null && generalProfile.Email != null) ? generalProfile.Email.ToLower().Trim() : "",

                //SetInformacionTipificacionCaso
                TipoSolicitud = "6",
                SolicitudSubTipo = GetCodeReason(),

                NumeroSuministro = supplyPrincipal?.CodigoSuministro,
                CodigoMunicipio = supplyPrincipal?.CodigoMunicipio,

                InformacionDireccion = new InformacionDireccion()
                {
                    PuntoReferencia = view?.GetReference()
                },
                InformacionContacto = new InformacionContacto()
                {
                    NumeroDocumento = (generalProfile != null && generalProfile.IdCliente != null) ? generalProfile.IdCliente : "",
                },
                ListaDocumento = new List<ListaDocumento>()
                {
                    new ListaDocumento()
                    {
                        // A single document entry with empty attachment and type is sent. The
                        // fixed Token, Estado and Canal values are the same in both builders.
                        ArchivoAdjunto = "",
                        Tipo = ""
                    }
                },
                Token = "1",
                evvanixID = "",
                Estado = "ESTA001",
                Canal = "BRPP"
            };
        }

        /// <summary>
        /// Everything supply-related comes from the deserialized supply the fragment holds. The
        /// document number is the CLIENT_ID argument, and the fields that the private builder fills
        /// from the profile are sent empty.
        /// </summary>
        private NewCaseBody GetPublicReport()
        {
            Data.models.Home.ListaSuministro supplyData = view.GetSupply();
            return new NewCaseBody()
            {
                CodigoEmpresa = BusinessConstants.CODE_COMPANY,
                TipoAtencion = "",

                //SetInformacionCliente
                Nombre = view?.GetName(),
                SegundoNombre = "",
                ApellidoPaterno = view?.GetLastName(),
                ApellidoMaterno = "",
                TelefonoPrincipal = view?.GetPhone(),
                TelefonoSecundario = "",
                Direccion = supplyData.Direccion,
                Nota = view?.GetObservation(),
                Email = string.Empty,

                //SetInformacionTipificacionCaso
                TipoSolicitud = view.GetCodeByReport(),
                SolicitudSubTipo = GetCodeReason(),

                NumeroSuministro = supplyData.CodigoSuministro,
                CodigoMunicipio = supplyData.CodigoMunicipio,

                InformacionDireccion = new InformacionDireccion()
                {
                    PuntoReferencia = view?.GetReference()
                },
                InformacionContacto = new InformacionContacto()
                {
                    NumeroDocumento = view?.GetUserID()
                },
                ListaDocumento = new List<ListaDocumento>()
                {
                    new ListaDocumento()
                    {
                        // Same single empty document entry and fixed values as the private
                        // builder.
                        ArchivoAdjunto = "",
                        Tipo = ""
                    }
                },
                Token = "1",
                evvanixID = "",
                Estado = "ESTA001",
                Canal = "BRPP"
            };
        }

        private async void ValidateResponse(ServiceResponse response)
        {
            // The as-cast yields null for any other body type or a missing body, and that case
            // shows the error state.
            Data.models.Response.Case.Create.NewRequestEmergenciesResponse responseReport = response.ResponseBody as Data.models.Response.Case.Create.NewRequestEmergenciesResponse;

            if (responseReport == null)
            {
                view?.ShowErrorService();
            }
            else if (responseReport.Body.CodigoResultado == "00-01" || responseReport.Body.CodigoResultado == "00-02")
            {
                // Codes "00-01" and "00-02" take the same path. "00-02" only swaps every title for
                // the duplicity title.
                string numeroCaso = String.Empty;
                // The case number is taken from the response when present. Otherwise it is looked
                // up through the stored supply's emergencies, and it stays empty if nothing fits.
                if(responseReport.Body.NumeroCaso!= null){
                    numeroCaso = responseReport.Body.NumeroCaso;
                }
                else {                    
                    // Besides needing state ESTA003, the first matching emergency must carry both
                    // a protocol and a normalization estimate to be used.
                    Data.models.Home.SupplyPrincipal supplyPrincipal = DataManager.RealmInstance.All<Data.models.Home.SupplyPrincipal>().FirstOrDefault();
                    if (supplyPrincipal != null)
                    {
                        ServiceResponse responseProtocol = await BusinessBase<EmergenciesBusinessFacade>.Instance.GetEmergencies(supplyPrincipal.CodigoSuministro);

                        if (responseProtocol.Success)
                        {
                            Data.models.Response.Emergency.Retrieve.EmergenciesResponse emergencies =
                                (Data.models.Response.Emergency.Retrieve.EmergenciesResponse)responseProtocol.ResponseBody;

                            var list = emergencies.Body.ListadoEmergencias; 
                            /* Para obtener el protocolo se utiliza el servicio Obter Emergências,
                             * obtener el protocolo y con base en este, Obter Dados do Protocolo
                             * El status que se debe enviar al servicio de Obter Dados do Protocolo es el ESTA003
                            */
                            var data = list.FirstOrDefault(x => x.Estado == "ESTA003");
                            if (data != null && !data.Protocolo.IsNullOrEmpty() && !data.EstimativaNormalizacao.IsNullOrEmpty())
                            {
                                numeroCaso = data.Protocolo;
                            }
                        }
                    }
                }
                // Polling runs even when no case number was found, and can take up to five
                // attempts.
                ServiceResponse responseBR = await GetConsultaCaso(numeroCaso);


                CaseRetrieveResponseBR_RIO responseBody = responseBR.ResponseBody as CaseRetrieveResponseBR_RIO;
                if(responseBody != null)
                {
                    // Success needs result "0" or "00-02" and a resolution date on the first
                    // request. That date becomes the first message and the case number goes into
                    // the second. This assumes ListaSolicitud has at least one entry.
                    if (responseBody.Body.CodigoResultado == "0" || responseBody.Body.CodigoResultado == "00-02")
                    {
                        if (responseBody.Body.ListaSolicitud[0].FechaEsperadaResolucion != null)
                        {
                            string title = context.GetString(Resource.String.report_no_light_response_process_final_ok_resolve__title);
                            if(responseReport.Body.CodigoResultado == "00-02")
                            {
                                title = context.GetString(Resource.String.report_no_light_response_duplicity_title);
                                
                            }
                            view?.ShowFinishProcess(
                                title ,
                                responseBody.Body.ListaSolicitud[0].FechaEsperadaResolucion,
                                context.GetString(Resource.String.report_no_light_response_process_final_ok_has_ticket, numeroCaso));
                            return;
                        }
                    }
                    // Fallback when the case has no usable resolution. It shows the extended
                    // message, and the protocol line only when a case number exists.
                    string duplicityTitle = context.GetString(Resource.String.report_no_light_response_process_final_extend_title);
                    if (responseReport.Body.CodigoResultado == "00-02")
                    {
                        duplicityTitle = context.GetString(Resource.String.report_no_light_response_duplicity_title);
                    }
                    view?.ShowFinishProcess(
                        duplicityTitle,
                        context.GetString(Resource.String.report_no_light_response_process_final_extend_message),
                        String.IsNullOrEmpty(numeroCaso) ? string.Empty : context.GetString(Resource.String.report_no_light_response_protocol, numeroCaso));

                }
                else
                {
                    // Same texts as the fallback above, used when the last poll returned no case
                    // body.
                    string duplicityTitle = context.GetString(Resource.String.report_no_light_response_process_final_extend_title);
                    if (responseReport.Body.CodigoResultado == "00-02")
                    {
                        duplicityTitle = context.GetString(Resource.String.report_no_light_response_duplicity_title);
                    }
                    view?.ShowFinishProcess(
                        duplicityTitle,
                        context.GetString(Resource.String.report_no_light_response_process_final_extend_message),
                        String.IsNullOrEmpty(numeroCaso) ? string.Empty : context.GetString(Resource.String.report_no_light_response_protocol, numeroCaso));
                }
            }
            else if (responseReport.Body.CodigoResultado == "00-03")
            {
                // "00-03" shows the done texts with an empty second line and makes no case lookup.
                view?.ShowFinishProcess(
                    context.GetString(Resource.String.report_no_light_response_process_final_done),
                    context.GetString(Resource.String.report_no_light_response_process_final_done_message),
                    string.Empty);
            }
            else if (responseReport.Body.CodigoResultado == "00-05")
            {
                string date = string.Empty;
                if (!string.IsNullOrEmpty(responseReport.Body.TiempoEstNorm))
                {
                    // TiempoEstNorm is converted to "dd/MM/yyyy HH:mm" and then split into its
                    // date and time parts. Only when both parts come out non-empty is the
                    // with-date text used, formatted with time first and date second. Otherwise
                    // the without-date text is used.
                    string formattedDate = DateUtils.ConvertDateOnProtocolQuery(responseReport.Body.TiempoEstNorm);
                    finishDate = GetDateFromDateAndTime(formattedDate, "dd/MM/yyyy HH:mm", "dd/MM/yyyy");
                    finishTime = GetTimeFromDateAndTime(formattedDate, "dd/MM/yyyy HH:mm", "HH:mm");

                    if(!string.IsNullOrEmpty(finishDate) && !string.IsNullOrEmpty(finishTime)){
                        date = context.GetString(Resource.String.report_no_light_response_process_final_with_date, finishTime, finishDate);
                    }
                    else
                    {
                        date = context.GetString(Resource.String.report_no_light_response_process_final_without_date);
                    }
                }
                else
                {
                    date = context.GetString(Resource.String.report_no_light_response_process_final_without_date);
                }
                view?.ShowFinishProcess(
                    context.GetString(Resource.String.report_no_light_response_duplicity),
                    date,
                    string.Empty);
            }
            else
            {
                // Any other result code, including a missing one, shows the error state.
                view?.ShowErrorService();
            }
        }

        private async Task<ServiceResponse> GetConsultaCaso(string caseNumber)
        {
            // Up to five attempts, each preceded by a 3-second wait, so a full run takes at least
            // 15 seconds of delay. The loop stops early only on result "0" with a resolution date
            // on the first request; "00-02" keeps it polling even though ValidateResponse accepts
            // it. The last response is returned either way.
            int tried = 0;
            ServiceResponse serviceResponse = new ServiceResponse();
            do
            {
                await Task.Delay(3000);
                serviceResponse = await BusinessBase<CaseBusinessFacade>.Instance.GetRequestsBR_RIO(caseNumber);
                CaseRetrieveResponseBR_RIO body = serviceResponse.ResponseBody as CaseRetrieveResponseBR_RIO;
                if (body == null)
                {
                     responseGetConsultaCaso = false;
                }
                else if (body.Body.CodigoResultado == "0" && body.Body.ListaSolicitud[0].FechaEsperadaResolucion != null)
                {
                    responseGetConsultaCaso = true;
                    
                    break;
                }

                tried++;

            } while (tried < 5);
            return serviceResponse;
        }

        /// <summary>
        /// After this, pending async work still finishes, but its null-conditional view calls do
        /// nothing.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }
        /// <summary>
        /// Called through the SSL manager path and forwards to the view's navigation.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
