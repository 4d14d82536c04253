/*
 * Builds and sends a no-light emergency request, then turns the service reply into text for the
 * finish screen. SendReport picks the request body by origin. The public body uses the supply and
 * client ID supplied by the view. The private body uses the first stored SupplyPrincipal and
 * UserSession in Realm. Each reply first passes through SSLExceptionManagerCore, and
 * ValidateResponse then branches on CodigoResultado: 00-01 and 00-02 resolve a protocol and poll
 * the case service, 00-03 reports an existing request, 00-05 shows a normalization estimate, and
 * any other code shows the error state. OnDestroy clears the view, which is why the later
 * callbacks use view?.
 */
using Android.Content;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Home;
using Data.models.Request.Case.Create;
using Data.models.Response.Case.Create;
using Data.models.Response.Case.Retrieve;
using Data.models.Response.Emergency.Retrieve;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using JallaRix.Droid.Modules.Constants;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Emergency.ReportNoLight.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using Microsoft.IdentityModel.Tokens;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using static Common.functions.DataManager;
using DataManager = Common.functions.DataManager;
using ValidationUtility = Common.functions.ValidationUtility;

namespace JallaRix.Droid.Modules.PrivateZone.Emergency.ReportNoLight.Presenter
{
    public class ReportNoLightPresenter : BasePresenter
    {
        private IReportNoLightView view;
        /// <summary>
        /// Set by GetConsultaCaso: true when a poll finds a case with an expected resolution date,
        /// false when the reply is not a case body.
        /// </summary>
        private bool responseGetConsultaCaso = false;
        /// <summary>
        /// Taken from Platform.AppContext when the presenter is built; used for the 00-05 messages.
        /// </summary>
        private Context context = Platform.AppContext;
        /// <summary>
        /// Filled in the 00-05 branch from TiempoEstNorm.
        /// </summary>
        private string finishDate = string.Empty;
        private string finishTime = string.Empty;


        public ReportNoLightPresenter(IReportNoLightView view)
        {
            this.view = view;
        }

        public void SetTypeView()
        {
            // Uses the same origin string as the fragment; public reports show their supply
            // number.
            if (view.GetOrigin() == "PUBLIC_REPORT_NO_LIGHT")
                view.SetSupplyNumber();
        }

        public void ValuesHaveChanged()
        {
            // The button is enabled only when the reference is not blank, a reason text is present
            // and that text maps to a code. Example: if the reference is filled but the reason was
            // typed as text that matches no entry, GetCodeReason returns empty and the button
            // stays disabled. The observation is optional.
            if (!string.IsNullOrWhiteSpace(view.GetReference()) && !string.IsNullOrEmpty(view.GetReasonSelected()) && !string.IsNullOrEmpty(GetCodeReason()))
                view.EnableSubmitButton();
            else
                view.DisableSubmitButton();
        }

        private string GetCodeReason()
        {
            string[] arrayObject = view?.GetReasonsTexts();
            string item = view?.GetReasonSelected();
            string[] arrayCode = ReportNoLightConstants.Request.SUB_REASON_ARRAY;

            // Pairs each reason with its index, and the first exact, case-sensitive match returns
            // the code at the same index. Example: if the selected text equals the third reason
            // (index 2), SUB_REASON_ARRAY[2] is returned. The code array therefore needs at least
            // as many entries as the reason array.
            foreach (var (value, i) in arrayObject.Select((value, i) => (value, i)))
            {
                if (value == view?.GetReasonSelected())
                {
                    return arrayCode[i];
                }
            }
            // No match gives an empty code, which ValuesHaveChanged treats as invalid.
            return string.Empty;
        }

        /// <summary>
        /// The method is async void, so the caller cannot await it; its results reach the screen
        /// only through the view callbacks.
        /// </summary>
        public async void SendReport()
        {
            var request = view.GetOrigin() == "PUBLIC_REPORT_NO_LIGHT"
                ? GetPublicReport()
                : GetPrivateReport();
            ServiceResponse response = await BusinessBase<CaseBusinessFacade>.Instance.NewRequestEmergencies(request);


            // When the SSL check returns true, the response is not validated any further.
            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                return;

            ValidateResponse(response);        
        }


        private NewCaseBody GetPrivateReport()
        {
            // Either stored record may be missing. In that case the address, supply number and
            // municipality become null, and the fields taken from the profile fall back to empty
            // strings.
            SupplyPrincipal supply = RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            GetProfileBody data = RealmInstance.All<UserSession>().FirstOrDefault()?.userData;
            
            // In the private body, name, last name and phone come from the view's arguments.
            // Second name, maternal surname and email come from the stored profile, lowercased and
            // trimmed. TipoSolicitud is fixed at "6", while the public body takes it from the
            // view.
            return new NewCaseBody()
            {
                CodigoEmpresa = "2003",
                TipoAtencion = "",
                Nombre = view?.GetName(),
                SegundoNombre = data != null && data.SegundoNombre != null ? data.SegundoNombre.ToLower().Trim() : "",
                ApellidoPaterno = view?.GetLastName(),
                ApellidoMaterno = data != null && data.ApellidoMaterno != null ? data.ApellidoMaterno.ToLower().Trim() : "",
                TelefonoPrincipal = view?.GetPhone(),
                TelefonoSecundario = data != null && data.TelefonoSecundario != null ? data.TelefonoSecundario : "",
                Direccion = supply?.Direccion,
                Nota = view?.GetObservation(),
                Email = data!=null && data.Email!=null ? data.Email.ToLower().Trim() :  "",
                TipoSolicitud = "6",
                SolicitudSubTipo = GetCodeReason(),
                NumeroSuministro = supply?.CodigoSuministro,
                CodigoMunicipio = supply?.CodigoMunicipio,
                InformacionDireccion = new InformacionDireccion()
                {
                    PuntoReferencia = view?.GetReference()
                },
                InformacionContacto = new InformacionContacto()
                {
                    NumeroDocumento = data != null && data.IdCliente != null ? data.IdCliente : ""
                },
                ListaDocumento = new System.Collections.Generic.List<ListaDocumento>{
                    new ListaDocumento(){ ArchivoAdjunto = "", Tipo = ""}
                },
                Token = "1",
                evvanixID = "",
                Estado = "ESTA001",
                Canal = "BRPP",
            };
        }

        /// <summary>
        /// The public body reads the supply from the view without a null check, so the SUPPLY_OBJ
        /// argument must have been deserialized. The client ID from the arguments becomes
        /// NumeroDocumento.
        /// </summary>
        private NewCaseBody GetPublicReport()
        {
            ListaSuministro supply = view.GetSupply();

            return new NewCaseBody()
            {
                CodigoEmpresa = "2003",
                TipoAtencion = "",
                Nombre = view?.GetName(),
                SegundoNombre = "",
                ApellidoPaterno = view?.GetLastName(),
                ApellidoMaterno = "",
                TelefonoPrincipal = view?.GetPhone(),
                TelefonoSecundario = "",
                Direccion = supply.Direccion,
                Nota = view?.GetObservation(),
                Email = string.Empty,
                TipoSolicitud = view.GetCodeByReport(),
                SolicitudSubTipo = GetCodeReason(),
                NumeroSuministro = supply.CodigoSuministro,
                CodigoMunicipio = supply.CodigoMunicipio,
                InformacionDireccion = new InformacionDireccion()
                {
                    PuntoReferencia = view?.GetReference()
                },
                InformacionContacto = new InformacionContacto()
                {
                    NumeroDocumento = view?.GetUserID()
                },
                ListaDocumento = new System.Collections.Generic.List<ListaDocumento>{
                    new ListaDocumento(){ ArchivoAdjunto = "", Tipo = ""}
                },
                Token = "1",
                evvanixID = "",
                Estado = "ESTA001",
                Canal = "BRPP",
            };
        }

        /// <summary>
        /// A body that is not a NewRequestEmergenciesResponse goes straight to the error state.
        /// After that, Body is read without a null check.
        /// </summary>
        private async void ValidateResponse(ServiceResponse response)
        {
            string protocolNumber;

            var newRequestEmergenciesResponse = response.ResponseBody as NewRequestEmergenciesResponse;

            if (newRequestEmergenciesResponse == null)
            {
                view?.ShowErrorService();
            }
            else if (newRequestEmergenciesResponse.Body.CodigoResultado == "00-01" 
                || newRequestEmergenciesResponse.Body.CodigoResultado == "00-02")
            {
                protocolNumber = string.Empty;

                // The case number from the reply is used as the protocol when the reply has one.
                if (newRequestEmergenciesResponse.Body.NumeroCaso != null)
                    protocolNumber = newRequestEmergenciesResponse.Body.NumeroCaso;
                else
                {
                    // Without a case number, the protocol is looked up among the stored supply's
                    // emergencies; with no stored supply it stays empty.
                    SupplyPrincipal supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

                    if (supply != null)
                    {
                        ServiceResponse emergenciesResponse = await BusinessBase<EmergenciesBusinessFacade>.Instance.GetEmergencies(supply.CodigoSuministro);

                        if (emergenciesResponse.Success)
                        {
                            var emergenciesResponseObj = (EmergenciesResponse)emergenciesResponse.ResponseBody;

                            ListadoEmergencias cod = emergenciesResponseObj.Body.ListadoEmergencias
                                                     .FirstOrDefault(x => x.Estado == "ESTA003");

                            // The protocol is taken only from the first emergency in state
                            // ESTA003, and only when both its protocol and EstimativaNormalizacao
                            // are non-empty; otherwise protocolNumber stays empty.
                            if (cod != null && !cod.Protocolo.IsNullOrEmpty() && !cod.EstimativaNormalizacao.IsNullOrEmpty())
                            {
                                protocolNumber = cod.Protocolo;
                            }
                        }
                    }
                }

                // Polls even when protocolNumber is empty; each branch below shows the protocol
                // line only when there is a number.
                ServiceResponse cProtocolResponse = await GetConsultaCaso(protocolNumber);

                var casoResponse = cProtocolResponse.ResponseBody as CaseRetrieveResponseBR_TORNERO;

                if (casoResponse != null)
                {
                    string text;
                    // Case result "0" or "00-02" with an expected resolution date shows the title,
                    // that date and the protocol. Without the date, the no-data message is shown.
                    // ListaSolicitud must have at least one entry.
                    if (casoResponse.Body.CodigoResultado == "0" || casoResponse.Body.CodigoResultado == "00-02")
                    {
                        if (casoResponse.Body.ListaSolicitud[0].FechaEsperadaResolucion != null)
                        {
                            text = Platform.AppContext.GetString(Resource.String.finish_process_title);

                            // The creation code, not the case code, decides whether the reopen
                            // title is used.
                            if (newRequestEmergenciesResponse.Body.CodigoResultado == "00-02")
                            {
                                text = Platform.AppContext.GetString(Resource.String.finish_ReopenTitle);
                            }

                            view?.ShowFinishProcess(text,
                                casoResponse.Body.ListaSolicitud[0].FechaEsperadaResolucion,
                                Platform.AppContext.GetString(Resource.String.finish_process_protocol, protocolNumber)
                                );
                        }
                        else
                        {
                            // With no expected date, the no-data title and message are used and
                            // the protocol line is added only if there is a protocol.
                            string threeMsg = Platform.AppContext.GetString(Resource.String.finish_process_title_no_data);

                            if (newRequestEmergenciesResponse.Body.CodigoResultado == "00-02")
                            {
                                threeMsg = Platform.AppContext.GetString(Resource.String.finish_ReopenTitle);
                            }

                            view?.ShowFinishProcess(threeMsg,
                            Platform.AppContext.GetString(Resource.String.finish_process_message_no_data),
                            string.IsNullOrEmpty(protocolNumber)
                                ? string.Empty
                                : Platform.AppContext.GetString(Resource.String.finish_process_protocol, protocolNumber)
                            );
                        }
                    }
                    else
                    {
                        // Any other case result code falls back to the same no-data texts.
                        string text2 = Platform.AppContext.GetString(Resource.String.finish_process_title_no_data);

                        if (newRequestEmergenciesResponse.Body.CodigoResultado == "00-02")
                        {
                            text2 = Platform.AppContext.GetString(Resource.String.finish_ReopenTitle);
                        }

                        view?.ShowFinishProcess(
                        text2,
                        Platform.AppContext.GetString(Resource.String.finish_process_message_no_data),
                        string.IsNullOrEmpty(protocolNumber)
                            ? string.Empty
                            : Platform.AppContext.GetString(Resource.String.finish_process_protocol, protocolNumber)
                        );
                    }
                }
                else
                {
                    // A case reply that is not a case body, for example when every poll failed,
                    // also shows the no-data texts.
                    string text3 = Platform.AppContext.GetString(Resource.String.finish_process_title_no_data);
                    if (newRequestEmergenciesResponse.Body.CodigoResultado == "00-02")
                    {
                        text3 = Platform.AppContext.GetString(Resource.String.finish_ReopenTitle);
                    }

                    view?.ShowFinishProcess(
                    text3,
                    Platform.AppContext.GetString(Resource.String.finish_process_message_no_data),
                    string.IsNullOrEmpty(protocolNumber)
                        ? string.Empty
                        : Platform.AppContext.GetString(Resource.String.finish_process_protocol, protocolNumber)
                    );
                }


            }
            else if (newRequestEmergenciesResponse.Body.CodigoResultado == "00-03")
            {
                // 00-03 means a request already exists; two resource parts become the title and
                // message, and no protocol line is added.
                view?.ShowFinishProcess(
                    Platform.AppContext.GetString(Resource.String.finish_process_title_existing_request_firstPart),
                    Platform.AppContext.GetString(Resource.String.finish_process_title_existing_request_secondPart),
                    string.Empty);
            }
            else if (newRequestEmergenciesResponse.Body.CodigoResultado == "00-05")
            {
                // For 00-05 the estimated normalization time is converted, then split into a
                // dd/MM/yyyy date and an HH:mm time, which are put into the dynamic message.
                if (!string.IsNullOrEmpty(newRequestEmergenciesResponse.Body.TiempoEstNorm))
                {
                    var date = DateUtils.ConvertDateOnProtocolQuery(newRequestEmergenciesResponse.Body.TiempoEstNorm);
                    finishDate = ValidationUtility.GetDateFromDateAndTime(date, "dd/MM/yyyy HH:mm", "dd/MM/yyyy");
                    finishTime = ValidationUtility.GetTimeFromDateAndTime(date, "dd/MM/yyyy HH:mm", "HH:mm");

                    // If either part comes back empty, the not-available text is shown instead of
                    // the dynamic message.
                    if (!string.IsNullOrEmpty(finishDate) && !string.IsNullOrEmpty(finishTime))
                    {
                        view?.ShowFinishProcess(
                        Platform.AppContext.GetString(Resource.String.finish_process_title_normalization),
                        context.GetString(Resource.String.finish_process_message_dynamic, finishTime, finishDate),
                        string.Empty);
                    }
                    else
                    {
                        view?.ShowFinishProcess(
                        Platform.AppContext.GetString(Resource.String.finish_process_title_normalization),
                        context.GetString(Resource.String.finish_process_title_normalization_not_available),
                        string.Empty);
                    }
                }
                else
                {
                    view?.ShowFinishProcess(
                    Platform.AppContext.GetString(Resource.String.finish_process_title_normalization),
                    context.GetString(Resource.String.finish_process_title_normalization_not_available),
                    string.Empty);
                }
            }
            else
            {
                // Any other creation code shows the error state.
                view?.ShowErrorService();
            }
        }

        /// <summary>
        /// Tries up to 5 times and waits 3 seconds before each request, so about 15 seconds of
        /// delay when all tries run. It stops early only on result "0" with an expected resolution
        /// date. Either way it returns the last response, and the caller checks it again, so an
        /// "00-02" case reply keeps polling until the tries run out.
        /// </summary>
        private async Task<ServiceResponse> GetConsultaCaso(string caseNumber)
        {
            int tried = 0;
            // The do-while loop runs at least once, so this empty response is always replaced.
            ServiceResponse responseCaseRetrieve = new ServiceResponse();

            do
            {
                await Task.Delay(3000);
                responseCaseRetrieve = await BusinessBase<CaseBusinessFacade>.Instance.GetRequestsBR_TORNERO(caseNumber);

                var consultaCasoResponse = responseCaseRetrieve.ResponseBody as CaseRetrieveResponseBR_TORNERO;

                if (consultaCasoResponse == null)
                {
                    responseGetConsultaCaso = false;
                }
                else if (consultaCasoResponse.Body.CodigoResultado == "0"
                    && consultaCasoResponse.Body.ListaSolicitud[0].FechaEsperadaResolucion != null)
                {
                    responseGetConsultaCaso = true;
                    break;
                }

                tried++;
            } while (tried < 5);

            return responseCaseRetrieve;
        }

        public override void OnDestroy()
        {
            // Once the view is cleared, async work that finishes later reaches no screen, because
            // every callback uses view?.
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            // Passes the SSL alert from the exception manager on to the view's navigation.
            view?.NavigateToSslAlert();
        }
    }
}
