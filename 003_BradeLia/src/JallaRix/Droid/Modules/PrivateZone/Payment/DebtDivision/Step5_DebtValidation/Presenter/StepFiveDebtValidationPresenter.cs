/*
 * Drives the last debt-division screen: it loads the display data and sends the parcel request.
 * Both public methods read the first stored SupplyPrincipal and UserSession from RealmInstance and
 * ask the view for a retry when either is missing. OnClickedSendButton builds the request from the
 * supply code, values the view collected and the user's email, then awaits the facade. It stops
 * early when SSLExceptionManagerCore says so and otherwise maps CodigoResultado to a result
 * screen, a finish view or a retry. OnDestroy clears the view.
 */
using System;
using System.Globalization;
using System.Linq;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Home;
using Data.models.Request.Debt.Detail;
using Data.models.Request.Debt.Update;
using Data.models.Response.Debt.Details;
using Data.models.Response.Debt.Update;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step5_DebtValidation.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using Plugin.Connectivity;
using static Common.functions.DataManager;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step5_DebtValidation.Presenter
{
    public class StepFiveDebtValidationPresenter : BasePresenter
    {
        private IStepFiveDebtValidationView view;

        public StepFiveDebtValidationPresenter(IStepFiveDebtValidationView debtDivision)
        {

            this.view = debtDivision;
        }

        /// <summary>
        /// The view can be cleared by OnDestroy while the call is awaited, which is why every view
        /// call after the await uses ?.
        /// </summary>
        public async void OnClickedSendButton()
        {

            var supply = RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            // Read before the supply check; a missing session or user data asks for a retry.
            var userData = RealmInstance.All<UserSession>().FirstOrDefault()?.userData;

            if (supply == null || userData == null)
            {
                view?.ShowRetryError();
                return;
            }

            // The view getters supply the step values, so the view must hold them before sending.
            // The fixed "1" and "N" go out unchanged.
            var request = new SetDebtsParcelOptionsBodyBR_TORNERO
            {
                CuentaContrato = supply.CodigoSuministro,
                CodigoCampana = "1",
                ValorEntrada = view.GetEntrada(),
                CantidadCuotas = view.GetQuotes(),
                DiaVencimientoCuota = view.GetVencimiento(),
                ValorTotalCuotas = view.GetQuoteValue(),
                CorrelativoFactura = view.GetCorrelativoFactura(),
                CorrelativoReFactura = view.GetCorrelativoReFactura(),
                EmailSolicitante = userData.Email,
                IndicadorSimulacion = "N",

            };

            ServiceResponse response = await BusinessBase<DebtsBusinessFacade>
                                           .Instance
                                           .SetDebtsParcelOptions(request);

            // When RetrieveResponse yields true, the method returns without any further view call.
            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                return;

            if (response.Success)
            {
                // On Success the body is cast directly, so it has to be a
                // SetDebtsParcelOptionsResponseBR_TORNERO.
                var responseData = (SetDebtsParcelOptionsResponseBR_TORNERO)response.ResponseBody;

                // "SUC001" and "0" both open the result with protocol number, contract URL and
                // barcode. "003", "004" and "ERR041" pass their own code to ShowFinishView, and
                // "ERR047" reuses the "ERR040" finish view. Any other code, null included, reaches
                // default and asks for a retry.
                switch (responseData.Body.CodigoResultado)
                {
                    case "SUC001":
                        view?.NavigateToResult(responseData.Body.NumeroProtocolo, responseData.Body.UrlContrato, responseData.Body.CodigoBarras);
                        break;
                    case "0":
                        view?.NavigateToResult(responseData.Body.NumeroProtocolo, responseData.Body.UrlContrato, responseData.Body.CodigoBarras);
                        break;
                    case "003":
                        view?.ShowFinishView("003");
                        break;
                    case "004":
                        view?.ShowFinishView("004");
                        break;
                    case "ERR041":
                        view?.ShowFinishView("ERR041");
                        break;
                    case "ERR040":
                    case "ERR047":
                        view?.ShowFinishView("ERR040");
                        break;
                    default:
                        view?.ShowRetryError();
                        break;
                }
            }
            else
            {
                view?.ShowRetryError();
            }
        }

        public void GetDebtDivisionData()
        {
            var supply = RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if (supply == null)
            {
                view?.ShowRetryError();
                return;
            }
            var profileResponse = RealmInstance.All<UserSession>().FirstOrDefault();

            if (profileResponse == null)
            {
                view?.ShowRetryError();
                return;
            }

            // ToTitleCase leaves all-capital words as they are, hence ToLower first: "SAMPLE NAME"
            // becomes "Sample Name". A missing userData or Nombre gives "", so SetContent still
            // runs.
            var userName = (profileResponse.userData != null &&
                            profileResponse.userData.Nombre != null) ?
                            CultureInfo.CurrentCulture.TextInfo.ToTitleCase(profileResponse.userData.Nombre.ToLower()) : "";

            view?.SetContent(userName, supply.CodigoSuministro, supply.Direccion);

        }

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Forwards to the view's SSL alert navigation and does nothing once OnDestroy has cleared
        /// the view.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
