/*
 * Works out what to tell a user reporting a power outage for a supply code, and checks the contact
 * form. CheckStatus tries sources in turn: an open emergency with a protocol, then interruption or
 * scheduled-shutdown flags, then the supply's own state. It stops at the first that gives an
 * answer, and otherwise shows the default success state and info dialog. The deadline and supply
 * calls go through wrappers that swap in a default close response while an SSL exception process
 * runs. The shared view reference is cleared by OnDestroy, and the long case poll rechecks it
 * before updating the screen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Response.Case.Retrieve;
using Data.models.Response.Client;
using Data.models.Response.Emergency.Retrieve;
using Data.models.Response.Supply.Retrive;
using Data.services.Result;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Xamarin.Essentials;
using BradeLia.Droid.Modules.PublicZone.ReportNoLight.IView;

namespace BradeLia.Droid.Modules.PublicZone.ReportNoLight.Presenter
{
    public class ReportNoLightPersonalDataPresenter : Core.BasePresenter
    {
        /// <summary>
        /// Set in the constructor and set to null by OnDestroy; ShowSslExceptionAlert uses a
        /// null-conditional call, so it does nothing after destruction.
        /// </summary>
        private IReportNoLightPersonalData view;

        /// <summary>
        /// Filled only by CheckStatus when an interruption or scheduled shutdown is flagged, as a
        /// dd/MM/yyyy string.
        /// </summary>
        public string Date { get; internal set; }
        public string Time { get; internal set; }

        private bool responseGetConsultaCaso = false;

        public ReportNoLightPersonalDataPresenter(IReportNoLightPersonalData views)
        {
            view = views;
        }

        /// <summary>
        /// A null code skips every service call and goes straight to the default success state and
        /// info dialog.
        /// </summary>
        public async Task CheckStatus(string CodigoSuministro)
        {

            if (CodigoSuministro is null)
            {
                view.ShowSuccessState();
                view.ShowInfoDialog();
            }
            else
            {

                // If this call fails, control falls through to the deadlineLackLight label, the
                // same as when no usable emergency is found.
                ServiceResponse emergencyResponse = await BusinessBase<EmergenciesBusinessFacade>.Instance.GetEmergencies(CodigoSuministro);
                string CaseNumber = string.Empty;

                if (emergencyResponse.Success)
                {
                    EmergenciesResponse responseEmergency = (EmergenciesResponse)emergencyResponse.ResponseBody;

                    // Takes the first emergency in state ESTA003; it needs both a protocol and a
                    // normalization estimate, otherwise the deadline checks decide instead.
                    var EmergenciesFiltered = responseEmergency.Body.ListadoEmergencias.Where(x => x.Estado == "ESTA003").ToList().FirstOrDefault();

                    if (EmergenciesFiltered == null || EmergenciesFiltered.Protocolo.IsNullOrEmpty() || EmergenciesFiltered.EstimativaNormalizacao.IsNullOrEmpty())
                    {
                        goto deadlineLackLight;
                    }

                    CaseNumber = EmergenciesFiltered.Protocolo;

                    // Polling can wait up to five 3-second delays, so the screen may be destroyed
                    // meanwhile, which is why view is checked before use.
                    ServiceResponse response = await GetConsultaCaso(CaseNumber);

                    if (view == null)
                        return;

                    if (response.ResponseBody is CaseRetrieveResponseBR_RIO caseBR_RIO)
                    {
                        // Shows the expected resolution date of the first request when present,
                        // otherwise a text saying there is no closing date.
                        if (caseBR_RIO.Body.ListaSolicitud.FirstOrDefault()?.FechaEsperadaResolucion != null)
                        {
                            view.ShowFinishProcess(Platform.AppContext.GetString(Droid.Resource.String.caption_report_no_light_close), caseBR_RIO.Body.ListaSolicitud[0].FechaEsperadaResolucion,
                                        Platform.AppContext.GetString(Droid.Resource.String.caption_report_no_light_thanks_for_report, new Java.Lang.Object[] { CaseNumber }));
                        }
                        else
                        {
                            view.ShowFinishProcess(Platform.AppContext.GetString(Droid.Resource.String.caption_report_no_light_close), Platform.AppContext.GetString(Droid.Resource.String.caption_report_no_light_does_not_have_close),
                               string.IsNullOrEmpty(CaseNumber) ? string.Empty : Platform.AppContext.GetString(Droid.Resource.String.caption_report_no_light_thanks_for_report, new Java.Lang.Object[] { CaseNumber }));
                        }

                    }
                    else
                    {
                        // Reached when polling never produced a CaseRetrieveResponseBR_RIO body,
                        // for example when every attempt returned another type.
                        view.ShowFinishProcess(Platform.AppContext.GetString(Droid.Resource.String.caption_report_no_light_close), Platform.AppContext.GetString(Droid.Resource.String.caption_report_no_light_does_not_have_close),
                                string.IsNullOrEmpty(CaseNumber) ? string.Empty : Platform.AppContext.GetString(Droid.Resource.String.caption_report_no_light_thanks_for_report, new Java.Lang.Object[] { CaseNumber }));
                    }

                    // Once an emergency with a protocol is handled, the deadline and supply checks
                    // below are skipped.
                    return;


                }

            deadlineLackLight:

                ServiceResponse deadlineResponse = await CallDeadlineLackLightServiceAsync(CodigoSuministro);

                // While the SSL exception process runs, the wrapper has already swapped in the
                // default close response, so only the default state is shown.
                if (SSLExceptionManagerCore.IsRunningProcess())
                {

                    view.ShowSuccessState();
                    view.ShowInfoDialog();

                    return;
                }

                if (!deadlineResponse.Success)
                {
                    view.ShowSuccessState();
                    view.ShowInfoDialog();

                    return;
                }


                var body = (deadlineResponse.ResponseBody as DeadlineLackLightResponse).Body;

                // A service flag counts as set when the text contains "X"; a missing body or field
                // counts as not set.
                if ((body?.Interruption ?? "").Contains("X") || (body?.ScheduleShutdown ?? "").Contains("X"))
                {

                    // Scheduled shutdown wins for the date and time: when both flags are set,
                    // EndDateDP and EndTime are used, yet the interruption message below is the
                    // one shown.
                    string translateDateInterrupcao =
                        (body?.ScheduleShutdown ?? "").Contains("X") ? body.EndDateDP : body.DateETR;

                    // Parsed with pt-BR rules, so a day-first value is read correctly; text that
                    // cannot be parsed throws, and nothing here catches it.
                    Date = Convert.ToDateTime(translateDateInterrupcao, new CultureInfo("pt-BR", false)).ToString("dd/MM/yyyy");

                    Time = (body?.ScheduleShutdown ?? "").Contains("X") ? body.EndTime : body.TimeETR;

                    if ((body.Interruption ?? "").Contains("X"))
                    {
                        view.ShowInterruptionMessage(Date, Time);
                    }
                    else
                    {
                        view.ShowScheduleShutdownMessage(Date, Time);
                    }


                    return;
                }

                // Only reached when neither the interruption flag nor the shutdown flag is set.
                ServiceResponse supplyDetailResponse = await CallSupplyDetailServiceAsync(CodigoSuministro);

                if (SSLExceptionManagerCore.IsRunningProcess())
                {

                    view.ShowSuccessState();
                    view.ShowInfoDialog();

                    return;
                }

                if (!supplyDetailResponse.Success)
                {
                    view.ShowSuccessState();
                    view.ShowInfoDialog();

                    return;
                }

                var supplyDetailBody = (supplyDetailResponse.ResponseBody as SupplyDetailResponse).Body;

                // A supply state of "1" shows the suspension screen instead of the default dialog.
                if ((supplyDetailBody?.EstadoSuministro ?? "") == "1")
                {
                    view.ShowSuspension();

                    return;
                }


                view.ShowSuccessState();
                view.ShowInfoDialog();

            }


        }

        /// <summary>
        /// A null code is sent as an empty string. RetrieveResponse is waited on synchronously
        /// through .Result. When it returns true, the real response is replaced by the default
        /// close response, which CheckStatus detects through IsRunningProcess.
        /// </summary>
        private async Task<ServiceResponse> CallDeadlineLackLightServiceAsync(string CodigoSuministro)
        {
            ServiceResponse responseDeadlineLackLight =
               await BusinessBase<EmergenciesBusinessFacade>.Instance.GetDeadlineLackLight(CodigoSuministro ?? string.Empty);

            var result = SSLExceptionManagerCore.RetrieveResponse(responseDeadlineLackLight, this).Result;

            if (result)
                return SSLExceptionManagerCore.defaultResponseCloseProcess();

            return responseDeadlineLackLight;
        }

        /// <summary>
        /// Same pattern as the deadline wrapper, applied to the supply detail call.
        /// </summary>
        private async Task<ServiceResponse> CallSupplyDetailServiceAsync(string CodigoSuministro)
        {
            ServiceResponse responseSupplyDetail =
              await BusinessBase<SupplyBusinessFacade>.Instance.SupplyDetail(CodigoSuministro ?? string.Empty);

            var result = SSLExceptionManagerCore.RetrieveResponse(responseSupplyDetail, this).Result;

            if (result)
                return SSLExceptionManagerCore.defaultResponseCloseProcess();

            return responseSupplyDetail;

        }

        /// <summary>
        /// Runs the phone checks in order, and the first one that fails sets the error message. An
        /// empty phone, or one no longer than EnumCellPhone.TWO, gets the digit-count message.
        /// </summary>
        public void validValuesForm()
        {
            string whatsApp = view.GetPhone();
            bool active = false;
            string messageError = null;

            if (!string.IsNullOrEmpty(whatsApp) && whatsApp.Length > Enums.EnumCellPhone.TWO)
            {
                // The character at index EnumCellPhone.TWO must be "9"; after that, at least 9
                // characters must follow that index.
                if (!whatsApp.Substring(Enums.EnumCellPhone.TWO, Enums.EnumCellPhone.ONE).Equals("9"))
                {
                    active = false;
                    messageError = Platform.AppContext.GetString(Resource.String.invalid_cell_phone_firstNumber_cellPhone);
                }
                else if (whatsApp.Substring(Enums.EnumCellPhone.TWO).Length < 9)
                {
                    active = false;
                    messageError = Platform.AppContext.GetString(Resource.String.invalid_cell_phone_numberCount);
                }
                else if (!ValidationsUtiils.CellPhoneValidateSequencial(whatsApp))
                {
                    active = false;
                    messageError = Platform.AppContext.GetString(Resource.String.invalid_cell_phone_sequencial);
                }
                else if (!ValidationsUtiils.CellPhoneValidateDDD(whatsApp))
                {
                    active = false;
                    messageError = Platform.AppContext.GetString(Resource.String.invalid_cell_phone_ddd);
                }
                else
                {
                    active = true;
                }

            }
            else
            {
                active = false;
                messageError = Platform.AppContext.GetString(Resource.String.invalid_cell_phone_numberCount);
            }

            // A missing first or last name disables the button but leaves the phone message as it
            // is, which is null when the phone passed.
            if (string.IsNullOrEmpty(view.GetName()) || string.IsNullOrEmpty(view.GetLastName()))
            {
                active = false;
            }

            view.ChangeStatusButton(active, messageError);
        }


        /// <summary>
        /// After this, later view updates in CheckStatus depend on the null check that follows case
        /// polling.
        /// </summary>
        public override void OnDestroy()
        {
            this.view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        /// <summary>
        /// The loading dialog opened here is closed in this method only when an exception is
        /// caught; that path, like a failed response, returns null.
        /// </summary>
        public async Task<GetClientBody> GetClientDataSalesForce(string documentNumber, Activity activity)
        {
            try
            {
                LoadingDialog.ViewDialogoLoading(activity);

                ServiceResponse response =
               await BusinessBase<ClienteBusinessFacade>.Instance.GetClientInfo(documentNumber, "");

                if (response.Success)
                {
                    // The serialize and deserialize round trip turns whatever object ResponseBody
                    // holds into a ClientInfoResponse through its JSON shape.
                    string json = JsonConvert.SerializeObject(response.ResponseBody);
                    var body = JsonConvert.DeserializeObject<ClientInfoResponse>(json);
                    return body.Body;
                }
                else
                    return null;
            }
            catch (System.Exception )
            {
                LoadingDialog.CloseDialogoLoading();
                return null;
            }

        }

        /// <summary>
        /// Makes at most 5 attempts, each after a 3000 ms delay, so the worst case is about 15
        /// seconds plus call time. It stops early when the result code is "0" and the first request
        /// has an expected resolution date.
        /// </summary>
        private async Task<ServiceResponse> GetConsultaCaso(string caseNumber)
        {
            ServiceResponse responseClientConsultsCase = null;
            int tried = 0;

            do
            {
                //Wait to ensure that the case was completed, the process does not take until 3 seconds
                await Task.Delay(3000);
                responseClientConsultsCase =
                 await BusinessBase<CaseBusinessFacade>.Instance.GetRequestsBR_RIO(caseNumber);

                var body = responseClientConsultsCase.ResponseBody as CaseRetrieveResponseBR_RIO;

                // A body of another type counts as a failed attempt and polling continues.
                if (body == null)
                {
                    responseGetConsultaCaso = false;
                }
                else if (body.Body.CodigoResultado == "0" && body.Body.ListaSolicitud.FirstOrDefault()?.FechaEsperadaResolucion != null)
                {
                    responseGetConsultaCaso = true;
                    break;
                }
                tried++;

            } while (tried < 5);


            // Returns the last response even when no attempt succeeded, so the caller checks its
            // type and date again.
            return responseClientConsultsCase;
        }
    }
}
