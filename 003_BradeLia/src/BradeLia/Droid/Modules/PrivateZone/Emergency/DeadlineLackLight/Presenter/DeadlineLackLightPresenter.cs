/*
 * Decides which outage message the emergency screen shows for the first locally stored supply.
 * OnCallService queries the outage-deadline service. When either the interruption or the
 * scheduled-shutdown flag contains "X", it formats a date and time into the Date and Time
 * properties and shows the matching message; otherwise it queries supply detail to choose between
 * suspension and the not-identified message. GetListProtocol separately lists emergencies and
 * shows the protocol and normalization estimate of the first one in state "ESTA003". All calls
 * share one view reference, which OnDestroy clears, so the service flow rechecks it after each
 * await.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bussines.Facade;
using Common.functions;
using Data.models.Response.Emergency.Retrieve;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Emergency.DeadlineLackLight.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Microsoft.IdentityModel.Tokens;

namespace BradeLia.Droid.Modules.PrivateZone.Emergency.DeadlineLackLight.Presenter
{
    public class DeadlineLackLightPresenter : BasePresenter
    {

        IDeadlineLackLightView _view;

        /// <summary>
        /// Cached once in the constructor. Both service helpers read its supply code and send an
        /// empty string when no supply was stored.
        /// </summary>
        private Data.models.Home.SupplyPrincipal _supplyPrincipalDB;

        /// <summary>
        /// Set by OnCallService only when a flag is set, formatted as dd/MM/yyyy; Time is copied
        /// from the response unformatted.
        /// </summary>
        public string Date { get; internal set; }
        public string Time { get; internal set; }

        public DeadlineLackLightPresenter(IDeadlineLackLightView view)
        {
            _view = view;

            _supplyPrincipalDB = DataManager.RealmInstance.All<Data.models.Home.SupplyPrincipal>()?.FirstOrDefault();

        }

        /// <summary>
        /// Reads the supply from Realm again instead of using the cached one. A missing supply, a
        /// failed call or any exception all end in ShowError.
        /// </summary>
        public async Task GetListProtocol()
        {
            try
            {
                var supply = DataManager.RealmInstance.All<Data.models.Home.SupplyPrincipal>();
                var supplyPrincipal = supply.FirstOrDefault();
                if (supplyPrincipal == null)
                {
                    _view.ShowError();
                    return;
                }

                var serviceResponse = await new EmergenciesBusinessFacade().GetEmergencies(supplyPrincipal.CodigoSuministro);
                if (serviceResponse.Success)
                {
                    var emergenciesResponse = (EmergenciesResponse)serviceResponse.ResponseBody;

                    // The protocol and the estimate must both be non-empty to show the message; a
                    // matching emergency with either one missing falls through to the
                    // not-identified view.
                    var emergencia = emergenciesResponse.Body.ListadoEmergencias.FirstOrDefault(x => x.Estado == "ESTA003");
                    if (emergencia != null && !emergencia.Protocolo.IsNullOrEmpty() && !emergencia.EstimativaNormalizacao.IsNullOrEmpty())
                    {
                        _view.ShowMessage(emergencia.EstimativaNormalizacao, emergencia.Protocolo);
                    }
                    else
                    {
                        _view.ShowLackLightNoIdentified();
                    }
                }
                else
                {
                    _view.ShowError();
                }

            }
            catch (Exception e)
            {
                _view.ShowError();
            }
        }


        public async Task OnCallService()
        {
            var apiResponse = await CallDeadlineLackLightServiceAsync();
            // Each await can outlast the screen. OnDestroy sets _view to null, and a running SSL
            // exception process takes over, so either one ends the flow without updating the view.
            if (_view == null) return;
            if (SSLExceptionManagerCore.IsRunningProcess()) return;

            if (!apiResponse.Success)
            {
                _view.ShowError();
                return;
            }

            var response = (apiResponse.ResponseBody as DeadlineLackLightResponse);
            var interruption = response.Body?.Interruption ?? "";
            var scheduleShutdown = response.Body?.ScheduleShutdown ?? "";

            if (interruption.Contains("X") || scheduleShutdown.Contains("X"))
            {
                // Scheduled shutdown wins when choosing the fields. With both flags set, the date
                // comes from EndDateDP and the time from EndTime, yet the interruption message
                // below is the one shown.
                var d = scheduleShutdown.Contains("X") ? response.Body.EndDateDP : response.Body.DateETR;
                // The pt-BR culture reads the service date day first before it is rewritten as
                // dd/MM/yyyy.
                var culture = new System.Globalization.CultureInfo("pt-BR", false);
                var formattedDate = System.Convert.ToDateTime(d, culture);
                Date = formattedDate.ToString("dd/MM/yyyy");
                Time = scheduleShutdown.Contains("X") ? response.Body.EndTime : response.Body.TimeETR;

                if (interruption.Contains("X"))
                {
                    _view.ShowInterruptionMessage(Date, Time);
                    return;
                }

                _view.ShowScheduleShutdownMessage(Date, Time);
            }
            else
            {
                // Reached only when neither flag contains "X". That includes a null body, where
                // both flags default to empty strings.
                var responseSupply = await CallSupplyDetailServiceAsync();
                if (_view == null) return;
                if (SSLExceptionManagerCore.IsRunningProcess()) return;

                if (!responseSupply.Success)
                {
                    _view.ShowError();
                    return;
                }

                var body = (responseSupply.ResponseBody as Data.models.Response.Supply.Retrive.SupplyDetailResponse);
                var supplyStatus = body.Body?.EstadoSuministro ?? "";
                if (supplyStatus == "1") // 1 - SUSPENDIDO
                {
                    _view.ShowSuspension();
                    return;
                }

                _view.ShowLackLightNoIdentified();
            }
        }


        private async Task<Data.services.Result.ServiceResponse> CallDeadlineLackLightServiceAsync()
        {
            var response = await Bussines.Facade.EmergenciesBusinessFacade.Instance.GetDeadlineLackLight(_supplyPrincipalDB?.CodigoSuministro ?? string.Empty);
            // When RetrieveResponse reports true, the default close-process response replaces the
            // real one; OnCallService checks IsRunningProcess before reading any result.
            var ssl = await SSLExceptionManagerCore.RetrieveResponse(response, this).ConfigureAwait(false);
            if (ssl) return SSLExceptionManagerCore.defaultResponseCloseProcess();
            return response;
        }

        private async Task<Data.services.Result.ServiceResponse> CallSupplyDetailServiceAsync()
        {
            var response = await Bussines.Facade.SupplyBusinessFacade.Instance.SupplyDetail(_supplyPrincipalDB?.CodigoSuministro ?? string.Empty);
            var ssl = await SSLExceptionManagerCore.RetrieveResponse(response, this).ConfigureAwait(false);
            if (ssl) return SSLExceptionManagerCore.defaultResponseCloseProcess();

            return response;
        }


        public override void OnDestroy()
        {
            _view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            // Does nothing once OnDestroy has released the view.
            _view?.NavigateToSslAlert();
        }
    }
}
