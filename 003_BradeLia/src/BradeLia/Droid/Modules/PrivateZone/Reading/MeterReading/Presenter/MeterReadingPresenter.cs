/*
 * Checks and sends the meter readings gathered by MeterReadingFragment. Field checks run on text
 * changes and report through SetInputErrors. CheckReading compares the first reading with a fixed
 * value and either warns through ShowDialog or goes straight to ExecViewState. SendReading builds
 * the request from the view's readings, the stored principal supply and the stored user session,
 * runs the SSL check, and maps the result code to a finish screen or to the error state.
 * GetSupplyPrincipal must run before GetBody, which reads supplyPrincipal directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Android;
using Android.Content;
using Android.Text;

using Bussines.Base;
using Bussines.Facade;

using Common.functions;

using Data.models.Home;
using Data.models.Request.Case.Create;
using Data.models.Response.Consumption.Retrieve;
using Data.models.Response.Case.Create;
using Data.models.Session;
using Data.services.Result;

using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.Fragment;
using BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;

using Google.Android.Material.TextField;

using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.Presenter
{
    public class MeterReadingPresenter : BasePresenter
    {
        private IMeterReadingView view;
        private SupplyPrincipal supplyPrincipal;

        public MeterReadingPresenter(IMeterReadingView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Takes the first SupplyPrincipal stored in Realm, or null when none exists.
        /// </summary>
        public void GetSupplyPrincipal()
        {
            supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure: empty, then a leading
        /// '0', then fewer than eight characters. For example, "0123" reports START_WITH_0 rather
        /// than LENGTH, and "1234567" reports LENGTH.
        /// </summary>
        public void CheckInput(TextInputLayout textInput)
        {
            string input = textInput.EditText.Text;
            if(string.IsNullOrEmpty(input)) {
                view?.SetInputErrors(textInput, StatusInputs.EMPTY);
                return;
            }

            if(input[0].Equals('0')) {
                view?.SetInputErrors(textInput, StatusInputs.START_WITH_0);
                return;
            }

            if(input.Length < 8) {
                view?.SetInputErrors(textInput, StatusInputs.LENGTH);
                return;
            }

            view?.SetInputErrors(textInput, StatusInputs.ALL_OK);
        }

        /// <summary>
        /// Counts inputs that are empty or currently show an error; the fragment enables Next only
        /// when this is zero.
        /// </summary>
        public int CountErrors(List<TextInputLayout> list)
        {
            return list.Where(item => {
                return string.IsNullOrEmpty(item.EditText.Text) || item.ErrorEnabled;
            }).Count();
        }

        public void CheckReading(int consumption)
        {
            // pegando lista de consumo
            var listHistoricalConsumptionsByYear = supplyPrincipal?.ListHistoricalConsumptionsBR_RIO?.HistoricalByYear;
            IList<GetHistoricalConsumptionsListaBR_RIO> listConumptions = listHistoricalConsumptionsByYear?.FirstOrDefault()?.ListConsumption;
            if(listConumptions == null || listConumptions.Count == 0) {
                // Falls back to the second year when the first year has no consumptions.
                // The list stays null when fewer than two years exist.
                listConumptions = listHistoricalConsumptionsByYear?.ElementAtOrDefault(1)?.ListConsumption;
            }

            // **SOLICITADO PELO CLIENTE QUE SERA UMA VALOR FIXO DE 11111111
            #region CHUMBADO
            var sumConsumption = 11111111;
            int min_possible = 0;

            // Because min_possible is 0, the high check fires for any value above 11111111. For
            // example, 11111110 gives LOW_READING and 11111112 gives HIGH_READING (difference 1 >
            // 0); only exactly 11111111 goes straight to ExecViewState.
            if(consumption < sumConsumption) {
                view?.ShowDialog(ConsumptionsMessages.LOW_READING);
                return;
            } else if(consumption - sumConsumption > (min_possible * 2)) {
                view?.ShowDialog(ConsumptionsMessages.HIGH_READING);
                return;
            } else
                view?.ExecViewState();

            #endregion
        }

        /// <summary>
        /// This is async void, so callers cannot await it. A handled SSL case returns early,
        /// success goes to SetFinishProcess, and any other failure goes to Error.
        /// </summary>
        public async void SendReading()
        {
            #region RESULT

            ServiceResponse result = null;
            result = await CaseBusinessFacade.Instance.NewMeterReadingBRRio(GetBody());

            // A true Result means the SSL check took over the response, so nothing more is shown
            // here.
            var sslCheck = SSLExceptionManagerCore.RetrieveResponse(result, this, null, null, false);
            if(sslCheck.Result) {
                return;
            }

            if(result.Success) {
                SetFinishProcess((MeterReadingResponse)result.ResponseBody);
            } else {
                view?.Error();
            }
            #endregion
        }

        private void SetFinishProcess(MeterReadingResponse responseBody)
        {
            Context context = Platform.AppContext;

            // The protocol line shows the case number, or the result description when the number
            // is empty.
            var protocol = string.IsNullOrEmpty(responseBody.Body.NumeroCaso) ? responseBody.Body.DescripcionResultado : responseBody.Body.NumeroCaso;

            // Only these four result codes update the view; any other code leaves it as it is.
            // VAL006 shows the billed period instead of a protocol.
            switch(responseBody.Body.CodigoResultado) {
                case "SUC001": //Sucesso
                    view?.ShowFinishProcess(
                       context.GetString(Resource.String.modulo_reading_info_finish_title),
                       context.GetString(Resource.String.modulo_reading_info_finish_resume_description),
                       context.GetString(Resource.String.modulo_reading_info_finish_resume_protocol, protocol),
                       "SUCCESS_STATUS");
                          break;
                case "VAL006": //Mês já faturado 
                    view?.ShowFinishProcess(
                               context.GetString(Resource.String.modulo_reading_info_finish_mensagem_title),
                               context.GetString(Resource.String.modulo_reading_info_finish_lecture_invoiced,
                               responseBody.Body.PeriodoInicio,
                               responseBody.Body.PeriodoFin),
                               string.Empty,
                               "INFO_STATUS_METER_READING");
                    break;
                    
                case "VAL204": //Leitura fora do período 
                    view?.ShowFinishProcess(
                               context.GetString(Resource.String.modulo_reading_info_finish_title),
                               context.GetString(Resource.String.modulo_reading_info_finish_resume_already_read_lecture),
                               context.GetString(Resource.String.modulo_reading_info_finish_resume_protocol, protocol), 
                               "INFO_STATUS_METER_READING");
                                    break;

                case "VAL205": //Atendimento já cadastrado
                    view?.ShowFinishProcess(
                               context.GetString(Resource.String.modulo_reading_info_finish_title),
                               context.GetString(Resource.String.modulo_reading_info_finish_reading_at_same_period),
                               context.GetString(Resource.String.modulo_reading_info_finish_resume_protocol, protocol),
                               "INFO_STATUS_METER_READING");
                      break;


            }
        }

        /// <summary>
        /// Reads the view, the principal supply and the first UserSession. Tipo carries the enum
        /// name, such as "URBANA", and the sender name joins Nombre and ApellidoPaterno with a
        /// space.
        /// </summary>
        private MeterReadingBodyBRRio GetBody()
        {

            var readings = view?.GetReadings();
            MeterReadingBodyBRRio body;
            UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();

            // The reference month and year and FechaLectura come from the device clock.
            body = new MeterReadingBodyBRRio {
                NumeroSuministro = supplyPrincipal.CodigoSuministro,
                MesReferencia = DateTime.Now.Month.ToString(),
                AnioReferencia = DateTime.Now.Year.ToString(),
                NombreRemitente = $"{userSession.userData.Nombre} {userSession.userData.ApellidoPaterno}",
                TelefonoRemitente = userSession.userData.TelefonoPrincipal,
                FechaLectura = DateTime.Now.ToString("d/M/yyyy", CultureInfo.InvariantCulture),
                Tipo = view?.GetCurrentRate().ToString(),
                LecturaConfirmada = "1"
            };

            // The readings list is indexed by rate: BLANCA needs three entries, DISTRIBUIDA two
            // and URBANA one, matching how many inputs EnableInputs left in the map.
            switch(view?.GetCurrentRate()) {
                case Rate.BLANCA:
                    body.LecturaPunta = readings[0];
                    body.LecturaNoPunta = readings[1];
                    body.LecturaIntermedia = readings[2];
                    break;

                case Rate.DISTRIBUIDA:
                    body.LecturaConsumida = readings[0];
                    body.LecturaInjectada = readings[1];
                    break;

                case Rate.URBANA:
                    body.LecturaConsumida = readings[0];
                    break;
            }

            return body;
        }

        /// <summary>
        /// The view reference is kept, so view?. calls made after this still reach the fragment.
        /// </summary>
        public override void OnDestroy()
        {
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
